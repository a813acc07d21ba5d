/*
 * Startup and menu tests for the main Form1 window. Each test gets a running form from
 * Harness.Start, reads controls by name through Harness.Get, and closes the form in a finally
 * block so a failed assertion does not leave a window open. Dialogs that appear during startup or
 * from a menu are handled by callbacks given to Harness.Answer before the action that opens them;
 * each callback copies the text it needs and closes the dialog.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PostcardMaker.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensInTheChosenLanguageAndCardTypeMarkedDemo()
        {
            // The assertions show how the arguments map: postcard false gives EcardOrPostcard 2
            // with the ecard menu item checked, and language 0 gives LanguageIndex 1 with French
            // labels such as "Envoyer".
            Form1 form = Harness.Start(postcard: false, language: 0);
            try
            {
                Assert.EndsWith("---------- DEMO ----------", form.Text);
                Assert.Equal(new System.Drawing.Size(567, 378), Harness.Get<PictureBox>(form, "ScreenBox").Size);
                Assert.Equal(2, form.EcardOrPostcard);
                Assert.Equal(1, form.LanguageIndex);
                Assert.Equal("Envoyer", Harness.Get<Button>(form, "Upload").Text);
                Assert.False(Harness.Get<RadioButton>(form, "radioButton2").Enabled);
                Assert.True(Harness.Get<ToolStripMenuItem>(form, "ecardToolStripMenuItem").Checked);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void AnotherVersionOnTheCardSiteShowsNewVersionAtStart()
        {
            string version = Path.Combine(Harness.CardSite, "http", "version.html");
            // The original file content is kept so the finally block can restore it. Otherwise
            // later tests would also see version 9.7 and get the dialog.
            string kept = File.ReadAllText(version);
            File.WriteAllText(version, "9.7.0.0");
            string shown = null;
            // This is registered before Harness.Start because the version check happens during
            // startup.
            Harness.Answer<NewVersion>(nv => { shown = Harness.Get<Label>(nv, "label1").Text; nv.Close(); });
            // The form starts as null so that form?.Close in the finally block still works if
            // Start throws.
            Form1 form = null;
            try
            {
                form = Harness.Start();
                Assert.Contains("9.7", shown);
            }
            finally
            {
                File.WriteAllText(version, kept);
                form?.Close();
            }
        }

        [Fact]
        public void LanguagesMenuRelabelsControlsAndCategories()
        {
            Form1 form = Harness.Start();
            try
            {
                // The test switches through four languages in a row to check that each menu
                // relabels buttons, menus and the category list, not only the first language
                // chosen.
                Harness.Menu(form, "italianoToolStripMenuItem");
                Assert.Equal(3, form.LanguageIndex);
                Assert.Equal("Gira a sinistra", Harness.Get<Button>(form, "rotatel").Text);
                Assert.Equal("Filtro", Harness.Get<ToolStripMenuItem>(form, "filtersToolStripMenuItem").Text);
                Assert.Equal("Tutto", Harness.Get<ComboBox>(form, "CategoryBox").Items[0]);
                Harness.Menu(form, "日本語ToolStripMenuItem");
                Assert.Equal("色", Harness.Get<Button>(form, "ColorB").Text);
                Harness.Menu(form, "françaisToolStripMenuItem");
                Assert.Equal("Anniversaire", Harness.Get<ComboBox>(form, "CategoryBox").Items[1]);
                Harness.Menu(form, "englishToolStripMenuItem");
                Assert.Equal("Clear all", Harness.Get<Button>(form, "ClearButton").Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void AboutShowsTheAssemblyValuesAndHelpPageShips()
        {
            Form1 form = Harness.Start();
            string text = null;
            Harness.Answer<AboutBox1>(a =>
            {
                text = Harness.Get<Label>(a, "labelProductName").Text + "|" + Harness.Get<Label>(a, "labelVersion").Text;
                a.Close();
            });
            try
            {
                Harness.Menu(form, "aboutPostcardMakerToolStripMenuItem");
                // The expected text is built from the assembly's own version, so the assertion
                // does not need changing when the version number changes.
                Assert.Equal("Postcard Maker|Version " + typeof(Form1).Assembly.GetName().Version, text);
                // The relative path resolves against the test's working directory.
                Assert.True(File.Exists("help/help.html"));
            }
            finally { form.Close(); }
        }
    }
}
