using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PostcardMaker
{
    /// <summary>
    /// Dernière étape. f 0 : l'adresse du destinataire (carte postale) ou les emails, sujet et
    /// message (carte virtuelle), puis l'envoi de tmp.jpg et info.txt sur le FTP du site des
    /// cartes, dans un dossier par type de carte. f 1 : la face avant dans tmp.jpg, puis la
    /// fenêtre Facebook pour la publier.
    /// </summary>
    public class info : System.Windows.Forms.Form
    {
        private Form1 _refM;
        private bool _postcard;
        private System.Windows.Forms.Label title;
        private System.Windows.Forms.Label status;
        private System.Windows.Forms.Button sendB;
        private System.Windows.Forms.TextBox[] fields;

        // Carte postale : prénom, nom, adresse 1 et 2, ville, région, code postal, pays, email.
        private static readonly int[] PostcardTexts = { 21, 22, 23, 24, 25, 26, 27, 28, 29 };
        /// <summary>
        /// Parallel to PostcardTexts, with the same length and order. Check reads fields[8] as the
        /// optional email, so moving that entry breaks it.
        /// </summary>
        private static readonly bool[] PostcardRequired = { true, true, true, false, true, false, true, true, false };

        public info(Form1 refM, int f)
        {
            _refM = refM;
            // Only 1 means postcard; every other value takes the e-card layout and folder.
            _postcard = refM.EcardOrPostcard == 1;
            InitializeComponent();
            // This path returns before fields is made and never hooks sendB_Click, so Check never
            // sees a null fields.
            if (f == 1)
            {
                _refM.CreateEcard(1);
                title.Text = _refM.Langue[104, _refM.LanguageIndex];
                sendB.Text = _refM.Langue[126, _refM.LanguageIndex];
                sendB.Click += new EventHandler(facebookB_Click);
                return;
            }
            sendB.Click += new EventHandler(sendB_Click);
            status.Text = _refM.Langue[33, _refM.LanguageIndex];
            // Rows are 26 px apart from y 40: nine postcard rows end at 274, the note moves it to
            // 296, and the form becomes 386 tall.
            int y = 40;
            if (_postcard)
            {
                title.Text = _refM.Langue[37, _refM.LanguageIndex];
                sendB.Text = _refM.Langue[32, _refM.LanguageIndex];
                fields = new TextBox[PostcardTexts.Length];
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i] = AddField(_refM.Langue[PostcardTexts[i], _refM.LanguageIndex], y, false);
                    // The marker sits at x 510, just right of the text boxes, which span 250 to
                    // 500.
                    if (PostcardRequired[i]) AddLabel(_refM.Langue[65, _refM.LanguageIndex], 510, y + 3, 100);
                    y += 26;
                }
                AddLabel(_refM.Langue[34, _refM.LanguageIndex], 12, y, 600);
                y += 22;
            }
            else
            {
                title.Text = _refM.Langue[30, _refM.LanguageIndex];
                sendB.Text = _refM.Langue[73, _refM.LanguageIndex];
                fields = new TextBox[4];
                fields[0] = AddField("From: " + _refM.Langue[29, _refM.LanguageIndex], y, false);
                fields[1] = AddField("To: " + _refM.Langue[29, _refM.LanguageIndex], y + 26, false);
                fields[2] = AddField(_refM.Langue[71, _refM.LanguageIndex], y + 52, false);
                fields[3] = AddField(_refM.Langue[72, _refM.LanguageIndex], y + 78, true);
                y += 160;
            }
            sendB.Location = new Point(250, y);
            status.Location = new Point(12, y + 46);
            ClientSize = new Size(620, y + 90);
        }

        private TextBox AddField(string text, int y, bool multiline)
        {
            AddLabel(text, 12, y + 3, 235);
            TextBox t = new TextBox();
            t.Location = new Point(250, y);
            t.Multiline = multiline;
            t.Size = new Size(250, multiline ? 70 : 20);
            Controls.Add(t);
            return t;
        }

        private void AddLabel(string text, int x, int y, int width)
        {
            Label l = new Label();
            l.BackColor = Color.Transparent;
            l.Location = new Point(x, y);
            l.Size = new Size(width, 17);
            l.Text = text;
            Controls.Add(l);
        }

        private static bool IsEmail(string s)
        {
            return Regex.IsMatch(s, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// Le texte d'erreur des champs, ou null quand la carte peut partir.
        /// </summary>
        private string Check()
        {
            if (_postcard)
            {
                for (int i = 0; i < fields.Length; i++)
                    if (PostcardRequired[i] && fields[i].Text.Trim() == "") return _refM.Langue[35, _refM.LanguageIndex];
                // The email is optional on a postcard but must look valid when given.
                if (fields[8].Text.Trim() != "" && !IsEmail(fields[8].Text.Trim())) return _refM.Langue[110, _refM.LanguageIndex];
                return null;
            }
            // Subject and message may stay empty; only the two addresses are checked.
            if (fields[0].Text.Trim() == "" || fields[1].Text.Trim() == "") return _refM.Langue[83, _refM.LanguageIndex];
            if (!IsEmail(fields[0].Text.Trim()) || !IsEmail(fields[1].Text.Trim())) return _refM.Langue[110, _refM.LanguageIndex];
            return null;
        }

        private void sendB_Click(object sender, EventArgs e)
        {
            string error = Check();
            if (error != null)
            {
                status.Text = _refM.Langue[33, _refM.LanguageIndex] + " " + error;
                return;
            }
            status.Text = _refM.Langue[33, _refM.LanguageIndex] + " " + _refM.Langue[_postcard ? 40 : 75, _refM.LanguageIndex];
            // The upload below blocks the UI thread, so the status is painted now or it would not
            // show until the end.
            status.Refresh();

            string name = _refM.CreateEcard(_postcard ? 0 : 1);
            string[] lines = new string[fields.Length];
            // Line breaks become spaces so line i of info.txt is always field i; "a\r\nb" turns
            // into "a  b".
            for (int i = 0; i < fields.Length; i++) lines[i] = fields[i].Text.Replace("\r", " ").Replace("\n", " ");
            File.WriteAllLines(Path.GetTempPath() + "info.txt", lines);

            string folder = _postcard ? "Postcard/" : "Ecard/";
            try
            {
                // The picture goes first: if it fails the text is never sent, but a text failure
                // leaves the picture on the server.
                Store(Path.GetTempPath() + "tmp.jpg", folder + name + ".jpg");
                Store(Path.GetTempPath() + "info.txt", folder + name + ".txt");
                status.Text = _refM.Langue[41, _refM.LanguageIndex] + " " + _refM.Langue[_postcard ? 42 : 77, _refM.LanguageIndex];
            }
            catch (Exception)
            {
                status.Text = _refM.Langue[_postcard ? 43 : 78, _refM.LanguageIndex];
            }
        }

        /// <summary>
        /// Stores a local file on the card site's FTP, with the host and account of check_code.
        /// </summary>
        private static void Store(string local, string remote)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://ftp.postcards.example/www/PMaker/" + remote);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential("ftp_user", Form1.sSecretKey);
            byte[] data = File.ReadAllBytes(local);
            using (Stream s = request.GetRequestStream())
            {
                s.Write(data, 0, data.Length);
            }
            // GetResponse waits for the server's reply to the upload and throws on an FTP error,
            // which sendB_Click turns into the failure text.
            request.GetResponse().Close();
        }

        private void facebookB_Click(object sender, EventArgs e)
        {
            Facebook fb = new Facebook();
            fb.ShowDialog();
            this.Close();
        }

        private void InitializeComponent()
        {
            this.title = new System.Windows.Forms.Label();
            this.status = new System.Windows.Forms.Label();
            this.sendB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // title
            //
            this.title.BackColor = System.Drawing.Color.Transparent;
            this.title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.title.Location = new System.Drawing.Point(12, 9);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(596, 28);
            this.title.TabIndex = 0;
            //
            // status
            //
            this.status.BackColor = System.Drawing.Color.Transparent;
            this.status.Location = new System.Drawing.Point(12, 84);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(596, 34);
            this.status.TabIndex = 1;
            //
            // sendB
            //
            this.sendB.Location = new System.Drawing.Point(250, 44);
            this.sendB.Name = "sendB";
            this.sendB.Size = new System.Drawing.Size(200, 40);
            this.sendB.TabIndex = 2;
            this.sendB.UseVisualStyleBackColor = true;
            //
            // info
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PostcardMaker.Properties.Resources.fond21;
            this.ClientSize = new System.Drawing.Size(620, 96);
            this.Controls.Add(this.sendB);
            this.Controls.Add(this.status);
            this.Controls.Add(this.title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "info";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PostCard Maker";
            this.ResumeLayout(false);
        }
    }
}
