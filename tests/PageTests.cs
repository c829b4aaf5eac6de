using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestAppCSharp.Tests
{
    public class PageTests : Desk
    {
        [TestCase("btnreports", "/api/get_deliveries_pellerix.php", null)]
        [TestCase("btntotals", "/api/get_members.php", null)]
        [TestCase("btnfarmers", "/api/get_members.php", null)]
        [TestCase("button2", "/api/get_deliveries_pellerix.php", "Canceled")]
        public void PageShowsTheStandInsRowsAndClosesBackToTheDesk(string button, string path, string status)
        {
            Form3 desk = SignIn("amina");
            // This marker in txtname shows that closing the page returns to this desk instance,
            // not a new one.
            Find<TextBox>(desk, "txtname").Text = "kept";

            Click(desk, button);

            Form page = Application.OpenForms.OfType<page>().Single(f => f.Visible);
            Assert.That(desk.Visible, Is.False);
            // Expected rows keep the endpoint's order; a null status keeps every row.
            var expected = ((Newtonsoft.Json.Linq.JArray)Mis(path)).Where(r => status == null || (string)r["status"] == status).ToList();
            var grid = Find<DataGridView>(page, "dataGridView1");
            Assert.That(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["member_no"].Value),
                Is.EqualTo(expected.Select(r => (string)r["member_no"])));
            if (button == "btntotals")
                Assert.That(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["weighed_kgs"].Value), Is.EqualTo(expected.Select(r => (string)r["weighed_kgs"])));

            page.Close();
            Assert.That(desk.Visible, Is.True);
            Assert.That(Text(desk, "txtname"), Is.EqualTo("kept"));
        }

        [Test]
        public void LogOutShowsSignInAndOpensTheDeskForTheNewName()
        {
            Form3 desk = SignIn("amina");
            Click(desk, "button6");
            Assert.That(desk.Visible, Is.False);

            var window = Application.OpenForms.OfType<signup>().Single(f => f.Visible);
            Find<TextBox>(window, "txtusername").Text = "brian";
            Click(window, "btnsignin");

            Form3 next = Application.OpenForms.OfType<Form3>().Single(f => f.Visible);
            Assert.That(Text(next, "txtstaff"), Is.EqualTo("brian"));
        }
    }
}
