/*
 * The code is a portal form that moves the user to other forms, posts the current delivery fields
 * to a remote input endpoint, highlights grid rows that match a search box, and loads a member's
 * accumulated total as the member number is typed. Both network calls build their address from
 * MisUrl, which the class holds elsewhere. Submitting reads the text boxes at click time and
 * interprets the raw reply text. Each total lookup compares the member number it sent with the
 * text box before writing, so only the latest number's total is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySqlConnector;
using System.Net;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json;
using System.Linq;
using System.Data.SqlClient;
using System.Web;

namespace TestAppCSharp
{
    public partial class Form3 : Form
    {
        private void button8_Click(object sender, EventArgs e)
        {
        
        }

        /// <summary>
        /// Application.MessageLoop is true when a WinForms message loop runs on this thread;
        /// without one, the process is ended directly with exit code 1.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            //Exits the application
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

        private void btnreports_Click(object sender, EventArgs e)
        {
            //Open deliveries page
            deliveries rds = new deliveries();
            // The new form is shown and this one is only hidden, not closed or disposed, so this
            // instance and its field values stay in memory.
            rds.Show();
            this.Hide();
        }

        private void btntotals_Click(object sender, EventArgs e)
        {
            //Opens the cumulative totals page
            cummulative cd = new cummulative(); 
            // As with the other navigation buttons, this form is hidden rather than closed.
            cd.Show();
            this.Hide();
        }

        private void btnfarmers_Click(object sender, EventArgs e)
        {
            //Opens the farmers page
            farmers fs = new farmers();
            fs.Show();
            this.Hide();

        }

        private void txttimedate_TextChanged(object sender, EventArgs e)
        {
        }

        private void txttotalacc_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtaccum_TextChanged(object sender, EventArgs e)
        {
        }           

        private void btnsms_Click(object sender, EventArgs e)
        {
            resendsms();
        }

        public string SubmitReadData()
        {
            HttpWebRequest rrequest = (HttpWebRequest)WebRequest.Create(MisUrl + "/api/input.php");

            // Each value goes through Uri.EscapeDataString, so an "&" or "=" typed into a box
            // cannot split or add fields. The body starts with a leading "&", for example
            // "&member_no=12&member_name=Ann%20B".
            string rrpostData = "&member_no=" + Uri.EscapeDataString(txtmember.Text);
            rrpostData += "&member_name=" + Uri.EscapeDataString(txtname.Text);
            rrpostData += "&product_name=" + Uri.EscapeDataString(txtproduct.Text);
            rrpostData += "&weighed_kgs=" + Uri.EscapeDataString(txtfinal.Text);
            rrpostData += "&staff=" + Uri.EscapeDataString(txtstaff.Text);
            rrpostData += "&phone=" + Uri.EscapeDataString(txtphone.Text);
            rrpostData += "&factory=" + Uri.EscapeDataString(txtfactory.Text);
            rrpostData += "&season=" + Uri.EscapeDataString(txtseason.Text);
            rrpostData += "&date=" + Uri.EscapeDataString(txtdate.Text);
            rrpostData += "&voucher_no=" + Uri.EscapeDataString(txtvc.Text);

            // ASCII encoding is enough because the escaping leaves only ASCII characters, and
            // ContentLength must equal this byte count.
            byte[] data = Encoding.ASCII.GetBytes(rrpostData);

            rrequest.Method = "POST";
            rrequest.ContentType = "application/x-www-form-urlencoded";
            rrequest.ContentLength = data.Length;

            // The request stream is written and disposed before GetResponse is called, which sends
            // the body.
            using (Stream rstream = rrequest.GetRequestStream())
            {
                rstream.Write(data, 0, data.Length);
            }

            // A non-success HTTP status throws a WebException here, which reaches the caller's
            // catch.
            HttpWebResponse rrresponse = (HttpWebResponse)rrequest.GetResponse();
            // The whole body is returned as raw text, and the caller decides what counts as
            // success.
            string rrresponseString = new StreamReader(rrresponse.GetResponseStream()).ReadToEnd();
            rrresponse.Close();

            return rrresponseString;
        }

        private void submit_Click(object sender, EventArgs e)
        {

            // The fields are joined with OR, so one non-empty box is enough to submit; for
            // example, only a phone number goes through. The else message appears only when all
            // five are empty.
            if ((txtfactory.Text != "" || txtmember.Text != "" || txtname.Text != ""  || txtphone.Text != "" )|| txtfinal.Text != "") {

               try
                {
                    // The reply is upper-cased so that "failed" in any casing matches. Any reply
                    // without FAILED, including an empty one, is treated as success.
                    string reply = SubmitReadData().ToUpper();

                    if (reply.Contains("FAILED") == false)
                    {
                        MessageBox.Show("Data Submitted Successfully");
                    }
                    else
                    {
                        MessageBox.Show("Failed, please input all data and try again");
                    }
                }
                catch (Exception)
                {
                    // This catches the WebException that SubmitReadData raises on network errors
                    // or non-success statuses, along with any other exception.
                    MessageBox.Show("Failed, please ensure you have an active internet connection.");
                }
            }
            else
            {
                MessageBox.Show("Input all fields to submit.");
            }
        }


        private void txtsearch_KeyUp(object sender, KeyEventArgs e)
        {
            // The search text and each cell value are both lower-cased, so matching ignores case.
            // Empty search text selects every row with a non-null cell, since Contains("") is
            // true.
            string rtext = txtsearch.Text.ToLower();
            //Ensures that entire row is highlighted when search has been made
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            try
            {
                dataGridView1.ClearSelection();
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    for (int rcell = 0; rcell < row.Cells.Count; rcell++)
                    {
                        if (row.Cells[rcell].Value != null && row.Cells[rcell].Value.ToString().ToLower().Contains(rtext))
                        {
                            int rindex = row.Index;
                            // The selection was cleared above, so only this search's matches
                            // stay selected.
                            dataGridView1.Rows[rindex].Selected = true;
                            // One matching cell is enough to select the row, so the remaining
                            // cells are skipped.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void txtproduct_SelectedValueChanged(object sender, EventArgs e)
        {
            
        }

        private void txtproduct_TextUpdate(object sender, EventArgs e)
        {
        }

        private void txtproduct_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        private void txtproduct_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        private void txtvc_TextChanged(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
            deleted rd = new deleted();
            rd.Show();
            this.Hide();
        }

        /// <summary>
        /// The handler is async void because it is an event handler. A lookup starts on every text
        /// change, so typing "123" starts three requests.
        /// </summary>
        private async void txtmember_TextChanged_1(object sender, EventArgs e)
        {
            await FetchMemberTotal();
        }
        /// <summary>
        /// Every outcome writes both total boxes, except a reply for a member number that is no
        /// longer in the box. Any exception, non-success status, unsuccessful reply or missing
        /// total leaves them at "0".
        /// </summary>
        private async Task FetchMemberTotal()
        {
            try
            {
                // The anonymous object serializes to {"member_number":"...","factory":"..."} using
                // the trimmed box values.
                var payload = new
                {
                    member_number = txtmember.Text.Trim(),
                    factory = txtfactory.Text.Trim()
                };

                string apiUrl = MisUrl + "/api/estate/get_member_total.php";

                // Convert payload to JSON
                string json = JsonConvert.SerializeObject(payload);
                var content = new StringContent(json, Encoding.UTF8, "application/json");

                // Each lookup creates and disposes its own HttpClient.
                using (var client = new HttpClient())
                {
                    var response = await client.PostAsync(apiUrl, content);

                    // The body is read before the staleness and status checks, so it is read even
                    // when it is then discarded.
                    string result = await response.Content.ReadAsStringAsync();

                    // Each keystroke starts a fetch, so a slower reply for an earlier number must
                    // not overwrite the total of the number now in the box.
                    if (payload.member_number != txtmember.Text.Trim())
                        return;

                    if (!response.IsSuccessStatusCode)
                    {
                        Console.WriteLine($"Error fetching total: {response.StatusCode}");
                        txtaccum.Text = "0";
                        txtaccumm.Text = "0";
                        return;
                    }

                    // The reply is parsed without a fixed type. Both boxes get the total only when
                    // the parsed value is non-null and success equals true; otherwise they are set
                    // to "0".
                    dynamic data = JsonConvert.DeserializeObject(result);

                    // Check success
                    if (data != null && data.success == true)
                    {
                        // A missing or null total_kgs becomes "0". A value such as 152.5 is
                        // written as "152.5" to both boxes.
                        string total = data.total_kgs?.ToString() ?? "0";
                        txtaccum.Text = total;
                        txtaccumm.Text = total;
                    }
                    else
                    {
                        txtaccum.Text = "0";
                        txtaccumm.Text = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // The error goes only to the console, so a WinForms user sees nothing but the
                // zeroed totals.
                Console.WriteLine("Error in FetchMemberTotal(): " + ex.Message);
                txtaccum.Text = "0";
                txtaccumm.Text = "0";
            }
        }


    }

}
