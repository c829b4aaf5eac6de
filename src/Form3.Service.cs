/*
 * Holds the settings and data shapes that Form3's web calls share: one static HttpClient, the MIS
 * and SMS base addresses read once from App.config, and classes whose property names match the
 * snake_case keys of a farmer record. A response body can be read either as a FarmersRoot, which
 * wraps a list of MyFarmersArray rows, or as a single FarmerExample with the same fields.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using System.Net.Http;
using MySqlConnector;
using Newtonsoft.Json;
using System.Data.SqlClient;

namespace TestAppCSharp
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Static, so one client and its connection pool serve every Form3 instance and every
        /// request.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Scheme and host of the MIS web service and of the SMS gateway, from App.config; each
        /// call adds its own path.
        /// </summary>
        internal static readonly string MisUrl = ConfigurationManager.AppSettings["MisUrl"];
        /// <summary>
        /// ConfigurationManager.AppSettings returns null for a key that is absent, so both URLs are
        /// null when App.config lacks them.
        /// </summary>
        internal static readonly string SmsUrl = ConfigurationManager.AppSettings["SmsUrl"];

        /// <summary>
        /// All twenty fields are strings, so numbers and dates such as acreage, dob and weighed_kgs
        /// stay as text and must be parsed by the code that uses them.
        /// </summary>
        public class MyFarmersArray
        {
            public string id { get; set; }
            public string member_no { get; set; }
            public string member_name { get; set; }
            public string id_no { get; set; }
            public string dob { get; set; }
            public string gender { get; set; }
            public string phone { get; set; }
            public string acreage { get; set; }
            public string no_of_trees { get; set; }
            public string status { get; set; }
            public string sub_county { get; set; }
            public string ward { get; set; }
            public string factory { get; set; }
            public string variety { get; set; }
            public string bank { get; set; }
            public string bank_account { get; set; }
            public string next_of_kin { get; set; }
            public string village { get; set; }
            public string season { get; set; }
            public string weighed_kgs { get; set; }
        }

        /// <summary>
        /// Matches a JSON object whose list sits under the key MyArray; a bare top-level JSON array
        /// does not fit this shape.
        /// </summary>
        public class FarmersRoot
        {
            public List<MyFarmersArray> MyArray { get; set; }
        }

        /// <summary>
        /// Has the same twenty fields as MyFarmersArray, so one record's JSON maps onto either
        /// type.
        /// </summary>
        public class FarmerExample
        {
            public string id { get; set; }
            public string member_no { get; set; }
            public string member_name { get; set; }
            public string id_no { get; set; }
            public string dob { get; set; }
            public string gender { get; set; }
            public string phone { get; set; }
            public string acreage { get; set; }
            public string no_of_trees { get; set; }
            public string status { get; set; }
            public string sub_county { get; set; }
            public string ward { get; set; }
            public string factory { get; set; }
            public string variety { get; set; }
            public string bank { get; set; }
            public string bank_account { get; set; }
            public string next_of_kin { get; set; }
            public string village { get; set; }
            public string season { get; set; }
            public string weighed_kgs { get; set; }
        }
    }
}
