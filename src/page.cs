using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace TestAppCSharp
{
    /// <summary>
    /// A page that Form3's side buttons open: one grid of rows from the MIS web service. Form3
    /// hides itself behind the page, so closing the page shows that desk again.
    /// </summary>
    public class page : Form
    {
        protected DataGridView dataGridView1;
        private readonly Form3 desk = Application.OpenForms.OfType<Form3>().LastOrDefault(f => f.Visible);
        private readonly Func<object> rows;

        public page(string title, Func<object> rows)
        {
            this.rows = rows;
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.dataGridView1);
            this.Name = GetType().Name;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = title;
        }

        /// <summary>
        /// Reads a JSON list from the MIS web service at the given path.
        /// </summary>
        protected static T MisGet<T>(string path)
        {
            return JsonConvert.DeserializeObject<T>(new WebClient().DownloadString(Form3.MisUrl + path));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            dataGridView1.DataSource = rows();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            desk?.Show();
        }
    }
}
