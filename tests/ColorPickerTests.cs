/*
 * Exercises the ColorPicker dialog and its static colour helpers with xUnit. Dialog tests run
 * their checks inside the Shown handler, because ShowDialog blocks until the form closes. The rule
 * tests drive an unshown picker directly and read the result from its color field.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LannoRia.Tests
{
    public class ColorPickerTests
    {
        #region Helpers
        /// <summary>
        /// Searches nested children too, and throws IndexOutOfRangeException when no control has
        /// the name.
        /// </summary>
        private static T find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
        /// <summary>
        /// Raises a mouse-up at X through the control's own protected OnMouseUp, as a click would.
        /// </summary>
        private static void mouseUp(Form form, string name, int x)
        {
            // OnMouseUp is protected, so it is reached by reflection with a left-button, one-click
            // event at the given X.
            MethodInfo onMouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            onMouseUp.Invoke(find<Control>(form, name), new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 0, 0) });
        }
        private static void assertColor(int r, int g, int b, Color col)
        {
            // Compares ToArgb values because Color equality also weighs whether a colour is named,
            // so Color.Black would not equal FromArgb(0,0,0).
            Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), col.ToArgb());
        }
        #endregion

        #region Dialog
        [Fact]
        public void OpensOnInitialColourAndSelectReturnsThePick()
        {
            ColorPicker picker = new ColorPicker(Color.FromArgb(100, 150, 200));
            picker.Shown += (s, e) =>
            {
                assertColor(100, 150, 200, find<Panel>(picker, "panC").BackColor);
                Assert.Equal("100,150,200", find<TextBox>(picker, "txtC").Text);
                Assert.Equal("100", find<TextBox>(picker, "txtR").Text);
                Assert.Equal("150", find<TextBox>(picker, "txtG").Text);
                Assert.Equal("200", find<TextBox>(picker, "txtB").Text);
                // Each slider sits 5 pixels left of its channel value: R 100 gives Left 95, G 150
                // gives 145 and B 200 gives 195.
                Assert.Equal(95, find<Panel>(picker, "slideR").Left);
                Assert.Equal(145, find<Panel>(picker, "slideG").Left);
                Assert.Equal(195, find<Panel>(picker, "slideB").Left);
                Assert.Equal(145, find<Panel>(picker, "Triangle").Left);
                // Each strip image varies only its own channel along X, so pixel 30 of the red
                // strip holds R 30 with G and B unchanged.
                assertColor(30, 150, 200, ((Bitmap)find<Panel>(picker, "panR").BackgroundImage).GetPixel(30, 5));
                assertColor(100, 30, 200, ((Bitmap)find<Panel>(picker, "panG").BackgroundImage).GetPixel(30, 5));
                assertColor(100, 150, 30, ((Bitmap)find<Panel>(picker, "panB").BackgroundImage).GetPixel(30, 5));

                // A click at X 40 sets R to 40 and typed text sets B to 60, so Select is expected
                // to return (40,150,60).
                mouseUp(picker, "panR", 40);
                find<TextBox>(picker, "txtB").Text = "60";
                find<Button>(picker, "btnSelect").PerformClick();
            };
            Assert.Equal(DialogResult.OK, picker.ShowDialog());
            assertColor(40, 150, 60, picker.color);
        }
        [Fact]
        public void ClosingWithoutSelectIsNotOk()
        {
            ColorPicker picker = new ColorPicker();
            picker.Shown += (s, e) => picker.Close();
            Assert.NotEqual(DialogResult.OK, picker.ShowDialog());
            assertColor(0, 0, 0, picker.color);
        }
        #endregion

        #region Rules
        [Fact]
        public void MouseUpOnStripsAndSlidersSetsClampedChannels()
        {
            ColorPicker picker = new ColorPicker(Color.FromArgb(100, 150, 200));
            // X 300 clamps R to 255, and X -20 on the blue strip clamps B to 0.
            mouseUp(picker, "panR", 300);
            assertColor(255, 150, 200, picker.color);
            // A slider's X is relative to the slider: Left 145 plus 3 gives G 148.
            mouseUp(picker, "slideG", 3);
            assertColor(255, 148, 200, picker.color);
            mouseUp(picker, "panB", -20);
            assertColor(255, 148, 0, picker.color);
            Assert.Equal("255,148,0", find<TextBox>(picker, "txtC").Text);

            // The grey strip sets all three channels to X, which puts the triangle at 55, so a
            // click at 7 gives 62 and its Left becomes 57.
            mouseUp(picker, "panT", 60);
            assertColor(60, 60, 60, picker.color);
            mouseUp(picker, "Triangle", 7);
            assertColor(62, 62, 62, picker.color);
            Assert.Equal(57, find<Panel>(picker, "Triangle").Left);
        }
        [Fact]
        public void TypedChannelsAreCappedAndPartialTextIsIgnored()
        {
            ColorPicker picker = new ColorPicker(Color.FromArgb(100, 150, 200));
            TextBox txtR = find<TextBox>(picker, "txtR");
            // Text over 255 is rewritten to 255, while empty text and a lone minus leave the
            // colour as it was.
            txtR.Text = "300";
            Assert.Equal("255", txtR.Text);
            assertColor(255, 150, 200, picker.color);
            txtR.Text = "";
            assertColor(255, 150, 200, picker.color);
            txtR.Text = "-";
            assertColor(255, 150, 200, picker.color);
            find<TextBox>(picker, "txtG").Text = "7";
            assertColor(255, 7, 200, picker.color);
        }
        #endregion

        #region Static Methods
        [Fact]
        public void MonochromeIsTheIntegerAverage()
        {
            assertColor(20, 20, 20, ColorPicker.monochrome(Color.FromArgb(10, 20, 31)));
            assertColor(20, 20, 20, ColorPicker.monochrome(10, 20, 31));
        }
        [Fact]
        public void RandomColorIsNeverSimilarToCols()
        {
            // Margin 25 around every multiple of 49 from 24 covers 0..244 on each channel.
            Color[] grid = new Color[125];
            for (int i = 0; i < 125; i++)
                grid[i] = Color.FromArgb(24 + 49 * (i % 5), 24 + 49 * (i / 5 % 5), 24 + 49 * (i / 25));
            // Margin 50 around 49 and 148 covers 0..197.
            Color[] wide = new Color[8];
            for (int i = 0; i < 8; i++)
                wide[i] = Color.FromArgb(49 + 99 * (i % 2), 49 + 99 * (i / 2 % 2), 49 + 99 * (i / 4));
            // Repeated because the result is random. A colour with all channels at or below 244
            // would lie within 25 of some grid colour on every channel, so at least one channel
            // must reach 245.
            for (int n = 0; n < 20; n++)
            {
                Color col = ColorPicker.RandomColor(grid);
                Assert.True(Math.Max(col.R, Math.Max(col.G, col.B)) >= 245);
                // With accuracy 100 the half-width is 50, so 49 and 148 cover 0..197 and some
                // channel must reach 198.
                col = ColorPicker.RandomColor(wide, 100);
                Assert.True(Math.Max(col.R, Math.Max(col.G, col.B)) >= 198);
            }
        }
        [Fact]
        public void SimilarMeansEveryChannelWithinHalfTheAccuracy()
        {
            Color col = Color.FromArgb(100, 100, 100);
            // With the default accuracy the bound is strict at 25: differences of 24 pass and 25
            // fail.
            Assert.True(ColorPicker.isSimilar(col, Color.FromArgb(124, 76, 124)));
            Assert.False(ColorPicker.isSimilar(col, Color.FromArgb(125, 100, 100)));
            Assert.False(ColorPicker.isSimilar(col, Color.FromArgb(100, 75, 100)));
            Assert.True(ColorPicker.isSimilar(col, new[] { Color.Black, Color.FromArgb(100, 100, 124) }));
            Assert.False(ColorPicker.isSimilar(col, new[] { Color.Black, Color.FromArgb(100, 100, 125) }));
            // Accuracy 20 makes the bound 10, so 9 passes and 10 fails; with accuracy 1 even an
            // identical colour is not similar.
            Assert.True(ColorPicker.isSimilar(col, Color.FromArgb(109, 100, 100), 20));
            Assert.False(ColorPicker.isSimilar(col, Color.FromArgb(110, 100, 100), 20));
            Assert.False(ColorPicker.isSimilar(col, col, 1));
            Assert.True(ColorPicker.isSimilar(col, new[] { Color.White, Color.FromArgb(91, 100, 100) }, 20));
            Assert.False(ColorPicker.isSimilar(col, new[] { Color.White, Color.FromArgb(90, 100, 100) }, 20));
        }
        #endregion
    }
}
