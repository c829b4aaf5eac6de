using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestAppCSharp.Tests
{
    public class DeliveryTests : Desk
    {
        /// <summary>
        /// The name is always set to the same value, so only member, weight, product and season
        /// vary between calls.
        /// </summary>
        private static void Fill(Form3 desk, string member, string weight, string product, string season)
        {
            Find<TextBox>(desk, "txtmember").Text = member;
            Find<TextBox>(desk, "txtname").Text = "Jane Wanjiku";
            Find<TextBox>(desk, "txtWeight").Text = weight;
            Find<TextBox>(desk, "txtproduct").Text = product;
            Find<ComboBox>(desk, "txtseason").Text = season;
        }

        private static int Rows(Form3 desk)
        {
            return Find<DataGridView>(desk, "dataGridView1").Rows.Count;
        }

        [Test]
        public void SubmitPostsPrintsAndClears()
        {
            Form3 desk = SignIn("amina");
            Fill(desk, "M001", "12.5", "Cherry", "Main crop");
            // Waits until txttotalacc is filled and txtaccum has left "0", which the desk sets
            // after the member number changes, so the submit does not race those handlers.
            Pump(() => Text(desk, "txttotalacc") != "" && Text(desk, "txtaccum") != "0");
            // The receipt number is read before the submit, because afterward the desk replaces it
            // with a fresh eight-digit one, as checked below.
            string receiptNo = Text(desk, "txtvc");
            int rows = Rows(desk);

            string receipt = Printed(() => Click(desk, "btnsubmit"));

            Assert.That(Message(), Is.EqualTo("Delivery Successful!"));
            Assert.That(receipt, Does.Contain("Farmer No: M001").And.Contain("TYPE: Cherry").And.Contain("Today's KGS: 12.5").And.Contain("Receipt NO." + receiptNo));
            // The grid reloads asynchronously, so the test pumps until exactly one row has been
            // added.
            Pump(() => Rows(desk) == rows + 1);
            Assert.That(new[] { Text(desk, "txtmember"), Text(desk, "txtWeight"), Text(desk, "txtfinal"), Text(desk, "txtsecond") },
                Is.EqualTo(new[] { "", "", "", "0" }));
            Assert.That(Text(desk, "txtvc"), Does.Match("^[0-9]{8}$").And.Not.EqualTo(receiptNo));
            var saved = Find<DataGridView>(desk, "dataGridView1").Rows[rows];
            // Cells 1, 4 and 9 hold member number, kilograms and voucher in the grid's column
            // order; the new row sits at the old row count.
            Assert.That(new[] { saved.Cells[1].Value, saved.Cells[4].Value, saved.Cells[9].Value }, Is.EqualTo(new[] { "M001", "12.5", receiptNo }));
            Assert.That(Text(desk, "label1"), Is.EqualTo(DeliveredTotal()));
        }

        [Test]
        public void SubmitChecksInputAndShowsTheServiceRefusal()
        {
            Form3 desk = SignIn("amina");
            Fill(desk, "M001", "0.2", "Cherry", "Main crop");
            // At 0.2 the weight is below the 0.3 kg minimum, so the check fires before anything is
            // posted.
            Assert.That(Answer(desk, "btnsubmit"), Is.EqualTo("Cannot Submit Less than 0.3KG, Please input weight"));
            // With the weight at 5 kg the weight check passes, so the empty product is what gets
            // reported.
            Fill(desk, "M001", "5", "", "Main crop");
            Assert.That(Answer(desk, "btnsubmit"), Is.EqualTo("Please select coffee type"));

            int rows = Mis("/api/get_deliveries_pellerix.php").Count;
            Fill(desk, "X999", "5", "Cherry", "Main crop");
            Assert.That(Answer(desk, "btnsubmit"), Is.EqualTo("Delivery not successful: No member with number X999."));
            Assert.That(Mis("/api/get_deliveries_pellerix.php").Count, Is.EqualTo(rows));
        }

        [Test]
        public void SendToPortalStoresTheDelivery()
        {
            Form3 desk = SignIn("amina");
            // With every field empty, the portal button gives a different refusal than when only
            // the member number is missing.
            Assert.That(Answer(desk, "button14"), Is.EqualTo("Input all fields to submit."));

            Fill(desk, "", "7.25", "Cherry", "Main crop");
            Assert.That(Answer(desk, "button14"), Is.EqualTo("Failed, please input all data and try again"));

            int rows = Mis("/api/get_deliveries_pellerix.php").Count;
            Fill(desk, "M002", "7", "Cherry", "Main crop");
            Assert.That(Answer(desk, "button14"), Is.EqualTo("Data Submitted Successfully"));
            var all = Mis("/api/get_deliveries_pellerix.php");
            var stored = all.Last;
            Assert.That(all.Count, Is.EqualTo(rows + 1));
            Assert.That(new[] { (string)stored.member_no, (string)stored.weighed_kgs }, Is.EqualTo(new[] { "M002", "7" }));
        }
    }
}
