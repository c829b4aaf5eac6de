using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace TestAppCSharp.Tests
{
    /// <summary>A row header click picks a delivery to cancel, reprint or resend.</summary>
    public class RecordTests : Desk
    {
        /// <summary>
        /// Pick skips cancelled rows and clicks the centre of the row header cell, column index -1,
        /// taken from its display rectangle.
        /// </summary>
        private static DataGridViewRow Pick(Form3 desk, string memberNo)
        {
            var grid = Find<DataGridView>(desk, "dataGridView1");
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == memberNo && (string)r.Cells[10].Value != "Canceled");
            var header = grid.GetCellDisplayRectangle(-1, row.Index, false);
            Raise(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0));
            return row;
        }

        [Test]
        public void CancelMarksTheDeliveryAndLogsTheReason()
        {
            Form3 desk = SignIn("amina");
            // Cancel gives the same refusal with no row picked and with a picked row but an empty
            // reason.
            Assert.That(Answer(desk, "btn_Update"), Is.EqualTo("Please select a record to cancel."));

            string id = (string)Pick(desk, "M002").Cells[0].Value;
            Assert.That(Text(desk, "txt_Name"), Is.EqualTo("John Kamau"));
            Assert.That(Answer(desk, "btn_Update"), Is.EqualTo("Please select a record to cancel."));

            Find<TextBox>(desk, "txt_Reason").Text = "weighed twice";
            Assert.That(Answer(desk, "btn_Update"), Is.EqualTo("Deletion successful."));
            // The edit boxes clear after the cancellation finishes, so the test waits for txt_Name
            // to empty before reading the grid.
            Pump(() => Text(desk, "txt_Name") == "");
            var grid = Find<DataGridView>(desk, "dataGridView1");
            Assert.That(grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == id).Cells[10].Value, Is.EqualTo("Canceled"));
            var logged = Mis("/stub/deleted").Last;
            Assert.That(new[] { (string)logged.memberno, (string)logged.reason }, Is.EqualTo(new[] { "M002", "weighed twice" }));
        }

        [Test]
        public void ReprintPrintsThePickedReceiptAfterThePreview()
        {
            Form3 desk = SignIn("amina");
            var row = Pick(desk, "M001");

            // Desk's timer records the modal preview as "preview" and closes it, which lets
            // printing go on to write the PDF.
            string receipt = Printed(() => Click(desk, "btnprint"));

            Assert.That(Message(), Is.EqualTo("preview"));
            // Cells 3, 4, 7 and 9 are the picked row's product, kilograms, date and voucher.
            Assert.That(receipt, Does.Contain("Farmer No: M001").And.Contain("Jane Wanjiku").And.Contain("TYPE: " + row.Cells[3].Value)
                .And.Contain("KGS: " + row.Cells[4].Value).And.Contain("Date: " + row.Cells[7].Value).And.Contain("Receipt NO." + row.Cells[9].Value));
        }

        [Test]
        public void ResendSmsSendsThePickedDelivery()
        {
            Form3 desk = SignIn("amina");
            var row = Pick(desk, "M001");

            // The SMS must go to the picked member's phone, and the confirmation box must show
            // text containing that number and a message_id.
            Click(desk, "btnsms");

            var sent = Mis("/stub/sms").Last;
            Assert.That((string)sent.to, Is.EqualTo("254700111001"));
            Assert.That((string)sent.message, Does.StartWith("Hi Jane Wanjiku").And.Contain("Member No: M001").And.Contain("KGs: " + row.Cells[4].Value)
                .And.Contain("Voucher NO.: " + row.Cells[9].Value));
            Assert.That(Message(), Does.Contain("254700111001").And.Contain("message_id"));
        }
    }
}
