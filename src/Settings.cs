/*
 * Keeps the SQL Server login, held in Main_Console's static fields, and the SMS panel account,
 * stored in the TS_SMS tables. Loading fills the boxes from those fields and from the
 * Panel_Setting and Gsm_Port_Setting rows. Both buttons first copy the typed server into
 * Main_Console through SetServer, then do their database work, and write ServerName.txt through
 * SaveServer only once that work succeeds. So a failed attempt leaves the file unchanged but
 * Main_Console already holding the typed values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WCFServiceSample
{
    public partial class Settings : Form
    {
        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any exception is swallowed, whether from an unreachable server or from an empty table
        /// where Rows[0] throws. Boxes set before the failing line keep their new values, and the
        /// rest keep their old ones. Receive must hold an int for the cast to work, while AutoOpen
        /// is compared as text with "1".
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            txtServer.Text = Main_Console.strServerName;
            txtUser.Text = Main_Console.strUser;
            txtPass.Text = Main_Console.strPass;
            try
            {
                port p = new port();
                p.connect2();
                DataTable dt_Panel = p.select("Select * From Panel_Setting");
                DataTable dt = p.select("Select * From Gsm_Port_Setting");
                p.disconnect();
                txtPanelUser.Text = dt_Panel.Rows[0]["UserName"].ToString().Trim();
                txtPanelPass.Text = dt_Panel.Rows[0]["Password"].ToString().Trim();
                txtSenderNo.Text = dt_Panel.Rows[0]["SenderNo"].ToString().Trim();
                chkReceive.Checked = (int)dt_Panel.Rows[0]["Receive"] == 1;
                chkAutoOpen.Checked = dt.Rows[0]["AutoOpen"].ToString() == "1";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This runs on every close, whether or not anything was saved.
        /// </summary>
        private void Settings_FormClosed(object sender, FormClosedEventArgs e)
        {
            Main_Console._Run = true;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                SetServer();
                port p = new port();
                p.connect1();
                // Like without wildcards matches only the name TS_SMS. If that database already
                // exists, neither it nor the script is touched, and only the server is saved.
                if (p.select("Select * From master..sysdatabases where Name Like 'TS_SMS'").Rows.Count == 0)
                {
                    p.exec("Create Database TS_SMS");
                    p.disconnect();
                    // The script runs on a connect2 connection, which is opened only after Create
                    // Database has succeeded.
                    p.connect2();
                    p.exec(File.ReadAllText(Application.StartupPath + @"\TS_SMS.sql", Encoding.UTF8));
                }
                p.disconnect();
                SaveServer();
                ShowMessage("ایجاد و استقرار دیتابیس انجام شد");
            }
            catch (Exception)
            {
                // Every failure lands here, including a missing TS_SMS.sql or an error inside the
                // script, and each shows the same connection message.
                ShowMessage("ارتباط با سرور برقرار نشد ، مشخصات سرور را بررسی نمایید");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SetServer();
                port p = new port();
                p.connect2();
                // Neither update has a Where clause, so each one sets every row of its table.
                p.exec("Update Panel_Setting Set UserName=@UserName, Password=@Password, SenderNo=@SenderNo, Receive=@Receive"
                    , new SqlParameter("@UserName", txtPanelUser.Text.Trim())
                    , new SqlParameter("@Password", txtPanelPass.Text.Trim())
                    , new SqlParameter("@SenderNo", txtSenderNo.Text.Trim())
                    , new SqlParameter("@Receive", chkReceive.Checked ? 1 : 0));
                p.exec("Update Gsm_Port_Setting Set AutoOpen=@AutoOpen", new SqlParameter("@AutoOpen", chkAutoOpen.Checked ? 1 : 0));
                p.disconnect();
                // _checked follows the box only after both updates have gone through.
                Main_Console._checked = chkAutoOpen.Checked;
                SaveServer();
            }
            catch (Exception)
            {
                ShowMessage("ارتباط با سرور برقرار نشد ، مشخصات سرور را بررسی نمایید");
            }
        }

        // port connects with the server held on Main_Console.
        private void SetServer()
        {
            Main_Console.strServerName = txtServer.Text.Trim();
            Main_Console.strUser = txtUser.Text.Trim();
            Main_Console.strPass = txtPass.Text.Trim();
        }

        // Written once the server has answered, in the form Main_Console_Load reads.
        private void SaveServer()
        {
            File.WriteAllText(Application.StartupPath + @"\ServerName.txt", Main_Console.strServerName + "|" + Main_Console.strUser + "|" + Main_Console.strPass, Encoding.UTF8);
        }

        private void ShowMessage(string strMessage)
        {
            // The window drops TopMost while the modal message, which is itself TopMost, is open.
            // ShowDialog blocks until that message closes, and then TopMost is restored.
            this.TopMost = false;
            form_Message frm_Msg = new form_Message();
            frm_Msg.MessageText = strMessage;
            frm_Msg.ShowDialog();
            this.TopMost = true;
        }
    }
}
