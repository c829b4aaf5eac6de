using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestAppCSharp.Tests
{
    /// <summary>
    /// Runs the program as Program joins it: a signup window, then the Form3 it opens. Message
    /// boxes and print previews are modal; a timer records their text and closes them.
    /// </summary>
    [Apartment(ApartmentState.STA)]
    public abstract class Desk
    {
        protected readonly List<string> Messages = new List<string>();
        private System.Windows.Forms.Timer closer;

        [SetUp]
        public void StartCloser()
        {
            Messages.Clear();
            var closed = new HashSet<Form>();
            closer = new System.Windows.Forms.Timer { Interval = 50 };
            closer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(closed.Add).ToList())
                {
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                        Messages.Add((string)text.GetValue(form));
                    else if (form is PrintPreviewDialog)
                        Messages.Add("preview");
                    else
                        continue;
                    form.Close();
                }
            };
            closer.Start();
        }

        [TearDown]
        public void CloseForms()
        {
            closer.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }

        /// <summary>Signs in through the signup window and returns the desk it opens.</summary>
        protected Form3 SignIn(string name)
        {
            var window = new signup();
            window.Show();
            Find<TextBox>(window, "txtusername").Text = name;
            Find<Button>(window, "btnsignin").PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<Form3>().LastOrDefault(f => f.Visible);
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        protected static string Text(Control parent, string name)
        {
            return Find<Control>(parent, name).Text;
        }

        protected static void Click(Control parent, string button)
        {
            Find<Button>(parent, button).PerformClick();
        }

        /// <summary>Clicks a button and returns the text of the message box it shows.</summary>
        protected string Answer(Control parent, string button)
        {
            Click(parent, button);
            return Message();
        }

        /// <summary>Raises a control's event as user input does, through its protected On method.</summary>
        protected static void Raise(Control control, string onEvent, EventArgs args)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }

        /// <summary>Pumps the message loop until the condition holds, so async handlers finish.</summary>
        protected static void Pump(Func<bool> until, int seconds = 15)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!until())
            {
                Assert.That(DateTime.Now, Is.LessThan(end), "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Pumps until a message box shows, and returns its text.</summary>
        protected string Message()
        {
            Pump(() => Messages.Count > 0);
            string text = Messages[0];
            Messages.RemoveAt(0);
            return text;
        }

        /// <summary>
        /// Runs a printing action and returns the text of the receipt that the CUPS-PDF printer
        /// stand-in writes for it.
        /// </summary>
        protected static string Printed(Action print)
        {
            var folder = new DirectoryInfo(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF"));
            folder.Create();
            var before = folder.GetFiles("*.pdf").Select(f => f.Name).ToList();
            print();
            FileInfo receipt = null;
            Pump(() => (receipt = folder.GetFiles("*.pdf").FirstOrDefault(f => !before.Contains(f.Name))) != null, 60);
            Thread.Sleep(1000);
            var text = Process.Start(new ProcessStartInfo("pdftotext", $"\"{receipt.FullName}\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            return text.StandardOutput.ReadToEnd();
        }

        /// <summary>The "N"-formatted kilograms of all the stand-in's deliveries, as label1 shows them.</summary>
        protected static string DeliveredTotal()
        {
            double total = 0;
            foreach (var row in Mis("/api/get_deliveries_pellerix.php"))
                total += (double)row.weighed_kgs;
            return total.ToString("N");
        }

        /// <summary>Reads a JSON answer of the MIS stand-in that App.config points at.</summary>
        protected static dynamic Mis(string path)
        {
            string json = new WebClient().DownloadString(ConfigurationManager.AppSettings["MisUrl"] + path);
            return Newtonsoft.Json.JsonConvert.DeserializeObject(json);
        }
    }
}
