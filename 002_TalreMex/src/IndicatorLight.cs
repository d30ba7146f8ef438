/*
 * Draws a lamp control wholly in its own OnPaint. The setters for Images, Value and TextPlacement,
 * and the Text and Enabled change handlers, call Invalidate. OnPaint then fills BackColor, places
 * the image and text according to TextPlacement, and draws both, greyed when the control is
 * disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalreMex
{
    /// <summary>
    /// A lamp: shows the image of Images chosen by Value (0 = off, 1 = on, more images for other
    /// states) with its Text beside or below it. Illuminated maps to Value 1 (on) or 0 (off).
    /// </summary>
    public class IndicatorLight : Control
    {
        public enum IndicatorTextPlacement
        {
            Right,          // text flush with the right edge of the control
            RightOfImage,   // text starts just right of the image
            Next            // text centered below the image
        }

        private ImageList images;
        private int value;
        private bool autoCheck = true;
        private IndicatorTextPlacement textPlacement = IndicatorTextPlacement.RightOfImage;

        public IndicatorLight()
        {
            // All painting happens in OnPaint, with the background filled there, and it is double
            // buffered to avoid flicker. ResizeRedraw repaints on resize because the layout
            // depends on Width and Height.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        #region Properties
        [Category("Appearance"), Description("Lamp images, indexed by Value")]
        public ImageList Images
        {
            get { return images; }
            set { images = value; Invalidate(); }
        }

        [Category("Appearance"), Description("Index of the image shown")]
        public int Value
        {
            get { return value; }
            // There is no range check here: a Value outside the image list simply draws no image.
            set { this.value = value; Invalidate(); }
        }

        [Category("Appearance"), Description("Lamp on (image 1) or off (image 0)")]
        public bool Illuminated
        {
            // Only Value 1 counts as on. So Value 2 reads as off, and a click from 2 sets
            // Illuminated true, which moves Value to 1.
            get { return Value == 1; }
            set { Value = value ? 1 : 0; }
        }

        [Category("Behavior"), Description("A click toggles Illuminated"), DefaultValue(true)]
        public bool AutoCheck
        {
            get { return autoCheck; }
            // There is no Invalidate here because this only changes how a click behaves.
            set { autoCheck = value; }
        }

        [Category("Appearance"), Description("Where the text goes")]
        public IndicatorTextPlacement TextPlacement
        {
            get { return textPlacement; }
            set { textPlacement = value; Invalidate(); }
        }
        #endregion

        protected override void OnClick(EventArgs e)
        {
            // Toggle first, so Click handlers read the new state (like CheckBox.AutoCheck).
            if (AutoCheck)
                Illuminated = !Illuminated;
            base.OnClick(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Brush background = new SolidBrush(BackColor))
                g.FillRectangle(background, ClientRectangle);

            // Without an image list the image area is empty: the side placements start the text at
            // x = 2, and Next puts it at the top.
            Size imageSize = images != null ? images.ImageSize : Size.Empty;
            Rectangle text;
            Point imageAt;
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;
            if (textPlacement == IndicatorTextPlacement.Next)
            {
                // Centers the image across the top. For example, Width 100 with 16-pixel images
                // puts it at x = 42.
                imageAt = new Point((Width - imageSize.Width) / 2, 0);
                text = new Rectangle(0, imageSize.Height, Width, Height - imageSize.Height);
                flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;
            }
            else
            {
                imageAt = new Point(0, (Height - imageSize.Height) / 2);
                // Text starts 2 pixels past the image. With 16-pixel images and Width 120 the text
                // rectangle is x = 18, width 102.
                text = new Rectangle(imageSize.Width + 2, 0, Width - imageSize.Width - 2, Height);
                if (textPlacement == IndicatorTextPlacement.Right)
                    flags |= TextFormatFlags.Right;
            }

            if (images != null && value >= 0 && value < images.Images.Count)
            {
                if (Enabled)
                    g.DrawImage(images.Images[value], imageAt.X, imageAt.Y, imageSize.Width, imageSize.Height);
                else
                    ControlPaint.DrawImageDisabled(g, images.Images[value], imageAt.X, imageAt.Y, BackColor);
            }
            // Text is drawn after the image, inside the rectangle chosen above, in GrayText when
            // the control is disabled.
            TextRenderer.DrawText(g, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText, flags);
            base.OnPaint(e);
        }
    }
}
