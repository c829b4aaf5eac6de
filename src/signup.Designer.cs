namespace TestAppCSharp
{
    partial class signup
    {
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtusername = new System.Windows.Forms.TextBox();
            this.btnsignin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Text = "User name";
            // 
            // txtusername
            // 
            this.txtusername.Location = new System.Drawing.Point(100, 20);
            this.txtusername.Name = "txtusername";
            this.txtusername.Size = new System.Drawing.Size(180, 20);
            this.txtusername.TabIndex = 0;
            // 
            // btnsignin
            // 
            this.btnsignin.Location = new System.Drawing.Point(100, 55);
            this.btnsignin.Name = "btnsignin";
            this.btnsignin.Size = new System.Drawing.Size(100, 28);
            this.btnsignin.TabIndex = 1;
            this.btnsignin.Text = "Sign in";
            this.btnsignin.Click += new System.EventHandler(this.btnsignin_Click);
            // 
            // signup
            // 
            this.AcceptButton = this.btnsignin;
            this.ClientSize = new System.Drawing.Size(310, 100);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtusername);
            this.Controls.Add(this.btnsignin);
            this.Name = "signup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sign in";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtusername;
        private System.Windows.Forms.Button btnsignin;
    }
}
