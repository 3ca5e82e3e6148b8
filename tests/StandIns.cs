using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WCFServiceSample;
using WCFServiceSample.ServiceReference1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    [CollectionDefinition("stand-ins")]
    public class StandInsCollection : ICollectionFixture<StandIns> { }

    // Starts the SQL Server and SMS panel stand-ins, and deploys TS_SMS on the first through
    // the Settings window.
    public class StandIns : IDisposable
    {
        public const string PanelUser = "alfa", PanelPassword = "secret", PanelNumber = "30001234";
        // A SQL Server login: with no user the program logs in with Windows authentication.
        public const string SqlUser = "sms", SqlPassword = "sql-secret";
        public static readonly string ServerNameFile = Path.Combine(Application.StartupPath, "ServerName.txt");
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        readonly string folder = Path.Combine(Path.GetTempPath(), "ts_sms_tests_" + Guid.NewGuid().ToString("N"));
        readonly List<Process> processes = new List<Process>();
        readonly List<string> panelOutput = new List<string>();
        readonly bool copiedSchema;
        Process panel;
        string address;
        public readonly string Server;
        public string Incoming;

        public StandIns()
        {
            // Under Mono, a form made outside a message loop, as the tests make them, leaves a
            // synchronization context that now and then holds a web service reply back until the
            // call times out. Inside Application.Run, where the program makes its forms, it does not.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // The program reads its files beside the executable that runs it.
            string schema = Path.Combine(Application.StartupPath, "TS_SMS.sql");
            copiedSchema = !File.Exists(schema);
            if (copiedSchema)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TS_SMS.sql"), schema);
            StartPanel();
            Server = StartSqlServer();
            Deploy(Server, true, false);
        }

        public string StartSqlServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Start("python3", Path.Combine(Root, "stubs/SqlServer/server.py"), port.ToString(), Path.Combine(folder, "sql" + port));
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
            {
                try { using (new TcpClient("127.0.0.1", port)) return "127.0.0.1," + port; }
                catch (SocketException) { }
            }
            throw new TimeoutException("the SQL Server stand-in did not start");
        }

        public void StartPanel()
        {
            using (var client = new SendServiceClient())
                address = client.Endpoint.Address.Uri.ToString();
            Incoming = Path.Combine(folder, "incoming" + processes.Count + ".txt");
            lock (panelOutput) panelOutput.Clear();
            string config = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
            panel = Start("mono", Path.Combine(Root, "stubs/SmsPanel/bin", config, "net48/SmsPanel.exe"), address, PanelUser, PanelPassword, PanelNumber, Incoming, ConfigurationManager.AppSettings["InternetCheckAddress"]);
            Wait(() => PanelPrinted("SMS panel stand-in at"), "the SMS panel stand-in did not start");
        }

        // Also drops this process's kept-alive connections to it, which a new panel would not answer.
        public void StopPanel()
        {
            panel.Kill();
            panel.WaitForExit();
            ServicePointManager.FindServicePoint(new Uri(address)).CloseConnectionGroup("");
        }

        public bool PanelPrinted(string line)
        {
            lock (panelOutput) return panelOutput.Any(l => l.StartsWith(line));
        }

        Process Start(string program, params string[] args)
        {
            Directory.CreateDirectory(folder);
            var info = new ProcessStartInfo(program, string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            var process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (panelOutput) panelOutput.Add(e.Data); };
            process.BeginOutputReadLine();
            processes.Add(process);
            return process;
        }

        public static void Wait(Func<bool> condition, string failure)
        {
            for (int i = 0; i < 200; i++, Thread.Sleep(100))
                if (condition()) return;
            throw new TimeoutException(failure);
        }

        // Fills the Settings window as a user would: server, "create and deploy", panel account, save.
        public List<string> Deploy(string server, bool autoOpen, bool receive)
        {
            using (var settings = new Settings())
            {
                settings.Show();
                Set(settings, "txtServer", server);
                Set(settings, "txtUser", SqlUser);
                Set(settings, "txtPass", SqlPassword);
                var shown = Answering(() => Click(settings, "btnCreate"));
                Set(settings, "txtPanelUser", PanelUser);
                Set(settings, "txtPanelPass", PanelPassword);
                Set(settings, "txtSenderNo", PanelNumber);
                ((CheckBox)settings.Controls["chkReceive"]).Checked = receive;
                ((CheckBox)settings.Controls["chkAutoOpen"]).Checked = autoOpen;
                shown.AddRange(Answering(() => Click(settings, "btnSave")));
                settings.Close();
                return shown;
            }
        }

        public static void Set(Form form, string name, string text) => form.Controls[name].Text = text;

        public static void Click(Form form, string name) => ((Button)form.Controls[name]).PerformClick();

        public static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

        // Runs act while a timer answers each message or question window it opens: OK, or Yes
        // when yes is set, else No. Gives back the texts that were shown.
        public static List<string> Answering(Action act, bool yes = false)
        {
            var shown = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var message in Application.OpenForms.OfType<form_Message>().Where(f => f.Visible).ToList())
                    {
                        shown.Add(message.MessageText);
                        (message is form_YesNo && !yes ? message.CancelButton : message.AcceptButton).PerformClick();
                    }
                };
                timer.Start();
                act();
            }
            return shown;
        }

        // Points the program at a server; port connects with what Main_Console holds.
        public static void Use(string server)
        {
            Main_Console.strServerName = server;
            Main_Console.strUser = SqlUser;
            Main_Console.strPass = SqlPassword;
        }

        // The line of ServerName.txt for a server, in the form the Settings window writes.
        public static string Line(string server) => server + "|" + SqlUser + "|" + SqlPassword;

        public static DataTable Select(string sql)
        {
            var p = new port();
            p.connect2();
            DataTable dt = p.select(sql);
            p.disconnect();
            return dt;
        }

        public static void Exec(string sql, params SqlParameter[] parameters)
        {
            var p = new port();
            p.connect2();
            p.exec(sql, parameters);
            p.disconnect();
        }

        public void Dispose()
        {
            foreach (var process in processes.Where(p => !p.HasExited))
                process.Kill();
            File.Delete(ServerNameFile);
            if (copiedSchema)
                File.Delete(Path.Combine(Application.StartupPath, "TS_SMS.sql"));
        }
    }
}
