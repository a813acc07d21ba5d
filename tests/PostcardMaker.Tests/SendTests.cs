/*
 * Drives the send paths of Form1: Upload leads through Warning dialogs, then Preview, then the
 * info form. The test queues an answer for each one in the order it appears and records what it
 * saw in a list. The results are then checked as the files left under the card site folder, one
 * subfolder per card kind. The info form's field checks are also driven directly on new info
 * forms. check_code and check_freecode are called with codes placed on the site. The Facebook
 * button is followed to the folder that FACEBOOK_STUB_DIR names, where FacebookClient.Post writes
 * each post.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PostcardMaker.Tests
{
    public class SendTests
    {
        /// <summary>
        /// The upload lands under CardSite/ftp/www/PMaker, in a folder per kind such as Postcard,
        /// Ecard, CodeCard or free.
        /// </summary>
        static string Stored(string folder) => Path.Combine(Harness.CardSite, "ftp", "www", "PMaker", folder);

        /// <summary>
        /// The warning's label text is recorded, so a test can check which warnings came and in
        /// what order.
        /// </summary>
        static void AnswerWarning(bool yes, List<string> seen)
        {
            Harness.Answer<Warning>(w =>
            {
                seen.Add("Warning:" + Harness.Get<Label>(w, "label1").Text);
                Harness.Get<Button>(w, yes ? "yesB" : "noB").PerformClick();
            });
        }

        static void AnswerPreview(bool ok, List<string> seen)
        {
            Harness.Answer<Preview>(p =>
            {
                seen.Add("Preview");
                Harness.Get<Button>(p, ok ? "yesB" : "cancelB").PerformClick();
            });
        }

        /// <summary>Fills the info form's fields in order, clicks its button and keeps the status.</summary>
        static void AnswerInfo(List<string> seen, params string[] values)
        {
            // The values fill the fields by position. The status is read after the click and
            // before Close, so the list keeps the result of this send.
            Harness.Answer<info>(i =>
            {
                TextBox[] fields = Harness.Get<TextBox[]>(i, "fields");
                for (int n = 0; n < values.Length; n++) fields[n].Text = values[n];
                Harness.Get<Button>(i, "sendB").PerformClick();
                seen.Add("info:" + Harness.Get<Label>(i, "status").Text);
                i.Close();
            });
        }

        /// <summary>
        /// Nine values in the info form's field order; index 6 holds the postcode and 8 the email,
        /// and the two empty entries are optional fields that the checks let through.
        /// </summary>
        static string[] Address = { "Ada", "Lovelace", "1 Main Street", "", "London", "", "N1 1AA", "UK", "ada@example.com" };

        [Fact]
        public void EachWarningAnswerLeadsWhereUploadClickSays()
        {
            Form1 form = Harness.Start();
            Button send = Harness.Get<Button>(form, "Upload");
            var seen = new List<string>();
            try
            {
                // A no to the missing-back warning leads to the objects warning, and a yes there
                // leaves the form in PanelMode 1 without a preview.
                AnswerWarning(false, seen);
                AnswerWarning(true, seen);
                send.PerformClick();
                Assert.Equal(new[] { "Warning:You didn't make the back of the postcard!", "Warning:You didn't add funny objects." }, seen);
                Assert.Equal(1, Harness.Get<int>(form, "PanelMode"));

                seen.Clear();
                // Two noes go on to Preview, and cancelling it ends the send after 3 recorded
                // steps.
                AnswerWarning(false, seen);
                AnswerWarning(false, seen);
                AnswerPreview(false, seen);
                send.PerformClick();
                Assert.Equal(3, seen.Count);
                Assert.Equal("Preview", seen[2]);

                seen.Clear();
                // A yes to the missing-back warning switches to the second side at once, so only
                // one warning appears.
                AnswerWarning(true, seen);
                send.PerformClick();
                Assert.Single(seen);
                Assert.True(Harness.Get<RadioButton>(form, "radioButton2").Checked);
                Assert.Equal(1, Harness.Get<int>(form, "ECardN"));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void PostcardIsStoredOnTheCardSiteWithItsAddress()
        {
            Form1 form = Harness.Start();
            var seen = new List<string>();
            try
            {
                AnswerWarning(false, seen);
                AnswerWarning(false, seen);
                AnswerPreview(true, seen);
                AnswerInfo(seen, Address);
                Harness.Get<Button>(form, "Upload").PerformClick();

                // A postcard shows two warnings and the Preview before info, so the info status is
                // the fourth entry.
                Assert.Equal("info:Upload OK! Congratulation, your postcard is now on our server", seen[3]);
                string name = form._guid_name.ToString("N");
                using (Image card = Image.FromFile(Path.Combine(Stored("Postcard"), name + ".jpg")))
                    Assert.Equal(new Size(567, 756), card.Size);
                Assert.Equal(Address, File.ReadAllLines(Path.Combine(Stored("Postcard"), name + ".txt")));
                // The temporary tmp.jpg used while sending is gone afterwards.
                Assert.False(File.Exists(Path.GetTempPath() + "tmp.jpg"));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void EcardIsStoredWithItsFrontOnly()
        {
            Form1 form = Harness.Start(postcard: false);
            var seen = new List<string>();
            try
            {
                AnswerWarning(false, seen);
                // An e-card has no back, so only one warning shows and the info status is the
                // third entry.
                AnswerPreview(true, seen);
                AnswerInfo(seen, "me@example.com", "you@example.com", "Hello", "A card for you");
                Harness.Get<Button>(form, "Upload").PerformClick();

                Assert.Equal("info:Upload OK! Congratulation, your Ecard has been uploaded!", seen[2]);
                string name = form._guid_name.ToString("N");
                using (Image card = Image.FromFile(Path.Combine(Stored("Ecard"), name + ".jpg")))
                    Assert.Equal(new Size(567, 378), card.Size);
                // The third line of the stored text holds the third info field, the subject
                // "Hello".
                Assert.Equal("Hello", File.ReadAllLines(Path.Combine(Stored("Ecard"), name + ".txt"))[2]);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void RequiredFieldsAndEmailsAreCheckedBeforeAnythingIsSent()
        {
            Form1 form = Harness.Start();
            try
            {
                form.Show();
                // info is built directly with the form, and what it asks for follows
                // form.EcardOrPostcard, so the same checks can be driven without going through
                // Upload.
                var postcard = new info(form, 0);
                postcard.Show();
                TextBox[] fields = Harness.Get<TextBox[]>(postcard, "fields");
                Button send = Harness.Get<Button>(postcard, "sendB");
                Label status = Harness.Get<Label>(postcard, "status");
                for (int n = 0; n < Address.Length; n++) fields[n].Text = Address[n];
                fields[6].Text = "";
                // The file count is taken before the sends, so the check below shows a refused
                // send stores nothing.
                int stored = Directory.GetFiles(Stored("Postcard")).Length;
                send.PerformClick();
                Assert.Equal("Status: You have to fill all required fields!", status.Text);
                fields[6].Text = "N1 1AA";
                fields[8].Text = "ada.example.com";
                send.PerformClick();
                Assert.Equal("Status: You have to enter a correct Email address", status.Text);
                Assert.Equal(stored, Directory.GetFiles(Stored("Postcard")).Length);
                postcard.Close();

                // Setting EcardOrPostcard to 2 before building makes info ask for the e-card
                // fields: sender, receiver, subject and message.
                form.EcardOrPostcard = 2;
                var ecard = new info(form, 0);
                ecard.Show();
                fields = Harness.Get<TextBox[]>(ecard, "fields");
                fields[0].Text = "me@example.com";
                Harness.Get<Button>(ecard, "sendB").PerformClick();
                Assert.Equal("Status: Receiver or Sender email missing!", Harness.Get<Label>(ecard, "status").Text);
                // "you@" fills the receiver, so the email-format check is reached and fails.
                fields[1].Text = "you@";
                Harness.Get<Button>(ecard, "sendB").PerformClick();
                Assert.Equal("Status: You have to enter a correct Email address", Harness.Get<Label>(ecard, "status").Text);
                ecard.Close();
            }
            finally { form.Close(); }
        }

        [Fact]
        public void CodeChecksAreRefusedEvenForACodeOnTheSite()
        {
            Form1 form = Harness.Start();
            try
            {
                // A unique code is written into both the CodeCard and free folders, so the checks
                // run against codes that exist on the site.
                string code = "CODE" + Guid.NewGuid().ToString("N");
                File.WriteAllText(Path.Combine(Stored("CodeCard"), code + ".txt"), "");
                File.WriteAllText(Path.Combine(Stored("free"), code + ".txt"), "");
                Assert.Equal(0, form.check_code(""));
                // A relative path into the free folder also gets 0, as do the empty code and the
                // plain code.
                Assert.Equal(0, form.check_code("../free/" + code));
                Assert.Equal(0, form.check_code(code));
                Assert.Equal(0, form.check_freecode(code));
                // The code files are still there, so the checks leave the site unchanged.
                Assert.True(File.Exists(Path.Combine(Stored("CodeCard"), code + ".txt")));
                Assert.True(File.Exists(Path.Combine(Stored("free"), code + ".txt")));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void PostOnFacebookPostsTheFrontWithTheMessageFromAGivenToken()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pm-facebook-" + Guid.NewGuid().ToString("N"));
            // FacebookClient.Post reads the variable on each post, so a fresh folder set here
            // holds only this test's post.
            Environment.SetEnvironmentVariable("FACEBOOK_STUB_DIR", folder);
            Form1 form = Harness.Start();
            Func<string> said = null;
            try
            {
                // info is answered by pressing send with its fields as they are, and the Facebook
                // form by calling ShowSinglePictureMediaShare with a token, as a finished login
                // would.
                Harness.Answer<info>(i => Harness.Get<Button>(i, "sendB").PerformClick());
                Harness.Answer<Facebook>(f =>
                {
                    // The message-box answer is queued inside the Facebook answer, so it is
                    // already waiting when the post's message appears.
                    said = Harness.AnswerMessageBox();
                    Harness.Call(f, "ShowSinglePictureMediaShare", "TOKEN123");
                });
                Harness.Get<Button>(form, "Facebookbutton").PerformClick();

                Assert.Contains("published", said());
                // Post makes one folder per post, named by a new id; the folder is new, so index 0
                // is this post.
                string post = Directory.GetDirectories(folder)[0];
                using (Image picture = Image.FromFile(Path.Combine(post, "tmp.jpg")))
                    Assert.Equal(new Size(567, 378), picture.Size);
                // post.txt holds one key=value line for each parameter that is not a picture, so
                // the message appears as its own line.
                Assert.Contains("message=You can see my photo", File.ReadAllLines(Path.Combine(post, "post.txt")));
            }
            finally
            {
                // Clearing the variable sends later posts back to the default temp folder.
                Environment.SetEnvironmentVariable("FACEBOOK_STUB_DIR", null);
                form.Close();
            }
        }
    }
}
