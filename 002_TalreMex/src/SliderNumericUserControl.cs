/*
 * Joins a LinearSlider and a number box so that either can set the value. A slider change runs
 * Slider_ValueChanged, which rewrites the box and forwards the value. Enter in the box parses,
 * clamps and rounds the number, sets SliderValue and raises ValueChanged itself. Code that sets
 * SliderValue or SliderFormat through this control updates the slider and rewrites the box, so the
 * box's text stays in step with the slider's position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalreMex
{
    /// <summary>
    /// A captioned LinearSlider with a number box under it. The box shows SliderValue in full;
    /// typing a number and pressing Enter moves the slider there. ValueChanged is raised for user
    /// changes only (a drag or an entered number), never for a SliderValue set from code.
    /// </summary>
    public class SliderNumericUserControl : UserControl
    {
        private LinearSlider slider = new LinearSlider();
        private TextBox numberBox = new TextBox();

        public SliderNumericUserControl()
        {
            numberBox.Dock = DockStyle.Bottom;
            numberBox.TextAlign = HorizontalAlignment.Center;
            numberBox.KeyDown += NumberBox_KeyDown;
            slider.Dock = DockStyle.Fill;
            slider.ValueChanged += Slider_ValueChanged;
            // The Fill slider is added before the Bottom box because docking is laid out from the
            // back of the z-order. The box takes its strip first and the slider fills what is
            // left; reversing the adds lets the slider cover the box.
            Controls.Add(slider);
            Controls.Add(numberBox);
            // Fills the box with the slider's starting value before any change.
            ShowSliderValue();
        }

        [Description("Value changed due to user manipulation of slider or number"), Category("Behavior")]
        public event ValueChangedHandler ValueChanged;

        private void Slider_ValueChanged(float value)
        {
            ShowSliderValue();
            OnValueChanged(value);
        }

        private void NumberBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys pass on to the box as normal typing.
            if (e.KeyCode != Keys.Enter)
                return;
            // Stops Enter from reaching the box as a key press once it has been handled here.
            e.SuppressKeyPress = true;
            float value;
            if (float.TryParse(numberBox.Text, out value))
            {
                // Kept on the scale and rounded to the slider's format, as a drag would be.
                value = Math.Max(MinValue, Math.Min(MaxValue, value));
                // SliderFormat must be a composite format whose text float.Parse accepts. For
                // example, with {0:F1}, Min 0 and Max 100, typing 123.456 clamps to 100 and sets
                // 100.0, and typing 3.14159 sets 3.1.
                SliderValue = float.Parse(string.Format(SliderFormat, value));
                // Raises the event with the value read back from the slider after the set, not
                // with the typed text.
                OnValueChanged(SliderValue);
            }
            else
                ShowSliderValue();
        }

        /// <summary>
        /// Virtual, so a derived control can act on user changes before or instead of the event.
        /// </summary>
        protected virtual void OnValueChanged(float value)
        {
            if (ValueChanged != null)
                ValueChanged(value);
        }

        private void ShowSliderValue()
        {
            // Uses the slider's own format, so the box shows the same rounding as the slider.
            numberBox.Text = string.Format(slider.SliderFormat, slider.SliderValue);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            slider.Enabled = Enabled;       // LinearGraph greys its ticks and caption
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            slider.Font = Font;
        }

        #region Properties (those of the slider)
        [Category("Appearance"), Description("Caption text")]
        public string Caption { get { return slider.Text; } set { slider.Text = value; } }
        /// <summary>
        /// Unlike most pass-throughs here, SliderValue and SliderFormat rewrite the box, since its
        /// text depends on both.
        /// </summary>
        [Category("Graph Geometry"), Description("Slider position on graph")]
        public float SliderValue { get { return slider.SliderValue; } set { slider.SliderValue = value; ShowSliderValue(); } }
        [Category("Appearance"), Description("Format of slider number")]
        public string SliderFormat { get { return slider.SliderFormat; } set { slider.SliderFormat = value; ShowSliderValue(); } }
        /// <summary>
        /// Value is separate from SliderValue and does not touch the box.
        /// </summary>
        [Category("Graph Geometry"), Description("Value of graph")]
        public float Value { get { return slider.Value; } set { slider.Value = value; } }
        [Category("Graph Geometry")]
        public float MaxValue { get { return slider.MaxValue; } set { slider.MaxValue = value; } }
        /// <summary>
        /// MinValue and MaxValue bound the number typed in the box. If MinValue exceeds MaxValue
        /// the clamp ends at MinValue: for example, Min 10, Max 5 and a typed 7 give Min(5, 7) = 5,
        /// then Max(10, 5) = 10.
        /// </summary>
        [Category("Graph Geometry")]
        public float MinValue { get { return slider.MinValue; } set { slider.MinValue = value; } }
        [Category("Graph Geometry")]
        public float ThresholdHot { get { return slider.ThresholdHot; } set { slider.ThresholdHot = value; } }
        [Category("Graph Geometry")]
        public float ThresholdWarm { get { return slider.ThresholdWarm; } set { slider.ThresholdWarm = value; } }
        [Category("Graph Geometry")]
        public float ThresholdCold { get { return slider.ThresholdCold; } set { slider.ThresholdCold = value; } }
        [Category("Graph Tick Marks")]
        public float TickLargeFrequency { get { return slider.TickLargeFrequency; } set { slider.TickLargeFrequency = value; } }
        [Category("Graph Tick Marks")]
        public float TickSmallFrequency { get { return slider.TickSmallFrequency; } set { slider.TickSmallFrequency = value; } }
        [Category("Appearance")]
        public string ArrowFormat { get { return slider.ArrowFormat; } set { slider.ArrowFormat = value; } }
        [Category("Graph Geometry")]
        public int ArrowHeight { get { return slider.ArrowHeight; } set { slider.ArrowHeight = value; } }
        [Category("Graph Geometry")]
        public int ArrowOffset { get { return slider.ArrowOffset; } set { slider.ArrowOffset = value; } }
        [Category("Graph Geometry")]
        public int ArrowWidth { get { return slider.ArrowWidth; } set { slider.ArrowWidth = value; } }
        [Category("Graph Geometry")]
        public int BarWidth { get { return slider.BarWidth; } set { slider.BarWidth = value; } }
        [Category("Graph Geometry")]
        public int CenterOffset { get { return slider.CenterOffset; } set { slider.CenterOffset = value; } }
        [Category("Graph Geometry")]
        public int FillBarOffset { get { return slider.FillBarOffset; } set { slider.FillBarOffset = value; } }
        [Category("Graph Geometry")]
        public int FillBarWidth { get { return slider.FillBarWidth; } set { slider.FillBarWidth = value; } }
        [Category("Graph Geometry")]
        public int SliderArrowHeight { get { return slider.SliderArrowHeight; } set { slider.SliderArrowHeight = value; } }
        [Category("Graph Geometry")]
        public int SliderArrowOffset { get { return slider.SliderArrowOffset; } set { slider.SliderArrowOffset = value; } }
        [Category("Graph Geometry")]
        public int SliderArrowWidth { get { return slider.SliderArrowWidth; } set { slider.SliderArrowWidth = value; } }
        [Category("Graph Geometry")]
        public int SliderFillBarOffset { get { return slider.SliderFillBarOffset; } set { slider.SliderFillBarOffset = value; } }
        [Category("Graph Geometry")]
        public int SliderFillBarWidth { get { return slider.SliderFillBarWidth; } set { slider.SliderFillBarWidth = value; } }
        [Category("Graph Colors")]
        public Color SliderColor { get { return slider.SliderColor; } set { slider.SliderColor = value; } }
        [Category("Graph Colors")]
        public Color SliderFillBarColor { get { return slider.SliderFillBarColor; } set { slider.SliderFillBarColor = value; } }
        #endregion
    }
}
