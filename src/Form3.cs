/*
 * Drives a weighing-station form that takes weights from a serial scale, adds them up per member,
 * and looks members up from a web API. connectdevice first calls CreateDevices so a device XML
 * file exists, then reads it back through GetDevices, opens the named port and attaches
 * SerialPort1_DataReceived. That handler parses each scale reading into txtWeight, and the
 * text-change handlers and btnadd_Click turn it into txtfinal. Getmembers fills memberList and
 * cboMemberno with "~"-joined member records, which cboMemberno_TextUpdate filters and
 * cboMemberno_SelectedIndexChanged splits back into the member text boxes.
 */
using System;
using System.Windows.Forms;
using MySqlConnector;
using System.Drawing.Printing;
using Newtonsoft.Json;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using System.Net;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System.Web.Script.Serialization;
using System.IO.Ports;
using System.ComponentModel;

namespace TestAppCSharp
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Set in the constructor from txtWeight when that box already holds a number at
        /// construction time, and left at 0 otherwise.
        /// </summary>
        public double kilo;
        int id = 0;
        SerialPort serialPort1 = new SerialPort();
        private string currentUser;
        private bool closed;
        /// <summary>
        /// Built from the "coop_mis" entry of the application's connection strings; creating the
        /// object does not open the connection.
        /// </summary>
        MySqlConnection connection = new MySqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["coop_mis"].ConnectionString);
        private MySqlCommand command;
        private PaperSize pageSize;
        /// <summary>
        /// Holds the same "member_no~member_name~phone~weighed_kgs" strings as cboMemberno's items,
        /// so the filter in cboMemberno_TextUpdate can rebuild the drop-down from it. It stays null
        /// until Getmembers runs.
        /// </summary>
        private List<string> memberList;
        private const int CP_NOCLOSE_BUTTON = 0x200;
        private BackgroundWorker backgroundWorker1;
        private TextBox txtWeight;
        private bool isBusyProcessing = false;

        private GroupBox groupBox2;
        private Button btnsubmit;
        private GroupBox groupBox4;
        public Label label8;
        public Label label9;
        public Label label10;
        public Label label11;
        public Label label12;
        private TextBox txtmember;
        private TextBox txtname;
        private TextBox txtphone;
        private GroupBox groupBox5;
        public Label label15;
        private TextBox txtfactory;
        private TextBox txtdate;
        private TextBox txtstaff;
        private GroupBox groupBox10;
        private Label label20;
        private Label label21;
        private Label label1;
        private Button button6;
        private Button exit;
        private GroupBox groupBox1;
        private Button excell;
        private TextBox txtvc;
        private TextBox txtcond;
        private TextBox txtsecond;
        private TextBox txtfinal;
        private Button btnadd;
        private Label label2;
        private Label label7;
        private Label label5;
        private TextBox txt_Name;
        private TextBox txt_NO;
        private TextBox txt_Kgs;
        private TextBox txt_Reason;
        private Button btn_Update;
        private Label label13;
        private Label label18;
        private Label label19;
        private Label label23;
        private GroupBox groupBox3;
        private TextBox txt_Prod;
        private TextBox txtaccum;
        public Label label25;
        public Label label26;
        private TextBox txttotalacc;
        private TextBox txtnamee;
        private TextBox txtphonee;
        private TextBox txtmemberr;
        private TextBox txtproductt;
        private TextBox txtvcc;
        private TextBox txtstafff;
        private TextBox txtfactoryy;
        private TextBox txtdatee;
        private TextBox txttotalaccc;
        private TextBox txtfinall;
        private Button btnprint;
        private ComboBox cboMemberno;
        private DataGridView dataGridView1;
        private Button button13;
        private Panel SidePanel;
        private Button button1;
        private Panel panel1;
        private Button btnfarmers;
        private Button btnreports;
        private Button button14;
        private Panel panel2;
        private Button btntotals;
        private TextBox txtss;
        private Button btnsms;
        private TextBox txtsearch;
        private TextBox txtmbuni;
        private Label label3;
        private IContainer components = null;
        private TextBox txt_VN;
        private Button button2;
        private GroupBox groupBox6;
        private TextBox txtproduct;
        private ComboBox txtseason;
        public Label label6;
        private TextBox txtaccumm;
        private Button button3;
        private DataGridView dataGridView2;

        public Form3(string username)
        {
            InitializeComponent();
            cboMemberno.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cboMemberno.AutoCompleteSource = AutoCompleteSource.ListItems;
            // This turns off the framework check that throws when a control is touched from a
            // thread other than the one that created it.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            txtdate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            txtcond.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
            // The staff box shows signup.username, while the username passed to this constructor
            // is kept separately in currentUser.
            txtstaff.Text = signup.username;
            // The added-box and accumulated totals start at "0" so the sum handlers always get a
            // numeric second operand.
            txtsecond.Text = "0";
            txtaccum.Text = "0";
            txtmember.Height = 37;
            currentUser = username;

            if (double.TryParse(txtWeight.Text, out kilo)) 
            {
                kilo = double.Parse(txtWeight.Text);
            }
        }

        public static string HttpGet(string URI)
        {
            // Sends a plain GET request and returns the whole body with surrounding whitespace
            // trimmed; request or response errors are not caught here and reach the caller.
            System.Net.WebRequest req = System.Net.WebRequest.Create(URI);
            using (System.Net.WebResponse resp = req.GetResponse())
            using (System.IO.StreamReader sr = new System.IO.StreamReader(resp.GetResponseStream()))
            {
                return sr.ReadToEnd().Trim();
            }
        }

        public void Getmembers()
        {
            try
            {
                // The list is replaced before the request, so after a failed call memberList is
                // empty rather than null and the combo has no items.
                memberList = new List<string>();
                cboMemberno.Items.Clear();
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(MisUrl + "/api/get_members.php");
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (var stream = httpResponse.GetResponseStream())
                {
                    using (var streamReader = new System.IO.StreamReader(stream))
                    {
                        var result = streamReader.ReadToEnd();

                        try
                        {
                            var farmerList = JsonConvert.DeserializeObject<List<FarmerExample>>(result);
                            foreach (var farmer in farmerList)
                            {
                                // Each member becomes one "~"-joined record, e.g. number M01, name
                                // Jane, phone 0700, kgs 12 give "M01~Jane~0700~12".
                                // cboMemberno_SelectedIndexChanged splits records in this format
                                // by position.
                                memberList.Add(farmer.member_no + "~" + farmer.member_name + "~" + farmer.phone + "~" + farmer.weighed_kgs);
                                cboMemberno.Items.Add(farmer.member_no + "~" + farmer.member_name + "~" + farmer.phone + "~" + farmer.weighed_kgs);
                            }
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
            }
            catch (Exception)
            {
            }

        }

        private void cboMemberno_TextUpdate(object sender, EventArgs e)
        {
            this.Invoke(new Action(() =>
            {
                try
                {
                    string filter_param = cboMemberno.Text;
                    // The match is a case-sensitive substring test over the whole record, so
                    // typing a number, part of a name or part of a phone all find a member. If
                    // Getmembers has not run, memberList is null and the exception is swallowed.
                    List<string> filteredMembers = memberList.FindAll(x => x.Contains(filter_param));

                    cboMemberno.DataSource = filteredMembers;

                    // An empty or blank filter restores the full list instead of the substring
                    // matches.
                    if (string.IsNullOrWhiteSpace(filter_param))
                        cboMemberno.DataSource = memberList;

                    cboMemberno.DroppedDown = true;
                    cboMemberno.IntegralHeight = true;
                    // Rebinding the data source and clearing the selection changes the combo text,
                    // so the typed filter is put back and the caret is placed at its end so typing
                    // can continue.
                    cboMemberno.SelectedIndex = -1;
                    cboMemberno.Text = filter_param;
                    cboMemberno.SelectionStart = filter_param.Length;
                    cboMemberno.SelectionLength = 0;
                }
                catch (Exception)
                {
                }
            }));
        }

        private void cboMemberno_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Invoke(new Action(() =>
            {
                try
                {
                    // Fields are taken by position from a "~" record: 0 is the member number, 1
                    // the name and 2 the phone; the weighed kgs in field 3 are not copied. For
                    // text with no "~", such as "M01", txtmember is set and then fields[1] throws,
                    // so the name and phone keep their old values.
                    string[] fields = cboMemberno.Text.Split(new char[] { '~' });
                    txtmember.Text = fields[0];
                    txtname.Text = fields[1];
                    txtphone.Text = fields[2];
                }
                catch (Exception)
                {
                }
            }));
        }

        private string GetDevices()
        {
            // Returns "address~name~port~baud" from the device file, e.g. "~~COM4~9600" for an
            // empty address and name. If the file is missing, unreadable or has no config node,
            // the result stays "~", which splits into only two fields.
            string devices = "~";
            try
            {
                string filePath = @"C:\System32Config\DeviceData.xml";
                XDocument document = XDocument.Load(filePath);
                IEnumerable<XElement> rootElements = document.Descendants("DeviceConfig");

                XmlDocument myXmlDocument = new XmlDocument();
                myXmlDocument.Load(filePath);
                // Selecting "DeviceConfig" from the document itself matches the root element, and
                // if several nodes match, the last one overwrites the string.
                XmlNodeList nodeList = myXmlDocument.SelectNodes("DeviceConfig");
                foreach (XmlNode node in nodeList)
                {
                    devices = node.SelectSingleNode("DeviceAddress").InnerText + "~" + node.SelectSingleNode("DeviceName").InnerText + "~" + node.SelectSingleNode("DevicePort").InnerText + "~" + node.SelectSingleNode("DeviceBaudRate").InnerText;
                }
            }
            catch (Exception ex)
            {
            }

            return devices;
        }

        /// <summary>
        /// Returns the text between the first occurrence of FirstString and the first occurrence of
        /// LastString. For "ST,GS, 12.50KG", Between(s, " ", ".") gives "12" and Between(s, ".",
        /// "KG") gives "50". When Substring throws, for example because LastString comes before
        /// FirstString, the result is "KG".
        /// </summary>
        public string Between(string STR, string FirstString, string LastString)
        {
            string FinalString;
            try
            {
                int Pos1 = STR.IndexOf(FirstString) + FirstString.Length;
                int Pos2 = STR.IndexOf(LastString);
                FinalString = STR.Substring(Pos1, Pos2 - Pos1);
            }
            catch (Exception ex)
            {
                FinalString = "KG";
            }

            return FinalString;
        }

        /// <summary>
        /// Returns the unsigned gap between two values, e.g. 3 and 5 give 2.
        /// </summary>
        public decimal FindDifference(decimal nr1, decimal nr2)
        {
            return Math.Abs(nr1 - nr2);
        }

        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                decimal wght = 0;
                decimal currentwght = 0;
                SerialPort sp = (SerialPort)sender;
                string sd = sp.ReadExisting();
                // A reading is used only if it has a decimal point, the "KG" unit and a comma; any
                // other chunk is ignored and leaves txtWeight unchanged.
                if (sd.Contains(".") && sd.Contains("KG") && sd.Contains(","))
                {
                    WriteLog("Datetime-->" + System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + "---Data received-->" + sd);
                    string text = Between(sd, " ", ".");
                    string text1 = Between(sd, ".", "KG");
                    // For "ST,GS, 12.50KG" this yields "12.50". If either Between call fell back
                    // to "KG", the string does not parse and wght stays 0.
                    string str = (text + "." + text1).Trim();

                    decimal.TryParse(str, out wght);

                    // currentwght is a new local set to 0 on each call, so this test passes for
                    // any positive weight, and zero or unparsable readings show "0.0".
                    if (wght != currentwght && wght > 0)
                    {
                        this.Invoke(new Action(() =>
                        {
                            txtWeight.Text = wght.ToString();
                        }));

                        decimal.TryParse(str, out currentwght);
                    }
                    else
                    {
                        this.Invoke(new Action(() =>
                        {
                            txtWeight.Text = "0.0";
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        public void WriteLog(string strLog)
        {
            StreamWriter sw;
            FileStream fs = null;
            DirectoryInfo di = null;
            FileInfo fi;
            string logFilePath = @"C:\WeighingScaleLogs\";
            // Logs go to one file per day, named with the month-day-year date, and the directory
            // is created on first use.
            logFilePath = logFilePath + "SyncLog-" + System.DateTime.Today.ToString("MM-dd-yyyy") + ".txt";
            fi = new FileInfo(logFilePath);
            di = new DirectoryInfo(fi.DirectoryName);
            if (!di.Exists) di.Create();
            if (!fi.Exists)
            {
                fs = fi.Create();
            }
            else
            {
                fs = new FileStream(logFilePath, FileMode.Append);
            }

            sw = new StreamWriter(fs);
            sw.WriteLine(strLog);
            // Closing the writer also closes the file stream underneath it, so the next call can
            // open the file again for appending.
            sw.Close();
        }

        private void CreateDevices(string address, string name, string port, string baud)
        {
            string folderName = @"C:\System32Config";

            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }

            string theDirectory = folderName + @"\DeviceData.xml";

            if (File.Exists(theDirectory))
            {
                try
                {
                    //check if is the new format
                    string[] devlist = this.GetDevices().Split(new char[] { '~' });
                    // A file that reads back with fewer than four "~" fields is deleted and
                    // rewritten with the given values. A readable file is kept as it is, so the
                    // arguments only apply when there is no usable configuration.
                    if (devlist.Length < 4)
                    {
                        File.Delete(theDirectory);
                    }
                    else
                    {
                        return;
                    }

                }
                catch (Exception ex)
                {
                }
            }

            // The elements are written in name, address, port, baud order; GetDevices reads them
            // by element name and returns address, name, port, baud.
            using (XmlWriter writer = XmlWriter.Create(theDirectory))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("DeviceConfig");
                writer.WriteElementString("DeviceName", name);
                writer.WriteElementString("DeviceAddress", address);
                writer.WriteElementString("DevicePort", port);
                writer.WriteElementString("DeviceBaudRate", baud);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        private void SerialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                decimal wght = 0;
                decimal currentwght = 0;
                // The whole read runs on the UI thread through Invoke, so the sleeps below pause
                // the form while a packet arrives.
                this.Invoke(new EventHandler(delegate
                {
                    int c = serialPort1.BytesToRead;
                    System.Threading.Thread.Sleep(20);
                    // Reading is delayed while bytes keep arriving in 20 ms steps, and stops once
                    // the buffer stops growing or holds 77 bytes or more.
                    while (c < serialPort1.BytesToRead && serialPort1.BytesToRead < 77) //77 is 10 times the packet size -how many pachet do u want to wait to read from 10 it can varies
                    {
                        c = serialPort1.BytesToRead;
                        System.Threading.Thread.Sleep(20); // this takes care of slow devices as its response may slow down
                    }
                    int count = serialPort1.BytesToRead;
                    byte[] buf = new byte[count];
                    serialPort1.Read(buf, 0, count);
                    // The bytes are turned into text with the system's default code page before
                    // the same marker checks and Between parsing as DataReceivedHandler.
                    string entireDataString = System.Text.Encoding.Default.GetString(buf);
                    if (entireDataString.Contains(".") && entireDataString.Contains("KG") && entireDataString.Contains(","))
                    {
                        string text = Between(entireDataString, " ", ".");
                        string text1 = Between(entireDataString, ".", "KG");
                        string str = (text + "." + text1).Trim();

                        decimal.TryParse(str, out wght);

                        if (wght != currentwght && wght > 0)
                        {
                            this.Invoke(new Action(() =>
                            {
                                txtWeight.Text = wght.ToString();
                            }));

                            decimal.TryParse(str, out currentwght);
                        }
                        else
                        {
                            this.Invoke(new Action(() =>
                            {
                                txtWeight.Text = "0.0";
                            }));
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                // Any failure while reading or parsing is reported only by a system beep.
                System.Media.SystemSounds.Beep.Play();
            }
        }

        private void connectdevice()
        {
            try
            {
                // With no usable device file, this writes a config for COM4 at 9600 baud with an
                // empty address and name. The port and baud are then taken from fields 2 and 3 of
                // what GetDevices returns.
                CreateDevices("", "", "COM4", "9600");

                string[] device = this.GetDevices().Split(new char[] { '~' });

                // A baud value that is not an integer, or fewer than four fields, throws here and
                // ends in the config error message.
                int baudRate = int.Parse(device[3]);

                var comD = new SerialPort(device[2]);

                //settings
                comD.BaudRate = baudRate;
                comD.Parity = Parity.None;
                comD.StopBits = StopBits.One;
                comD.DataBits = 8;
                comD.Handshake = Handshake.None;

                //close port if open & re-open it
                if (this.serialPort1 != null) if (this.serialPort1.IsOpen) this.serialPort1.Close();
                //assign to global
                this.serialPort1 = comD;

                serialPort1.DataReceived += new SerialDataReceivedEventHandler(SerialPort1_DataReceived);

                serialPort1.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Invalid config data. Unable to communicate with Weighing Scale.");
            }
        }

        private void txtWeight_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtWeight.Text) && !string.IsNullOrEmpty(txtsecond.Text))
            {
                // txtfinal is the live weight plus the added-box total, e.g. 12.5 and 3 give 15.5.
                // Convert.ToDecimal throws on non-numeric text such as a partly typed value.
                txtfinal.Text = (Convert.ToDecimal(txtWeight.Text) + Convert.ToDecimal(txtsecond.Text)).ToString();
            }
        }

        private void btnadd_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtWeight.Text) && !string.IsNullOrEmpty(txtsecond.Text))
            {
                // The live weight is folded into the added-box total, e.g. weight 12.5 and box 3
                // give a box of 15.5; the following line then makes txtfinal 15.5 as well.
                txtsecond.Text = (Convert.ToDecimal(txtWeight.Text) + Convert.ToDecimal(txtsecond.Text)).ToString();
                // The weight shown is now part of the added box, so until the next weight the
                // final is that box alone.
                txtfinal.Text = txtsecond.Text;
            }
        }

        private void txtsecond_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtWeight.Text) && !string.IsNullOrEmpty(txtsecond.Text))
            {
                // Keeps txtfinal equal to the live weight plus the added box whenever the box
                // total changes, with the same rule as the weight handler.
                txtfinal.Text = (Convert.ToDecimal(txtWeight.Text) + Convert.ToDecimal(txtsecond.Text)).ToString();
            }
        }

        private string SendSMS(string phone, string message, string apikey)
        {
            string response = "Failed to send";
            // Sends a JSON POST to the SMS service path under SmsUrl, with the API key, recipient,
            // fixed sender and message as body fields.
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(SmsUrl + "/sms/v3/sendsms");
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";
            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                var json = new JavaScriptSerializer().Serialize(new
                {
                    api = apikey,
                    version = "0",
                    to = phone,
                    json = "json",
                    from = "COOPSOC",
                    message = message
                });

                streamWriter.Write(json);
            }
            // The raw response body is returned as is; errors from the request or response are not
            // caught here and reach the caller.
            var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
            {
                var result = streamReader.ReadToEnd();
                response = result;
            }

            return response;
        }
    }
}
