using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using WCFServiceSample;
using Xunit;

namespace Tests
{
    [Collection("stand-ins")]
    public class SettingsTests
    {
        readonly StandIns standIns;

        public SettingsTests(StandIns standIns)
        {
            this.standIns = standIns;
        }

        [Fact]
        public void Settings_window_creates_the_database_and_saves_what_was_typed()
        {
            // A freshly started server has no TS_SMS database, so the create button must build it
            // and run the script.
            string server = standIns.StartSqlServer();
            var shown = standIns.Deploy(server, false, true);

            Assert.Equal(new[] { "ایجاد و استقرار دیتابیس انجام شد" }, shown);
            // ServerName.txt must hold exactly the line for this server, which SaveServer writes
            // only after the database work succeeded.
            Assert.Equal(StandIns.Line(server), File.ReadAllText(StandIns.ServerNameFile));
            var p = new port();
            p.connect1();
            Assert.Equal(1, p.select("Select * From master..sysdatabases where Name Like 'TS_SMS'").Rows.Count);
            foreach (string table in new[] { "Inbox", "Sent_Item", "Outbox_High_Auto", "Outbox_Low_Auto", "Outbox_Normal_Auto" })
                Assert.Empty(StandIns.Select("Select * From " + table).Rows);
            DataRow panel = StandIns.Select("Select * From Panel_Setting").Rows.Cast<DataRow>().Single();
            // The single Panel_Setting row holds the panel account with Receive 1. AutoOpen 0
            // leaves _checked false, because btnSave_Click copies chkAutoOpen into it.
            Assert.Equal(new object[] { StandIns.PanelUser, StandIns.PanelPassword, StandIns.PanelNumber, 1 }, panel.ItemArray);
            Assert.Equal(0, StandIns.Select("Select * From Gsm_Port_Setting").Rows.Cast<DataRow>().Single()["AutoOpen"]);
            Assert.False(Main_Console._checked);
        }

        [Fact]
        public void Start_reads_the_server_checks_the_database_and_is_refused_by_the_lock()
        {
            // On the prepared server, loading sets the three flags and shows one message, which
            // mentions the lock.
            File.WriteAllText(StandIns.ServerNameFile, StandIns.Line(standIns.Server));
            Main_Console._ServerOK = true;
            Main_Console._checked = false;
            Main_Console.blnDoExit = false;
            using (var console = new Main_Console())
            {
                var shown = StandIns.Answering(() => StandIns.Call(console, "Main_Console_Load", console, System.EventArgs.Empty));
                Assert.True(Main_Console._ServerOK);
                Assert.True(Main_Console._checked);
                Assert.True(Main_Console.blnDoExit);
                Assert.Contains("قفل", shown.Single());
            }

            // A fresh server has no TS_SMS, so _ServerOK ends up false and the message says the
            // database does not exist.
            File.WriteAllText(StandIns.ServerNameFile, StandIns.Line(standIns.StartSqlServer()));
            using (var console = new Main_Console())
            {
                var shown = StandIns.Answering(() => StandIns.Call(console, "Main_Console_Load", console, System.EventArgs.Empty));
                Assert.False(Main_Console._ServerOK);
                Assert.StartsWith("دیتابیس وجود ندارد", shown.Single());
            }
        }

        [Fact]
        public void Saving_to_a_server_that_does_not_answer_shows_it_and_writes_nothing()
        {
            StandIns.Use(standIns.Server);
            File.WriteAllText(StandIns.ServerNameFile, StandIns.Line(standIns.Server));
            // The listener takes a free loopback port from the system and is stopped again, so
            // nothing is listening there when the save tries to connect.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (var settings = new Settings())
            {
                settings.Show();
                // "host,port" is how SqlClient names a server on a given port.
                StandIns.Set(settings, "txtServer", "127.0.0.1," + closedPort);
                StandIns.Set(settings, "txtPanelUser", "changed");
                // Only the catch block's connection message is shown.
                Assert.Single(StandIns.Answering(() => StandIns.Click(settings, "btnSave")));
                settings.Close();
            }
            // SetServer already copied the closed port into Main_Console before the save failed,
            // so the test switches back to the working server before reading.
            StandIns.Use(standIns.Server);
            Assert.Equal(StandIns.PanelUser, StandIns.Select("Select * From Panel_Setting").Rows[0]["UserName"]);
            // The file is unchanged, because SaveServer is reached only after both updates
            // succeed.
            Assert.Equal(StandIns.Line(standIns.Server), File.ReadAllText(StandIns.ServerNameFile));
        }
    }
}
