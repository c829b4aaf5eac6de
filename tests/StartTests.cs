/*
 * Checks what sign-in does through the Desk helpers. It checks the staff and date fields and an
 * eight-digit receipt number with no repeated digit. It also checks a grid with as many rows as
 * the deliveries endpoint returns, and label1 equal to DeliveredTotal. An unreachable service
 * still opens the desk with a ConnectFailure message, and a blank name opens nothing.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestAppCSharp.Tests
{
    public class StartTests : Desk
    {
        [Test]
        public void SignInOpensTheDeskWithItsData()
        {
            Form3 desk = SignIn("amina");

            Assert.That(desk, Is.Not.Null);
            Assert.That(Text(desk, "txtstaff"), Is.EqualTo("amina"));
            Assert.That(Text(desk, "txtdate"), Is.EqualTo(DateTime.Now.ToString("yyyy-MM-dd")));
            string receipt = Text(desk, "txtvc");
            Assert.That(receipt, Does.Match("^[0-9]{8}$"));
            // Eight distinct characters means no digit repeats: "12345678" passes, "11234567"
            // fails.
            Assert.That(receipt.Distinct().Count(), Is.EqualTo(8));
            var rows = Mis("/api/get_deliveries_pellerix.php");
            Assert.That(Find<DataGridView>(desk, "dataGridView1").Rows.Count, Is.EqualTo(rows.Count));
            Assert.That(Text(desk, "label1"), Is.EqualTo(DeliveredTotal()));
        }

        [Test]
        public void UnreachableServiceIsShownAndTheDeskStillOpens()
        {
            var url = typeof(Form3).GetField("MisUrl", BindingFlags.NonPublic | BindingFlags.Static);
            string misUrl = (string)url.GetValue(null);
            // Port 9 on loopback refuses the connection; the field is static and shared, so
            // finally puts the old URL back for later tests.
            url.SetValue(null, "http://127.0.0.1:9");
            try
            {
                Assert.That(SignIn("amina"), Is.Not.Null);
                Assert.That(Message(), Does.Contain("ConnectFailure"));
            }
            finally
            {
                url.SetValue(null, misUrl);
            }
        }

        [Test]
        public void EmptyNameShowsMessageAndOpensNothing()
        {
            // A single space counts as no name.
            Assert.That(SignIn(" "), Is.Null);
            Assert.That(Message(), Is.EqualTo("Please enter your user name."));
        }
    }
}
