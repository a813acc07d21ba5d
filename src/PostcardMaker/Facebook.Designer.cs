using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Mail;
using System.Drawing.Drawing2D;

namespace PostcardMaker
{
    partial class Facebook
    {
	/// <summary>
	/// Designer variable used to keep track of non-visual components.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	
	/// <summary>
	/// Disposes resources used by the form.
	/// </summary>
	/// <param name="disposing">true if managed resources should be
	/// disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
	    if (disposing) {
		if (components != null) {
		    components.Dispose();
		}
	    }
	    base.Dispose(disposing);
	}
	
	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor. The Forms designer might
	/// not be able to load this method if it was changed manually.
	/// </summary>
	private void InitializeComponent()
	{
	    this.txtScope = new System.Windows.Forms.TextBox();
	    this.label1 = new System.Windows.Forms.Label();
	    this.btnLogin = new System.Windows.Forms.Button();
	    this.txtMessage = new System.Windows.Forms.TextBox();
	    this.lblMessage = new System.Windows.Forms.Label();
	    this.webBrowser1 = new System.Windows.Forms.WebBrowser();
	    this.SuspendLayout();
	    // 
	    // txtScope
	    // 
	    this.txtScope.Location = new System.Drawing.Point(118, 16);
	    this.txtScope.Name = "txtScope";
	    this.txtScope.Size = new System.Drawing.Size(436, 20);
	    this.txtScope.TabIndex = 1;
	    // 
	    // label1
	    // 
	    this.label1.Location = new System.Drawing.Point(117, 40);
	    this.label1.Name = "label1";
	    this.label1.Size = new System.Drawing.Size(436, 32);
	    this.label1.TabIndex = 2;
	    this.label1.Text = ".Net SDK Reunion Scopes: Email, User_Likes, Friends_Photos, Publish_Stream";
	    // 
	    // btnLogin
	    // 
	    this.btnLogin.Location = new System.Drawing.Point(120, 72);
	    this.btnLogin.Name = "btnLogin";
	    this.btnLogin.Size = new System.Drawing.Size(432, 32);
	    this.btnLogin.TabIndex = 3;
	    this.btnLogin.Text = "Login";
	    this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
	    // 
	    // txtMessage
	    // 
	    this.txtMessage.Location = new System.Drawing.Point(120, 120);
	    this.txtMessage.Name = "txtMessage";
	    this.txtMessage.Size = new System.Drawing.Size(432, 20);
	    this.txtMessage.TabIndex = 4;
	    // 
	    // lblMessage
	    // 
	    this.lblMessage.Location = new System.Drawing.Point(9, 120);
	    this.lblMessage.Name = "lblMessage";
	    this.lblMessage.Size = new System.Drawing.Size(105, 32);
	    this.lblMessage.TabIndex = 5;
	    this.lblMessage.Text = "Message For News Feed:";
	    // 
	    // webBrowser1
	    // 
	    this.webBrowser1.Location = new System.Drawing.Point(616, 16);
	    this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
	    this.webBrowser1.Name = "webBrowser1";
	    this.webBrowser1.Size = new System.Drawing.Size(0, 0);
	    this.webBrowser1.TabIndex = 6;
	    this.webBrowser1.Url = new System.Uri("http://www.facebook.com/connect/login_success.html#access_token=ACCESS_TOKEN_PLACEHOLDER" +
			"&expires=4939&code=CODE_PLACEHOLDER", System.UriKind.Absolute);
	    this.webBrowser1.Visible = false;
	    this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
	    // 
	    // Facebook
	    // 
	    this.ClientSize = new System.Drawing.Size(565, 158);
	    this.Controls.Add(this.webBrowser1);
	    this.Controls.Add(this.lblMessage);
	    this.Controls.Add(this.txtMessage);
	    this.Controls.Add(this.btnLogin);
	    this.Controls.Add(this.label1);
	    this.Controls.Add(this.txtScope);
	    this.Name = "Facebook";
	    this.Load += new System.EventHandler(this.Facebook_Load);
	    this.ResumeLayout(false);
	    this.PerformLayout();
	}
	private System.Windows.Forms.TextBox txtScope;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Button btnLogin;
	private System.Windows.Forms.TextBox txtMessage;
	private System.Windows.Forms.Label lblMessage;
	private System.Windows.Forms.WebBrowser webBrowser1;
    }
}
