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
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.button13 = new System.Windows.Forms.Button();
            this.SidePanel = new System.Windows.Forms.Panel();
            this.btnreports = new System.Windows.Forms.Button();
            this.btntotals = new System.Windows.Forms.Button();
            this.btnfarmers = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.exit = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboMemberno = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtmember = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtname = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtphone = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtproduct = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtseason = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtfactory = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtdate = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtstaff = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtvc = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtWeight = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtsecond = new System.Windows.Forms.TextBox();
            this.btnadd = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtfinal = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtaccum = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txttotalacc = new System.Windows.Forms.TextBox();
            this.lblcond = new System.Windows.Forms.Label();
            this.txtcond = new System.Windows.Forms.TextBox();
            this.btnsubmit = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lblmemberr = new System.Windows.Forms.Label();
            this.txtmemberr = new System.Windows.Forms.TextBox();
            this.lblnamee = new System.Windows.Forms.Label();
            this.txtnamee = new System.Windows.Forms.TextBox();
            this.lblphonee = new System.Windows.Forms.Label();
            this.txtphonee = new System.Windows.Forms.TextBox();
            this.lblproductt = new System.Windows.Forms.Label();
            this.txtproductt = new System.Windows.Forms.TextBox();
            this.lblfinall = new System.Windows.Forms.Label();
            this.txtfinall = new System.Windows.Forms.TextBox();
            this.lbltotalaccc = new System.Windows.Forms.Label();
            this.txttotalaccc = new System.Windows.Forms.TextBox();
            this.lblaccumm = new System.Windows.Forms.Label();
            this.txtaccumm = new System.Windows.Forms.TextBox();
            this.lbldatee = new System.Windows.Forms.Label();
            this.txtdatee = new System.Windows.Forms.TextBox();
            this.lblfactoryy = new System.Windows.Forms.Label();
            this.txtfactoryy = new System.Windows.Forms.TextBox();
            this.lblvcc = new System.Windows.Forms.Label();
            this.txtvcc = new System.Windows.Forms.TextBox();
            this.lblstafff = new System.Windows.Forms.Label();
            this.txtstafff = new System.Windows.Forms.TextBox();
            this.btnprint = new System.Windows.Forms.Button();
            this.btnsms = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txt_NO = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_Prod = new System.Windows.Forms.TextBox();
            this.lblkgs = new System.Windows.Forms.Label();
            this.txt_Kgs = new System.Windows.Forms.TextBox();
            this.lblvn = new System.Windows.Forms.Label();
            this.txt_VN = new System.Windows.Forms.TextBox();
            this.lblreason = new System.Windows.Forms.Label();
            this.txt_Reason = new System.Windows.Forms.TextBox();
            this.btn_Update = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblsearch = new System.Windows.Forms.Label();
            this.txtsearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbltotal = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SidePanel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.button13);
            this.panel2.BackColor = System.Drawing.Color.SeaGreen;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1400, 40);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(10, 8);
            this.label3.Name = "label3";
            this.label3.Text = "Coffee delivery desk";
            // 
            // button13
            // 
            this.button13.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.button13.BackColor = System.Drawing.Color.White;
            this.button13.Location = new System.Drawing.Point(1320, 6);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(70, 28);
            this.button13.Text = "Exit";
            this.button13.TabIndex = 0;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // SidePanel
            // 
            this.SidePanel.Controls.Add(this.btnreports);
            this.SidePanel.Controls.Add(this.btntotals);
            this.SidePanel.Controls.Add(this.btnfarmers);
            this.SidePanel.Controls.Add(this.button2);
            this.SidePanel.Controls.Add(this.button6);
            this.SidePanel.Controls.Add(this.exit);
            this.SidePanel.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.SidePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.SidePanel.Name = "SidePanel";
            this.SidePanel.Size = new System.Drawing.Size(150, 760);
            // 
            // btnreports
            // 
            this.btnreports.Location = new System.Drawing.Point(10, 60);
            this.btnreports.Name = "btnreports";
            this.btnreports.Size = new System.Drawing.Size(130, 36);
            this.btnreports.Text = "Deliveries";
            this.btnreports.TabIndex = 1;
            this.btnreports.Click += new System.EventHandler(this.btnreports_Click);
            // 
            // btntotals
            // 
            this.btntotals.Location = new System.Drawing.Point(10, 105);
            this.btntotals.Name = "btntotals";
            this.btntotals.Size = new System.Drawing.Size(130, 36);
            this.btntotals.Text = "Cumulative totals";
            this.btntotals.TabIndex = 2;
            this.btntotals.Click += new System.EventHandler(this.btntotals_Click);
            // 
            // btnfarmers
            // 
            this.btnfarmers.Location = new System.Drawing.Point(10, 150);
            this.btnfarmers.Name = "btnfarmers";
            this.btnfarmers.Size = new System.Drawing.Size(130, 36);
            this.btnfarmers.Text = "Farmers";
            this.btnfarmers.TabIndex = 3;
            this.btnfarmers.Click += new System.EventHandler(this.btnfarmers_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(10, 195);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(130, 36);
            this.button2.Text = "Cancelled deliveries";
            this.button2.TabIndex = 4;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(10, 240);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(130, 36);
            this.button6.Text = "Log out";
            this.button6.TabIndex = 5;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // exit
            // 
            this.exit.Location = new System.Drawing.Point(10, 285);
            this.exit.Name = "exit";
            this.exit.Size = new System.Drawing.Size(130, 36);
            this.exit.Text = "Exit";
            this.exit.TabIndex = 6;
            this.exit.Click += new System.EventHandler(this.exit_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.cboMemberno);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtmember);
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtname);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtphone);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtproduct);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.txtseason);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.txtfactory);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.txtdate);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.txtstaff);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtvc);
            this.groupBox2.Location = new System.Drawing.Point(160, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(420, 335);
            this.groupBox2.Text = "Delivery";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 28);
            this.label8.Name = "label8";
            this.label8.Text = "Find member";
            // 
            // cboMemberno
            // 
            this.cboMemberno.Location = new System.Drawing.Point(110, 25);
            this.cboMemberno.Name = "cboMemberno";
            this.cboMemberno.Size = new System.Drawing.Size(295, 20);
            this.cboMemberno.TabIndex = 7;
            this.cboMemberno.TextUpdate += new System.EventHandler(this.cboMemberno_TextUpdate);
            this.cboMemberno.SelectedIndexChanged += new System.EventHandler(this.cboMemberno_SelectedIndexChanged);
            this.cboMemberno.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cboMemberno_KeyUp);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 58);
            this.label9.Name = "label9";
            this.label9.Text = "Member No.";
            // 
            // txtmember
            // 
            this.txtmember.Location = new System.Drawing.Point(110, 55);
            this.txtmember.Name = "txtmember";
            this.txtmember.Size = new System.Drawing.Size(170, 20);
            this.txtmember.TabIndex = 8;
            this.txtmember.TextChanged += new System.EventHandler(this.txtmember_TextChanged_1);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(290, 52);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(115, 26);
            this.button3.Text = "Member deliveries";
            this.button3.TabIndex = 9;
            this.button3.Click += new System.EventHandler(this.button3_Click_2);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 88);
            this.label10.Name = "label10";
            this.label10.Text = "Name";
            // 
            // txtname
            // 
            this.txtname.Location = new System.Drawing.Point(110, 85);
            this.txtname.Name = "txtname";
            this.txtname.Size = new System.Drawing.Size(295, 20);
            this.txtname.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 118);
            this.label11.Name = "label11";
            this.label11.Text = "Phone";
            // 
            // txtphone
            // 
            this.txtphone.Location = new System.Drawing.Point(110, 115);
            this.txtphone.Name = "txtphone";
            this.txtphone.Size = new System.Drawing.Size(295, 20);
            this.txtphone.TabIndex = 11;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 148);
            this.label12.Name = "label12";
            this.label12.Text = "Coffee type";
            // 
            // txtproduct
            // 
            this.txtproduct.Location = new System.Drawing.Point(110, 145);
            this.txtproduct.Name = "txtproduct";
            this.txtproduct.Size = new System.Drawing.Size(295, 20);
            this.txtproduct.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 178);
            this.label6.Name = "label6";
            this.label6.Text = "Season";
            // 
            // txtseason
            // 
            this.txtseason.Items.AddRange(new object[] { "Main crop", "Fly crop" });
            this.txtseason.Location = new System.Drawing.Point(110, 175);
            this.txtseason.Name = "txtseason";
            this.txtseason.Size = new System.Drawing.Size(295, 20);
            this.txtseason.TabIndex = 13;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 208);
            this.label15.Name = "label15";
            this.label15.Text = "Factory";
            // 
            // txtfactory
            // 
            this.txtfactory.Location = new System.Drawing.Point(110, 205);
            this.txtfactory.Name = "txtfactory";
            this.txtfactory.Size = new System.Drawing.Size(295, 20);
            this.txtfactory.TabIndex = 14;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 238);
            this.label20.Name = "label20";
            this.label20.Text = "Date";
            // 
            // txtdate
            // 
            this.txtdate.Location = new System.Drawing.Point(110, 235);
            this.txtdate.Name = "txtdate";
            this.txtdate.Size = new System.Drawing.Size(295, 20);
            this.txtdate.TabIndex = 15;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 268);
            this.label21.Name = "label21";
            this.label21.Text = "Staff";
            // 
            // txtstaff
            // 
            this.txtstaff.Location = new System.Drawing.Point(110, 265);
            this.txtstaff.Name = "txtstaff";
            this.txtstaff.Size = new System.Drawing.Size(295, 20);
            this.txtstaff.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 298);
            this.label2.Name = "label2";
            this.label2.Text = "Receipt No.";
            // 
            // txtvc
            // 
            this.txtvc.Location = new System.Drawing.Point(110, 295);
            this.txtvc.Name = "txtvc";
            this.txtvc.Size = new System.Drawing.Size(295, 20);
            this.txtvc.TabIndex = 17;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.txtWeight);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.txtsecond);
            this.groupBox4.Controls.Add(this.btnadd);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.txtfinal);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.txtaccum);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.txttotalacc);
            this.groupBox4.Controls.Add(this.lblcond);
            this.groupBox4.Controls.Add(this.txtcond);
            this.groupBox4.Controls.Add(this.btnsubmit);
            this.groupBox4.Controls.Add(this.button14);
            this.groupBox4.Location = new System.Drawing.Point(590, 50);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(300, 335);
            this.groupBox4.Text = "Weighing";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 28);
            this.label7.Name = "label7";
            this.label7.Text = "Weight (KG)";
            // 
            // txtWeight
            // 
            this.txtWeight.Location = new System.Drawing.Point(110, 25);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new System.Drawing.Size(175, 20);
            this.txtWeight.TabIndex = 18;
            this.txtWeight.TextChanged += new System.EventHandler(this.txtWeight_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 58);
            this.label5.Name = "label5";
            this.label5.Text = "Added KG";
            // 
            // txtsecond
            // 
            this.txtsecond.Location = new System.Drawing.Point(110, 55);
            this.txtsecond.Name = "txtsecond";
            this.txtsecond.Size = new System.Drawing.Size(110, 20);
            this.txtsecond.TabIndex = 19;
            this.txtsecond.TextChanged += new System.EventHandler(this.txtsecond_TextChanged);
            // 
            // btnadd
            // 
            this.btnadd.Location = new System.Drawing.Point(225, 52);
            this.btnadd.Name = "btnadd";
            this.btnadd.Size = new System.Drawing.Size(60, 26);
            this.btnadd.Text = "Add";
            this.btnadd.TabIndex = 20;
            this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 88);
            this.label13.Name = "label13";
            this.label13.Text = "Final KG";
            // 
            // txtfinal
            // 
            this.txtfinal.Location = new System.Drawing.Point(110, 85);
            this.txtfinal.Name = "txtfinal";
            this.txtfinal.Size = new System.Drawing.Size(175, 20);
            this.txtfinal.TabIndex = 21;
            this.txtfinal.TextChanged += new System.EventHandler(this.txtfinal_TextChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 118);
            this.label25.Name = "label25";
            this.label25.Text = "Previous KG";
            // 
            // txtaccum
            // 
            this.txtaccum.Location = new System.Drawing.Point(110, 115);
            this.txtaccum.Name = "txtaccum";
            this.txtaccum.Size = new System.Drawing.Size(175, 20);
            this.txtaccum.TabIndex = 22;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(10, 148);
            this.label26.Name = "label26";
            this.label26.Text = "Cumulative KG";
            // 
            // txttotalacc
            // 
            this.txttotalacc.Location = new System.Drawing.Point(110, 145);
            this.txttotalacc.Name = "txttotalacc";
            this.txttotalacc.Size = new System.Drawing.Size(175, 20);
            this.txttotalacc.TabIndex = 23;
            // 
            // lblcond
            // 
            this.lblcond.AutoSize = true;
            this.lblcond.Location = new System.Drawing.Point(10, 178);
            this.lblcond.Name = "lblcond";
            this.lblcond.Text = "Today";
            // 
            // txtcond
            // 
            this.txtcond.Location = new System.Drawing.Point(110, 175);
            this.txtcond.Name = "txtcond";
            this.txtcond.Size = new System.Drawing.Size(175, 20);
            this.txtcond.TabIndex = 24;
            // 
            // btnsubmit
            // 
            this.btnsubmit.Location = new System.Drawing.Point(10, 215);
            this.btnsubmit.Name = "btnsubmit";
            this.btnsubmit.Size = new System.Drawing.Size(275, 40);
            this.btnsubmit.Text = "Submit delivery";
            this.btnsubmit.TabIndex = 25;
            this.btnsubmit.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(10, 265);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(275, 40);
            this.button14.Text = "Send to portal";
            this.button14.TabIndex = 26;
            this.button14.Click += new System.EventHandler(this.submit_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.dataGridView2);
            this.groupBox6.Location = new System.Drawing.Point(900, 50);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(490, 250);
            this.groupBox6.Text = "Member deliveries";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.TabIndex = 27;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lblmemberr);
            this.groupBox5.Controls.Add(this.txtmemberr);
            this.groupBox5.Controls.Add(this.lblnamee);
            this.groupBox5.Controls.Add(this.txtnamee);
            this.groupBox5.Controls.Add(this.lblphonee);
            this.groupBox5.Controls.Add(this.txtphonee);
            this.groupBox5.Controls.Add(this.lblproductt);
            this.groupBox5.Controls.Add(this.txtproductt);
            this.groupBox5.Controls.Add(this.lblfinall);
            this.groupBox5.Controls.Add(this.txtfinall);
            this.groupBox5.Controls.Add(this.lbltotalaccc);
            this.groupBox5.Controls.Add(this.txttotalaccc);
            this.groupBox5.Controls.Add(this.lblaccumm);
            this.groupBox5.Controls.Add(this.txtaccumm);
            this.groupBox5.Controls.Add(this.lbldatee);
            this.groupBox5.Controls.Add(this.txtdatee);
            this.groupBox5.Controls.Add(this.lblfactoryy);
            this.groupBox5.Controls.Add(this.txtfactoryy);
            this.groupBox5.Controls.Add(this.lblvcc);
            this.groupBox5.Controls.Add(this.txtvcc);
            this.groupBox5.Controls.Add(this.lblstafff);
            this.groupBox5.Controls.Add(this.txtstafff);
            this.groupBox5.Controls.Add(this.btnprint);
            this.groupBox5.Controls.Add(this.btnsms);
            this.groupBox5.Location = new System.Drawing.Point(900, 305);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(490, 235);
            this.groupBox5.Text = "Reprint receipt / resend SMS";
            // 
            // lblmemberr
            // 
            this.lblmemberr.AutoSize = true;
            this.lblmemberr.Location = new System.Drawing.Point(10, 25);
            this.lblmemberr.Name = "lblmemberr";
            this.lblmemberr.Text = "Member No.";
            // 
            // txtmemberr
            // 
            this.txtmemberr.Location = new System.Drawing.Point(90, 22);
            this.txtmemberr.Name = "txtmemberr";
            this.txtmemberr.Size = new System.Drawing.Size(145, 20);
            this.txtmemberr.TabIndex = 28;
            // 
            // lblnamee
            // 
            this.lblnamee.AutoSize = true;
            this.lblnamee.Location = new System.Drawing.Point(250, 25);
            this.lblnamee.Name = "lblnamee";
            this.lblnamee.Text = "Name";
            // 
            // txtnamee
            // 
            this.txtnamee.Location = new System.Drawing.Point(330, 22);
            this.txtnamee.Name = "txtnamee";
            this.txtnamee.Size = new System.Drawing.Size(145, 20);
            this.txtnamee.TabIndex = 29;
            // 
            // lblphonee
            // 
            this.lblphonee.AutoSize = true;
            this.lblphonee.Location = new System.Drawing.Point(10, 53);
            this.lblphonee.Name = "lblphonee";
            this.lblphonee.Text = "Phone";
            // 
            // txtphonee
            // 
            this.txtphonee.Location = new System.Drawing.Point(90, 50);
            this.txtphonee.Name = "txtphonee";
            this.txtphonee.Size = new System.Drawing.Size(145, 20);
            this.txtphonee.TabIndex = 30;
            // 
            // lblproductt
            // 
            this.lblproductt.AutoSize = true;
            this.lblproductt.Location = new System.Drawing.Point(250, 53);
            this.lblproductt.Name = "lblproductt";
            this.lblproductt.Text = "Type";
            // 
            // txtproductt
            // 
            this.txtproductt.Location = new System.Drawing.Point(330, 50);
            this.txtproductt.Name = "txtproductt";
            this.txtproductt.Size = new System.Drawing.Size(145, 20);
            this.txtproductt.TabIndex = 31;
            // 
            // lblfinall
            // 
            this.lblfinall.AutoSize = true;
            this.lblfinall.Location = new System.Drawing.Point(10, 81);
            this.lblfinall.Name = "lblfinall";
            this.lblfinall.Text = "KGs";
            // 
            // txtfinall
            // 
            this.txtfinall.Location = new System.Drawing.Point(90, 78);
            this.txtfinall.Name = "txtfinall";
            this.txtfinall.Size = new System.Drawing.Size(145, 20);
            this.txtfinall.TabIndex = 32;
            // 
            // lbltotalaccc
            // 
            this.lbltotalaccc.AutoSize = true;
            this.lbltotalaccc.Location = new System.Drawing.Point(250, 81);
            this.lbltotalaccc.Name = "lbltotalaccc";
            this.lbltotalaccc.Text = "Row KGs";
            // 
            // txttotalaccc
            // 
            this.txttotalaccc.Location = new System.Drawing.Point(330, 78);
            this.txttotalaccc.Name = "txttotalaccc";
            this.txttotalaccc.Size = new System.Drawing.Size(145, 20);
            this.txttotalaccc.TabIndex = 33;
            // 
            // lblaccumm
            // 
            this.lblaccumm.AutoSize = true;
            this.lblaccumm.Location = new System.Drawing.Point(10, 109);
            this.lblaccumm.Name = "lblaccumm";
            this.lblaccumm.Text = "Previous KG";
            // 
            // txtaccumm
            // 
            this.txtaccumm.Location = new System.Drawing.Point(90, 106);
            this.txtaccumm.Name = "txtaccumm";
            this.txtaccumm.Size = new System.Drawing.Size(145, 20);
            this.txtaccumm.TabIndex = 34;
            // 
            // lbldatee
            // 
            this.lbldatee.AutoSize = true;
            this.lbldatee.Location = new System.Drawing.Point(250, 109);
            this.lbldatee.Name = "lbldatee";
            this.lbldatee.Text = "Date";
            // 
            // txtdatee
            // 
            this.txtdatee.Location = new System.Drawing.Point(330, 106);
            this.txtdatee.Name = "txtdatee";
            this.txtdatee.Size = new System.Drawing.Size(145, 20);
            this.txtdatee.TabIndex = 35;
            // 
            // lblfactoryy
            // 
            this.lblfactoryy.AutoSize = true;
            this.lblfactoryy.Location = new System.Drawing.Point(10, 137);
            this.lblfactoryy.Name = "lblfactoryy";
            this.lblfactoryy.Text = "Factory";
            // 
            // txtfactoryy
            // 
            this.txtfactoryy.Location = new System.Drawing.Point(90, 134);
            this.txtfactoryy.Name = "txtfactoryy";
            this.txtfactoryy.Size = new System.Drawing.Size(145, 20);
            this.txtfactoryy.TabIndex = 36;
            // 
            // lblvcc
            // 
            this.lblvcc.AutoSize = true;
            this.lblvcc.Location = new System.Drawing.Point(250, 137);
            this.lblvcc.Name = "lblvcc";
            this.lblvcc.Text = "Voucher No.";
            // 
            // txtvcc
            // 
            this.txtvcc.Location = new System.Drawing.Point(330, 134);
            this.txtvcc.Name = "txtvcc";
            this.txtvcc.Size = new System.Drawing.Size(145, 20);
            this.txtvcc.TabIndex = 37;
            // 
            // lblstafff
            // 
            this.lblstafff.AutoSize = true;
            this.lblstafff.Location = new System.Drawing.Point(10, 165);
            this.lblstafff.Name = "lblstafff";
            this.lblstafff.Text = "Staff";
            // 
            // txtstafff
            // 
            this.txtstafff.Location = new System.Drawing.Point(90, 162);
            this.txtstafff.Name = "txtstafff";
            this.txtstafff.Size = new System.Drawing.Size(145, 20);
            this.txtstafff.TabIndex = 38;
            // 
            // btnprint
            // 
            this.btnprint.Location = new System.Drawing.Point(250, 190);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(110, 28);
            this.btnprint.Text = "Reprint";
            this.btnprint.TabIndex = 39;
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            // 
            // btnsms
            // 
            this.btnsms.Location = new System.Drawing.Point(370, 190);
            this.btnsms.Name = "btnsms";
            this.btnsms.Size = new System.Drawing.Size(110, 28);
            this.btnsms.Text = "Resend SMS";
            this.btnsms.TabIndex = 40;
            this.btnsms.Click += new System.EventHandler(this.btnsms_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.txt_NO);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.txt_Name);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.txt_Prod);
            this.groupBox3.Controls.Add(this.lblkgs);
            this.groupBox3.Controls.Add(this.txt_Kgs);
            this.groupBox3.Controls.Add(this.lblvn);
            this.groupBox3.Controls.Add(this.txt_VN);
            this.groupBox3.Controls.Add(this.lblreason);
            this.groupBox3.Controls.Add(this.txt_Reason);
            this.groupBox3.Controls.Add(this.btn_Update);
            this.groupBox3.Location = new System.Drawing.Point(900, 545);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(490, 195);
            this.groupBox3.Text = "Cancel delivery";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 25);
            this.label18.Name = "label18";
            this.label18.Text = "Member No.";
            // 
            // txt_NO
            // 
            this.txt_NO.Location = new System.Drawing.Point(90, 22);
            this.txt_NO.Name = "txt_NO";
            this.txt_NO.Size = new System.Drawing.Size(145, 20);
            this.txt_NO.TabIndex = 41;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(250, 25);
            this.label19.Name = "label19";
            this.label19.Text = "Name";
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(330, 22);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(145, 20);
            this.txt_Name.TabIndex = 42;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 53);
            this.label23.Name = "label23";
            this.label23.Text = "Type";
            // 
            // txt_Prod
            // 
            this.txt_Prod.Location = new System.Drawing.Point(90, 50);
            this.txt_Prod.Name = "txt_Prod";
            this.txt_Prod.Size = new System.Drawing.Size(145, 20);
            this.txt_Prod.TabIndex = 43;
            // 
            // lblkgs
            // 
            this.lblkgs.AutoSize = true;
            this.lblkgs.Location = new System.Drawing.Point(250, 53);
            this.lblkgs.Name = "lblkgs";
            this.lblkgs.Text = "KGs";
            // 
            // txt_Kgs
            // 
            this.txt_Kgs.Location = new System.Drawing.Point(330, 50);
            this.txt_Kgs.Name = "txt_Kgs";
            this.txt_Kgs.Size = new System.Drawing.Size(145, 20);
            this.txt_Kgs.TabIndex = 44;
            // 
            // lblvn
            // 
            this.lblvn.AutoSize = true;
            this.lblvn.Location = new System.Drawing.Point(10, 81);
            this.lblvn.Name = "lblvn";
            this.lblvn.Text = "Voucher No.";
            // 
            // txt_VN
            // 
            this.txt_VN.Location = new System.Drawing.Point(90, 78);
            this.txt_VN.Name = "txt_VN";
            this.txt_VN.Size = new System.Drawing.Size(145, 20);
            this.txt_VN.TabIndex = 45;
            // 
            // lblreason
            // 
            this.lblreason.AutoSize = true;
            this.lblreason.Location = new System.Drawing.Point(10, 109);
            this.lblreason.Name = "lblreason";
            this.lblreason.Text = "Reason";
            // 
            // txt_Reason
            // 
            this.txt_Reason.Location = new System.Drawing.Point(90, 106);
            this.txt_Reason.Name = "txt_Reason";
            this.txt_Reason.Size = new System.Drawing.Size(385, 20);
            this.txt_Reason.TabIndex = 46;
            // 
            // btn_Update
            // 
            this.btn_Update.Location = new System.Drawing.Point(330, 140);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(145, 36);
            this.btn_Update.Text = "Cancel delivery";
            this.btn_Update.TabIndex = 47;
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblsearch);
            this.groupBox1.Controls.Add(this.txtsearch);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lbltotal);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new System.Drawing.Point(160, 390);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(730, 350);
            this.groupBox1.Text = "Deliveries";
            // 
            // lblsearch
            // 
            this.lblsearch.AutoSize = true;
            this.lblsearch.Location = new System.Drawing.Point(10, 25);
            this.lblsearch.Name = "lblsearch";
            this.lblsearch.Text = "Search";
            // 
            // txtsearch
            // 
            this.txtsearch.Location = new System.Drawing.Point(70, 22);
            this.txtsearch.Name = "txtsearch";
            this.txtsearch.Size = new System.Drawing.Size(250, 20);
            this.txtsearch.TabIndex = 48;
            this.txtsearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtsearch_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(500, 25);
            this.label1.Name = "label1";
            this.label1.Text = "0.00";
            // 
            // lbltotal
            // 
            this.lbltotal.AutoSize = true;
            this.lbltotal.Location = new System.Drawing.Point(400, 25);
            this.lbltotal.Name = "lbltotal";
            this.lbltotal.Text = "Total KGs:";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridView1.Location = new System.Drawing.Point(10, 50);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(710, 290);
            this.dataGridView1.TabIndex = 49;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_RowHeaderMouseClick);
            this.dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseClick);
            // 
            // Form3
            // 
            this.ClientSize = new System.Drawing.Size(1400, 750);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.SidePanel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "Form3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Delivery desk";
            this.Load += new System.EventHandler(this.Form3_Load);
            this.Shown += new System.EventHandler(this.Form3_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.SidePanel.ResumeLayout(false);
            this.SidePanel.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblcond;
        private System.Windows.Forms.Label lblmemberr;
        private System.Windows.Forms.Label lblnamee;
        private System.Windows.Forms.Label lblphonee;
        private System.Windows.Forms.Label lblproductt;
        private System.Windows.Forms.Label lblfinall;
        private System.Windows.Forms.Label lbltotalaccc;
        private System.Windows.Forms.Label lblaccumm;
        private System.Windows.Forms.Label lbldatee;
        private System.Windows.Forms.Label lblfactoryy;
        private System.Windows.Forms.Label lblvcc;
        private System.Windows.Forms.Label lblstafff;
        private System.Windows.Forms.Label lblkgs;
        private System.Windows.Forms.Label lblvn;
        private System.Windows.Forms.Label lblreason;
        private System.Windows.Forms.Label lblsearch;
        private System.Windows.Forms.Label lbltotal;

        private async void button3_Click_2(object sender, EventArgs e)
        {
            string memberNo = txtmember.Text.Trim();

            if (string.IsNullOrEmpty(memberNo))
            {
                MessageBox.Show("Please enter a member number.");
                return;
            }

            string apiUrl = MisUrl + "/api/fetch_delivery.php";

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
