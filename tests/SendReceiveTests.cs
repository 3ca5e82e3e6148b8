using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using WCFServiceSample;
using Xunit;

namespace Tests
{
    // Behind the hardware lock: each test sets the state that a passing check leaves.
    [Collection("stand-ins")]
    public class SendReceiveTests
    {
        readonly StandIns standIns;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. It clears the
        /// five message tables, restores the correct password with Receive 0, and resets the four
        /// Main_Console flags.
        /// </summary>
        public SendReceiveTests(StandIns standIns)
        {
            this.standIns = standIns;
            StandIns.Use(standIns.Server);
            foreach (string table in new[] { "Inbox", "Sent_Item", "Outbox_High_Auto", "Outbox_Low_Auto", "Outbox_Normal_Auto" })
                StandIns.Exec("delete from " + table);
            Account(StandIns.PanelPassword, 0);
            Main_Console._ServerOK = true;
            Main_Console._checked = true;
            Main_Console._Run = true;
            Main_Console.blnDoExit = false;
        }

        static void Account(string password, int receive) =>
            StandIns.Exec("Update Panel_Setting Set UserName=@UserName, Password=@Password, SenderNo=@SenderNo, Receive=@Receive"
                , new SqlParameter("@UserName", StandIns.PanelUser), new SqlParameter("@Password", password)
                , new SqlParameter("@SenderNo", StandIns.PanelNumber), new SqlParameter("@Receive", receive));

        /// <summary>
        /// Each queued row gets CustomerID "C" plus the mobile number, and Send_Number_Try 1.
        /// </summary>
        static void Queue(string outbox, string mobile, string message) =>
            StandIns.Exec("Insert Into " + outbox + " (CustomerID, Mobile_Number, Message, Send_Number_Try) Values (@CustomerID, @Mobile, @Message, 1)"
                , new SqlParameter("@CustomerID", "C" + mobile), new SqlParameter("@Mobile", mobile), new SqlParameter("@Message", message));

        /// <summary>
        /// Calls the private timer handler once on a new Main_Console and disposes the form
        /// afterwards.
        /// </summary>
        static void Tick()
        {
            using (var console = new Main_Console())
                StandIns.Call(console, "tmrAutoSend_And_Receive_Tick", console, EventArgs.Empty);
        }

        static int Count(string table) => StandIns.Select("Select * From " + table).Rows.Count;

        /// <summary>
        /// Builds the Shamsi date as yyyy/MM/dd; for example, 8 July 2013 gives "1392/04/17". That
        /// is the prefix the program writes into Send_Date and Receive_Date.
        /// </summary>
        static string Today()
        {
            var calendar = new PersianCalendar();
            return string.Format("{0:0000}/{1:00}/{2:00}", calendar.GetYear(DateTime.Now), calendar.GetMonth(DateTime.Now), calendar.GetDayOfMonth(DateTime.Now));
        }

        [Fact]
        public void Tick_sends_each_outbox_and_logs_every_message_once()
        {
            Queue("Outbox_High_Auto", "09120000001", "پیام فوری اول");
            Queue("Outbox_High_Auto", "09120000002", "پیام فوری دوم");
            Queue("Outbox_Low_Auto", "09120000003", "پیام عادی");
            Queue("Outbox_Normal_Auto", "09120000004", "پیام معمولی");
            Tick();

            foreach (string line in new[] { "09120000001|پیام فوری اول", "09120000002|پیام فوری دوم", "09120000003|پیام عادی", "09120000004|پیام معمولی" })
                StandIns.Wait(() => standIns.PanelPrinted("sent " + line), "the panel did not get " + line);
            var sent = StandIns.Select("Select * From Sent_Item").Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { 1, 2, 3, 4 }, sent.Select(r => (int)r["ID"]).OrderBy(id => id));
            // Ordered by mobile number, the values 2, 2, 1, 0 show that High rows are logged with
            // Auto_Send 2, Low rows with 1 and Normal rows with 0.
            Assert.Equal(new[] { 2, 2, 1, 0 }, sent.OrderBy(r => r["Mobile_Number"]).Select(r => (int)r["Auto_Send"]));
            Assert.All(sent, r => Assert.StartsWith(Today() + " ", (string)r["Send_Date"]));
            Assert.Equal(0, Count("Outbox_High_Auto") + Count("Outbox_Low_Auto") + Count("Outbox_Normal_Auto"));

            // The oldest logged message is deleted: numbering goes on after the highest ID.
            StandIns.Exec("delete from Sent_Item Where ID=1");
            Queue("Outbox_Low_Auto", "09120000005", "پیام بعدی");
            Tick();
            // IDs 2 to 5 are expected: the new row gets 4 + 1 = 5. A count of rows plus one would
            // also be 4 and would clash with the row still there.
            Assert.Equal(new[] { 2, 3, 4, 5 }, StandIns.Select("Select ID From Sent_Item").Rows.Cast<DataRow>().Select(r => (int)r["ID"]).OrderBy(id => id));
            Assert.Equal(0, Count("Outbox_Low_Auto"));
        }

        [Fact]
        public void Tick_keeps_the_outbox_when_the_panel_refuses_or_cannot_be_reached()
        {
            // When the panel refuses the account, the message stays queued and nothing is logged.
            Account("wrong", 0);
            Queue("Outbox_Normal_Auto", "09120000006", "پیام رد شده");
            Tick();
            Assert.Equal(0, Count("Sent_Item"));
            Assert.Equal(1, Count("Outbox_Normal_Auto"));

            Account(StandIns.PanelPassword, 0);
            // With the panel stopped, the tick must neither throw nor drop the row. The finally
            // block restarts the panel, so later tests still have it if the tick throws.
            standIns.StopPanel();
            try
            {
                Tick();
            }
            finally
            {
                standIns.StartPanel();
            }
            Assert.Equal(0, Count("Sent_Item"));
            Assert.Equal(1, Count("Outbox_Normal_Auto"));
            Assert.False(standIns.PanelPrinted("sent 09120000006"));

            // A second message to the same number stays queued when the panel goes away after the first.
            Queue("Outbox_Normal_Auto", "09120000006", "پیام دوم");
            // The task stops the panel once the first message is logged. The older message to this
            // number is then sent and logged, and the later one fails and must stay queued.
            var stop = Task.Run(() => { StandIns.Wait(() => Count("Sent_Item") == 1, "the first message was not logged"); standIns.StopPanel(); });
            try
            {
                Tick();
                // If the task's wait timed out, Wait rethrows that failure here.
                stop.Wait();
            }
            finally
            {
                standIns.StartPanel();
            }
            Assert.Equal(1, Count("Sent_Item"));
            Assert.Equal("پیام دوم", StandIns.Select("Select * From Outbox_Normal_Auto").Rows.Cast<DataRow>().Single()["Message"]);
        }

        [Fact]
        public void Receive_stores_incoming_messages_with_latin_digits_and_drops_short_ones()
        {
            Account(StandIns.PanelPassword, 1);
            // The Persian digits in the first line must come out as Latin digits, and the short
            // second line must be dropped.
            File.AppendAllLines(standIns.Incoming, new[] { "09121111111|کد شما ۱۲۳۴۵ است", "09122222222|سلام." }, Encoding.UTF8);
            Main_Console.Receive_SMS();
            Main_Console.Receive_SMS();
            DataRow received = StandIns.Select("Select * From Inbox").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 1, "09121111111", "کد شما 12345 است" }, new[] { received["ID"], received["Mobile_Number"], received["Message_Text"] });
            Assert.StartsWith(Today(), (string)received["Receive_Date"]);

            Account(StandIns.PanelPassword, 0);
            File.AppendAllLines(standIns.Incoming, new[] { "09123333333|پیام تازه رسید" }, Encoding.UTF8);
            Main_Console.Receive_SMS();
            Assert.Equal(1, Count("Inbox"));
            Account(StandIns.PanelPassword, 1);
            Main_Console.Receive_SMS();
            Assert.Equal(2, Count("Inbox"));

            // After the first row is deleted the next message takes the ID after the highest.
            StandIns.Exec("delete from Inbox Where ID=1");
            File.AppendAllLines(standIns.Incoming, new[] { "09124444444|پیام پس از حذف" }, Encoding.UTF8);
            Main_Console.Receive_SMS();
            // Rows 1 and 2 exist, row 1 is deleted and the new row gets 3. A count of rows plus
            // one would give 2, which is already taken.
            Assert.Equal(new[] { 2, 3 }, StandIns.Select("Select ID From Inbox").Rows.Cast<DataRow>().Select(r => (int)r["ID"]).OrderBy(id => id));
        }
    }
}
