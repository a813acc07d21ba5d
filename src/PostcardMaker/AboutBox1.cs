/*
 * Builds a fixed-size About dialog whose title and four labels are filled in the constructor from
 * the executing assembly's metadata, with an OK button that closes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace PostcardMaker
{
    /// <summary>
    /// A propos : nom, version, copyright et description lus dans les attributs de l'assembly.
    /// </summary>
    public class AboutBox1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Button okButton;

        public AboutBox1()
        {
            // Must run first, since it creates the labels that the lines below write to.
            InitializeComponent();
            // Each attribute read below must be present on the assembly, because
            // GetCustomAttribute returns null when it is missing.
            Assembly a = Assembly.GetExecutingAssembly();
            this.Text = "About " + a.GetCustomAttribute<AssemblyTitleAttribute>().Title;
            this.labelProductName.Text = a.GetCustomAttribute<AssemblyProductAttribute>().Product;
            this.labelVersion.Text = "Version " + a.GetName().Version.ToString();
            this.labelCopyright.Text = a.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
            this.labelDescription.Text = a.GetCustomAttribute<AssemblyDescriptionAttribute>().Description;
        }

        /// <summary>
        /// Setting the OK button's DialogResult and AcceptButton lets a click or the Enter key
        /// close the dialog when it is shown with ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelProductName
            //
            this.labelProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelProductName.Location = new System.Drawing.Point(18, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(330, 17);
            this.labelProductName.TabIndex = 0;
            //
            // labelVersion
            //
            this.labelVersion.Location = new System.Drawing.Point(18, 36);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(330, 17);
            this.labelVersion.TabIndex = 1;
            //
            // labelCopyright
            //
            this.labelCopyright.Location = new System.Drawing.Point(18, 60);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(330, 17);
            this.labelCopyright.TabIndex = 2;
            //
            // labelDescription
            //
            this.labelDescription.Location = new System.Drawing.Point(18, 84);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(330, 34);
            this.labelDescription.TabIndex = 3;
            //
            // okButton
            //
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(273, 126);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            //
            // AboutBox1
            //
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 160);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelProductName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
