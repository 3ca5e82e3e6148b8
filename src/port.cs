/*
 * Wraps one SQL Server connection and one reusable command per instance, and adds static helpers
 * that convert dates between the Gregorian and Persian calendars. Each connectN method picks a
 * catalog, builds a connection string from the server and credentials held in Main_Console, and
 * opens the connection. select and exec then run text against whatever that connection points at,
 * and disconnect closes it. The static fields enter, DatePro and TimePro are shared by every
 * instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace WCFServiceSample
{
    public class port
    {
        public static bool enter=false;
        public static string DatePro;
        public static string TimePro="00:00:00";
        #region Sql Proc....
        /// <summary>
        /// This one connection is shared by the connect methods, select and exec. Call disconnect
        /// before switching to another connectN, because SqlConnection will not accept a new
        /// ConnectionString while it is open.
        /// </summary>
        SqlConnection SqlCon = new SqlConnection();
        /// <summary>
        /// The single command is reused: select and exec overwrite its Connection and CommandText
        /// on every call.
        /// </summary>
        SqlCommand SqlCom = new SqlCommand();
        private string _strServerName;

        public string strServerName
        {
            get { return _strServerName; }
            set { _strServerName = value; }
        }
        //---------------------------
        string _strDataBaseName;
        public string strDataBaseName
        {
            get { return _strDataBaseName; }
            set { _strDataBaseName = value; }
        }
        //-------------------------------------
        object _strUser;

        public object strUser
        {
            get { return _strUser; }
            set { _strUser = value; }
        }
        //-------------------------
        string _strdataBaseName;

        public string strdataBaseName
        {
            get { return _strdataBaseName; }
            set { _strdataBaseName = value; }
        }
        string strpass;

        public string strPass
        {
            get { return strpass; }
            set { strpass = value; }
        }
        //-----------------------------
        public void connect1()
        {
            try
            {
                // Only when both user and password are empty does it log in with Windows
                // authentication; a non-empty value in either one switches to the user and password form.
                if (Main_Console.strUser == "" && Main_Console.strPass == "")
                {
                    SqlCon.ConnectionString = "Data Source=" + Main_Console.strServerName + ";Initial Catalog=master;Integrated Security=True";
                }
                else
                {
                    SqlCon.ConnectionString = "Data Source=" + Main_Console.strServerName + ";Initial Catalog=master;User ID=" + Main_Console.strUser + ";Password=" + Main_Console.strPass;
                }
                SqlCon.Open();
            }
            catch { }


        }
        //--------------------
        public void connect2()
        {
            try
            {
                // Same credential rule as connect1, but the catalog is ts_sms.
                if (Main_Console.strUser == "" && Main_Console.strPass == "")
                {
                    SqlCon.ConnectionString = "Data Source=" + Main_Console.strServerName + ";Initial Catalog=ts_sms;Integrated Security=True";
                }
                else
                {
                    SqlCon.ConnectionString = "Data Source=" + Main_Console.strServerName + ";Initial Catalog=ts_sms;User ID=" + Main_Console.strUser + ";Password=" + Main_Console.strPass;
                }
                SqlCon.Open();
            }
            catch { }


        }

        public void connect3()
        {
            try
            {
                if (Main_Console.strUser == "" && Main_Console.strPass == "")
                {
                    // Same credential rule as connect1, but the catalog is SysCompany.
                    SqlCon.ConnectionString = "Data Source=" + Main_Console.strServerName + ";Initial Catalog=SysCompany" + ";Integrated Security=True";
                }
                else
                {
                    SqlCon.ConnectionString = "Data Source=" + Main_Console.strServerName + ";Initial Catalog=SysCompany" + ";User ID=" + Main_Console.strUser + ";Password=" + Main_Console.strPass;
                }

                SqlCon.Open();
            }
            catch
            { }
        }

        public void connect4()
        {
            try
            {
                if (Main_Console.strUser == "" && Main_Console.strPass == "")
                {
                    // The catalog comes from Main_Console.strDataBaseName instead of a fixed name.
                    SqlCon.ConnectionString = "Data Source=" + Main_Console.strServerName + ";Initial Catalog=" + Main_Console.strDataBaseName + ";Integrated Security=True";
                }
                else
                {
                    SqlCon.ConnectionString = "Data Source=" + Main_Console.strServerName + ";Initial Catalog=" + Main_Console.strDataBaseName + ";User ID=" + Main_Console.strUser + ";Password=" + Main_Console.strPass;
                }

                SqlCon.Open();
            }
            catch
            { }
        }
        public void disconnect()
        {
            SqlCon.Close();
        }
        /// <summary>
        /// SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
        /// afterwards. An open connection stays open. Parameters left on the shared command by an
        /// earlier exec are still attached when select runs.
        /// </summary>
        public DataTable select(string commandSelect)
        {
            SqlCom.Connection = SqlCon;
            SqlCom.CommandText = commandSelect;
            SqlDataAdapter dc = new SqlDataAdapter();
            dc.SelectCommand = SqlCom;
            DataTable DataTB = new DataTable();
            dc.Fill(DataTB);
            return DataTB;
        }
        //-----------
        public void exec(string commandExec, params SqlParameter[] parameters)
        {
            SqlCom.Connection = SqlCon;
            SqlCom.CommandText = commandExec;
            // Clearing is needed because the command is shared. Without it, parameters from the
            // previous exec would remain, and adding the same names again would fail. Calling exec
            // with no parameters leaves an empty list.
            SqlCom.Parameters.Clear();
            SqlCom.Parameters.AddRange(parameters);
            // Unlike Fill, ExecuteNonQuery needs an already open connection, so one of the connect
            // methods must have succeeded first.
            SqlCom.ExecuteNonQuery();
        }

        public static string ConvertDate_MiToSh(string dateTime)
        {
            string st_Date = "";
            // Empty input returns an empty string without parsing. Any other text is parsed with
            // the current culture's date rules.
            if (dateTime != "")
            {
                DateTime dateMi = Convert.ToDateTime(dateTime);
                PersianCalendar persianCalendar = new PersianCalendar();
                string sh_Year = persianCalendar.GetYear(dateMi).ToString();
                string sh_Month = persianCalendar.GetMonth(dateMi).ToString();
                string sh_Day = persianCalendar.GetDayOfMonth(dateMi).ToString();
                // Month and day are padded to two digits. For example, 2013-07-08 gives year 1392,
                // month 4 and day 17, which becomes 1392/04/17.
                if (sh_Month.Length == 1) sh_Month = "0" + sh_Month;
                if (sh_Day.Length == 1) sh_Day = "0" + sh_Day;
                st_Date = sh_Year + "/" + sh_Month + "/" + sh_Day;
            }
            return st_Date;

        }//end of function ConvertDate_MiToSh ------------

        //----------------------------------------------------------------------------

        public static string ConvertDate_ShToMi(string date /*- '1392/04/17'*/)
        {
            string str_TimeMi = "";

            // Eight characters is the shortest accepted form, such as 1392/4/7. Shorter input
            // returns an empty string.
            if (date.Length >= 8)
            {
                int shYear, shMonth, shDay;
                shYear = Convert.ToInt32(date.Substring(0, 4));
                string s;
                // The year is assumed to be the first four characters, followed by a slash.
                // Removing those five characters leaves the month at the start, for example
                // "04/17".
                s = date.Remove(0, 5);
                shMonth = Convert.ToInt32(s.Substring(0, s.IndexOf("/")));
                // The day is everything after the last slash, so 1392/04/17 yields 17.
                shDay = Convert.ToInt32(date.Remove(0, date.LastIndexOf("/") + 1));
                PersianCalendar p = new PersianCalendar();
                DateTime miladToDate = p.ToDateTime(shYear, shMonth, shDay, 0, 0, 0, 0);
                // The result is the Gregorian DateTime at midnight, formatted with the current
                // culture. For example, 1392/04/17 becomes 2013-07-08 00:00:00 in that culture's
                // pattern.
                date = miladToDate.ToString();
                str_TimeMi = date;
            }
            return str_TimeMi;
        }
        //-----------------------------------------------------
        #endregion
    }
}
