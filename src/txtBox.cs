/*
 * Provides static helpers for WinForms text boxes: KeyPress handlers that filter typed characters,
 * back-color markers for bad and good input, and capText overloads that clamp a box's number into
 * a range. A filter sets e.Handled to drop a keystroke; control characters such as Backspace
 * always pass, so editing still works.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LannoRia
{
    public class txtBox
    {
        public static void IntOnly_Keypress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control characters get through; everything else is discarded.
            if (!(Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar))) 
            { 
                e.Handled = true;
            }
        }
        public static void NumOnly_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar)) || (e.KeyChar == '.'))
            {

            }
            else
            {
                e.Handled = true;
            }

            // A second decimal point is refused if the current text already contains one, checked
            // on the whole text even when a selection would replace it.
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }
        public static void HexOnly_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts digits and the letters a–f in either case.
            if (!(Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar) || (e.KeyChar == 'A' || e.KeyChar == 'a' || e.KeyChar == 'B' || e.KeyChar == 'b' || e.KeyChar == 'C' || e.KeyChar == 'c' || e.KeyChar == 'D' || e.KeyChar == 'd' || e.KeyChar == 'E' || e.KeyChar == 'e' || e.KeyChar == 'F' || e.KeyChar == 'f')))
            {
                e.Handled = true;
            }
        }
        public static void isBad(TextBox txtBox)
        {
            txtBox.BackColor = Color.FromArgb(255, 128, 128);
        }
        public static void isGood(TextBox txtBox)
        {
            txtBox.BackColor = Color.White;
        }

        #region TextBox Capping
        /// <summary>
        /// Rewrites the box only when out of range, e.g. "300" with max 255 becomes "255". Text
        /// Convert cannot parse, including an empty box or an overflowing number, becomes "0" even
        /// if 0 is outside min–max.
        /// </summary>
        public static void capText(TextBox txtBox, int min, int max)
        {
            try
            {
                int n = Convert.ToInt32(txtBox.Text);
                if (n < min) txtBox.Text = min.ToString();
                if (n > max) txtBox.Text = max.ToString();
            }
            catch
            {
                txtBox.Text = "0";
            }
        }
        public static void capText(TextBox txtBox, long min, long max)
        {
            try
            {
                long n = Convert.ToInt64(txtBox.Text);
                if (n < min) txtBox.Text = min.ToString();
                if (n > max) txtBox.Text = max.ToString();
            }
            catch
            {
                txtBox.Text = "0";
            }
        }
        public static void capText(TextBox txtBox, double min, double max)
        {
            try
            {
                double n = Convert.ToDouble(txtBox.Text);
                if (n < min) txtBox.Text = min.ToString();
                if (n > max) txtBox.Text = max.ToString();
            }
            catch
            {
                txtBox.Text = "0";
            }
        }
        #endregion
    }
}
