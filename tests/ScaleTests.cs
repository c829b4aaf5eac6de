/*
 * Tests the desk form's scale handling through the inherited Desk helpers. A weight frame is
 * pushed by a bash script into the port named by SCALE_IN, then the form's private data handler is
 * called by reflection and its text boxes are read. One test checks that connecting again leaves
 * an open port in the form's field, and that a missing device file gives an error message at
 * sign-in. The other checks that frames set the weight and that added weighings add up.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestAppCSharp.Tests
{
    public class ScaleTests : Desk
    {
        private const string DeviceFile = @"C:\System32Config\DeviceData.xml";

        /// <summary>
        /// The scale stand-in writes a frame into the pty; Mono never raises DataReceived, so the
        /// handler is called as the port would call it.
        /// </summary>
        private static void Weigh(Form3 desk, string kg)
        {
            string script = Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../../stubs/scale.sh");
            Process.Start("bash", $"{script} {kg} {Environment.GetEnvironmentVariable("SCALE_IN")}").WaitForExit();
            // Waits 200 ms so the frame written by the script has time to arrive before the
            // handler reads the port.
            Thread.Sleep(200);
            // Sender and event args are both null, so this works only while the handler uses
            // neither.
            typeof(Form3).GetMethod("SerialPort1_DataReceived", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(desk, new object[] { null, null });
        }

        [Test]
        public void StartConnectsToTheScaleOrSaysItCannot()
        {
            Form3 desk = SignIn("amina");
            Application.DoEvents();
            Assert.That(Messages, Is.Empty);
            var port = typeof(Form3).GetField("serialPort1", BindingFlags.NonPublic | BindingFlags.Instance);
            var first = (System.IO.Ports.SerialPort)port.GetValue(desk);
            typeof(Form3).GetMethod("connectdevice", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(desk, null);
            // The field is read again only after connectdevice, so false then true shows it now
            // holds a different, open port while the first stays closed.
            Assert.That(new[] { first.IsOpen, ((System.IO.Ports.SerialPort)port.GetValue(desk)).IsOpen }, Is.EqualTo(new[] { false, true }));

            string device = File.ReadAllText(DeviceFile);
            // Deleting the file makes the next sign-in fail its device setup; the finally block
            // writes the saved text back even when the assertion fails.
            File.Delete(DeviceFile);
            try
            {
                SignIn("amina");
                Assert.That(Message(), Is.EqualTo("Invalid config data. Unable to communicate with Weighing Scale."));
            }
            finally
            {
                File.WriteAllText(DeviceFile, device);
            }
        }

        [Test]
        public void FramesSetTheWeightAndWeighingsAddUp()
        {
            Form3 desk = SignIn("amina");
            Find<TextBox>(desk, "txtmember").Text = "M002";
            // Waits until txtaccum leaves "0", so previous holds the member's loaded total and not
            // the initial value.
            Pump(() => Text(desk, "txtaccum") != "0");
            decimal previous = decimal.Parse(Text(desk, "txtaccum"));

            Weigh(desk, "12.50");
            Assert.That(Text(desk, "txtWeight"), Is.EqualTo("12.50"));
            Assert.That(Text(desk, "txtfinal"), Is.EqualTo("12.50"));
            Click(desk, "btnadd");
            // After btnadd the first weighing is copied into txtsecond, while txtfinal keeps
            // 12.50.
            Assert.That(new[] { Text(desk, "txtsecond"), Text(desk, "txtfinal") }, Is.EqualTo(new[] { "12.50", "12.50" }));
            Weigh(desk, "3.25");
            // 12.50 + 3.25 = 15.75, and the running total is that plus previous.
            Assert.That(Text(desk, "txtfinal"), Is.EqualTo("15.75"));
            Assert.That(Text(desk, "txttotalacc"), Is.EqualTo((15.75m + previous).ToString()));

            Weigh(desk, "0.00");
            // A zero frame shows as "0.0", not "0.00".
            Assert.That(Text(desk, "txtWeight"), Is.EqualTo("0.0"));
        }
    }
}
