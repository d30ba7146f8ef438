/*
 * Adds a draggable value pointer to the vertical graph drawn by LinearGraph: a right-pointing
 * arrow at the pixel row for sliderValue, an optional fill bar from that row down to maxY, and the
 * formatted value as text beside it. DrawForeground lets the base draw first and then calls
 * DrawSlider on the same foreground graphics. A mouse press inside the arrow band starts tracking,
 * moves map the clamped pointer row back to a value through PositionToValue, and mouse-up raises
 * ValueChanged only if the value differs from the one captured at the press. Every public property
 * setter calls Invalidate so changes repaint.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace TalreMex
{
    public class LinearSlider : LinearGraph
    {
        #region Slider implementation
        /// <summary>
        /// Last text used by the SliderValue setter's repaint check; InvalidateBackground resets it
        /// to empty so the next change with non-empty text repaints.
        /// </summary>
        private string PreviousSliderText="";
        protected float sliderValue = 30.0f;                                 // current value to be read
        /// <summary>
        /// Used both for display text and, in DoTracking, to round dragged values, so "{0:F0}"
        /// snaps dragging to whole numbers.
        /// </summary>
        protected string sliderFormat = "{0:F0}";
        protected bool sliderVisible = true;
        protected bool sliderEnabled = true;
        protected int sliderFillBarWidth = 4;                               // if 0, slider bar is not visible
        protected Color sliderColor = Color.Gold,                          // slider color
                 sliderFillBarColor = Color.Gold;                   // slider fill bar color
        protected int sliderArrowWidth = 25, sliderArrowHeight = 25;         // size of value pointer
        protected int sliderArrowOffset = 0, sliderFillBarOffset = 0;         // horizontal offset of arrow, fill bar from center

        protected override void InvalidateBackground()
        {
            PreviousSliderText = "";                 // enforce forced redraw on next paint
            base.InvalidateBackground();
        }

        protected override void DrawForeground(bool hideArrowText=false)
        {
            // stack calls to base: if two parameters are hiding the arrow text, then only hide once
            hideArrowText |= SliderVisible && Math.Abs(Y0 - base.Y0) < (SliderArrowHeight / 4);
            base.DrawForeground(hideArrowText);
            DrawSlider(fgGraphics);
        }

        #region Drawing
        /// <summary>
        /// Draw the slider value pointer, SliderColor, SliderFillBarColor
        /// </summary>
        /// <param name="g">flashing graphics</param>
        protected void DrawSlider(Graphics g)
        {
            // SliderVisible is checked here, while SliderText also goes empty when the arrow width
            // or height is zero.
            if (Width < 1 || Height < 1 || !SliderVisible)
                return;		// error control, and no drawing if no data to display

            // first draw slider fill bar if supposed to
            if (SliderFillBarWidth > 0)
            {
                using (Pen p = new Pen(SliderFillBarColor, SliderFillBarWidth))
                {
                    // Vertical line from the slider row to maxY; since maxY maps to minValue, it
                    // fills from the pointer down to the bottom of the range.
                    g.DrawLine(p, sliderFillBarX0, Y0, sliderFillBarX0, maxY);
                }
            }
            // then draw arrow over top
            DrawArrow_RightPointing(g, SliderColor);

            // then draw text next to it
            if (!string.IsNullOrEmpty(SliderText))
            {
                // Text is grayed when either the control or the slider is disabled.
                using (Brush b = new SolidBrush(IsSliderEnabled ? ForeColor : Color.Gray))
                {
                    var textSize = g.MeasureString(SliderText, Font);
                    // Centers the text on X0, then shifts it left by the font size, and centers it
                    // vertically on the arrow row.
                    g.DrawString(SliderText, Font, b,
                                 X0 - (int)textSize.Width / 2 - Font.Size, Y0 - Font.Height / 2);
                }
            }
        }
        #endregion

        #region Geometry
        /// <summary>
        /// This hides the base class's Y0; the fractional position from ValueToPosition is
        /// truncated to an int.
        /// </summary>
        protected int Y0 { get { return (int)ValueToPosition(sliderValue); } }                     // where to draw value arrow
        /// <summary>
        /// With the default width of 25, 25/2 = 12, so the arrow spans X0-12 to X0+12, both shifted
        /// by sliderArrowOffset.
        /// </summary>
        protected int sliderArrowX0 { get { return X0 - (sliderArrowWidth / 2) + sliderArrowOffset; } }      // left side of arrow
        protected int sliderArrowX1 { get { return X0 + (sliderArrowWidth / 2) + sliderArrowOffset; } }      // right side of arrow (point)
        protected int sliderArrowY0 { get { return Y0 - (SliderArrowHeight / 2); } }           // top of arrow
        protected int sliderArrowY1 { get { return Y0 + (SliderArrowHeight / 2); } }           // bottom of arrow
        protected int sliderFillBarX0 { get { return X0 + sliderFillBarOffset; } }           // horizontal position of fill bar
        #endregion

        protected bool IsSliderEnabled { get { return Enabled && SliderEnabled; } }

        /// <summary>
        /// Maps linearly with maxY to minValue and minY to maxValue. Example: minY=10, maxY=110,
        /// range 0..100, yPos=60 gives (50*100/100)+0 = 50.
        /// </summary>
        protected float PositionToValue(int yPos)
        {
            return (float)((maxY - yPos)* (maxValue - minValue) /(maxY - minY) + minValue);
        }

        #region Drawing
        /// <summary>
        /// How to draw arrow pointing right. Only place arrow pointers are drawn.
        /// </summary>
        /// <param name="g">flashing Graphics container</param>
        /// <param name="color">arrow color</param>
        protected void DrawArrow_RightPointing(Graphics g, Color color)
        {
            // Tip at the right side on the value row; the flat base is the vertical edge on the
            // left from sliderArrowY0 to sliderArrowY1.
            PointF[] pts = new PointF[] { new PointF(sliderArrowX1, Y0),
										  new PointF(sliderArrowX0, sliderArrowY0),
										  new PointF(sliderArrowX0, sliderArrowY1)};
            DrawArrow(g, color, pts);
        }
        #endregion

        #region Tracking

        /// <summary>
        /// Hit test for starting a drag: any x across the control's width counts, but y must fall
        /// within the arrow's vertical band.
        /// </summary>
        protected bool InsideSlider(int x, int y)
        {
            return sliderVisible && 0 <= x && x <= Width && sliderArrowY0 <= y && y <= sliderArrowY1;
        }

        protected bool SliderIsVisible
        {
            get { return sliderVisible && sliderArrowWidth > 0 && sliderArrowHeight > 0; }
        }
        protected string SliderText
        {
            get { return SliderIsVisible ? FormatNumber(sliderFormat, sliderValue) : ""; }
        }
        #endregion

        #region User movements
        #region Mouse tracking
        /// <summary>
        /// Cursor captured on mouse enter, restored on leave and whenever the pointer moves outside
        /// the arrow band while not tracking.
        /// </summary>
        private Cursor OriginalCursor;
        private bool IsTracking = false;
        private float OriginalValue;
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            OriginalCursor = Cursor;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Cursor = OriginalCursor;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // While tracking, the hand cursor stays even after the pointer leaves the arrow band.
            if(InsideSlider(e.X, e.Y) || IsTracking)
                Cursor=Cursors.Hand;
            else
                Cursor=OriginalCursor;

            if (IsTracking)
                DoTracking(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press outside the arrow band, or on a disabled slider, starts no drag, but mouse-up
            // still runs the change check.
            IsTracking = IsSliderEnabled && InsideSlider(e.X, e.Y);
            // Baseline for OnValueChanged; captured on every press, whether or not tracking
            // starts.
            OriginalValue = SliderValue;
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Runs before tracking is cleared; fires only when the value differs from the one
            // captured on mouse-down.
            OnValueChanged();
            IsTracking = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
        }

        protected void DoTracking(MouseEventArgs e)
        {
            // Clamps the pointer row to [minY, maxY] so dragging past either end pins the value at
            // maxValue or minValue.
            int yPos = (minY > e.Y) ? minY
                        : (e.Y > maxY) ? maxY
                        : e.Y;
            float value = PositionToValue(yPos);
            // Formats and reparses to round the value to the format's precision, e.g. 49.7 with
            // "{0:F0}" becomes "50" and then 50.
            string strValue = string.Format(sliderFormat,value);
            SliderValue = float.Parse(strValue);
            Invalidate();
        }

        protected virtual void OnValueChanged()
        {
            // Exact float comparison; the rounding in DoTracking makes an unchanged drag return
            // the same value.
            if (ValueChanged != null && OriginalValue != SliderValue)
                ValueChanged(SliderValue);
        }
        [Description("Value changed due to user manipulation of slider"), Category("Behavior")]
        public event ValueChangedHandler ValueChanged;
        #endregion
        #endregion

        #region Properties
        [Description("Slider position on graph"), Category("Graph Geometry")]
        public float SliderValue
        {
            get { return sliderValue; }
            set 
            {
                // Compares pixel rows, not values, so a change too small to move the arrow does
                // not repaint by itself.
                bool needInvalidate = !(Y0 == (int)ValueToPosition(value));
                sliderValue = value;
                // SliderText is read after the assignment, so it reflects the new value.
                if (needInvalidate || PreviousSliderText != SliderText)
                    Invalidate();
            }
        }
        [Category("Appearance"), Description("Format of slider number")]
        public string SliderFormat
        {
            get { return sliderFormat; }
            set { sliderFormat = value; Invalidate(); }
        }
        [Description("Make slider visible"), Category("Behavior")]
        public bool SliderVisible
        {
            get { return sliderVisible; }
            set { sliderVisible = value; Invalidate(); }
        }
        [Description("Make slider enabled"), Category("Behavior")]
        public bool SliderEnabled
        {
            get { return sliderEnabled; }
            set { sliderEnabled = value; Invalidate(); }
        }
        [Description("Slider bar width on graph"), Category("Graph Geometry")]
        public int SliderFillBarWidth
        {
            get { return sliderFillBarWidth; }
            set { sliderFillBarWidth = value; Invalidate(); }
        }
        [Description("Color of the slider, selected reading pointer"), Category("Graph Colors")]
        public Color SliderColor
        {
            get { return sliderColor; }
            set { sliderColor = value; Invalidate(); }
        }
        [Description("Color of the slider fill bar"), Category("Graph Colors")]
        public Color SliderFillBarColor
        {
            get { return sliderFillBarColor; }
            set { sliderFillBarColor = value; Invalidate(); }
        }
        [Description("Horizontal offset of arrow from center (negative => left)"), Category("Graph Geometry")]
        public int SliderArrowOffset
        {
            get { return sliderArrowOffset; }
            set { sliderArrowOffset = value; Invalidate(); }
        }
        /// <summary>
        /// Offset of the fill bar line from X0, applied in sliderFillBarX0.
        /// </summary>
        [Description("Horizontal offset of arrow from center (negative => left)"), Category("Graph Geometry")]
        public int SliderFillBarOffset
        {
            get { return sliderFillBarOffset; }
            set { sliderFillBarOffset = value; Invalidate(); }
        }
        [Description("Width of current value arrow"), Category("Graph Geometry")]
        public int SliderArrowWidth
        {
            get { return sliderArrowWidth; }
            set { sliderArrowWidth = value; Invalidate(); }
        }
        /// <summary>
        /// The height also sets the hit-test band in InsideSlider and the text-overlap threshold in
        /// DrawForeground.
        /// </summary>
        [Description("Height of current value arrow"), Category("Graph Geometry")]
        public int SliderArrowHeight
        {
            get { return sliderArrowHeight; }
            set { sliderArrowHeight = value; Invalidate(); }
        }
        #endregion
        #endregion
    }
}
