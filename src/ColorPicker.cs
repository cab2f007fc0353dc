/*
 * Implements an RGB color-picker dialog whose choice lives in the public color field. Clicks on
 * the R, G and B strips or their knobs, clicks on the grey strip or its triangle, and edits in the
 * R, G and B boxes all follow the same path: clamp the new value to 0–255 with cap, rebuild color,
 * then call loadColor. loadColor rebuilds the whole display from color alone, so any new input
 * path should set color and then call it. Static helpers convert to grey, make random colors and
 * test per-channel closeness, which lets a random color be drawn unlike a given set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace LannoRia
{
    public class ColorPicker : Form
    {
        /// <summary>
        /// The current selection. Handlers rebuild it with the three-argument FromArgb, so alpha
        /// becomes 255 after the first edit even if InitialColor carried another alpha.
        /// </summary>
        public Color color = System.Drawing.Color.Black;
        private System.ComponentModel.IContainer components = null;

        #region Setup
        public ColorPicker()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because loadColor writes to the panels and text
            // boxes it creates.
            loadColor();
        }
        public ColorPicker(Color InitialColor)
        {
            InitializeComponent();
            color = InitialColor;
            loadColor();
        }
        #endregion
        #region Static Methods
        public static Color monochrome(Color InitialColor)
        {
            // Integer average of the channels, e.g. (10, 20, 40) gives 70 / 3 = 23; the result is
            // opaque.
            int mono = (InitialColor.R + InitialColor.G + InitialColor.B) / 3;
            return Color.FromArgb(mono, mono, mono);
        }
        public static Color monochrome(int R, int G, int B)
        {
            // Color.FromArgb throws ArgumentException if any argument is outside 0–255.
            return monochrome(Color.FromArgb(R, G, B));
        }
        public static Color RandomColor()
        {
            Random rnd = new Random();
            // Pauses 100 ms before returning, so back-to-back calls are always at least that far
            // apart.
            Thread.Sleep(100);
            return Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256));
        }
        public static Color RandomColor(Random rnd)
        {
            return Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256));
        }
        /// <summary>
        /// Redraws from one Random until the color is not similar (±24 per channel) to any entry;
        /// with an empty array the first draw is returned.
        /// </summary>
        public static Color RandomColor(Color[] cols)
        {
            Random rnd = new Random();
            Color col = ColorPicker.RandomColor(rnd);
            while (isSimilar(col, cols))
            {
                col = RandomColor(rnd);
            }
            return col;
        }
        /// <summary>
        /// Same as the overload above, but with a caller-chosen tolerance passed to isSimilar.
        /// </summary>
        public static Color RandomColor(Color[] cols, int accuracy)
        {
            Random rnd = new Random();
            Color col = ColorPicker.RandomColor(rnd);
            while (isSimilar(col, cols, accuracy))
            {
                col = RandomColor(rnd);
            }
            return col;
        }
        /// <summary>
        /// Similar means every channel differs by less than accuracy / 2 = 25, e.g. R 100 vs 124
        /// matches but 100 vs 125 does not.
        /// </summary>
        public static bool isSimilar(Color col1, Color col2)
        {
            int accuracy = 50;
            if (col1.R > col2.R - accuracy / 2 && col1.R < col2.R + accuracy / 2 &&
                col1.G > col2.G - accuracy / 2 && col1.G < col2.G + accuracy / 2 &&
                col1.B > col2.B - accuracy / 2 && col1.B < col2.B + accuracy / 2) return true;
            else return false;
        }
        /// <summary>
        /// True as soon as any array entry is within the fixed tolerance; an empty array gives
        /// false.
        /// </summary>
        public static bool isSimilar(Color col1, Color[] cols)
        {
            int accuracy = 50;
            foreach (Color col2 in cols)
            {
                if (col1.R > col2.R - accuracy / 2 && col1.R < col2.R + accuracy / 2 &&
                    col1.G > col2.G - accuracy / 2 && col1.G < col2.G + accuracy / 2 &&
                    col1.B > col2.B - accuracy / 2 && col1.B < col2.B + accuracy / 2) return true;
            }
            return false;
        }
        /// <summary>
        /// accuracy / 2 uses integer division, so 51 acts like 50, and an accuracy of 0 or 1 never
        /// matches because a channel cannot be both above and below the same value.
        /// </summary>
        public static bool isSimilar(Color col1, Color col2, int accuracy)
        {
            if (col1.R > col2.R - accuracy / 2 && col1.R < col2.R + accuracy / 2 &&
                col1.G > col2.G - accuracy / 2 && col1.G < col2.G + accuracy / 2 &&
                col1.B > col2.B - accuracy / 2 && col1.B < col2.B + accuracy / 2) return true;
            else return false;
        }
        public static bool isSimilar(Color col1, Color[] cols, int accuracy)
        {
            foreach (Color col2 in cols)
            {
                if (col1.R > col2.R - accuracy / 2 && col1.R < col2.R + accuracy / 2 &&
                    col1.G > col2.G - accuracy / 2 && col1.G < col2.G + accuracy / 2 &&
                    col1.B > col2.B - accuracy / 2 && col1.B < col2.B + accuracy / 2) return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Derives the entire display from color. When the R, G or B box text changes here, its
        /// TextChanged handler runs and calls loadColor again with the same color.
        /// </summary>
        private void loadColor()
        {
            panC.BackColor = color;
            txtC.Text = color.R + "," + color.G + "," + color.B;
            txtR.Text = color.R.ToString();
            txtG.Text = color.G.ToString();
            txtB.Text = color.B.ToString();
            slideR.BackColor = color; slideG.BackColor = color; slideB.BackColor = color;
            // Centers each knob on its channel value: a 10-pixel knob at R = 0 sits at Left -5,
            // and at R = 200 at Left 195.
            slideR.Left = color.R - (slideR.Width / 2);
            slideG.Left = color.G - (slideG.Width / 2);
            slideB.Left = color.B - (slideB.Width / 2);
            // The grey triangle marks the channel average, the same value monochrome uses.
            Triangle.Left = ((color.R + color.G + color.B) / 3) - (Triangle.Width / 2);

            // Column x is painted with red = x and the other channels kept, so the strip previews
            // each red choice. This relies on the panel width staying at most 256, so x is always
            // a valid channel value.
            Bitmap R = new Bitmap(panR.Width, panR.Height);
            for (int x = 0; x < R.Width; x++)
            { for (int y = 0; y < R.Height; y++)
                { R.SetPixel(x, y, Color.FromArgb(x, color.G, color.B)); }
            }
            // Frees the previous gradient bitmap before replacing it, because every update creates
            // new bitmaps.
            if (panR.BackgroundImage != null) panR.BackgroundImage.Dispose();
            panR.BackgroundImage = R;

            Bitmap G = new Bitmap(panG.Width, panG.Height);
            for (int x = 0; x < G.Width; x++)
            {
                for (int y = 0; y < G.Height; y++)
                { G.SetPixel(x, y, Color.FromArgb(color.R, x, color.B)); }
            }
            if (panG.BackgroundImage != null) panG.BackgroundImage.Dispose();
            panG.BackgroundImage = G;

            Bitmap B = new Bitmap(panB.Width, panB.Height);
            for (int x = 0; x < B.Width; x++)
            {
                for (int y = 0; y < B.Height; y++)
                { B.SetPixel(x, y, Color.FromArgb(color.R, color.G, x)); }
            }
            if (panB.BackgroundImage != null) panB.BackgroundImage.Dispose();
            panB.BackgroundImage = B;
        }
        #region Mouse Events
        private void panR_MouseUp(object sender, MouseEventArgs e)
        {
            moveR(sender, e, 0);
        }
        private void panG_MouseUp(object sender, MouseEventArgs e)
        {
            moveG(sender, e, 0);
        }
        private void panB_MouseUp(object sender, MouseEventArgs e)
        {
            moveB(sender, e, 0);
        }
        private void panT_MouseUp(object sender, MouseEventArgs e)
        {
            moveT(sender, e, 0);
        }
        #endregion
        #region Panel Move methods
        /// <summary>
        /// e.X is relative to the control that received the click, and add shifts it into the
        /// strip's coordinates. It is 0 for clicks on the strip itself and the knob's Left for
        /// clicks on the knob.
        /// </summary>
        private void moveR(object sender, MouseEventArgs e, int add)
        {
            int n = cap(e.X + add);
            color = Color.FromArgb(n, color.G, color.B);
            loadColor();
        }
        private void moveG(object sender, MouseEventArgs e, int add)
        {
            int n = cap(e.X + add);
            color = Color.FromArgb(color.R, n, color.B);
            loadColor();
        }
        private void moveB(object sender, MouseEventArgs e, int add)
        {
            int n = cap(e.X + add);
            color = Color.FromArgb(color.R, color.G, n);
            loadColor();
        }
        private void moveT(object sender, MouseEventArgs e, int add)
        {
            int n = cap(e.X + add);
            // A click on the grey strip sets all three channels to the same value, giving a grey.
            color = Color.FromArgb(n, n, n);
            loadColor();
        }
        #endregion
        #region Text Box Changes
        private void txtR_TextChanged(object sender, EventArgs e)
        {
            int n;
            // Text that is not an integer, such as an empty box while typing, leaves color
            // unchanged.
            if (!int.TryParse(txtR.Text, out n)) return;
            // Out-of-range numbers are clamped rather than rejected, e.g. 300 becomes 255, and
            // loadColor then writes "255" back into the box.
            n = cap(n);
            color = Color.FromArgb(n, color.G, color.B);
            loadColor();
        }
        private void txtG_TextChanged(object sender, EventArgs e)
        {
            int n;
            if (!int.TryParse(txtG.Text, out n)) return;
            n = cap(n);
            color = Color.FromArgb(color.R, n, color.B);
            loadColor();
        }
        private void txtB_TextChanged(object sender, EventArgs e)
        {
            int n;
            if (!int.TryParse(txtB.Text, out n)) return;
            n = cap(n);
            color = Color.FromArgb(color.R, color.G, n);
            loadColor();
        }
        #endregion
        #region Other
        /// <summary>
        /// Clamps to a byte channel: -3 gives 0 and 300 gives 255.
        /// </summary>
        private int cap(int i)
        {
            if (i < 0) i = 0;
            if (i > 255) i = 255;
            return i;
        }
        #endregion

        #region Triangle Slide Events
        private void slideR_MouseUp(object sender, MouseEventArgs e)
        {
            // The knob is a child of its strip, so adding its Left to e.X gives the strip
            // position. For example, with the knob at Left 95, a click at x = 7 on the knob yields
            // 102.
            Panel pan = (Panel)sender;
            moveR(pan.Parent, e, pan.Left);
        }
        private void slideG_MouseUp(object sender, MouseEventArgs e)
        {
            Panel pan = (Panel)sender;
            moveG(pan.Parent, e, pan.Left);
        }
        private void slideB_MouseUp(object sender, MouseEventArgs e)
        {
            Panel pan = (Panel)sender;
            moveB(pan.Parent, e, pan.Left);
        }
        private void Triangle_MouseUp(object sender, MouseEventArgs e)
        {
            Panel pan = (Panel)sender;
            moveT(pan.Parent, e, pan.Left);
        }
        #endregion

        #region Select Button
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Setting DialogResult makes a modal ShowDialog return OK; the choice is then read
            // from color.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        #endregion

        #region Designer Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSelect = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.panT = new System.Windows.Forms.Panel();
            this.Triangle = new System.Windows.Forms.Panel();
            this.txtC = new System.Windows.Forms.TextBox();
            this.txtB = new System.Windows.Forms.TextBox();
            this.txtG = new System.Windows.Forms.TextBox();
            this.txtR = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.slideR = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panG = new System.Windows.Forms.Panel();
            this.slideG = new System.Windows.Forms.Panel();
            this.panR = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panB = new System.Windows.Forms.Panel();
            this.slideB = new System.Windows.Forms.Panel();
            this.panC = new System.Windows.Forms.Panel();
            this.panT.SuspendLayout();
            this.panG.SuspendLayout();
            this.panR.SuspendLayout();
            this.panB.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(371, 97);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(70, 20);
            this.btnSelect.TabIndex = 24;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "-";
            // 
            // panT
            // 
            this.panT.Controls.Add(this.Triangle);
            this.panT.Location = new System.Drawing.Point(34, 10);
            this.panT.Name = "panT";
            this.panT.Size = new System.Drawing.Size(255, 10);
            this.panT.TabIndex = 22;
            this.panT.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panT_MouseUp);
            // 
            // Triangle
            // 
            this.Triangle.BackgroundImage = global::LannoRia.Properties.Resources.triangle;
            this.Triangle.Location = new System.Drawing.Point(-5, 0);
            this.Triangle.Name = "Triangle";
            this.Triangle.Size = new System.Drawing.Size(10, 10);
            this.Triangle.TabIndex = 0;
            this.Triangle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Triangle_MouseUp);
            // 
            // txtC
            // 
            this.txtC.Location = new System.Drawing.Point(371, 71);
            this.txtC.Name = "txtC";
            this.txtC.ReadOnly = true;
            this.txtC.Size = new System.Drawing.Size(70, 20);
            this.txtC.TabIndex = 12;
            this.txtC.Text = "255,255,255";
            // 
            // txtB
            // 
            this.txtB.Location = new System.Drawing.Point(295, 86);
            this.txtB.Name = "txtB";
            this.txtB.Size = new System.Drawing.Size(70, 20);
            this.txtB.TabIndex = 21;
            this.txtB.Text = "0";
            this.txtB.TextChanged += new System.EventHandler(this.txtB_TextChanged);
            // 
            // txtG
            // 
            this.txtG.Location = new System.Drawing.Point(295, 55);
            this.txtG.Name = "txtG";
            this.txtG.Size = new System.Drawing.Size(70, 20);
            this.txtG.TabIndex = 20;
            this.txtG.Text = "0";
            this.txtG.TextChanged += new System.EventHandler(this.txtG_TextChanged);
            // 
            // txtR
            // 
            this.txtR.Location = new System.Drawing.Point(295, 24);
            this.txtR.Name = "txtR";
            this.txtR.Size = new System.Drawing.Size(70, 20);
            this.txtR.TabIndex = 19;
            this.txtR.Text = "0";
            this.txtR.TextChanged += new System.EventHandler(this.txtR_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "B:";
            // 
            // slideR
            // 
            this.slideR.BackColor = System.Drawing.Color.White;
            this.slideR.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.slideR.Location = new System.Drawing.Point(-5, 0);
            this.slideR.Name = "slideR";
            this.slideR.Size = new System.Drawing.Size(10, 20);
            this.slideR.TabIndex = 0;
            this.slideR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.slideR_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "G:";
            // 
            // panG
            // 
            this.panG.Controls.Add(this.slideG);
            this.panG.Location = new System.Drawing.Point(34, 55);
            this.panG.Name = "panG";
            this.panG.Size = new System.Drawing.Size(255, 20);
            this.panG.TabIndex = 15;
            this.panG.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panG_MouseUp);
            // 
            // slideG
            // 
            this.slideG.BackColor = System.Drawing.Color.White;
            this.slideG.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.slideG.Location = new System.Drawing.Point(-5, 0);
            this.slideG.Name = "slideG";
            this.slideG.Size = new System.Drawing.Size(10, 20);
            this.slideG.TabIndex = 1;
            this.slideG.MouseUp += new System.Windows.Forms.MouseEventHandler(this.slideG_MouseUp);
            // 
            // panR
            // 
            this.panR.Controls.Add(this.slideR);
            this.panR.Location = new System.Drawing.Point(34, 24);
            this.panR.Name = "panR";
            this.panR.Size = new System.Drawing.Size(255, 20);
            this.panR.TabIndex = 14;
            this.panR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panR_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "R:";
            // 
            // panB
            // 
            this.panB.Controls.Add(this.slideB);
            this.panB.Location = new System.Drawing.Point(34, 86);
            this.panB.Name = "panB";
            this.panB.Size = new System.Drawing.Size(255, 20);
            this.panB.TabIndex = 16;
            this.panB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panB_MouseUp);
            // 
            // slideB
            // 
            this.slideB.BackColor = System.Drawing.Color.White;
            this.slideB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.slideB.Location = new System.Drawing.Point(-5, 0);
            this.slideB.Name = "slideB";
            this.slideB.Size = new System.Drawing.Size(10, 20);
            this.slideB.TabIndex = 1;
            this.slideB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.slideB_MouseUp);
            // 
            // panC
            // 
            this.panC.Location = new System.Drawing.Point(377, 8);
            this.panC.Name = "panC";
            this.panC.Size = new System.Drawing.Size(57, 57);
            this.panC.TabIndex = 13;
            // 
            // ColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 123);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panT);
            this.Controls.Add(this.txtC);
            this.Controls.Add(this.txtB);
            this.Controls.Add(this.txtG);
            this.Controls.Add(this.txtR);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panG);
            this.Controls.Add(this.panR);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panB);
            this.Controls.Add(this.panC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorPicker";
            this.Text = "ColorPicker";
            this.panT.ResumeLayout(false);
            this.panG.ResumeLayout(false);
            this.panR.ResumeLayout(false);
            this.panB.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Button btnSelect;
        private Label label4;
        /// <summary>
        /// The grey strip: clicks here or on its Triangle set R, G and B all to the clicked
        /// position.
        /// </summary>
        private Panel panT;
        private Panel Triangle;
        private TextBox txtC;
        private TextBox txtB;
        private TextBox txtG;
        private TextBox txtR;
        private Label label3;
        private Panel slideR;
        private Label label2;
        private Panel panG;
        private Panel slideG;
        private Panel panR;
        private Label label1;
        private Panel panB;
        private Panel slideB;
        private Panel panC;

        #endregion
        #endregion
    }
}
