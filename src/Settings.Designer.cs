namespace WCFServiceSample
{
    partial class Settings
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblPass = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.btnCreate = new System.Windows.Forms.Button();
            this.lblPanelUser = new System.Windows.Forms.Label();
            this.txtPanelUser = new System.Windows.Forms.TextBox();
            this.lblPanelPass = new System.Windows.Forms.Label();
            this.txtPanelPass = new System.Windows.Forms.TextBox();
            this.lblSenderNo = new System.Windows.Forms.Label();
            this.txtSenderNo = new System.Windows.Forms.TextBox();
            this.chkReceive = new System.Windows.Forms.CheckBox();
            this.chkAutoOpen = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.Location = new System.Drawing.Point(250, 18);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(110, 20);
            this.lblServer.Text = "نام سرور";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(20, 15);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(220, 20);
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(250, 45);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(110, 20);
            this.lblUser.Text = "نام کاربر";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(20, 42);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(220, 20);
            // 
            // lblPass
            // 
            this.lblPass.Location = new System.Drawing.Point(250, 72);
            this.lblPass.Name = "lblPass";
            this.lblPass.Size = new System.Drawing.Size(110, 20);
            this.lblPass.Text = "کلمه عبور";
            // 
            // txtPass
            // 
            this.txtPass.Location = new System.Drawing.Point(20, 69);
            this.txtPass.Name = "txtPass";
            this.txtPass.PasswordChar = '*';
            this.txtPass.Size = new System.Drawing.Size(220, 20);
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(20, 96);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(140, 28);
            this.btnCreate.Text = "ایجاد و استقرار";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // lblPanelUser
            // 
            this.lblPanelUser.Location = new System.Drawing.Point(250, 143);
            this.lblPanelUser.Name = "lblPanelUser";
            this.lblPanelUser.Size = new System.Drawing.Size(110, 20);
            this.lblPanelUser.Text = "نام کاربر پنل";
            // 
            // txtPanelUser
            // 
            this.txtPanelUser.Location = new System.Drawing.Point(20, 140);
            this.txtPanelUser.Name = "txtPanelUser";
            this.txtPanelUser.Size = new System.Drawing.Size(220, 20);
            // 
            // lblPanelPass
            // 
            this.lblPanelPass.Location = new System.Drawing.Point(250, 170);
            this.lblPanelPass.Name = "lblPanelPass";
            this.lblPanelPass.Size = new System.Drawing.Size(110, 20);
            this.lblPanelPass.Text = "کلمه عبور پنل";
            // 
            // txtPanelPass
            // 
            this.txtPanelPass.Location = new System.Drawing.Point(20, 167);
            this.txtPanelPass.Name = "txtPanelPass";
            this.txtPanelPass.PasswordChar = '*';
            this.txtPanelPass.Size = new System.Drawing.Size(220, 20);
            // 
            // lblSenderNo
            // 
            this.lblSenderNo.Location = new System.Drawing.Point(250, 197);
            this.lblSenderNo.Name = "lblSenderNo";
            this.lblSenderNo.Size = new System.Drawing.Size(110, 20);
            this.lblSenderNo.Text = "شماره فرستنده";
            // 
            // txtSenderNo
            // 
            this.txtSenderNo.Location = new System.Drawing.Point(20, 194);
            this.txtSenderNo.Name = "txtSenderNo";
            this.txtSenderNo.Size = new System.Drawing.Size(220, 20);
            // 
            // chkReceive
            // 
            this.chkReceive.Location = new System.Drawing.Point(20, 221);
            this.chkReceive.Name = "chkReceive";
            this.chkReceive.Size = new System.Drawing.Size(220, 22);
            this.chkReceive.Text = "دریافت پیام کوتاه";
            // 
            // chkAutoOpen
            // 
            this.chkAutoOpen.Location = new System.Drawing.Point(20, 250);
            this.chkAutoOpen.Name = "chkAutoOpen";
            this.chkAutoOpen.Size = new System.Drawing.Size(220, 22);
            this.chkAutoOpen.Text = "فعال نمودن ارسال خودکار";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(20, 285);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(140, 28);
            this.btnSave.Text = "ذخیره";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // Settings
            // 
            this.BackColor = System.Drawing.Color.Moccasin;
            this.ClientSize = new System.Drawing.Size(380, 325);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblPass);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.lblPanelUser);
            this.Controls.Add(this.txtPanelUser);
            this.Controls.Add(this.lblPanelPass);
            this.Controls.Add(this.txtPanelPass);
            this.Controls.Add(this.lblSenderNo);
            this.Controls.Add(this.txtSenderNo);
            this.Controls.Add(this.chkReceive);
            this.Controls.Add(this.chkAutoOpen);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Settings";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظیم و فعال نمودن پيام كوتاه";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Settings_FormClosed);
            this.Load += new System.EventHandler(this.Settings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblPass;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label lblPanelUser;
        private System.Windows.Forms.TextBox txtPanelUser;
        private System.Windows.Forms.Label lblPanelPass;
        private System.Windows.Forms.TextBox txtPanelPass;
        private System.Windows.Forms.Label lblSenderNo;
        private System.Windows.Forms.TextBox txtSenderNo;
        private System.Windows.Forms.CheckBox chkReceive;
        private System.Windows.Forms.CheckBox chkAutoOpen;
        private System.Windows.Forms.Button btnSave;
    }
}
