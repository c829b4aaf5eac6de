/*
 * Deletes, logs, prints and re-sends delivery records on this form, with the grid and text boxes
 * as the state its handlers share. A row-header click copies the chosen row's cells into two sets
 * of text boxes and stores its key in `id`. The delete path needs that first, because it reads
 * `id` and the first set. It posts the key to a delete endpoint, then posts the removed values to
 * a log endpoint, clears the inputs, reloads the grid and re-totals it. The print and SMS paths
 * read the second set: printing shows a preview and then prints, and the SMS path formats a
 * message and shows the service's reply.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TestAppCSharp
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Blank name or reason is taken to mean no row was chosen, since a row-header click fills
        /// the name. The delete goes ahead only when both the HTTP status succeeds and the body's
        /// `status` equals "success". A body that is not JSON makes deserialization throw, which
        /// lands in the catch below and skips logging and reload.
        /// </summary>
        private async void btn_Update_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txt_Name.Text) || string.IsNullOrWhiteSpace(txt_Reason.Text))
            {
                MessageBox.Show("Please select a record to cancel.", "Information");
                return;
            }

            try
            {
                // Sets the process-wide protocol to TLS 1.2 before any request on this path is
                // made.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                var deletePayload = new { id = id };
                string deleteJson = JsonConvert.SerializeObject(deletePayload);

                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage deleteResponse = await client.PostAsync(
                        MisUrl + "/api/pellerix/delete_delivery.php",
                        new StringContent(deleteJson, Encoding.UTF8, "application/json"));

                    string deleteResult = await deleteResponse.Content.ReadAsStringAsync();
                    dynamic deleteData = JsonConvert.DeserializeObject(deleteResult);

                    if (!deleteResponse.IsSuccessStatusCode || deleteData.status != "success")
                    {
                        MessageBox.Show("Failed to delete: " + deleteData.message, "Error");
                        return;
                    }

                    MessageBox.Show("Deletion successful.", "Information");

                    // Logging must come before `cleardatacancel`, because it reads `txt_NO`,
                    // `txt_Name`, `txt_Kgs` and `txt_Reason` from the form. Clearing first would
                    // log those as blanks. `hesabu` runs after `loadgrid` so the label totals the
                    // reloaded rows.
                    await delete_insert();
                    cleardatacancel();
                    loadgrid();
                    hesabu();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error deleting record: " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Sends the form's current field values as the deleted record. The amount comes from
        /// `txtstaff`, the date from `txtdate` and the factory from `txtfactory`. A failure only
        /// shows a warning and nothing is rethrown, so the caller still clears and reloads even
        /// when logging fails.
        /// </summary>
        private async Task delete_insert()
        {
            try
            {
                var insertPayload = new
                {
                    memberno = txt_NO.Text,
                    membername = txt_Name.Text,
                    product = txt_Prod.Text,
                    kgs = txt_Kgs.Text,
                    amount = txtstaff.Text,
                    datedelivered = txtdate.Text,
                    factory = txtfactory.Text,
                    reason = txt_Reason.Text,
                    vouchernumber = txt_VN.Text
                };

                string insertJson = JsonConvert.SerializeObject(insertPayload);

                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage insertResponse = await client.PostAsync(
                        MisUrl + "/api/pellerix/insert_deleted_delivery.php",
                        new StringContent(insertJson, Encoding.UTF8, "application/json"));

                    string insertResult = await insertResponse.Content.ReadAsStringAsync();
                    dynamic insertData = JsonConvert.DeserializeObject(insertResult);

                    if (!insertResponse.IsSuccessStatusCode || insertData.status != "success")
                    {
                        MessageBox.Show("Warning: failed to log deletion. " + insertData.message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error logging deleted record: " + ex.Message);
            }
        }
        private void hesabu()
        {
            double tot = 0;
            for (int x = 0; x < dataGridView1.Rows.Count; x++)
            {
                tot = tot + Convert.ToDouble(dataGridView1.Rows[x].Cells[4].Value);
            }

            label1.Text = tot.ToString("N");
        }

        /// <summary>
        /// Clearing name and reason makes the update button's guard reject another delete until a
        /// new row is picked. Product, voucher and the reprint fields keep their values.
        /// </summary>
        private void cleardatacancel()
        {
            txt_Name.Clear();
            txt_Kgs.Clear();
            txt_NO.Clear();
            txt_Reason.Clear();
        }
        /// <summary>
        /// Colours the whole row pink when the column headed exactly "status" holds "Canceled".
        /// Both comparisons are case-sensitive. Nothing resets the colour when the value is
        /// something else.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].HeaderText == "status" && dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "Canceled")
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightPink;
                }
            }


        }

        /// <summary>
        /// Puts the cursor in the member number box once the form is first displayed.
        /// </summary>
        private void Form3_Shown(object sender, EventArgs e)
        {
            txtmember.Focus();
        }

        /// <summary>
        /// Margins are 20 hundredths of an inch on each side. The preview is modal, and once it
        /// closes the document is printed once, however the preview was closed. Both objects are
        /// disposed only after printing has been attempted.
        /// </summary>
        private void printposs()
        {
            PrintPreviewDialog pv = new PrintPreviewDialog();
            PrintDocument pd = new PrintDocument();
            Margins margins = new Margins(20, 20, 20, 20);


            pd.DefaultPageSettings.Margins = margins;

            // Width comes from getPaperWidth for an 80 mm roll and the height is fixed at 400 in
            // hundredths of an inch.
            PaperSize ps = new PaperSize("First custom size", getPaperWidth(80), 400);
            pd.DefaultPageSettings.PaperSize = ps;
            pd.PrintPage += new PrintPageEventHandler(pd_PrintReprintPage);
            pv.Document = pd;
            pv.ShowDialog();
            // Mono's preview leaves its own controller on the document, which would send the page
            // back to the preview; the standard controller sends it to the printer.
            pd.PrintController = new StandardPrintController();
            try
            {
                pd.Print();
            }
            catch
            {
                // If `Print` throws, this sends the end-of-print notice to the controller; the
                // exception is not shown to the user.
                pd.PrintController.OnEndPrint(pd, new PrintEventArgs());
            }
            pv.Dispose();
            pd.Dispose();
        }
        private void pd_PrintReprintPage(object sender, PrintPageEventArgs e)
        {
            SetReprintData(e.Graphics);
        }
        /// <summary>
        /// Draws the whole receipt with one `DrawString` call at (10, 10) with no layout box, so
        /// nothing wraps. Text past the paper's width or 400-unit height is cut off, and only one
        /// page is printed because `HasMorePages` is never set.
        /// </summary>
        private void SetReprintData(Graphics g)
        {

            Font printFont = new Font("Arial", 10, FontStyle.Bold);
            SolidBrush sb = new SolidBrush(Color.Gray);
            g.DrawString(reprint(), printFont, sb, 10, 10);
            printFont.Dispose();
            sb.Dispose();
        }
        /// <summary>
        /// Builds the receipt from the second set of text boxes that a row-header click fills.
        /// Lines end in "\r\n", and the sheet ends with the machine name to show which workstation
        /// printed it.
        /// </summary>
        public string reprint()
        {

            var formatbuilder = new System.Text.StringBuilder();
            string society = "Sample Growers' Union";
            string member = txtmemberr.Text;
            string name = txtnamee.Text;
            string product = txtproductt.Text;
            string date = txtdatee.Text;
            string staff = txtstafff.Text;
            string factory = txtfactoryy.Text;
            string voucher = txtvcc.Text;

            // `Convert.ToDecimal` throws `FormatException` when either box is empty or
            // non-numeric, so no receipt text is produced in that case.
            string total = (Convert.ToDecimal(txtaccum.Text) + Convert.ToDecimal(txtfinall.Text)).ToString();
            string machineName = Environment.MachineName;
            formatbuilder.Append(society + "\r\n");

            formatbuilder.Append("----------------------------------------------------------\r\n");
            formatbuilder.Append(" " + "\r\n");
            formatbuilder.Append("Date: " + date + "\r\n");
            formatbuilder.Append("Farmer No: " + member + "\r\n");
            formatbuilder.Append(name + "\r\n");

            formatbuilder.Append(factory + "\r\n");
            formatbuilder.Append(" " + "\r\n");
            formatbuilder.Append("===================================================\r\n");
            formatbuilder.Append("TYPE: " + product + "\r\n");
            formatbuilder.Append(" " + "\r\n");
            formatbuilder.Append("KGS: " + txtfinall.Text + "\r\n");
            formatbuilder.Append("CUMM KGS: " + txtaccum.Text + "\r\n");
            formatbuilder.Append(" " + "\r\n");
            formatbuilder.Append("===================================================\r\n");
            formatbuilder.Append("Receipt NO." + voucher + "\r\n");
            formatbuilder.Append("Staff: " + staff + "\r\n");
            formatbuilder.Append("Signature: ___________________ \r\n");

            formatbuilder.Append("Thank you SGU\r\n");
            formatbuilder.Append("----------------------------------------------------------\r\n");

            formatbuilder.Append(machineName);

            return formatbuilder.ToString();
        }
        private void resendsms()
        {
            string phonenum = txtphonee.Text;
            // Same conversion as in `reprint`: an empty or non-numeric kilogram box throws before
            // any message is sent.
            string total = (Convert.ToDecimal(txtaccum.Text) + Convert.ToDecimal(txtfinall.Text)).ToString();
            // `Environment.NewLine` separates the message lines; it is "\r\n" on Windows.
            string message = "Hi " + txtnamee.Text + Environment.NewLine +
                        "Member No: " + txtmemberr.Text + Environment.NewLine +
                                        "KGs: " + txtfinall.Text + Environment.NewLine +
                                        "Cum KGs: " + txtaccumm.Text + Environment.NewLine +
                                    "Date: " + txtdatee.Text + Environment.NewLine +
                            "Voucher NO.: " + txtvcc.Text;

            string reply = SendSMS(phonenum, message, "YOUR_SMS_API_KEY");
            MessageBox.Show(reply);
        }

        private void btnprint_Click(object sender, EventArgs e)
        {
            printposs();
        }

        private void cboMemberno_KeyUp(object sender, KeyEventArgs e)
        {
            // `KeyUp` already runs on the UI thread, so `Invoke` runs this delegate at once. The
            // text is split on '~' as member, name and phone. With fewer than three parts the
            // index throws and the empty catch swallows it, leaving the boxes already set. For
            // example, "123~AB" sets member and name but leaves the phone unchanged.
            this.Invoke((MethodInvoker)(() =>
            {
                try
                {
                    string[] fields = cboMemberno.Text.Split('~');
                    txtmember.Text = fields[0];
                    txtname.Text = fields[1];
                    txtphone.Text = fields[2];

                }
                catch (Exception)
                {
                }
            }));
        }

        private void dataGridView1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            // Cell layout assumed by this handler: 0 is the key, 1 the member number, 2 the name,
            // 3 the product and 4 the kilograms. Then 5 is staff, 6 the phone, 7 the date, 8 the
            // factory and 9 the voucher. A null cell makes `ToString` throw. Both the delete set
            // and the reprint set are filled from the same row.
            id = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString());

            txt_NO.Text = dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString();
            txtmember.Text = dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString();
            txt_Name.Text = dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
            txt_Kgs.Text = dataGridView1.Rows[e.RowIndex].Cells[4].Value.ToString();
            txt_Prod.Text = dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString();
            txt_VN.Text = dataGridView1.Rows[e.RowIndex].Cells[9].Value.ToString();
            txtmemberr.Text = dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString();
            txtnamee.Text = dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
            txtfinall.Text = dataGridView1.Rows[e.RowIndex].Cells[4].Value.ToString();
            // Receives the same kilogram value as `txtfinall`.
            txttotalaccc.Text = dataGridView1.Rows[e.RowIndex].Cells[4].Value.ToString();
            txtdatee.Text = dataGridView1.Rows[e.RowIndex].Cells[7].Value.ToString();
            txtfactoryy.Text = dataGridView1.Rows[e.RowIndex].Cells[8].Value.ToString();
            txtvcc.Text = dataGridView1.Rows[e.RowIndex].Cells[9].Value.ToString();
            txtphonee.Text = dataGridView1.Rows[e.RowIndex].Cells[6].Value.ToString();
            txtproductt.Text = dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString();
            txtstafff.Text = dataGridView1.Rows[e.RowIndex].Cells[5].Value.ToString();
        }

        /// <summary>
        /// Mono's DataGridView raises no RowHeaderMouseClick, so a click that lands on a row
        /// header is handed to that handler here.
        /// </summary>
        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.RowHeader)
            {
                // A column index of -1 marks the row header, and the row index comes from the hit
                // test.
                dataGridView1_RowHeaderMouseClick(sender, new DataGridViewCellMouseEventArgs(-1, hit.RowIndex, e.X, e.Y, e));
            }
        }

        /// <summary>
        /// This handler and the ones after it have empty bodies, so raising their events changes
        /// nothing.
        /// </summary>
        private void btnsearch_Click(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void txtname_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtdate_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtmemberr_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtphonee_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtproductt_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtdatee_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtstafff_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtfactoryy_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtvcc_TextChanged(object sender, EventArgs e)
        {

        }

        private void txttotalaccc_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtnamee_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtfinall_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtmember_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void button3_Click(object sender, EventArgs e)
        {

        }

        private void lstDevices_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
