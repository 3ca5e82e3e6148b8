// Stand-in for the SMS panel's web service: hosts ISendService (basicHttpBinding) for one
// panel account. SendSMS records and prints each message it accepts; GetMessages hands out
// the unread lines of a text file of incoming messages, one "sender|text" a line.
// Usage: SmsPanel.exe ADDRESS USER PASSWORD SENDER_NUMBER INCOMING_FILE CHECK_ADDRESS
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using WCFServiceSample.ServiceReference1;

namespace SmsPanel
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SendService : ISendService
    {
        private readonly string user, password, senderNumber, incomingFile;
        private readonly List<string> sent = new List<string>();
        private readonly HashSet<int> readLines = new HashSet<int>();

        public SendService(string user, string password, string senderNumber, string incomingFile)
        {
            this.user = user;
            this.password = password;
            this.senderNumber = senderNumber;
            this.incomingFile = incomingFile;
        }

        public int SendSMS(string userName, string password, string fromNumber, string[] toNumbers, string messageContent, bool isFlash, ref long[] recId, ref byte[] status)
        {
            if (userName != user || password != this.password) return 1;
            if (fromNumber != senderNumber) return 3;
            if (toNumbers.Length > 100) return 5;
            recId = new long[toNumbers.Length];
            status = new byte[toNumbers.Length];
            for (int i = 0; i < toNumbers.Length; i++)
            {
                sent.Add(toNumbers[i] + "|" + messageContent);
                recId[i] = sent.Count;
                status[i] = (byte)SMSStatus.Sent;
                Console.WriteLine("sent " + sent[sent.Count - 1]);
            }
            return 0;
        }

        public MessageInfo[] GetMessages(string userName, string password, int messageType, string[] fromNumbers, int index, int count)
        {
            if (userName != user || password != this.password) return null;
            string[] lines = File.Exists(incomingFile) ? File.ReadAllLines(incomingFile, Encoding.UTF8) : new string[0];
            PersianCalendar pc = new PersianCalendar();
            DateTime now = DateTime.Now;
            string arrived = string.Format("{0:0000}/{1:00}/{2:00} {3:HH:mm:ss}", pc.GetYear(now), pc.GetMonth(now), pc.GetDayOfMonth(now), now);
            List<int> unread = Enumerable.Range(0, lines.Length).Where(i => lines[i].Contains("|") && !readLines.Contains(i)).Skip(index - 1).Take(count).ToList();
            readLines.UnionWith(unread);
            return unread.Select(i => new MessageInfo
            {
                FromNumber = lines[i].Substring(0, lines[i].IndexOf('|')),
                ToNumber = senderNumber,
                MessageContent = lines[i].Substring(lines[i].IndexOf('|') + 1),
                PersianDateTime = arrived,
                MiladiDateTime = now.ToString("yyyy/MM/dd HH:mm:ss"),
                Direction = SMSDirectionType.In,
                Lang = SMSLang.FA,
            }).ToArray();
        }

        public decimal GetCredit(string userName, string password) { throw new NotSupportedException(); }
        public int GetDeilvery(string userName, string password, long recId) { throw new NotSupportedException(); }
        public int GetInboxCount(string userName, string password, bool isRead) { throw new NotSupportedException(); }
        public int SendBatchSms(out int batchSmsId, string userName, string password, string fromNumber, string[] toNumbers, string messageContent, bool isFlash) { throw new NotSupportedException(); }
        public int GetBatchDelivery(out string[] numbers, out int[] deliveryStatus, string userName, string password, int batchSmsId, int index, int count) { throw new NotSupportedException(); }
        public string GetSenderNumbers(string userName, string password) { throw new NotSupportedException(); }

        static void Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            SendService service = new SendService(args[1], args[2], args[3], args[4]);
            // The panel, and on its own port a page for the program's internet check.
            foreach (string address in new[] { args[0], args[5] })
            {
                ServiceHost host = new ServiceHost(service, new Uri(address));
                host.AddServiceEndpoint(typeof(ISendService), new BasicHttpBinding(), "");
                host.Open();
            }
            Console.WriteLine("SMS panel stand-in at " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
