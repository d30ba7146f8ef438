using System;
using System.Windows.Forms;

namespace BravaTor
{
	/// <summary>
	/// A text box laid over a list item to edit its text in place, as the device list's rename
	/// does. It takes the focus when placed on its parent. Enter or leaving the box ends the edit
	/// with commit true; Escape ends it with commit false. The exit callback runs once, and the box
	/// then removes itself from its parent.
	/// </summary>
	public class InlineTextEditor : TextBox
	{
		private readonly Action<bool> Exit;
		private bool Finished;

		public InlineTextEditor(Action<bool> exit)
		{
			Exit = exit;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			// The caller sets Text and Bounds after Parent, so the focus is taken once they are in
			// place.
			if (Parent != null && Parent.IsHandleCreated && !Finished)
				Parent.BeginInvoke((Action)TakeFocus);
		}

		private void TakeFocus()
		{
			if (Finished || IsDisposed)
				return;
			BringToFront();
			Focus();
			SelectAll();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				// Suppressed so the single-line box does not beep.
				e.Handled = e.SuppressKeyPress = true;
				Finish(e.KeyCode == Keys.Enter);
				return;
			}
			base.OnKeyDown(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			Finish(true);
		}

		private void Finish(bool commit)
		{
			if (Finished)
				return;
			Finished = true;

			if (Exit != null)
				Exit(commit);

			// Removed after the callback has read Text; disposing from inside this control's own
			// event is left to the parent's message loop.
			Control parent = Parent;
			if (parent != null && parent.IsHandleCreated)
				parent.BeginInvoke((Action)Dispose);
		}
	}
}
