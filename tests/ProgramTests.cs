/*
 * Checks Main_Console's exit confirmation and port's Shamsi-to-Gregorian date conversion. The exit
 * test builds the form, forces its handle, and then calls the private itmExit_Click twice through
 * StandIns, once answering no and once answering yes.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using WCFServiceSample;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        [Fact]
        public void Exit_closes_the_program_only_when_answered_yes()
        {
            // On a thread of its own: Application.Exit ends the message loops of the thread that calls it.
            Exception failure = null;
            var thread = new Thread(() => { try { Exit(); } catch (Exception e) { failure = e; } });
            thread.Start();
            thread.Join();
            // The failure is rethrown here, so an assertion failing on the worker thread still
            // fails the test.
            if (failure != null) throw failure;
        }

        static void Exit()
        {
            using (var console = new Main_Console())
            {
                Assert.NotEqual(IntPtr.Zero, console.Handle);
                // With the default answer, the question is shown once and the form stays open.
                var shown = StandIns.Answering(() => StandIns.Call(console, "itmExit_Click", new ToolStripMenuItem(), EventArgs.Empty));
                Assert.Equal(new[] { "آيا از برنامه پيام كوتاه خارج ميشويد ؟" }, shown);
                Assert.False(console.IsDisposed);

                StandIns.Answering(() => StandIns.Call(console, "itmExit_Click", new ToolStripMenuItem(), EventArgs.Empty), yes: true);
                // Answering yes ends the program, which shows here as the form being disposed.
                Assert.True(console.IsDisposed);
            }
        }

        [Fact]
        public void Dates_convert_between_the_Shamsi_and_Gregorian_calendars()
        {
            // 8 July 2013 is 17 Tir 1392, and the month and day are padded to two digits.
            Assert.Equal("1392/04/17", port.ConvertDate_MiToSh(new DateTime(2013, 7, 8).ToString()));
            Assert.Equal("", port.ConvertDate_MiToSh(""));
            Assert.Equal(new DateTime(2013, 7, 8), Convert.ToDateTime(port.ConvertDate_ShToMi("1392/04/17")));
            // Unpadded parts are accepted: 1392/4/7 gives 28 June 2013.
            Assert.Equal(new DateTime(2013, 6, 28), Convert.ToDateTime(port.ConvertDate_ShToMi("1392/4/7")));
            // A date missing its day gives an empty string rather than an exception.
            Assert.Equal("", port.ConvertDate_ShToMi("1392/4/"));
        }
    }
}
