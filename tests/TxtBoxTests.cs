/*
 * Checks the txtBox helpers: KeyPress filters, background marking, and capping a box's numeric
 * text. Filters are called directly as handler delegates on a fresh TextBox, and the result is the
 * string of keys they marked Handled, that is, refused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LannoRia.Tests
{
    public class TxtBoxTests
    {
        /// <summary>
        /// Sends each key to the handler with a box holding text and returns which keys it marked Handled.
        /// </summary>
        private static string refused(KeyPressEventHandler handler, string text, string keys)
        {
            TextBox box = new TextBox();
            box.Text = text;
            string result = "";
            foreach (char key in keys)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                handler(box, e);
                if (e.Handled) result += key;
            }
            return result;
        }

        #region Key Filters
        [Fact]
        public void KeyFiltersLetThroughOnlyTheirKeys()
        {
            // The integer filter passes digits and backspace, and refuses a minus, a point,
            // letters and space.
            Assert.Equal("-.aZ ", refused(txtBox.IntOnly_Keypress, "", "09\b-.aZ "));
            Assert.Equal("-aZ ", refused(txtBox.NumOnly_KeyPress, "12", "09\b.-aZ "));
            // The decimal filter accepts a point after "12" but refuses one after "1.5", which
            // already holds a point.
            Assert.Equal(".", refused(txtBox.NumOnly_KeyPress, "1.5", "9\b."));
            // The hex filter passes 0-9, a-f and A-F, and backspace.
            Assert.Equal("gG-. ", refused(txtBox.HexOnly_KeyPress, "", "09\babcdefABCDEFgG-. "));
        }
        #endregion

        #region Marking
        [Fact]
        public void BadAndGoodSetTheBackColour()
        {
            TextBox box = new TextBox();
            txtBox.isBad(box);
            Assert.Equal(Color.FromArgb(255, 128, 128).ToArgb(), box.BackColor.ToArgb());
            txtBox.isGood(box);
            Assert.Equal(Color.White.ToArgb(), box.BackColor.ToArgb());
        }
        #endregion

        #region TextBox Capping
        [Fact]
        public void CapTextGivesTheNearestBoundOrZeroForNoNumber()
        {
            TextBox box = new TextBox();
            Action<string, string> intCap = (text, expected) => { box.Text = text; txtBox.capText(box, 1, 10); Assert.Equal(expected, box.Text); };
            intCap("15", "10");
            intCap("-3", "1");
            intCap("7", "7");
            // Text that is not a number becomes "0", even though 0 lies below the lower bound 1.
            intCap("abc", "0");
            intCap("", "0");
            // The long overload reads values beyond int range, and the double overload writes 1.0
            // as "1".
            box.Text = "99999999999"; txtBox.capText(box, 1L, 10L); Assert.Equal("10", box.Text);
            box.Text = "x"; txtBox.capText(box, 1L, 10L); Assert.Equal("0", box.Text);
            box.Text = "-2"; txtBox.capText(box, 1.0, 10.0); Assert.Equal("1", box.Text);
            box.Text = "x"; txtBox.capText(box, 1.0, 10.0); Assert.Equal("0", box.Text);
        }
        #endregion
    }
}
