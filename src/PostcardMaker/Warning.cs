using System;
using System.Drawing;
using System.Windows.Forms;

namespace PostcardMaker
{
    /// <summary>
    /// Modal question before sending: f 0 when the back of the postcard was not made, f 1 when no
    /// object was added. Yes gives DialogResult.Yes and No gives DialogResult.No.
    /// </summary>
    public class Warning : System.Windows.Forms.Form
    {
        private Form1 _refM;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button yesB;
        private System.Windows.Forms.Button noB;

        public Warning(Form1 refM, int f)
        {
            _refM = refM;
            InitializeComponent();

            // Any f other than 0 gets the no-object texts, not only 1.
            _refM.change_language(label1, f == 0 ? 68 : 85, 1);
            _refM.change_language(label2, f == 0 ? 87 : 86, 1);
            _refM.change_language(yesB, 18, 0);
            _refM.change_language(noB, 84, 0);
        }

        private void yesB_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was opened with ShowDialog, and the
            // caller reads this value.
            this.DialogResult = DialogResult.Yes;
        }

        private void noB_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.yesB = new System.Windows.Forms.Button();
            this.noB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(22, 14);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(22, 42);
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            //
            // yesB
            //
            this.yesB.Location = new System.Drawing.Point(60, 76);
            this.yesB.Name = "yesB";
            this.yesB.Size = new System.Drawing.Size(75, 23);
            this.yesB.TabIndex = 2;
            this.yesB.UseVisualStyleBackColor = true;
            this.yesB.Click += new System.EventHandler(this.yesB_Click);
            //
            // noB
            //
            this.noB.Location = new System.Drawing.Point(200, 76);
            this.noB.Name = "noB";
            this.noB.Size = new System.Drawing.Size(75, 23);
            this.noB.TabIndex = 3;
            this.noB.UseVisualStyleBackColor = true;
            this.noB.Click += new System.EventHandler(this.noB_Click);
            //
            // Warning
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PostcardMaker.Properties.Resources.fond21;
            this.ClientSize = new System.Drawing.Size(340, 115);
            this.Controls.Add(this.noB);
            this.Controls.Add(this.yesB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Warning";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PostCard Maker";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
