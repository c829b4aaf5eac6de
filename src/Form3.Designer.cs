using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Http;
using Newtonsoft.Json;
using System.Data;

namespace TestAppCSharp
{
    public partial class Form3 : Form
    {
        private async void button3_Click_2(object sender, EventArgs e)
        {
            string memberNo = txtmember.Text.Trim();

            if (string.IsNullOrEmpty(memberNo))
            {
                MessageBox.Show("Please enter a member number.");
                return;
            }

            string apiUrl = "https://deliveries.example/api/fetch_delivery.php";

            try
            {
                using (HttpClient client = new HttpClient())
                {
                    var requestData = new { member_no = memberNo };

                    var json = JsonConvert.SerializeObject(requestData);
                    var content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");

                    HttpResponseMessage response = await client.PostAsync(apiUrl, content);

                    string responseString = await response.Content.ReadAsStringAsync();

                    if (string.IsNullOrEmpty(responseString))
                    {
                        MessageBox.Show("Empty response from server.");
                        return;
                    }

                    dynamic result = JsonConvert.DeserializeObject<object>(responseString);
                    if (result == null)
                    {
                        MessageBox.Show("Invalid JSON response from server.");
                        return;
                    }

                    bool success = result.success != null && (bool)result.success;

                    if (success)
                    {
                        var farmer = result.farmer;

                        if (farmer != null)
                        {
                            txtname.Text = farmer.member_name?.ToString() ?? "";
                            txtphone.Text = farmer.phone?.ToString() ?? "";
                        }
                        else
                        {
                            txtname.Text = "";
                            txtphone.Text = "";
                        }

                        var dataArray = result.data;

                        DataTable dt = new DataTable();
                        dt.Columns.Add("Kgs", typeof(double));
                        dt.Columns.Add("MNo");
                        dt.Columns.Add("Names");
                        dt.Columns.Add("Type");
                        dt.Columns.Add("Date");

                        if (dataArray != null)
                        {
                            foreach (var item in dataArray)
                            {
                                double weighedKgs = 0;
                                double.TryParse(item.weighed_kgs?.ToString(), out weighedKgs);
                                dt.Rows.Add(
                                    weighedKgs,
                                    item.member_no?.ToString(),
                                    item.member_name?.ToString(),
                                    item.product_name?.ToString(),
                                    item.date?.ToString()
                                );
                            }
                        }
                        dataGridView2.DataSource = dt;

                        txtaccum.Text = result.total_kgs != null
                            ? Convert.ToDouble(result.total_kgs).ToString("N2")
                            : "0.00";
                    }
                    else
                    {
                        MessageBox.Show(result.message?.ToString() ?? "Unknown error.");
                        dataGridView2.DataSource = null;
                        txtname.Text = "";
                        txtphone.Text = "";
                        txtaccum.Text = "0.00";
                    }
                    
                }
            }
            catch (Exception ex)
            {
               
                MessageBox.Show("Error fetching data: " + ex.Message);
            }
        }
    }
}
