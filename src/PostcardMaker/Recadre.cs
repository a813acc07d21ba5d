using System;
using System.Drawing;
using System.Windows.Forms;

namespace PostcardMaker
{
    /// <summary>
    /// Recadrage d'une image plus grande que la carte : la fenêtre de 567x378 montre une partie de
    /// l'image, les flèches la déplacent et Entrée garde la partie montrée dans _b. Tant que
    /// l'utilisateur n'a pas validé, _b est l'image reçue.
    /// </summary>
    public class Recadre : System.Windows.Forms.Form
    {
        public Bitmap _b;
        private Bitmap _source;
        private Point _offset = new Point(0, 0);
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;

        public Recadre(ref Bitmap b, Form1 refM)
        {
            _b = b;
            _source = b;
            InitializeComponent();
            refM.change_language(label1, 94, 1);
            refM.change_language(label2, 95, 1);
            ShowPart();
        }

        /// <summary>
        /// La partie de 567x378 de l'image source qui commence à _offset.
        /// </summary>
        private Bitmap Part()
        {
            Bitmap part = new Bitmap(567, 378);
            Graphics g = Graphics.FromImage(part);
            g.DrawImage(_source, new Rectangle(0, 0, 567, 378), new Rectangle(_offset.X, _offset.Y, 567, 378), GraphicsUnit.Pixel);
            g.Dispose();
            return part;
        }

        private void ShowPart()
        {
            pictureBox1.Image = Part();
        }

        private void Recadre_KeyDown(object sender, KeyEventArgs e)
        {
            // La fenêtre reste couverte : le décalage est borné par la taille de l'image.
            int step = 10;
            int x = _offset.X, y = _offset.Y;
            if (e.KeyCode == Keys.Up) y -= step;
            if (e.KeyCode == Keys.Down) y += step;
            if (e.KeyCode == Keys.Left) x -= step;
            if (e.KeyCode == Keys.Right) x += step;
            _offset = new Point(Math.Max(0, Math.Min(x, _source.Width - 567)), Math.Max(0, Math.Min(y, _source.Height - 378)));
            if (e.KeyCode == Keys.Enter)
            {
                _b = Part();
                this.DialogResult = DialogResult.OK;
                return;
            }
            ShowPart();
            e.Handled = true;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(18, 8);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(18, 28);
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            //
            // pictureBox1
            //
            this.pictureBox1.Location = new System.Drawing.Point(18, 50);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(567, 378);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            //
            // Recadre
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::PostcardMaker.Properties.Resources.fond21;
            this.ClientSize = new System.Drawing.Size(603, 446);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Recadre";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PostCard Maker";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Recadre_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
