/*
 * Runs as a tray-only form that polls an SMS web service: every 5 seconds, if startup checks
 * passed and the shared _Run flag is free, the tick checks internet reachability, stores at most
 * one incoming message in Inbox, then sends the queued rows of the high, low and normal outbox
 * tables, moving each successful one into Sent_Item. Main_Console_Load must run first: it reads
 * server name and credentials from ServerName.txt, confirms the TS_SMS database exists, runs a
 * lock query and sets _checked from Gsm_Port_Setting.AutoOpen. The static flags blnDoExit,
 * _ServerOK, _checked and _Run are the state that gates the timer, and the menu and tray handlers
 * clear or restore _Run to pause sending while the user interacts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using WCFServiceSample.ServiceReference1;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Net;

namespace WCFServiceSample
{
    public partial class Main_Console : Form
    {
        /// <summary>
        /// Set to true when the lock query finds no row at startup, or when a lock query throws.
        /// While it is true the send timer returns at once. tmrLock_Tick resets it to false before
        /// each re-check.
        /// </summary>
        public static bool blnDoExit = false;

        /// <summary>
        /// These three are filled by Main_Console_Load from ServerName.txt, which is split at its
        /// first and last '|'.
        /// </summary>
        public static string strServerName = "";
        public static string strUser = "";
        public static string strPass = "";
        public static string strDataBaseName = "TS_SMS";
        /// <summary>
        /// Set from Gsm_Port_Setting.AutoOpen during Load. While it is false the timer does
        /// nothing, so automatic send and receive only start when that column holds "1".
        /// </summary>
        public static bool _checked = false;
        /// <summary>
        /// Works as a busy or paused flag. It is false while a receive or send loop is running, or
        /// while the settings form or context menu is open, and every timer tick returns early
        /// while it is false. The tick's catch block sets it back to true so that an exception
        /// cannot leave sending stuck.
        /// </summary>
        public static bool _Run = true;
        /// <summary>
        /// Starts true and is cleared by any failure in reading ServerName.txt, building the
        /// connection string or finding the TS_SMS database. No shown code sets it back to true, so
        /// after such a failure the timer stays idle for the rest of the run.
        /// </summary>
        public static bool _ServerOK = true;

        /// <summary>
        /// The integer returned by SendSMS is cast to this enum, and the Description attributes
        /// hold user-facing text. Only SendWasSuccessful is compared in this file. Any other value,
        /// including one not declared here, leaves the outbox row in place so a later tick tries it
        /// again.
        /// </summary>
        public enum SendSMSReturnType : int
        {
            [Description("")]
            None = -10,
            [Description("ارسال با موفقیت انجام شد")]
            SendWasSuccessful = 0,
            [Description("نام کاربر یا کلمه عبور نامعتبر می باشد")]
            InvalidUserNameOrPassword = 1,
            [Description("کاربر مسدود شده است")]
            UserBlocked = 2,
            [Description("شماره فرستنده نامعتبر است")]
            InvalidSenderNumber = 3,
            [Description("محدودیت در ارسال روزانه")]
            LimitationInDailySend = 4,
            [Description("تعداد گیرندگان حداکثر 100 شماره می باشد")]
            LimitationInRecieverCount = 5,
            [Description("خط فرسنتده غیرفعال است")]
            SenderLineIsInactive = 6,
            [Description("متن پیامک شامل کلمات فیلتر شده است")]
            SMSContentFilteredWordsIsIncluded = 7,
            [Description("اعتبار کافی نیست")]
            NoCredit = 8,
            [Description("سامانه در حال بروز رسانی است")]
            SystemBeingUpdated = 9,
            [Description("پیاده سازی نشده است")]
            NotImplemented = 10,
        }

        private Settings _frmSettings;
        public Main_Console()
        {
            InitializeComponent();
        }

        #region "Methods"

        /// <summary>
        /// Creates the settings form lazily and creates it again when the old one is null or
        /// disposed. A form opened with Show is disposed when the user closes it, so callers always
        /// get a usable instance.
        /// </summary>
        public Settings FrmSettings
        {
            get
            {
                if (_frmSettings == null || _frmSettings.IsDisposed)
                {
                    _frmSettings = new Settings();
                }
                return _frmSettings;
            }
        }
        /// <summary>
        /// The internet counts as reachable when a read stream to the URL in the
        /// InternetCheckAddress app setting can be opened. The stream is disposed without being
        /// read. Any exception, including one caused by a missing setting, returns false.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                using (WebClient client = new WebClient())
                using (client.OpenRead(System.Configuration.ConfigurationManager.AppSettings["InternetCheckAddress"]))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Reads Inbox and Panel_Setting, with Password cast to char(50) as Pas. When the Receive
        /// column is 1, it asks GetMessages for messages and stores the first one. Row 0 of
        /// Panel_Setting must exist and Receive must be an int. Otherwise the call throws, and the
        /// exception reaches the tick's catch.
        /// </summary>
        public static void Receive_SMS()
        {
            port p = new port();
            WCFServiceSample.ServiceReference1.SendServiceClient service = new WCFServiceSample.ServiceReference1.SendServiceClient();
            DataTable dt_Panel = new DataTable();
            DataTable dt = new DataTable();
            DataTable dtInbox = new DataTable();
            p.connect2();
            dtInbox = p.select("Select * From Inbox");
            dt_Panel = p.select("Select *,cast(Password as Char(50)) as Pas From Panel_Setting");

            if ((int)dt_Panel.Rows[0]["Receive"] == 1)
            {

                int lID;
                string strFromNumber, strMessageText, strReceived;
                strReceived = "";
                strMessageText = "";
                // _Run is cleared during the service call. It is restored on the failure return
                // below and at the end of the success path.
                _Run = false;

                try
                {
                    // The char(50) cast pads the password, so null characters and spaces are
                    // stripped before it is sent.
                    WCFServiceSample.ServiceReference1.MessageInfo[] messages = service.GetMessages(dt_Panel.Rows[0]["UserName"].ToString().Trim()
                    , dt_Panel.Rows[0]["Pas"].ToString().Replace("\0", "").Trim()
                    , 1
                    , new[] { dt_Panel.Rows[0]["SenderNo"].ToString().Trim() }
                      , 1, 1);
                    // Only messages[0] is read. An empty but non-null array makes that index
                    // throw, and the catch below turns this into a quiet return.
                    if (messages != null)
                    {
                        strMessageText = messages[0].MessageContent.ToString();
                        strFromNumber = messages[0].FromNumber.ToString();
                        strReceived = messages[0].PersianDateTime.ToString();
                    }
                    else
                    {
                        strMessageText = "";
                        strFromNumber = "";
                        strReceived = "";
                    }
                }
                catch (Exception)
                {
                    // On any service failure, _Run is restored and nothing is written to Inbox.
                    _Run = true;
                    strMessageText = "";
                    strFromNumber = "";
                    return;
                }


                // Messages are stored only when the text is longer than five characters and the
                // sender is exactly 11 characters. For example, an 11-digit local number passes, a
                // 13-character "+98…" form is skipped, and a two-letter reply such as "OK" is
                // dropped.
                if (strMessageText.Length > 5 && strFromNumber.Length == 11)
                {
                    // The ID is computed as MAX(ID)+1 here rather than by the database. An empty
                    // Inbox gives ID 1, and a maximum of 41 gives 42.
                    lID = 0;
                    if (dtInbox.Rows.Count > 0)
                    {
                        dt = p.select("Select Max(ID) As ID From Inbox");
                        lID = (int)dt.Rows[0]["ID"];
                    }

                    lID += 1;
                    // Persian digits ۰ to ۹ in the text become ASCII 0 to 9, so "کد ۱۲۳" is stored
                    // as "کد 123". Single quotes are doubled because the values are concatenated
                    // into the SQL text. The number and the date are not converted.
                    dt = p.select("insert into Inbox (ID,Mobile_Number,Receive_Date,Message_Text) values("
                   + lID + ",'" + strFromNumber.Replace("'", "''") + "','" + strReceived.Replace("'", "''") + "','" + strMessageText.Replace("۰", "0").Replace("۱", "1").Replace("۲", "2").Replace("۳", "3").Replace("۴", "4").Replace("۵", "5").Replace("۶", "6").Replace("۷", "7").Replace("۸", "8").Replace("۹", "9").Replace("'", "''") + "')");
                }
                // This line is reached only when the inserts did not throw. If they do throw, the
                // exception passes to the tick, whose catch restores _Run.
                _Run = true;
            }
        }
        #endregion

        #region "Events"

        /// <summary>
        /// The guards run in order: exit requested, server unusable, auto mode off, busy or paused.
        /// Only when all four pass does the tick do network or database work.
        /// </summary>
        private void tmrAutoSend_And_Receive_Tick(object sender, EventArgs e)
        {
            if (blnDoExit)
                return;

            if (!_ServerOK)
                return;

            if (!_checked)
                return;
            if (!_Run)
                return;
            WCFServiceSample.ServiceReference1.SendServiceClient service = new WCFServiceSample.ServiceReference1.SendServiceClient();

            long[] OutboxlID = null;
            byte[] Status = null;
            string strMessageText = "";
            string strMobile;


            try
            {
                // With no internet, a balloon is shown and this tick neither receives nor sends.
                // The next attempt comes on the next 5-second tick.
                if (!Main_Console.CheckForInternetConnection())
                {
                    notifyIcon.ShowBalloonTip(1, "", "ارتباط با اینترنت برقرار نیست", ToolTipIcon.Info);
                    return;
                }


                strMobile = "";
                // Receiving happens before the outbox tables are read, once per tick.
                Receive_SMS();

                DataTable dt_SMS = new DataTable();
                port p = new port();
                DataTable dt_High = new DataTable();
                DataTable dt_Low = new DataTable();
                DataTable dt_Normal = new DataTable();
                DataTable dt = new DataTable();
                DataTable dt_SentItemMax = new DataTable();
                DataTable dt_Panel = new DataTable();

                p.connect2();
                // All three outbox tables are read once per tick, so rows added during the loops
                // below wait for the next tick.
                dt_High = p.select("Select * From Outbox_High_Auto");
                dt_Low = p.select("Select * From Outbox_Low_Auto");
                dt_Normal = p.select("Select * From Outbox_Normal_Auto");
                dt_SMS = p.select("Select * From Sent_Item");
                dt_Panel = p.select("Select *,cast(Password as Char(50)) as Pas From Panel_Setting");

                // Priority comes only from the order of these blocks: high, then low, then normal.
                // Each block handles every row it read.
                if (dt_High.Rows.Count > 0)
                {
                    #region High

                    int M_SiID;
                    // This count uses the Sent_Item read taken just above. The low and normal
                    // blocks query Sent_Item again because an earlier block may have inserted
                    // rows.
                    int iSiCount = dt_SMS.Rows.Count;
                    M_SiID = 0;
                    if (iSiCount > 0)
                    {
                        dt = p.select("Select Max(ID) As ID From Sent_Item");
                        M_SiID = (int)dt.Rows[0]["ID"];
                    }
                    // Each row is followed by a 2-second sleep on the timer's thread. A batch of
                    // 10 rows therefore keeps this handler busy for about 20 seconds.
                    _Run = false;
                    for (int ii = 0; ii < dt_High.Rows.Count; ii++)
                    {
                        OutboxlID = null;
                        Status = null;
                        strMessageText = dt_High.Rows[ii]["Message"].ToString().Trim();
                        strMobile = dt_High.Rows[ii]["Mobile_Number"].ToString();
                        strMobile = strMobile.Trim();

                        // Each call sends to a single recipient. OutboxlID and Status are reset to
                        // null for every row and filled by ref, but they are not read afterwards.
                        SendSMSReturnType result = (SendSMSReturnType)service.SendSMS(
                            dt_Panel.Rows[0]["UserName"].ToString().Trim()
                            , dt_Panel.Rows[0]["Pas"].ToString().Replace("\0", "").Trim()
                            , dt_Panel.Rows[0]["SenderNo"].ToString().Trim()
                            , new[] { strMobile.Trim() }
                            , strMessageText
                            , false, ref OutboxlID, ref Status);


                        if (result == SendSMSReturnType.SendWasSuccessful)
                        {
                            // The ID advances only on success. If the starting maximum is 57, the
                            // first successful send uses 58 and the next uses 59, and failed sends
                            // leave no gap.
                            string strID = (M_SiID += 1).ToString();
                            // Send_Date is port.ConvertDate_MiToSh of today's date followed by the
                            // long time string. The last value is 2 in this block, 1 in the low
                            // block and 0 in the normal block.
                            dt = p.select("insert into Sent_Item (ID,CustomerID,Mobile_Number,Message,Sent_Number_Try,Send_Status,Sms_Index,Send_Date,Delivery_Status,Auto_Send) values("
                              + strID + ",'" + dt_High.Rows[ii]["CustomerID"].ToString().Trim().Replace("'", "''") + "','" + strMobile.Replace("'", "''") + "','" + strMessageText.Replace("'", "''") + "','" + dt_High.Rows[ii]["Send_Number_Try"].ToString().Trim().Replace("'", "''") + "',1,1,'" + port.ConvertDate_MiToSh(DateTime.Now.Date.ToString()) + " " + DateTime.Now.ToLongTimeString() + "',0,2)");

                            // The delete matches on mobile number and on the untrimmed Message
                            // value passed as a parameter. Every queued row with that number and
                            // text is removed after the first successful send. A row whose send
                            // failed stays queued for the next tick.
                            p.exec("delete Outbox_High_Auto Where Mobile_Number='" + strMobile.Replace("'", "''") + "' And Message=@Message", new SqlParameter("@Message", dt_High.Rows[ii]["Message"]));
                        }

                        System.Threading.Thread.Sleep(2000);
                    }
                    _Run = true;

                    #endregion

                }
                if (dt_Low.Rows.Count > 0)
                {
                    #region Low

                    int M_SiID;
                    // Sent_Item is counted again so that IDs continue after any rows the high
                    // block inserted.
                    int iSiCount = p.select("Select * From Sent_Item").Rows.Count;
                    M_SiID = 0;
                    if (iSiCount > 0)
                    {
                        dt = p.select("Select Max(ID) As ID From Sent_Item");
                        M_SiID = (int)dt.Rows[0]["ID"];
                    }
                    _Run = false;
                    for (int ii = 0; ii < dt_Low.Rows.Count; ii++)
                    {
                        OutboxlID = null;
                        Status = null;
                        strMessageText = dt_Low.Rows[ii]["Message"].ToString().Trim();
                        strMobile = dt_Low.Rows[ii]["Mobile_Number"].ToString();
                        strMobile = strMobile.Trim();

                        SendSMSReturnType result = (SendSMSReturnType)service.SendSMS(
                          dt_Panel.Rows[0]["UserName"].ToString().Trim()
                          , dt_Panel.Rows[0]["Pas"].ToString().Replace("\0", "").Trim()
                          , dt_Panel.Rows[0]["SenderNo"].ToString().Trim()
                          , new[] { strMobile.Trim() }
                          , strMessageText
                          , false, ref OutboxlID, ref Status);

                        if (result == SendSMSReturnType.SendWasSuccessful)
                        {
                            string strID = (M_SiID += 1).ToString();
                            dt = p.select("insert into Sent_Item (ID,CustomerID,Mobile_Number,Message,Sent_Number_Try,Send_Status,Sms_Index,Send_Date,Delivery_Status,Auto_Send) values("
                              + strID + ",'" + dt_Low.Rows[ii]["CustomerID"].ToString().Trim().Replace("'", "''") + "','" + strMobile.Replace("'", "''") + "','" + strMessageText.Replace("'", "''") + "','" + dt_Low.Rows[ii]["Send_Number_Try"].ToString().Trim().Replace("'", "''") + "',1,1,'" + port.ConvertDate_MiToSh(DateTime.Now.Date.ToString()) + " " + DateTime.Now.ToLongTimeString() + "',0,1)");

                            // The same delete rule as the high block applies to the low table.
                            p.exec("delete Outbox_Low_Auto Where Mobile_Number='" + strMobile.Replace("'", "''") + "' And Message=@Message", new SqlParameter("@Message", dt_Low.Rows[ii]["Message"]));
                        }
                        System.Threading.Thread.Sleep(2000);
                    }

                    _Run = true;

                    #endregion

                }
                if (dt_Normal.Rows.Count > 0)
                {
                    #region Normal

                    int M_SiID;
                    // Sent_Item is counted again so that IDs continue after rows inserted by the
                    // high and low blocks.
                    int iSiCount = p.select("Select * From Sent_Item").Rows.Count;
                    M_SiID = 0;
                    if (iSiCount > 0)
                    {
                        dt_SentItemMax = p.select("Select Max(ID) As ID From Sent_Item");
                        M_SiID = (int)dt_SentItemMax.Rows[0]["ID"];
                    }
                    string strID = "";
                    _Run = false;
                    for (int ii = 0; ii < dt_Normal.Rows.Count; ii++)
                    {
                        OutboxlID = null;
                        Status = null;
                        strMessageText = dt_Normal.Rows[ii]["Message"].ToString().Trim();
                        strMobile = dt_Normal.Rows[ii]["Mobile_Number"].ToString();
                        strMobile = strMobile.Trim();

                        SendSMSReturnType result = (SendSMSReturnType)service.SendSMS(
                            dt_Panel.Rows[0]["UserName"].ToString().Trim()
                            , dt_Panel.Rows[0]["Pas"].ToString().Replace("\0", "").Trim()
                            , dt_Panel.Rows[0]["SenderNo"].ToString().Trim()
                            , new[] { strMobile.Trim() }
                            , strMessageText
                            , false, ref OutboxlID, ref Status);

                        if (result == SendSMSReturnType.SendWasSuccessful)
                        {
                            strID = (M_SiID += 1).ToString();
                            dt = p.select("insert into Sent_Item (ID,CustomerID,Mobile_Number,Message,Sent_Number_Try,Send_Status,Sms_Index,Send_Date,Delivery_Status,Auto_Send) values("
                                    + strID + ",'" + dt_Normal.Rows[ii]["CustomerID"].ToString().Replace("'", "''") + "','" + strMobile.Replace("'", "''") + "','" + strMessageText.Replace("'", "''") + "','" + dt_Normal.Rows[ii]["Send_Number_Try"].ToString().Trim().Replace("'", "''") + "',1,1,'" + port.ConvertDate_MiToSh(DateTime.Now.Date.ToString()) + " " + DateTime.Now.ToLongTimeString() + "',0,0)");

                            // The same delete rule applies to the normal table.
                            p.exec("delete Outbox_Normal_Auto Where Mobile_Number='" + strMobile.Replace("'", "''") + "' And Message=@Message", new SqlParameter("@Message", dt_Normal.Rows[ii]["Message"]));
                        }
                        System.Threading.Thread.Sleep(2000);
                    }
                    _Run = true;

                    #endregion
                }
                // An exception anywhere above jumps to the catch, which also restores _Run. Rows
                // already sent and deleted stay done, and the remaining rows stay queued.
                _Run = true;
            }

            catch (Exception) { _Run = true; }

        }

        /// <summary>
        /// Runs once at startup in four stages: read the server settings, check the database, check
        /// the lock, then load the auto-open setting. Later stages are skipped once _ServerOK is
        /// false, except that the tray icon is always made visible.
        /// </summary>
        private void Main_Console_Load(object sender, EventArgs e)
        {

            #region "Read Server Name"
            SqlConnection MyConnection = new SqlConnection();
            string MySourceConnection;
            string MyServerLine = "";
            Main_Console.strDataBaseName = "TS_SMS";

            try
            {
                MyConnection = new SqlConnection();
                MyServerLine = ".";

                try
                {
                    // ServerName.txt in the startup folder must hold "server|user|password". Line
                    // breaks and tabs are removed first. "SQL01|sa|pw" gives server SQL01, user sa
                    // and password pw. With no '|', Substring(0, -1) throws and _ServerOK becomes
                    // false.
                    StreamReader File = new StreamReader(Application.StartupPath + @"\ServerName.txt", Encoding.UTF8);
                    MyServerLine = File.ReadToEnd();
                    File.Close();
                    MyServerLine = MyServerLine.Replace("\r", "").Replace("\n", "").Replace("\t", "");

                    Main_Console.strServerName = MyServerLine.Substring(0, MyServerLine.IndexOf("|"));
                    Main_Console.strUser = MyServerLine.Substring(MyServerLine.IndexOf("|") + 1, MyServerLine.LastIndexOf("|") - MyServerLine.IndexOf("|") - 1);
                    Main_Console.strPass = MyServerLine.Substring(MyServerLine.LastIndexOf("|") + 1);
                }

                catch
                {
                    _ServerOK = false;
                }

                if (_ServerOK)
                {
                    // When both user and password are empty, as with "SQL01||", Windows integrated
                    // security is used. Otherwise a SQL login is used.
                    if (Main_Console.strUser.Length == 0 && Main_Console.strPass.Length == 0)
                    {
                        MySourceConnection = "Data Source=" + Main_Console.strServerName + "; Initial Catalog = TS_SMS;Integrated Security=True";
                    }

                    else
                    {
                        MySourceConnection = "Data Source=" + Main_Console.strServerName + "; Initial Catalog = TS_SMS; User ID =" + Main_Console.strUser + "; Password = " + Main_Console.strPass;
                    }
                    MyConnection.ConnectionString = MySourceConnection;
                }
            }
            catch (Exception ex)
            {
                _ServerOK = false;
            }
            #endregion

            #region "Check Server"
            if (_ServerOK)
            {
                try
                {
                    port p = new port();
                    DataTable dt_Database = new DataTable();
                    p.connect1();
                    // If TS_SMS is not listed in master..sysdatabases, the user is told to enter
                    // the server details and create the database. Settings is lowered from TopMost
                    // first so the message dialog is not hidden behind it.
                    dt_Database = p.select("Select * From master..sysdatabases where Name Like 'TS_SMS'");
                    if (dt_Database.Rows.Count == 0)
                    {
                        _ServerOK = false;
                        p.disconnect();
                        FrmSettings.TopMost = false;
                        form_Message frm_Msg = new form_Message();
                        frm_Msg.MessageText = "دیتابیس وجود ندارد ، مشخصات سرور را وارد و کلید ایجاد و استقرار را کلیک نمایید";
                        frm_Msg.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    _ServerOK = false;
                }
            }
            #endregion
            #region "Check Sec"
            SqlConnection MyConnecction = new SqlConnection();
            // This if governs the whole try/catch that follows.
            if (_ServerOK)

                try
                {
                    blnDoExit = false;
                    port p = new port();
                    DataTable dt_Seq = new DataTable();
                    p.connect1();
                    // Queries a global temporary table (the ## prefix). When the query returns no
                    // row, a message is shown and the form closes. When the query throws, a
                    // different message is shown and the form stays open with blnDoExit set.
                    dt_Seq = p.select("Select * From ##RALVETRA_PROG_COUNT Where Substring([0x00],1,16) = '0x020x0E0x060x02'");


                    if (dt_Seq.Rows.Count == 0)
                    {

                        FrmSettings.TopMost = false;

                        form_Message frm_Msg = new form_Message();
                        frm_Msg.MessageText = "قفل سخت افزاری پیدا نشد.\nقفل سخت افزاری و نرم افزار قفل را بازدید فرمایید.";
                        frm_Msg.ShowDialog();
                        // If the dialog's _Exit is set, the application exits. Either way
                        // blnDoExit is set and this form closes.
                        if (frm_Msg._Exit)
                        {
                            Application.Exit();
                            this.Close();
                        }
                        blnDoExit = true;
                        this.Close();
                        return;
                    }

                }
                catch (Exception Ex)
                {
                    FrmSettings.TopMost = false;

                    form_Message frm_Msg = new form_Message();
                    frm_Msg.MessageText = "مشخصات قفل با اطلاعات تنظیم پیام کوتاه یکسان نیست\nلطفا مشخصات فوق را بررسی نمایید";
                    frm_Msg.ShowDialog();
                    if (frm_Msg._Exit)
                    {
                        Application.Exit();
                        this.Close();
                    }
                    // The form stays open here, but blnDoExit keeps the send timer idle.
                    blnDoExit = true;
                }

            #endregion
            #region "Load Settings"
            try
            {
                if (_ServerOK)
                {
                    port p = new port();
                    DataTable dt_Panel = new DataTable();
                    DataTable dt = new DataTable();
                    p.connect4();
                    dt_Panel = p.select("Select * From Panel_Setting");
                    dt = p.select("Select * From Gsm_Port_Setting");
                    // Row 0 of Gsm_Port_Setting must exist. An empty table throws, which leads to
                    // the catch below showing a message.
                    if (dt.Rows[0]["AutoOpen"].ToString() == "1")
                    {

                        _checked = true;
                    }
                    else
                    {
                        _checked = false;
                    }
                }
                // The form is borderless, minimized and hidden from the taskbar, so the tray icon
                // is its only visible interface. It is therefore shown on both the success and the
                // failure paths.
                notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                notifyIcon.Text = "پنلی شرکت آلفا SMS نرم افزار";
                notifyIcon.Visible = true;
                #endregion
            }

            catch (Exception Ex)
            {
                form_Message frm_Msg = new form_Message();
                frm_Msg.MessageText = "خطا در خواندن فایلها , دیتابیس را حذف و برنامه را اجرا نمایید.";
                frm_Msg.ShowDialog();

                notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                notifyIcon.Text = "پنلی شرکت آلفا SMS نرم افزار";
                notifyIcon.Visible = true;
            }
        }

        /// <summary>
        /// Opens the settings form owned by this form and pauses sending. _Run stays false until
        /// something sets it back, such as the context menu closing.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            FrmSettings.Owner = this;
            _Run = false;
            FrmSettings.Show();
        }

        /// <summary>
        /// Lowers Settings from TopMost so the confirmation dialog is not hidden behind it, and
        /// raises it again if the user stays. Reading FrmSettings creates the settings form if it
        /// does not exist yet. Exceptions are ignored.
        /// </summary>
        private void itmExit_Click(object sender, EventArgs e)
        {
            try
            {
                FrmSettings.TopMost = false;
                form_YesNo frm_YN = new form_YesNo();
                frm_YN.MessageText = "آيا از برنامه پيام كوتاه خارج ميشويد ؟";
                frm_YN.ShowDialog();
                if (frm_YN._Exit)
                {
                    Application.Exit();
                    this.Close();
                }
                FrmSettings.TopMost = true;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Behaves like the tray double-click: it opens settings and pauses sending.
        /// </summary>
        private void itmSetting_Click(object sender, EventArgs e)
        {
            try
            {
                FrmSettings.Owner = this;
                _Run = false;
                FrmSettings.Show();
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
        {

        }


        /// <summary>
        /// Closing the tray menu releases the pause that opening it set.
        /// </summary>
        private void contextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            _Run = true;
        }

        private void contextMenuStrip_Opened(object sender, EventArgs e)
        {

            _Run = false;
        }

        /// <summary>
        /// Runs the lock query again on each tmrLock tick, which is 60 seconds apart when that
        /// timer is enabled. Only an exception sets blnDoExit to true. A query that returns no row
        /// leaves blnDoExit false.
        /// </summary>
        private void tmrLock_Tick(object sender, EventArgs e)
        {
            blnDoExit = false;
            try
            {
                port p = new port();
                DataTable dt_Seq = new DataTable();
                p.connect1();
                dt_Seq = p.select("Select * From ##RALVETRA_PROG_COUNT Where Substring([0x00],1,16) = '0x020x0E0x060x02'");
            }

            catch
            {
                blnDoExit = true;
                notifyIcon.ShowBalloonTip(1, "", "قفل اجرا نشده است", ToolTipIcon.Info);

            }
        }

        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
    }
}
