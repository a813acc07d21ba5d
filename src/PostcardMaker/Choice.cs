/*
 * Small modal dialog that asks whether to send a paper postcard or an e-card, and lets the user
 * switch the interface language first. The constructor reads LanguageIndex from the main form to
 * preselect the combo box. Each later selection writes the index back and has the main form
 * retranslate the two labels and two buttons. Each button sets DialogResult to Yes (postcard) or
 * No (e-card) and closes, so the caller reads the choice from the dialog result.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Xml;//gérer les filtres xml
using System.Collections.Generic;

namespace PostcardMaker
{
    public class Choice:System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button SendPostcard;

        public Choice(Form1 refM)
        {
            _refM=refM;
            // Creates the controls, so it must run before comboBox1 or the labels are touched
            // below.
            InitializeComponent();
            // The entries are Français, English, 日本語, Italiano, so index 0 maps to LanguageIndex 1
            // and index 1 to LanguageIndex 0. Any LanguageIndex other than 0, 1 or 2 selects Italiano.
            if (_refM.LanguageIndex==1) comboBox1.SelectedIndex = 0;
            else if (_refM.LanguageIndex==0) comboBox1.SelectedIndex=1;

            else if (_refM.LanguageIndex==2) comboBox1.SelectedIndex=2;
            else  comboBox1.SelectedIndex=3;

            // Setting SelectedIndex above raises comboBox1_SelectedValueChanged, which writes
            // LanguageIndex back, so an out-of-range value such as 5 is stored as 3.
            _refM.change_language(label1, 10,0);
            _refM.change_language(label2, 118, 1);

            _refM.change_language(SendPostcard, 117, 0);
            _refM.change_language(SendEcard, 30, 0);

        }
        private void SendPostcard_Click(object sender, System.EventArgs e)
        {
            // Closing the window any other way yields neither Yes nor No.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }
        private void SendEcard_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// The four tests are exclusive. An index of -1 (no selection) leaves LanguageIndex
        /// unchanged, but the texts are still refreshed.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex == 0)
                _refM.LanguageIndex = 1;
            if (comboBox1.SelectedIndex == 1)
                _refM.LanguageIndex = 0;
            if (comboBox1.SelectedIndex == 2)
                _refM.LanguageIndex = 2;
            if (comboBox1.SelectedIndex == 3)
                _refM.LanguageIndex = 3;
            
            // The texts are set again as soon as LanguageIndex changes, so the open dialog switches
            // language at once.
            _refM.change_language(label1, 10,0);
            _refM.change_language(label2, 118, 1);

            _refM.change_language(SendPostcard, 117, 0);
            _refM.change_language(SendEcard, 30, 0);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is released only on explicit disposal, not when called from a finalizer.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostcardMaker.Choice));
            this.label2 = new System.Windows.Forms.Label();
            this.SendPostcard = new System.Windows.Forms.Button();
            this.SendEcard = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(22, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "La vuoi mandare a";
            //
            // SendPostcard
            //
            this.SendPostcard.Location = new System.Drawing.Point(25, 73);
            this.SendPostcard.Name = "SendPostcard";
            this.SendPostcard.Size = new System.Drawing.Size(104, 23);
            this.SendPostcard.TabIndex = 27;
            this.SendPostcard.Text = "Cartolina Postale";
            this.SendPostcard.UseVisualStyleBackColor = true;
            this.SendPostcard.Click += new System.EventHandler(this.SendPostcard_Click);
            //
            // SendEcard
            //
            this.SendEcard.Location = new System.Drawing.Point(147, 73);
            this.SendEcard.Name = "SendEcard";
            this.SendEcard.Size = new System.Drawing.Size(104, 23);
            this.SendEcard.TabIndex = 28;
            this.SendEcard.Text = "Cartolina virtuale";
            this.SendEcard.UseVisualStyleBackColor = true;
            this.SendEcard.Click += new System.EventHandler(this.SendEcard_Click);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(22, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Lingua";
            //
            // comboBox1
            //
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Français",
            "English",
            "日本語",
            "Italiano"});
            this.comboBox1.Location = new System.Drawing.Point(130, 6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 30;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            //
            // Choice
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PostcardMaker.Properties.Resources.fond21;
            this.ClientSize = new System.Drawing.Size(294, 120);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SendEcard);
            this.Controls.Add(this.SendPostcard);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(302, 147);
            this.MinimumSize = new System.Drawing.Size(302, 147);
            this.Name = "Choice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PostCard Maker";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Main form: its LanguageIndex is read on opening and written on each selection, and it
        /// supplies the translated texts.
        /// </summary>
        private Form1 _refM;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button SendEcard;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
    }
}
