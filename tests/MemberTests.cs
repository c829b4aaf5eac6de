using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestAppCSharp.Tests
{
    public class MemberTests : Desk
    {
        private static string Total(string memberNo)
        {
            foreach (var member in Mis("/api/get_members.php"))
                if ((string)member.member_no == memberNo)
                    return (string)member.weighed_kgs;
            return null;
        }

        [Test]
        public void MemberListNarrowsAndFillsThePickedMember()
        {
            Form3 desk = SignIn("amina");
            var list = Find<ComboBox>(desk, "cboMemberno");
            var members = Mis("/api/get_members.php");
            Assert.That(list.Items.Count, Is.EqualTo(members.Count));
            // Each item joins member number, name, phone and total with "~", for example
            // "M001~Jane Wanjiku~254700111001~" followed by M001's current total.
            Assert.That(list.Items[0], Is.EqualTo($"M001~Jane Wanjiku~254700111001~{Total("M001")}"));

            // Setting Text in code does not raise TextUpdate, which follows typing, so the test
            // raises it through OnTextUpdate to make the list narrow to the one matching member.
            list.Text = "Kamau";
            Raise(list, "OnTextUpdate", System.EventArgs.Empty);
            Assert.That(list.Items.Cast<string>(), Is.EqualTo(new[] { $"M002~John Kamau~254700111002~{Total("M002")}" }));

            // Picking an item fills the member number, name and phone boxes from its parts.
            list.SelectedIndex = 0;
            Assert.That(new[] { Text(desk, "txtmember"), Text(desk, "txtname"), Text(desk, "txtphone") },
                Is.EqualTo(new[] { "M002", "John Kamau", "254700111002" }));

            // The name is cleared first so that the Enter key-up handler must refill it from the
            // typed item text; the trailing total "0" is not checked.
            Find<TextBox>(desk, "txtname").Text = "";
            list.Text = "M003~Grace Akinyi~254700111003~0";
            Raise(list, "OnKeyUp", new KeyEventArgs(Keys.Enter));
            Assert.That(Text(desk, "txtname"), Is.EqualTo("Grace Akinyi"));
        }

        [Test]
        public void MemberNumberFetchesPreviousKilograms()
        {
            Form3 desk = SignIn("amina");
            Find<TextBox>(desk, "txtmember").Text = "M002";
            // The lookup starts when txtmember changes and finishes later, so the test pumps
            // instead of asserting at once.
            Pump(() => Text(desk, "txtaccum") == Total("M002"));

            Find<TextBox>(desk, "txtmember").Text = "X999";
            // An unknown member number sets txtaccum back to "0".
            Pump(() => Text(desk, "txtaccum") == "0");
        }

        [Test]
        public void MemberDeliveriesFillTheSecondGrid()
        {
            Form3 desk = SignIn("amina");
            var grid = Find<DataGridView>(desk, "dataGridView2");
            // With no member number entered, button3 refuses before asking the service.
            Assert.That(Answer(desk, "button3"), Is.EqualTo("Please enter a member number."));

            Find<TextBox>(desk, "txtmember").Text = "M001";
            // Waiting for the typed-number lookup to settle first means the two-decimal value
            // checked below comes from button3.
            Pump(() => Text(desk, "txtaccum") == Total("M001"));
            Click(desk, "button3");
            Pump(() => grid.Rows.Count > 0);
            Assert.That(grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText), Is.EqualTo(new[] { "Kgs", "MNo", "Names", "Type", "Date" }));
            Assert.That(grid.Rows[0].Cells[1].Value, Is.EqualTo("M001"));
            Assert.That(Text(desk, "txtname"), Is.EqualTo("Jane Wanjiku"));
            // button3 writes the total with "N2", so a total of 25.5, for example, shows as
            // "25.50".
            Assert.That(Text(desk, "txtaccum"), Is.EqualTo(double.Parse(Total("M001")).ToString("N2")));

            Find<TextBox>(desk, "txtmember").Text = "X999";
            Assert.That(Answer(desk, "button3"), Is.EqualTo("No member with number X999."));
            // A refused member clears the second grid's data source, so no rows from the previous
            // member remain.
            Assert.That(grid.DataSource, Is.Null);
        }

        [Test]
        public void SearchSelectsMatchingRowsAndCancelledRowsArePink()
        {
            Form3 desk = SignIn("amina");
            var grid = Find<DataGridView>(desk, "dataGridView1");
            // Setting Text raises no key event, so OnKeyUp is raised with a letter key to run the
            // search; "kamau" selecting "John Kamau" shows the match ignores case.
            Find<TextBox>(desk, "txtsearch").Text = "kamau";
            Raise(Find<TextBox>(desk, "txtsearch"), "OnKeyUp", new KeyEventArgs(Keys.U));
            var rows = grid.Rows.Cast<DataGridViewRow>().ToList();
            Assert.That(rows.Where(r => r.Selected).Select(r => r.Cells[2].Value), Is.EqualTo(new[] { "John Kamau" }));

            foreach (var row in rows)
            {
                // Reading FormattedValue raises the grid's CellFormatting for the status cell, so
                // any colouring done there is in place before BackColor is checked.
                var unused = row.Cells[10].FormattedValue;
                bool cancelled = (string)row.Cells[10].Value == "Canceled";
                Assert.That(row.DefaultCellStyle.BackColor == Color.LightPink, Is.EqualTo(cancelled));
            }
            Assert.That(rows.Any(r => r.DefaultCellStyle.BackColor == Color.LightPink));
        }
    }
}
