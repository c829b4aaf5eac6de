/*
 * Runs the delivery desk form. On load it fills the staff box, calls the startup routines, loads
 * past deliveries from a web endpoint into the grid, sums their weights and assigns a random
 * receipt number. Submitting checks the entry fields and posts them as JSON to an insert endpoint.
 * When the reply carries a success flag, the form prints a receipt built from the same text boxes,
 * then clears them, issues a new receipt number and reloads the grid. The cumulative weight box is
 * recomputed as today's kilos plus previous kilos whenever the final weight text changes.
 */
namespace TestAppCSharp
{
    #region Using Directives
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Net;
    using System.Net.Http;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    #endregion
    public partial class Form3 : Form
    {
        /// <summary>
        /// Submits one delivery. The checks before the try block each reset the wait cursor
        /// themselves, because the finally block only covers the network part. The parsed weight is
        /// stored in the field kilo, but the kilos that are posted and printed come from txtfinal.
        /// </summary>
        private async void button3_Click_1(object sender, EventArgs e)
        {
            this.UseWaitCursor = true;

            // Client-side validation
            if (!double.TryParse(txtWeight.Text, out kilo))
            {
                MessageBox.Show("Please input a valid number for KGs");
                this.UseWaitCursor = false;
                return;
            }

            // Any weight below 0.3 stops here. For example, 0.25 is rejected and 0.3 passes.
            if (kilo < 0.3)
            {
                MessageBox.Show("Cannot Submit Less than 0.3KG, Please input weight");
                this.UseWaitCursor = false;
                return;
            }

            if (string.IsNullOrWhiteSpace(txtmember.Text))
            {
                MessageBox.Show("Please input member number");
                this.UseWaitCursor = false;
                return;
            }

            if (string.IsNullOrWhiteSpace(txtWeight.Text))
            {
                MessageBox.Show("Please input KGs");
                this.UseWaitCursor = false;
                return;
            }

            if (string.IsNullOrWhiteSpace(txtproduct.Text))
            {
                MessageBox.Show("Please select coffee type");
                this.UseWaitCursor = false;
                return;
            }

            if (string.IsNullOrWhiteSpace(txtseason.Text))
            {
                MessageBox.Show("Please select season");
                this.UseWaitCursor = false;
                return;
            }

            // An empty final-kilos box blocks submission even when txtWeight holds a valid number,
            // since this is the value sent as kgs.
            string kgs = txtfinal.Text;

            if (string.IsNullOrEmpty(kgs))
            {
                MessageBox.Show("Number of kilos is invalid. Please try again.");
                this.UseWaitCursor = false;
                return;
            }

            try
            {
                // Every value is trimmed before serialization, and the anonymous object's property
                // names become the JSON keys the insert endpoint receives.
                var payload = new
                {
                    farmerno = txtmember.Text.Trim(),
                    fname = txtname.Text.Trim(),
                    big = txtproduct.Text.Trim(),
                    kgs = kgs.Trim(),
                    contact = txtphone.Text.Trim(),
                    fact = txtfactory.Text.Trim(),
                    staff = txtstaff.Text.Trim(),
                    date1 = txtdate.Text.Trim(),
                    receiptno = txtvc.Text.Trim(),
                    season = txtseason.Text.Trim(),
                    accumm = txttotalacc.Text.Trim(),
                    api_key = "YOUR_API_KEY"   // API key
                };

                string apiUrl = MisUrl + "/api/pellerix/insert_delivery.php";
                string json = JsonConvert.SerializeObject(payload);
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                // Awaiting keeps the UI thread responsive. The body is read before the status
                // check so that the server's error text can be shown with the status code.
                var response = await client.PostAsync(apiUrl, content);
                string result = await response.Content.ReadAsStringAsync();

                Console.WriteLine("Server Response: " + result);

                if (!response.IsSuccessStatusCode)
                {
                    MessageBox.Show($"Server error: {response.StatusCode}\n{result}");
                    this.UseWaitCursor = false;
                    return;
                }

                // The reply is read as dynamic JSON. The success path runs only when success
                // compares equal to true. A missing or false flag falls to the else branch, which
                // shows the server's message or the fallback text when the data or message is
                // null.
                dynamic data = JsonConvert.DeserializeObject(result);

                if (data != null && data.success == true)
                {
                    MessageBox.Show("Delivery Successful!");
                    // Order matters here: printpos reads the text boxes through GetPrintStr, so it
                    // must run before cleardata empties them. GenerateID then refills the receipt
                    // box that cleardata emptied, and loadgrid shows the new delivery.
                    printpos();
                    if (data.sms_response != null)
                    {
                        Console.WriteLine("SMS Response: " + data.sms_response.ToString());
                    }
                    cleardata();
                    GenerateID();
                    // The date is reset in the form 2024-01-31, because cleardata leaves txtdate
                    // as it was.
                    txtdate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                    loadgrid();
                    hesabu();
                }
                else
                {
                    string msg = data?.message ?? "Unknown server response";
                    MessageBox.Show("Delivery not successful: " + msg);
                }
            }
            catch (HttpRequestException ex)
            {
                MessageBox.Show("Network error: " + ex.Message);
            }
            catch (JsonException ex)
            {
                MessageBox.Show("Response parsing error: " + ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unexpected error: " + ex.Message);
            }
            finally
            {
                // Runs on every path through the try, including the early return after a server
                // error status.
                this.UseWaitCursor = false;
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {

        }
       

        private void txtmember_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }

        #region//function which closes software is another instance is running
        /// <summary>
        /// Kills every process that shares this process's name, skipping only the one whose Id
        /// matches the current process.
        /// </summary>
        void checkKillApp()
        {
            Process thisProc = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(thisProc.ProcessName);
            foreach (Process procToKill in processes)
            {
                if (procToKill.Id != thisProc.Id)
                {
                    procToKill.Kill();
                }
            }
        }
        #endregion


        #region//Loading the desk
        /// <summary>
        /// The startup calls share one try, so the first one that throws shows the full exception
        /// text and skips the rest. For example, if loadgrid fails, Getmembers is not called and
        /// the member box is not reset.
        /// </summary>
        private void Form3_Load(object sender, EventArgs e)
        {
            txtstaff.Text = currentUser;
            #region//updating various required controls on startup
            try
            {
                connectdevice();//connect scale
                loadgrid();
                Getmembers();
                txtmember.Text = "";
            }
            catch (Exception exd)
            {
                MessageBox.Show(exd.ToString());
            }
            #endregion
            #region//initial calculation of total KGs
            // Adds the cell at column index 4 of every loaded row. For example, rows of 12.5 and
            // 30 give 42.5, which the "N" format shows with group separators and two decimals
            // under common cultures.
            double sum = 0;
            int i;
            for (i = 0; i < dataGridView1.Rows.Count; i++)
            {
                sum = sum + Convert.ToDouble(dataGridView1.Rows[i].Cells[4].Value);
            }
            label1.Text = sum.ToString("N");
            // Gives the form its first receipt number before any delivery is submitted.
            GenerateID();

            try
            {
                loadgrid();
            }
            catch (Exception exd)
            {
                MessageBox.Show(exd.Message);
            }
            #endregion
        }

        private void loadgrid()
        {
            WebClient wc = new WebClient();
            string sujson = wc.DownloadString($"{MisUrl}/api/get_deliveries_pellerix.php");
            List<Users> pers = JsonConvert.DeserializeObject<List<Users>>(sujson);
            dataGridView1.DataSource = pers;
        }

        private void Insert_Update_Delete_Search_Display_Load(object sender, EventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Opens only when the state is Closed, so a call on an open connection does nothing. Other
        /// states are left unchanged.
        /// </summary>
        public void openConnection()
        {
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
        }

        /// <summary>
        /// Closes only from the Open state, so calling it again after closing has no effect.
        /// </summary>
        public void closeConnection()
        {
            if (connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Resets the per-delivery fields. Product, season, factory, staff, date and previous kilos
        /// are kept for the next entry, and txtsecond is set to "0" instead of being emptied.
        /// Clearing txtfinal fires its TextChanged handler, which skips the total because the text
        /// is empty.
        /// </summary>
        private void cleardata()
        {
            #region//clear all fields of data
            txtname.Clear();
            txtmember.Clear();
            txtWeight.Clear();
            txtphone.Clear();
            txtvc.Clear();
            txtfinal.Clear();
            txttotalacc.Clear();
            txtsecond.Text= "0";

            txtmember.Focus();
            #endregion
        }

        /// <summary>
        /// Margins and paper size are in hundredths of an inch. The paper is getPaperWidth(80) wide
        /// and 400 high, and the document prints to the default printer. If Print throws, the print
        /// controller's OnEndPrint is called, and both objects are disposed either way.
        /// </summary>
        private void printpos()
        {
            #region//print receipt
            PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
            PrintDocument printDocument = new PrintDocument();

            Margins margins = new Margins(20, 20, 20, 20);
            printDocument.DefaultPageSettings.Margins = margins;
            PaperSize pkCustomSize1 = new PaperSize("First custom size", getPaperWidth(80), 400);
            printDocument.DefaultPageSettings.PaperSize = pkCustomSize1;

            printDocument.PrintPage += pd_PrintPage;
            printPreviewDialog.Document = printDocument;
            try
            {
                printDocument.Print();
            }
            catch (Exception)
            {
                printDocument.PrintController.OnEndPrint(printDocument, new PrintEventArgs());
            }
            printPreviewDialog.Dispose();
            printDocument.Dispose();
            #endregion
        }
        /// <summary>
        /// HasMorePages stays at its default of false, so each receipt prints on a single page.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            SetReceiptData(e.Graphics);
        }

        /// <summary>
        /// Draws the whole receipt as one multi-line string at (10, 10) in bold gray Arial 10. The
        /// font and brush are disposed right after drawing.
        /// </summary>
        private void SetReceiptData(Graphics g)
        {
            #region//create what will be printed
            Font printFont = new Font("Arial", 10, FontStyle.Bold);
            SolidBrush sb = new SolidBrush(Color.Gray);

            g.DrawString(GetPrintStr(), printFont, sb, 10, 10);
            printFont.Dispose();
            sb.Dispose();
            #endregion
        }

        /// <summary>
        /// The cast truncates mm / 25.4 before the multiplication, so only whole inches count. For
        /// example, 80 mm gives 3.149, truncated to 3, so the width is 300.
        /// </summary>
        private int getPaperWidth(double mm)
        {
            //Convert mm to 3, 4 and 5 inch
            //In our case its 3 inch
            return (int)(mm / 25.4) * 100;
        }

        /// <summary>
        /// Builds the receipt from the controls as they are at print time, with CRLF line breaks.
        /// Today's kilos come from txtfinal, previous kilos from txtaccum and cumulative kilos from
        /// txttotalacc. The machine name ends the text without a trailing newline.
        /// </summary>
        public string GetPrintStr()
        {
            #region//fetch data to be displayed in receipt
            StringBuilder receipt = new StringBuilder();
            string society = "Cyvanix Farmers' Cooperative Society";
            string member = txtmember.Text;
            string name = txtname.Text;
            string product = txtproduct.Text;
            string date = txtdate.Text;
            string staff = txtstaff.Text;
            string factory = txtfactory.Text;
            string voucher = txtvc.Text;
            string machineName = Environment.MachineName;
            #endregion
            #region//display info in receipt
            receipt.Append(society + "\r\n");
            receipt.Append("----------------------------------------------------------" + "\r\n");
            receipt.Append(" " + "\r\n");
            receipt.Append("Date: " + date + "\r\n");
            receipt.Append("Farmer No: " + member + "\r\n");
            receipt.Append(name + "\r\n");
            receipt.Append(factory + "\r\n");
            receipt.Append(" " + "\r\n");
            receipt.Append("==================================================="+ "\r\n");
            receipt.Append("TYPE: " + product + "\r\n");
            receipt.Append(" " + "\r\n");
            receipt.Append("Today's KGS: " + txtfinal.Text+ "\r\n");
            receipt.Append(" " + "\r\n");
            receipt.Append("PREV KGS: " + txtaccum.Text + "\r\n");
            receipt.Append("CUMM KGS: " + txttotalacc.Text + "\r\n");
            receipt.Append(" " + "\r\n");
            receipt.Append("===================================================" + "\r\n");
            receipt.Append("Receipt NO." + voucher + "\r\n");
            receipt.Append("Staff: " + staff + "\r\n");
            receipt.Append("Signature: ___________________ " + "\r\n");
            receipt.Append("Thank you Cyvanix FCS" + "\r\n");
            receipt.Append("----------------------------------------------------------" + "\r\n");
            // Footer – machine id
            receipt.Append(machineName);
            return receipt.ToString();
            #endregion
        }
      


        /// <summary>
        /// Builds an 8-character receipt number of distinct digits. Each pick repeats until it
        /// finds a digit not already in result. Because 10 digits are available for 8 places, the
        /// loop always ends, giving values such as "47120983"; a leading zero is possible.
        /// </summary>
        protected void GenerateID()
        {
            string chars = "1234567890";
            int length = 8;
            string result = string.Empty;
            for (int i = 0; i < length; i++)
            {
                string refid = string.Empty;
                do
                {
                    int index = new Random().Next(0, chars.Length);
                    refid = chars[index].ToString();
                } while (result.IndexOf(refid) != -1);

                result += refid;
            }
            txtvc.Text = result;
        }

        private void dataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the signup form and hides this one, so this form stays alive in the background.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            signup m = new signup();
            m.Show();
            this.Hide();
        }
        /// <summary>
        /// Calls Application.Exit when a message loop is running; otherwise the process ends with
        /// exit code 1.
        /// </summary>
        private void exit_Click(object sender, EventArgs e)
        {
            if (Application.MessageLoop)
            {
                // WinForms app
                Application.Exit();
            }
            else
            {
                // Console app
                System.Environment.Exit(1);
            }
        }
        /// <summary>
        /// Releases a COM reference. A failure is reported in a message box, and GC.Collect runs in
        /// every case.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Exception Occured while releasing object " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
        /// <summary>
        /// Combines CP_NOCLOSE_BUTTON with the base class style bits. WinForms reads this property
        /// whenever it creates the window handle.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle = cp.ClassStyle | CP_NOCLOSE_BUTTON;
                return cp;
            }
        }

        /// <summary>
        /// Runs only when both boxes have text. For example, 12.5 and 100 give "112.5".
        /// Convert.ToDecimal throws on non-numeric text, and an edit to txtaccum alone does not
        /// trigger this recomputation.
        /// </summary>
        private void txtfinal_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtfinal.Text) && !string.IsNullOrEmpty(txtaccum.Text))
            {
                txttotalacc.Text = (Convert.ToDecimal(txtfinal.Text) + Convert.ToDecimal(txtaccum.Text)).ToString();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
    }
}
