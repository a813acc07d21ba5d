using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PostcardMaker;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PostcardMaker.Tests
{
    /// <summary>
    /// Starts Form1 as Program.Main does, in the output folder that holds media/, and answers the
    /// modal dialogs that the program opens with WinForms timers polling the open forms.
    /// </summary>
    static class Harness
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The card site stand-in's folder (CARDSITE_DIR, as started by .ci/run).</summary>
        public static string CardSite => Environment.GetEnvironmentVariable("CARDSITE_DIR") ?? "/tmp/cardsite";

        static Harness()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // The folder that Save makes and the open dialog starts in; Mono's file dialog keeps it
            // as its last folder for later runs, and stops on a message if it is missing.
            Directory.CreateDirectory("Save");
        }

        static readonly System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();

        /// <summary>Runs act on the first open form that matches, once, while a modal loop pumps.</summary>
        public static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && !answered.Contains(x) && match(x));
                if (f == null) return;
                answered.Add(f);
                timer.Stop();
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }

        public static void Answer<T>(Action<T> act) where T : Form
        {
            Answer(f => f is T, f => act((T)f));
        }

        /// <summary>Closes the next message box and keeps its text.</summary>
        public static Func<string> AnswerMessageBox()
        {
            string text = null;
            Answer(f => f.GetType().Name.Contains("MessageBox"), f =>
            {
                text = string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)) + " " + MessageText(f);
                f.Close();
            });
            return () => text;
        }

        static string MessageText(Form f)
        {
            FieldInfo fi = f.GetType().GetFields(All).FirstOrDefault(x => x.FieldType == typeof(string) && x.Name.ToLower().Contains("text"));
            return fi == null ? "" : (string)fi.GetValue(f);
        }

        static System.Collections.Generic.IEnumerable<Control> Controls(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in Controls(x)) yield return y;
            }
        }

        /// <summary>Clicks the button with this text in the next common dialog (OK, Open, Save).</summary>
        public static void AnswerDialog(string button, string fileName = null)
        {
            Answer(f => f.GetType().Name == "DialogForm", f =>
            {
                if (fileName != null)
                    Controls(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                Controls(f).OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        /// <summary>Answers the Choice dialog (combo index 0 Français, 1 English, 2 日本語, 3 Italiano).</summary>
        public static Form1 Start(bool postcard = true, int language = 1)
        {
            Answer<Choice>(c =>
            {
                Get<ComboBox>(c, "comboBox1").SelectedIndex = language;
                Get<Button>(c, postcard ? "SendPostcard" : "SendEcard").PerformClick();
            });
            var form = new Form1();
            form.Show();
            Pump(100);
            return form;
        }

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(o, args);
        }

        /// <summary>Raises a control's own event, as a click or a key on it does.</summary>
        public static void Raise(Control c, string onEvent, EventArgs e)
        {
            typeof(Control).GetMethod(onEvent, All).Invoke(c, new object[] { e });
        }

        public static void Mouse(Control c, string onEvent, int x, int y, MouseButtons b = MouseButtons.Left, int delta = 0)
        {
            Raise(c, onEvent, new MouseEventArgs(b, 1, x, y, delta));
        }

        public static void Key(Form f, Keys k)
        {
            typeof(Form).GetMethod("OnKeyDown", All).Invoke(f, new object[] { new KeyEventArgs(k) });
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        public static void Menu(Form1 form, string item)
        {
            Get<ToolStripMenuItem>(form, item).PerformClick();
        }

        /// <summary>A 24-bit picture of one colour, written to a temp file.</summary>
        public static string Picture(int width, int height, Color color)
        {
            string path = Path.Combine(Path.GetTempPath(), "pm-test-" + Guid.NewGuid().ToString("N") + ".png");
            using (var b = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(color);
                b.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }
    }
}
