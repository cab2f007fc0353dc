using System;
using System.Drawing;
using System.Windows.Forms;

namespace LannoRia.Example
{
    /// <summary>
    /// Opens the ColorPicker on the colour given as R G B (black when none is given) and prints the pick.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Color initial = Color.Black;
            if (args.Length >= 3)
                initial = Color.FromArgb(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]));
            ColorPicker picker = new ColorPicker(initial);
            DialogResult result = picker.ShowDialog();
            Color picked = picker.color;
            if (result == DialogResult.OK)
                Console.WriteLine("Picked " + picked.R + "," + picked.G + "," + picked.B);
            else
                Console.WriteLine("The dialog was closed without Select.");
        }
    }
}
