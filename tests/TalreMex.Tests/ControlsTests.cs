/*
 * Drives the TalreMex WinForms controls without showing a window. Input is fed by calling their
 * protected On... handlers through reflection, and results are read back from events, properties
 * and rendered pixels. The tests cover slider drags and value formatting, the K form of a graph
 * readout, an indicator light's image and click toggle, and the text-box paths of the
 * numeric-slider and live-edit controls. KGraph derives from LinearGraph only to reach its
 * protected ArrowText and CreateBackground.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TalreMex.Tests
{
    public class ControlsTests
    {
        // Calls a protected On... handler of a control, as the window system would.
        static void Raise(Control c, string handler, EventArgs e)
        {
            // GetMethod on typeof(Control) finds the base declaration, but Invoke still dispatches
            // virtually, so the control's own override is the one that runs.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// The button, click count and x of 30 stay fixed, so each test changes only the row.
        /// </summary>
        static MouseEventArgs At(int y) { return new MouseEventArgs(MouseButtons.Left, 1, 30, y, 0); }

        static void Drag(LinearSlider s, int fromY, int toY)
        {
            Raise(s, "OnMouseDown", At(fromY));
            Raise(s, "OnMouseMove", At(toY));
            Raise(s, "OnMouseUp", At(toY));
        }

        // 60x110 with padding 5: rows 5..100 span 0..50, so SliderValue 30 sits on row 43.
        static LinearSlider NewSlider(string format)
        {
            return new LinearSlider { Size = new Size(60, 110), MaxValue = 50, SliderValue = 30, SliderFormat = format };
        }

        [Theory]
        [InlineData(60, 21.1f, true)]     // row 60 is 21.05, rounded by "{0:F1}"
        [InlineData(-40, 50f, true)]      // dragged past the top: pinned at MaxValue
        [InlineData(43, null, true)]      // press and release on the same value: no event
        [InlineData(60, null, false)]     // a disabled slider does not move
        public void SliderDragRaisesValueChangedWithFormattedValue(int toY, float? expected, bool enabled)
        {
            // With row r giving (100 - r) * 50 / 95, row 60 gives 21.05, which "{0:F1}" shows as
            // 21.1. Row -40 gives about 73.7, which lies above MaxValue.
            var s = NewSlider("{0:F1}");
            s.SliderEnabled = enabled;
            // got stays null unless ValueChanged fires, so a null expected value asserts that no
            // event was raised.
            float? got = null;
            s.ValueChanged += v => got = v;
            Drag(s, 43, toY);
            Assert.Equal(expected, got);
        }

        [Theory]
        [InlineData(1000f, "12K")]
        [InlineData(100f, "12000")]
        public void GraphUsesKFormOnceLargeTicksReach1000(float large, string expected)
        {
            // With Value 12000, the readout shows the value divided by 1000 with a K suffix, with
            // no decimals.
            var g = new KGraph { MaxValue = 65535, TickLargeFrequency = large, Value = 12000 };
            Assert.Equal(expected, g.Readout);
        }
        class KGraph : LinearGraph
        {
            public string Readout { get { return ArrowText; } }
            public void Build() { CreateBackground(); }
        }

        [Fact]
        public void GraphWithLargeTicksDisabledDrawsItsBackground()
        {
            var g = new KGraph { Size = new Size(60, 110), MaxValue = 65535, TickLargeFrequency = 0 };
            // The build runs on a worker thread with a ten-second limit, so a build that never
            // returns fails this test instead of blocking the whole run.
            Assert.True(System.Threading.Tasks.Task.Run(() => g.Build()).Wait(10000));
        }

        static Color Centre(Control c)
        {
            using (var bmp = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
                // Column 8 lies half-way across a 16-pixel image at the left, so the sample falls
                // on the state image and not on the text.
                return bmp.GetPixel(8, c.Height / 2);
            }
        }

        [Fact]
        public void IndicatorShowsImageOfItsStateAndAutoCheckClickToggles()
        {
            var images = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            // Image 0 is red and image 1 is lime, so the sampled colour shows which index Value
            // selects.
            foreach (var colour in new[] { Color.Red, Color.Lime })
            {
                var b = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(b)) g.Clear(colour);
                images.Images.Add(b);
            }
            var light = new IndicatorLight { Images = images, Size = new Size(100, 17), Text = "Ready", AutoCheck = true };
            bool? seenByClick = null;
            light.Click += (o, e) => seenByClick = light.Illuminated;

            light.Illuminated = true;
            Assert.Equal(1, light.Value);
            Assert.Equal(Color.Lime.ToArgb(), Centre(light).ToArgb());

            // With AutoCheck on, the click flips Illuminated before the Click handlers run, which
            // is why the handler sees false.
            Raise(light, "OnClick", EventArgs.Empty);
            Assert.False(seenByClick);
            Assert.Equal(Color.Red.ToArgb(), Centre(light).ToArgb());

            // With AutoCheck off, a click must leave the state as it is. It is already false here,
            // so the test checks that it does not flip back to true.
            light.AutoCheck = false;
            Raise(light, "OnClick", EventArgs.Empty);
            Assert.False(light.Illuminated);
        }

        [Fact]
        public void NumericSliderRaisesValueChangedForUserChangesOnly()
        {
            var n = new SliderNumericUserControl { Size = new Size(60, 130), MaxValue = 50, SliderValue = 30 };
            // The inner controls are found by type, and Single fails the test if there is not
            // exactly one of each.
            var box = n.Controls.OfType<TextBox>().Single();
            var got = new System.Collections.Generic.List<float>();
            n.ValueChanged += v => got.Add(v);

            n.SliderValue = 10;                         // from code: no event
            box.Text = "42";
            // Enter commits the typed text: it becomes SliderValue and raises ValueChanged once,
            // with 42.
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal(new[] { 42f }, got);
            Assert.Equal(42f, n.SliderValue);

            var slider = n.Controls.OfType<LinearSlider>().Single();
            n.SliderValue = 30;
            slider.Size = new Size(60, 110);            // rows as in NewSlider: 30 on row 43
            // By the same row rule, (100 - 62) * 50 / 95 = 20.
            Drag(slider, 43, 62);                       // row 62 is 20
            Assert.Equal(new[] { 42f, 20f }, got);
            // A drag also writes the new value back into the text box.
            Assert.Equal("20", box.Text);
        }

        [Fact]
        public void LiveEditAcceptsOnEnterAndRestoresOnEscape()
        {
            var edit = new LiveEditUserControl { Text = "old" };
            var box = edit.Controls.OfType<TextBox>().Single();
            string accepted = null, textAtAccept = null;
            // The handler also records the control's own Text when the event fires, to show that
            // Text is already updated before AcceptChanges is raised.
            edit.AcceptChanges += (sender, text) => { Assert.Same(edit, sender); accepted = text; textAtAccept = edit.Text; };

            box.Text = "typo";
            // Escape throws away the edit in the box: no event is raised, and Text keeps its
            // earlier value.
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Escape));
            Assert.Null(accepted);
            Assert.Equal("old", edit.Text);

            box.Text = "new";
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal("new", accepted);
            Assert.Equal("new", textAtAccept);
        }
    }
}
