/*
 * Shows the card's rendered image and lets the user switch between front and back before
 * confirming or cancelling. Form1 does the rendering through create_preview and supplies the
 * localized text. The caller reads the answer from DialogResult, which the two buttons set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PostcardMaker.Properties;

namespace PostcardMaker
{
    public class Preview : Form
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private Label label1;
        private Button yesB;
        private Button cancelB;
        private RadioButton radioButton1;
        private RadioButton radioButton2;

        private Form1 _refM;

        public Preview(Form1 refM)
        {
            InitializeComponent();

            _refM = refM;

            pictureBox1.Image = _refM.create_preview(1);


            // An EcardOrPostcard value of 2 disables Back, so only the front can be viewed.
            if (_refM.EcardOrPostcard == 2)
            {
                radioButton2.Enabled = false;
            }

            //LANGUE
            _refM.change_language(yesB, 18, 0);
            _refM.change_language(cancelB, 19, 0);
            _refM.change_language(label1, 20, 0);

            _refM.change_language(radioButton1, 4, 0);
            _refM.change_language(radioButton2, 5, 0);

            // Appends to the text change_language has just set, so this must run after it: Langue
            // row 117 for value 1, row 30 otherwise.
            if (_refM.EcardOrPostcard == 1)
            {
                label1.Text += " " + _refM.Langue[117, _refM.LanguageIndex] + "?";
            }
            else
            {
                label1.Text += " " + _refM.Langue[30, _refM.LanguageIndex] + "?";
            }

            pictureBox1.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Preview));
            pictureBox1 = new PictureBox();
            label1 = new Label();
            yesB = new Button();
            cancelB = new Button();
            radioButton1 = new RadioButton();
            radioButton2 = new RadioButton();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Location = new Point(18, 10);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(567, 378);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            label1.Location = new Point(28, 439);
            label1.Name = "label1";
            label1.Size = new Size(132, 13);
            label1.TabIndex = 3;
            label1.Text = "Upload this Postcard?";
            // 
            // yesB
            // 
            yesB.Location = new Point(238, 429);
            yesB.MaximumSize = new Size(75, 23);
            yesB.MinimumSize = new Size(75, 23);
            yesB.Name = "yesB";
            yesB.Size = new Size(75, 23);
            yesB.TabIndex = 4;
            yesB.Text = "YES";
            yesB.UseVisualStyleBackColor = true;
            yesB.Click += new EventHandler(yesB_Click);
            // 
            // cancelB
            // 
            cancelB.Location = new Point(355, 429);
            cancelB.Name = "cancelB";
            cancelB.Size = new Size(75, 23);
            cancelB.TabIndex = 5;
            cancelB.Text = "Cancel";
            cancelB.UseVisualStyleBackColor = true;
            cancelB.Click += new EventHandler(cancelB_Click);
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.BackColor = Color.Transparent;
            radioButton1.Checked = true;
            radioButton1.Location = new Point(178, 406);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(49, 17);
            radioButton1.TabIndex = 6;
            radioButton1.TabStop = true;
            radioButton1.Text = "Front";
            radioButton1.UseVisualStyleBackColor = false;
            radioButton1.CheckedChanged += new EventHandler(radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.BackColor = Color.Transparent;
            radioButton2.Location = new Point(355, 406);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new Size(50, 17);
            radioButton2.TabIndex = 7;
            radioButton2.Text = "Back";
            radioButton2.UseVisualStyleBackColor = false;
            radioButton2.CheckedChanged += new EventHandler(radioButton2_CheckedChanged);
            // 
            // Preview
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = Resources.fond21;
            ClientSize = new Size(611, 473);
            Controls.Add(radioButton2);
            Controls.Add(radioButton1);
            Controls.Add(cancelB);
            Controls.Add(yesB);
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "Preview";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Preview";
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void cancelB_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void yesB_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// CheckedChanged also fires on unchecking, so moving to Back first redraws the front here,
        /// then radioButton2's handler replaces it.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            pictureBox1.Image = _refM.create_preview(1);
            pictureBox1.Refresh();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            pictureBox1.Image = _refM.create_preview(2);
            pictureBox1.Refresh();
        }
    }
}
