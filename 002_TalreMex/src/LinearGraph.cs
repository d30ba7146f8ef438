/*
 * Draws a vertical gauge control: a bar scaled from MinValue at the bottom to MaxValue at the top,
 * with tick marks, numeric labels, an optional rotated caption, hot, warm and cold zones, a fill
 * bar and a left-pointing arrow showing the current value. Painting has two layers.
 * CreateBackground renders everything that does not move with Value into a cached bitmap. On each
 * paint, DrawForeground copies that bitmap and adds the fill bar, the arrow and the value text.
 * OnPaint goes through DrawGraph, which rebuilds the background only after it has been dropped.
 * Layout, color and tick setters call InvalidateBackground to discard the cache, while the Value
 * setter repaints only when the arrow's row or its text would change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace TalreMex
{
    public class LinearGraph : Control
    {
        #region Designer Variables
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases both cached bitmaps and the designer container when disposing; the foreground
        /// Graphics is disposed separately by DrawGraph after each paint.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                if (bgImage != null) bgImage.Dispose();
                if (fgImage != null) fgImage.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Common Variables

        /// <summary>
        /// Cached rendering of everything that does not move with Value; null means
        /// CreateBackground must rebuild it on the next paint.
        /// </summary>
        protected Bitmap bgImage = null;
        /// <summary>
        /// Per-paint copy of bgImage that receives the fill bar, arrow and value text before being
        /// blitted; it is replaced on every DrawForeground call.
        /// </summary>
        protected Bitmap fgImage = null;
        /// <summary>
        /// Graphics on fgImage, alive only from DrawForeground until the end of DrawGraph.
        /// </summary>
        protected Graphics fgGraphics = null;

        /// <summary>
        /// Arrow text from the last DrawForeground; the Value setter compares it with the new text,
        /// so a change in the number's digits forces a repaint even when the arrow row stays the
        /// same.
        /// </summary>
        protected String PreviousArrowText = "";
	    /// <summary>
	    /// Horizontal room taken by the rotated caption, set by CreateBackground (0 with no
	    /// caption); X0 subtracts it, so the bar shifts left by the caption's line height.
	    /// </summary>
	    protected int TextWidth;	// text width
	
	    /// <summary>
	    /// Value spacing of the labels, chosen by CreateBackground from the finest tick set drawn
	    /// and read by DrawLabels, which must run after that choice.
	    /// </summary>
	    protected float labelFrequency;

        // the below settable properties
	    protected string arrowFormat = "{0:F0}";
	    protected float value = 25;	// current value
    	
	    //	Graph geometry
	    protected float maxValue = 50;		// max value (right)
	    protected float minValue;		// min value (left)
	    /// <summary>
	    /// Zone thresholds are in value units; a threshold of 0 or below turns that zone off in
	    /// CreateBackground, so the warm zone is off by default.
	    /// </summary>
	    protected float hotValue = 40;
	    protected float warmValue;
	    protected float coldValue = 15;
	    
	    protected int barWidth = 8;
    	
	    /// <summary>
	    /// Pen thickness of the fill bar drawn from the arrow down to the bottom; 0 turns it off.
	    /// </summary>
	    protected int fillBarWidth;
	    protected int fillBarOffset;

	    protected int arrowWidth = 25;
	    protected int arrowHeight = 25;
	    /// <summary>
	    /// Pixel offsets added to X0: arrowOffset moves only the arrow, while centerOffset moves
	    /// the whole graph.
	    /// </summary>
	    protected int arrowOffset;
	    protected int centerOffset;

		//	Graph Tick Marks
	    protected float tickTinyFrequency = 1;
	    /// <summary>
	    /// Tick spacings are in value units; 0 or less makes DrawTicks skip that set.
	    /// </summary>
	    protected float tickSmallFrequency = 5;
	    protected float tickLargeFrequency = 10;
	
	    /// <summary>
	    /// Horizontal length of each tick in pixels, centered on X0.
	    /// </summary>
	    protected int tickTinyWidth = 12;
	    protected int tickSmallWidth = 15;
	    protected int tickLargeWidth = 20;
	
	    /// <summary>
	    /// Pen thickness of each tick in pixels.
	    /// </summary>
	    protected int tickTinyHeight = 1;
	    protected int tickSmallHeight = 2;
	    protected int tickLargeHeight = 3;

	    //	Graph Colors
	    protected Color arrowColor = Color.Yellow;
	    protected Color fillBarColor = Color.Yellow;
	    protected Color hotColor = Color.Red;
	    protected Color warmColor = Color.Yellow;
	    protected Color coldColor = Color.Blue;
	    protected Color barColor = Color.Green;
        #endregion

        public LinearGraph()
        {
            // Opaque and AllPaintingInWmPaint skip the separate erase step because the cached
            // bitmap fills every pixel; UserPaint with OptimizedDoubleBuffer lets OnPaint draw
            // through an off-screen buffer.
            int dblBuffer = (int)(ControlStyles.Opaque |
                 ControlStyles.UserPaint |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.OptimizedDoubleBuffer);

            SetStyle((ControlStyles)dblBuffer, true);
            // Assigning through the Padding property also runs InvalidateBackground; bgImage is
            // still null at this point, so that call only schedules a paint.
            Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
        }

        #region Override Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawGraph(e.Graphics);
        }

        /// <summary>
        /// The bitmap size and all geometry depend on Width and Height, so any resize discards the
        /// cached background.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            InvalidateBackground();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Drops the cached background, clears PreviousArrowText and requests a repaint; the next
        /// DrawGraph rebuilds the bitmap at the current size.
        /// </summary>
        protected virtual void InvalidateBackground()
        {
            if (bgImage != null)
            {
                bgImage.Dispose();
            }
            bgImage = null;
            PreviousArrowText = "";
            Invalidate();
        }


        /// <summary>
        /// Renders the static layer into a new Width by Height bitmap: background fill, caption,
        /// ticks, the main bar, the colored zones and the labels. It also sets TextWidth and
        /// labelFrequency, which X0 and DrawLabels read, so the caption is measured before any tick
        /// or bar is placed.
        /// </summary>
        protected void CreateBackground()
        {
            // A Bitmap cannot be created with a zero dimension, so nothing is built for a
            // collapsed control.
            if (Width < 1 || Height < 1)
            {
                return;
            }
            if (bgImage != null)
            {
                bgImage.Dispose();
            }
            bgImage = new Bitmap(Width, Height);
            
            // Begin draw to bitmap
            using (Graphics g = Graphics.FromImage(bgImage))
            {
                // Enable rich rendering
                g.SmoothingMode = SmoothingMode.HighQuality;
    		    
                using (Brush background = new SolidBrush(BackColor))
                {
                    g.FillRectangle(background, ClientRectangle);
                }
                // A disabled control draws its caption, ticks and labels in gray; DrawTicks and
                // DrawForeground apply the same rule.
                Color effectiveForeColor = Enabled ? ForeColor : Color.Gray;

                // Draw caption/title on vertical side
                TextWidth = 0;
    		    // TextWidth was reset just above, so clearing the caption moves the bar back
    		    // toward the middle.
    		    if (Text != "")
    		    {
                    using (Brush foreBrush = new SolidBrush(effectiveForeColor))
                    {
                        SizeF sz = g.MeasureString(Text, Font);
                        // After the -90 degree rotation the text's line height becomes its
                        // horizontal extent, so TextWidth reserves sz.Height rounded to the
                        // nearest pixel; e.g. 14.6 gives 15.
                        TextWidth = (int)(sz.Height+0.5);
    				    float x = 0;
    				    // Rotated text runs upward from its origin, so starting half its length
    				    // below the middle centers it. For example, Height 200 and a 60-pixel
    				    // caption start at y 130 and end at y 70, reading bottom to top at the
    				    // left edge.
    				    float y = (Height/2) + (sz.Width/2);
    				    g.TranslateTransform(x, y);
    				    g.RotateTransform(-90);
    				    g.DrawString(Text, Font, foreBrush, 0, 0);
    				    // The transform is reset so the ticks and bars below are drawn in
    				    // unrotated coordinates.
    				    g.ResetTransform();
				    }
			    }

                // Calculate for tick mark frequency
                float deltaValueModifier = PixelsToDeltaValue(Font.Height);
                // deltaValueModifier is how many value units one text line covers. A tick set is
                // drawn only if its spacing exceeds that, and the labels use the finest set drawn.
                // Example: a range of 0 to 50 over 185 pixels with a 15-pixel font gives about
                // 4.05, so large and small ticks are drawn, tiny ticks are not, and labels fall
                // every 5.
                if (deltaValueModifier < tickLargeFrequency)
                {
                    labelFrequency = tickLargeFrequency;
                    DrawTicks(g, tickLargeFrequency, tickLargeWidth, tickLargeHeight);
                    if (deltaValueModifier < tickSmallFrequency)
                    {
                        labelFrequency = tickSmallFrequency;
                        DrawTicks(g, tickSmallFrequency, tickSmallWidth, tickSmallHeight);
                        if (deltaValueModifier < tickTinyFrequency)
                        {
                            labelFrequency = tickTinyFrequency;
                            DrawTicks(g, tickTinyFrequency, tickTinyWidth, tickTinyHeight);
                        }
                    }
                }
                else
                {
                    // When even large ticks are too dense, spacing starts at twice the large
                    // frequency and doubles until it covers one text line. Example: a span of 45
                    // tries 20, then 40, and settles on 80. Only this one tick set is drawn in
                    // this branch. A large frequency of 0 disables the ticks and labels here too.
                    labelFrequency = tickLargeFrequency * 2;
                    while(labelFrequency > 0 && deltaValueModifier > labelFrequency)
                    {
                        labelFrequency *= 2;
                    }
                    DrawTicks(g, labelFrequency, tickLargeWidth, tickLargeHeight);
                }

                // Draw primary vertical bar
                using (Pen barPen = new Pen(barColor, barWidth))
                    g.DrawLine(barPen, X0, minY, X0, maxY);
                
                // Draw cold bar
                if (coldValue > 0)
                {
                    // The cold zone runs from the cold threshold down to maxY, the bottom end of
                    // the scale.
                    using (Pen coldPen = new Pen(coldColor, barWidth))
                        g.DrawLine(coldPen, X0, (int)ValueToPosition(coldValue), X0, maxY);
                }

                // Draw hot bar
                int hotMax = maxY;
                // hotMax is where the warm zone stops: the hot threshold's row when the hot zone
                // is on, otherwise maxY. Zones are drawn cold, then hot, then warm over the main
                // bar, so a later zone covers an earlier one where they overlap. With the defaults
                // on a 5 to 190 pixel bar, hot starts at row 42 and cold at row 134.
                if (hotValue > 0)
                {
                    hotMax = (int)ValueToPosition(hotValue);
                    using (Pen hotPen = new Pen(hotColor, barWidth))
                        g.DrawLine(hotPen, X0, hotMax, X0, minY);
                }

                // Draw warm bar
                if (warmValue > 0)
                {
                    // Warm fills from its threshold up to hotMax; with the hot zone off, hotMax is
                    // maxY, so warm runs from its threshold down to the bottom.
                    using (Pen warmPen = new Pen(warmColor, barWidth))
                        g.DrawLine(warmPen, X0, (int)ValueToPosition(warmValue), X0, hotMax);
                }

                // Draw the labels
                using (Brush foreBrush = new SolidBrush(effectiveForeColor))
                    DrawLabels(g, foreBrush);
    		}
        }
        
        /// <summary>
        /// Paint entry point: builds the background only when it is missing, renders a fresh
        /// foreground copy over it, releases the foreground Graphics and copies the result unscaled
        /// at the origin.
        /// </summary>
        protected void DrawGraph(Graphics g)
        {
		    if ((Visible == false) && (Width <= 0) && (Height <= 0) && (bgImage == null))
		    {
		        return;
		    }

            if (bgImage == null)
            {
                CreateBackground();
            }

            // Draw background
            DrawForeground();
            
            // fgGraphics is only needed while DrawForeground draws, so it is released before the
            // blit; fgImage itself stays until the next paint or Dispose.
            if (fgGraphics != null)
            {
                fgGraphics.Dispose();
            }
            fgGraphics = null;

            // Blit result to GDI
            g.DrawImageUnscaled(fgImage, 0, 0);
        }

        /// <summary>
        /// Builds the moving layer on a copy of bgImage: the fill bar first, then the arrow and its
        /// value text. hideArrowText lets a caller draw the arrow without its number, and empty
        /// text is hidden the same way. PreviousArrowText is recorded even when the arrow is
        /// hidden; in that case it is empty.
        /// </summary>
        protected virtual void DrawForeground(bool hideArrowText = false)
        {
            if (fgImage != null)
            {
                fgImage.Dispose();
            }
            fgImage = new Bitmap(bgImage);
            fgGraphics = Graphics.FromImage(fgImage);
            fgGraphics.SmoothingMode = SmoothingMode.HighQuality;
			
		    // Draw fill bar.  This is actully only useful where the x-coord is odd
		    // (e.g. fillbarOffset is odd)
		    if (fillBarWidth > 0)
		    {
		        // The fill bar runs from the current value's row down to maxY, so it grows upward
		        // as Value rises; fillBarX0 places it at X0 plus fillBarOffset.
		        using (Pen fillBrush = new Pen(fillBarColor, fillBarWidth))
                    fgGraphics.DrawLine(fillBrush, fillBarX0, Y0, fillBarX0, maxY);
            }

            // Attach arrow for current value
            String arrowText = ArrowText;
            PreviousArrowText = arrowText;
		    if (ArrowIsVisible)
			{
			    // Don't show arrowText string if they told me to either or if the text is empty.
                hideArrowText = hideArrowText || String.IsNullOrEmpty(arrowText);

			    // The text starts arrowWidth/8 pixels right of X0 and is centered vertically on
			    // the arrow's row; e.g. X0 35 with the default width 25 gives x 38.
			    Point p = new Point(X0 + arrowWidth/8, Y0-Font.Height/2);
                // Erase and text next to arrow
			    if (!hideArrowText)
			    {
				    SizeF size = fgGraphics.MeasureString(arrowText, Font);
				    // The measured height is kept, but the width is stretched to the right edge,
				    // so the strip erased with BackColor also clears the bars and labels behind
				    // the text. The erase comes before the arrow so the arrow's right half, which
				    // overlaps this strip, is not wiped out.
				    size.Width = Width - p.X;
                    using (Brush background = new SolidBrush(BackColor))
				        fgGraphics.FillRectangle(background, new RectangleF(p, size));
			    }
			    // Draw arrow at current value
			    DrawArrow_LeftPointing(fgGraphics, arrowColor);
			    // Draw text next to arrow
			    if (!hideArrowText)
                {
                    // The text is drawn last, so it sits on top of the arrow where they overlap.
                    using (Brush foreBrush = new SolidBrush(Enabled ? ForeColor : Color.Gray))
                        fgGraphics.DrawString(arrowText, Font, foreBrush, p);
                }
            }
        }
        #endregion

        #region Base Graphing Calculators

        /// <summary>
        /// Horizontal center of the bar: half the width, moved left by the caption width and right
        /// by CenterOffset; e.g. Width 100, TextWidth 15 and offset 0 give 35. It reads TextWidth,
        /// so it only reflects the caption after CreateBackground has run.
        /// </summary>
        protected int X0
        {
            get { 
                return Width/2 - TextWidth + centerOffset; 
            }
        }
	
	    /// <summary>
	    /// Pixel row of the current value, truncated toward zero from ValueToPosition.
	    /// </summary>
	    protected int Y0
        {
            get {
                return (int)ValueToPosition(value);
            }
        }

        /// <summary>
        /// The arrow's tip sits at arrowX0 and its base at arrowX1. arrowWidth/2 is integer
        /// division, so the default 25 gives 12 on each side of X0 plus ArrowOffset.
        /// </summary>
        protected int arrowX0
        {
            get {
                return X0 - arrowWidth/2 + arrowOffset;
            }
        }

        protected int arrowX1
        {
            get {
                return X0 + arrowWidth/2 + arrowOffset;
            }
        }

        /// <summary>
        /// The base corners sit arrowHeight/2 above and below Y0, so the arrow is centered on the
        /// value's row.
        /// </summary>
        protected int arrowY0
        {
            get {
                return Y0 - arrowHeight/2;
            }
        }
	
	    protected int arrowY1
        {
            get {
                return Y0 + arrowHeight/2;
            }
        }

        /// <summary>
        /// minY is the top of the scale, where MaxValue lands; maxY is the bottom, where MinValue
        /// lands.
        /// </summary>
        protected int minY
        {
            get {
                return Padding.Top;
            }
        }

        /// <summary>
        /// The gap below maxY equals Padding.Top plus Padding.Bottom; with Height 200 and padding 5
        /// this gives 190.
        /// </summary>
        protected int maxY
        {
            get {
                return Height-Padding.Top-Padding.Bottom;
            }
        }

        protected int fillBarX0
        {
            get {
                return X0 + fillBarOffset;
            }
        }
        #endregion

        #region Common Internal Methods / Converters

        /// <summary>
        /// Maps a value linearly so MinValue lands on maxY and MaxValue on minY. Example: for a
        /// range of 0 to 50 with minY 5 and maxY 190, value 25 gives 190 - 185*25/50 = 97.5. Values
        /// outside the range are not clamped and fall beyond the bar ends.
        /// </summary>
        protected float ValueToPosition(float value)
        {
            float upper = maxValue-minValue;
            // A range under 0.01, including zero and inverted ranges, is treated as 1, which keeps
            // the division finite and the scale direction unchanged.
            if (upper < .01)
            {
                upper = 1;
            }
            return maxY - (maxY - minY)*(value-minValue)/(upper);
        }

        /// <summary>
        /// Converts a span of values to whole pixels, truncating; e.g. 10 units with 185 pixels for
        /// a range of 50 gives 37.
        /// </summary>
        protected int DeltaValueToPixels(float value)
        {
            return (int)(value * (maxY-minY)/(maxValue-minValue));
        }

        /// <summary>
        /// Inverse of DeltaValueToPixels, kept in float: 15 pixels out of 185 with a range of 50 is
        /// about 4.05 value units.
        /// </summary>
        protected float PixelsToDeltaValue(float value)
        {
            return value*(maxValue-minValue)/(maxY-minY);
        }

        /// <summary>
        /// Draws one set of horizontal ticks centered on X0, each width pixels long with a pen
        /// height pixels thick, at every multiple of frequency from 0 up to MaxValue.
        /// </summary>
        protected void DrawTicks(Graphics g, float frequency, float width, float height)
        {
		    // A frequency of 0 or less would keep the loop from advancing, and a zero size draws
		    // nothing, so the method returns early in these cases.
		    if (frequency <= 0 || width <= 0 || height <= 0)
		    {
		        return;
		    }

		    float x0 = X0-width/2;
		    float xf = x0+width;
		    float gy = ValueToPosition(value);
		    Color effectiveForeColor = Enabled ? ForeColor : Color.Gray;
            using (Pen foreColor = new Pen(effectiveForeColor, height))
            {
                // Steps start at 0 rather than at MinValue, so with a negative MinValue no ticks
                // appear below zero.
                for (float i = 0; i <= MaxValue; i += frequency)
                {
                    float i0 = ValueToPosition(i);
                    g.DrawLine(foreColor, x0, i0, xf, i0);
                }
            }
        }

        /// <summary>
        /// Writes a number beside each label position, starting at the right end of a large tick
        /// and centered vertically on its row; it relies on labelFrequency having been set earlier
        /// in the same CreateBackground call.
        /// </summary>
        protected void DrawLabels(Graphics g, Brush brush)
        {
		    float x0 = X0-tickLargeWidth/2;
		    float xf = x0+tickLargeWidth;
		    float gy = ValueToPosition(value);
        
		    // A zero labelFrequency would never advance the loop, and a large tick width of 0 or
		    // less also hides the labels.
		    if (labelFrequency > 0 && tickLargeWidth > 0)
		    {
                for (float v = 0; v <= MaxValue; v += labelFrequency)
                {
                    float vy0 = ValueToPosition(v);
                    // The leading space in the format keeps the digits off the tick end; labels
                    // use this fixed format, not ArrowFormat.
                    g.DrawString(FormatNumber(" {0:F0}", v), Font, brush, xf, vy0 - Font.Height / 2);
                }
            }
        }

        protected void DrawArrow(Graphics g, Color color, PointF[] polygon)
        {
            using (SolidBrush sb = new SolidBrush(color))
                g.FillPolygon(sb, polygon);
        }

        /// <summary>
        /// A triangle with its tip on the value row at arrowX0 and its vertical base at arrowX1, so
        /// it points left toward the bar.
        /// </summary>
        protected void DrawArrow_LeftPointing(Graphics g, Color color)
        {
            PointF[] polygon = {
                new PointF(arrowX0, Y0),
                new PointF(arrowX1, arrowY0),
                new PointF(arrowX1, arrowY1)
                               };
            DrawArrow(g, color, polygon);
        }

        /// <summary>
        /// When large ticks are 1000 or more apart, labels and the arrow value are shown in
        /// thousands with a K suffix: 12000 with {0:F0} becomes 12K. An empty format, or one that
        /// String.Format rejects, yields FORMAT ERROR instead of throwing during paint.
        /// </summary>
        protected string FormatNumber(String format, float number)
        {
            if (!String.IsNullOrEmpty(format))
            {
                try
                {
                    if (TickLargeFrequency >= 1000)
                    {
                        return String.Format(format + "K", number / 1000);
                    }
                    else
                    {
                        return String.Format(format, number);
                    }
                }
                catch (Exception)
                {
                }
            }
            return "FORMAT ERROR";
        }

        // Return text to put in the Arrow
        protected string ArrowText
        {
            // The text is empty whenever the arrow is hidden, which also makes DrawForeground skip
            // the text.
            get
            {
                if (ArrowIsVisible)
                {
                    return FormatNumber(arrowFormat, value);
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// An arrow width or height of 0 or less hides both the arrow and its value text.
        /// </summary>
        protected bool ArrowIsVisible
        {
            get
            {
                return arrowWidth > 0 && arrowHeight > 0;
            }
        }
        #endregion
        #region Common Properties

        // CATEGORY - BEHAVIOR /////////////////////////////////////////////////////////
        [Category("Behavior"),
         Description("Enable user input")]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                InvalidateBackground();
            }
        }

        // CATEGORY - APPEARANCE //////////////////////////////////////////////////////
        [Category("Appearance"),Description("Caption text")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            // The caption is drawn into the background and changes TextWidth, which moves X0, so a
            // new caption rebuilds the background.
            set
            {
                base.Text = value;
                InvalidateBackground();
            }
        }

        [Category("Appearance"),
        Description("Font to use")]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            // The font sets the caption size, the tick density through PixelsToDeltaValue, and the
            // label and arrow text, so the background is rebuilt.
            set
            {
                base.Font = value;
                InvalidateBackground();
            }
        }

        [Category("Appearance"),Description("Format of arrow number")]
        public string ArrowFormat
        {
            get
            {
                return arrowFormat;
            }
            // The format only reaches the foreground text, so a plain repaint is enough.
            set
            {
                arrowFormat = value;
		        Invalidate();
            }
        }

        //  CATEGORY - Layout //////////////////////////////////////////////////////////
        [Category("Layout"),
         Description("Padding around control")]
        public new System.Windows.Forms.Padding Padding
        {
            get
            {
                return base.Padding;
            }
            // Padding sets minY and maxY, so the whole scale is laid out again.
            set
            {
                base.Padding = value;
                InvalidateBackground();
            }
        }

        //	Category - Graph Geometry /////////////////////////////////////////
        [Category("Graph Geometry"),
         Description("Value of graph")]
        public float Value
        {
            get
            {
                return value;
            }
            set
            {
                // Inside this setter, value is the new value while Y0 still reads the old field.
                // Example: for a range of 0 to 50 on a 5 to 190 bar, going from 25 to 25.1 keeps
                // row 97 and text 25, so no repaint is requested.
                bool drawBothOldAndNew = !(Y0 == (int)ValueToPosition(value));
                this.value = value;

                // Invalidate if the number of digits changed as well
                if (drawBothOldAndNew || (PreviousArrowText != ArrowText))
                {
                    Invalidate();
                }
            }
        }

        [Category("Graph Geometry"),
         Description("Maximum value of the graph")]
        public float MaxValue
        {
            get
            {
                return maxValue;
            }
            // The range rescales every tick, label and zone, so the background is rebuilt; equal
            // or inverted bounds fall back to a span of 1 in ValueToPosition.
            set
            {
                maxValue = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Geometry"),
         Description("Minimum value of the graph")]
        public float MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                minValue = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Geometry"),
         Description("Red zone threshold value of the graph")]
        public float ThresholdHot
        {
            get
            {
                return hotValue;
            }
            // Changing any zone threshold redraws the cached zone bars.
            set
            {
                hotValue = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Geometry"),
         Description("Yellow zone threshold value of the graph")]
        public float ThresholdWarm
        {
            get
            {
                return warmValue;
            }
            set
            {
                warmValue = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Geometry"),
         Description("Blue zone threshold value of the graph")]
        public float ThresholdCold
        {
            get
            {
                return coldValue;
            }
            set
            {
                coldValue = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Geometry"),
         Description("Width of main bar of the graph")]
        public int BarWidth
        {
            get
            {
                return barWidth;
            }
            set
            {
                barWidth = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Geometry"),
         Description("Horizontal offset of arrow from center (negative => left)")]
        public int FillBarWidth
        {
            get
            {
                return fillBarWidth;
            }
            // A value of 0 or less skips the fill bar in DrawForeground.
            set
            {
                fillBarWidth= value;
                InvalidateBackground();
            }
        }

        [Category("Graph Geometry"),
         Description("Horizontal offset of fill bar from center (negative => left)")]
        public int FillBarOffset
        {
            get
            {
                return fillBarOffset;
            }
            set
            {
                fillBarOffset = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Geometry"),
         Description("Horizontal offset of arrow from center (negative => left)")]
        public int ArrowOffset
        {
            get
            {
                return arrowOffset;
            }
            set
            {
                arrowOffset = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Geometry"),
         Description("Width of current value arrow")]
        public int ArrowWidth
        {
            get
            {
                return arrowWidth;
            }
            // Together with ArrowHeight this decides ArrowIsVisible, which empties the arrow text
            // when either is 0 or less.
            set
            {
                arrowWidth= value;
                InvalidateBackground();
            }
        }
        
        [Category("Graph Geometry"),
         Description("Height of current value arrow")]
        public int ArrowHeight
        {
            get
            {
                return arrowHeight;
            }
            set
            {
                arrowHeight= value;
                InvalidateBackground();
            }
        }
        
        [Category("Graph Geometry"),
         Description("Horizontal offset of graph from normal center")]
        public int CenterOffset
        {
            get
            {
                return centerOffset;
            }
            // Shifts X0, and with it every tick, label, bar and the arrow.
            set
            {
                centerOffset= value;
                InvalidateBackground();
            }
        }
        
        // CATEGORY - GRAPH TICKMARKS  /////////////////////////////////////////////////
        [Category("Graph Tick Marks"),
         Description("Frequency of tiny tick marks (0 to disable)"),
         DefaultValue(1.0f)]
        public float TickTinyFrequency
        {
            get
            {
                return tickTinyFrequency;
            }
            // Tiny ticks appear only when large and small ticks are also drawn and one text line
            // covers fewer units than this spacing.
            set
            {
                tickTinyFrequency = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Tick Marks"),
         Description("Frequency of small tick marks (0 to disable)")]
        public float TickSmallFrequency
        {
            get
            {
                return tickSmallFrequency;
            }
            set
            {
                tickSmallFrequency = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Tick Marks"),
         Description("Frequency of large tick marks (0 to disable)")]
        public float TickLargeFrequency
        {
            get
            {
                return tickLargeFrequency;
            }
            // Besides setting the spacing, a value of 1000 or more switches every number to
            // thousands with a K suffix in FormatNumber.
            set
            {
                tickLargeFrequency = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Tick Marks"),
         Description("Stroke width of tiny tick marks")]
        public int TickTinyWidth
        {
            get
            {
                return tickTinyWidth;
            }
            set
            {
                tickTinyWidth = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Tick Marks"),
         Description("Stroke width of small tick marks")]
        public int TickSmallWidth
        {
            get
            {
                return tickSmallWidth;
            }
            set
            {
                tickSmallWidth = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Tick Marks"),
         Description("Stroke width of large tick marks")]
        public int TickLargeWidth
        {
            get
            {
                return tickLargeWidth;
            }
            // Also sets where the labels start; 0 or less hides the labels.
            set
            {
                tickLargeWidth = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Tick Marks")]
        public int TickTinyHeight
        {
            get
            {
                return tickTinyHeight;
            }
            // Tick heights are pen thickness in pixels; 0 or less skips that set.
            set
            {
                tickTinyHeight = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Tick Marks")]
        public int TickSmallHeight
        {
            get
            {
                return tickSmallHeight;
            }
            set
            {
                tickSmallHeight = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Tick Marks")]
        public int TickLargeHeight
        {
            get
            {
                return tickLargeHeight;
            }
            set
            {
                tickLargeHeight = value;
                InvalidateBackground();
            }
        }

        //	Category - Graph Colors  ////////////////////////////////////////
        
        [Category("Graph Colors")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            // BackColor fills the background bitmap and also the strip erased behind the arrow
            // text.
            set
            {
                base.BackColor = value;
                InvalidateBackground();
            }
        }
        
        [Category("Graph Colors")]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            // ForeColor is used for the caption, ticks, labels and arrow text while the control is
            // enabled; a disabled control uses gray instead.
            set
            {
                base.ForeColor = value;
                InvalidateBackground();
            }
        }
        
        /// <summary>
        /// DefaultValue lets the designer skip serializing the color while it still matches the
        /// field's initial value.
        /// </summary>
        [Category("Graph Colors"),
         DefaultValue(typeof(Color), "Yellow"),
         Description("Color of the pointer arrow")]
        public Color ArrowColor
        {
            get
            {
                return arrowColor;
            }
            set
            {
                arrowColor = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Colors"),
         DefaultValue(typeof(Color), "Yellow"),
         Description("Color of the middle fill bar")]
        public Color FillBarColor
        {
            get
            {
                return fillBarColor;
            }
            set
            {
                fillBarColor = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Colors"),
         DefaultValue(typeof(Color), "Red"),
         Description("Color of the hot zone")]
        public Color HotColor
        {
            get
            {
                return hotColor;
            }
            set
            {
                hotColor = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Colors"),
         DefaultValue(typeof(Color), "Yellow"),
         Description("Color of the warm zone")]
        public Color WarmColor
        {
            get
            {
                return warmColor;
            }
            set
            {
                warmColor = value;
                InvalidateBackground();
            }
        }

        [Category("Graph Colors"),
         DefaultValue(typeof(Color), "Blue"),
         Description("Color of the cold zone")]
        public Color ColdColor
        {
            get
            {
                return coldColor;
            }
            set
            {
                coldColor = value;
                InvalidateBackground();
            }
        }
        
        [Category("Graph Colors"),
         Description("Color of the normal zone")]
        public Color NormalColor
        {
            get
            {
                return barColor;
            }
            // Sets barColor, the main bar color that shows wherever no zone covers it.
            set
            {
                barColor = value;
                InvalidateBackground();
            }
        }
        #endregion
    }
}
