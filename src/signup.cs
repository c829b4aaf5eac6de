using System;
using System.Windows.Forms;

namespace TestAppCSharp
{
    public partial class signup : Form
    {
        /// <summary>
        /// The clerk who signed in last; Form3 shows it as the staff name.
        /// </summary>
        public static string username;

        public signup()
        {
            InitializeComponent();
        }

        private void btnsignin_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtusername.Text))
            {
                MessageBox.Show("Please enter your user name.");
                return;
            }

            username = txtusername.Text.Trim();
            Form3 desk = new Form3(username);
            desk.Show();
            this.Hide();
        }
    }
}
