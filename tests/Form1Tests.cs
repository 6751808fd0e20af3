/*
 * xUnit tests that drive Form1 through its private controls, found by reflection, against a
 * receiver that reads the RECEIVER file and prints what it is told to the console. The constructor
 * points RECEIVER at a fresh temporary file and captures Console.Out, and Dispose restores both
 * and deletes the file. StartAndStop toggles Start and polls the captured output until enough
 * keypad answers appear.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RemoteAssignment.Tests
{
    // Drives the real Form1 as a user would, over the receiver stand-in in stubs/, whose file the
    // environment variable RECEIVER names and whose answers are read from the console.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can put the real console back after the constructor redirects it.
        /// </summary>
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter output = new StringWriter();
        /// <summary>
        /// GetTempFileName already creates the empty file, so RECEIVER names an existing file from
        /// the start.
        /// </summary>
        private readonly string receiverFile = Path.GetTempFileName();

        public Form1Tests()
        {
            Console.SetOut(output);
            Environment.SetEnvironmentVariable("RECEIVER", receiverFile);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            Environment.SetEnvironmentVariable("RECEIVER", null);
            File.Delete(receiverFile);
        }

        private static T Field<T>(Form1 form, string name)
        {
            // GetField returns null for an unknown name, so a renamed control surfaces here as a
            // NullReferenceException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private Form1 ShowForm(params string[] receiver)
        {
            // The file is read again on each detect and each session start, so its lines must be
            // in place before the form acts.
            File.WriteAllLines(receiverFile, receiver);
            var form = new Form1();
            form.Show();
            return form;
        }

        private string[] Output()
        {
            lock (Console.Out)
                return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        // Starts a session with these settings, waits for the keypads' answers, then stops, and
        // returns what the receiver was told from Start on.
        private string[] StartAndStop(Form1 form, string startNumber, bool autoIncrement, bool test, int answers)
        {
            // Clearing first makes both the result and the keypad count polled below cover only
            // this run.
            output.GetStringBuilder().Clear();
            Field<TextBox>(form, "textBoxRemoteNumber").Text = startNumber;
            Field<CheckBox>(form, "checkBoxAutoIncrement").Checked = autoIncrement;
            Field<CheckBox>(form, "checkBoxTest").Checked = test;
            // Any non-empty session ID enables Start, as ASessionIDEnablesStart checks.
            Field<TextBox>(form, "textBoxSessionID").Text = "4711";
            CheckBox start = Field<CheckBox>(form, "checkBoxStart");
            start.Checked = true;
            // Polls at most 100 times 100 ms; logins arrive 300 ms apart, so five keypads take
            // about 1.5 seconds, and 0 answers skips the wait.
            for (int i = 0; i < 100 && Output().Count(l => l.StartsWith("keypad")) < answers; i++)
                Thread.Sleep(100);
            // Unchecking stops the session; per the assertions this logs idle twice, releases
            // keypads -2 and closes the receiver.
            start.Checked = false;
            return Output();
        }

        [Fact]
        public void DetectFillsTheSessionIDFromTheReceiver()
        {
            using (Form1 form = ShowForm("session 4711", "101 1"))
            {
                TextBox sessionID = Field<TextBox>(form, "textBoxSessionID");
                Field<Button>(form, "buttonDetect").PerformClick();
                Assert.Equal("4711", sessionID.Text);

                // With the variable unset the host list is empty, so Detect must leave the typed
                // ID alone.
                Environment.SetEnvironmentVariable("RECEIVER", null);
                sessionID.Text = "12";
                Field<Button>(form, "buttonDetect").PerformClick();
                Assert.Equal("12", sessionID.Text);
            }
        }

        [Fact]
        public void ASessionIDEnablesStart()
        {
            using (Form1 form = ShowForm("session 4711"))
            {
                TextBox sessionID = Field<TextBox>(form, "textBoxSessionID");
                CheckBox start = Field<CheckBox>(form, "checkBoxStart");
                Assert.False(start.Enabled);
                sessionID.Text = "4711";
                Assert.True(start.Enabled);
                sessionID.Text = "";
                Assert.False(start.Enabled);
            }
        }

        [Fact]
        public void StartGivesNumbersAsKeypadsLogInAndStopReleasesThem()
        {
            using (Form1 form = ShowForm("session 4711", "101 1", "102 2", "101 1", "103 0", "104 4"))
            {
                // With start 5 and auto-increment, 101 gets 5, 102 gets 6, 101 again keeps 5, 103
                // with remote 0 gets 0 without using a number, and 104 gets 7.
                Assert.Equal(new[]
                {
                    "receiver: open", "receiver: session 4711, QuizResponse, 32",
                    "keypad 101: number 5", "keypad 102: number 6", "keypad 101: number 5", "keypad 103: number 0", "keypad 104: number 7",
                    "receiver: idle", "receiver: idle", "receiver: release keypads -2", "receiver: closed",
                }, StartAndStop(form, "5", true, false, 5));

                // Without auto-increment every keypad with a non-zero remote receives the same
                // starting number 5.
                Assert.Equal(new[] { "keypad 101: number 5", "keypad 102: number 5", "keypad 101: number 5", "keypad 103: number 0", "keypad 104: number 5" },
                    StartAndStop(form, "5", false, false, 5).Where(l => l.StartsWith("keypad")));

                // A starting number that is not a number closes the receiver again before any keypad gets one.
                Assert.Equal(new[]
                {
                    "receiver: open", "receiver: session 4711, QuizResponse, 32",
                    "receiver: idle", "receiver: idle", "receiver: release keypads -2", "receiver: closed",
                }, StartAndStop(form, "x", true, false, 0));
                Assert.Equal("Start", Field<CheckBox>(form, "checkBoxStart").Text);
            }
        }

        [Fact]
        public void TestModeAdmitsOnlyKeypadsWithAStoredNumber()
        {
            using (Form1 form = ShowForm("session 4711", "201 1 auto 12", "202 2"))
            {
                // The number comes from the keypad's stored AutoLogin value 12, not the starting
                // number 5, and a keypad without one is denied.
                Assert.Equal(new[] { "keypad 201: number 12", "keypad 202: denied" },
                    StartAndStop(form, "5", true, true, 2).Where(l => l.StartsWith("keypad")));
            }
        }

        [Fact]
        public void TheTrayIsEndedWhenTheFormOpensAndStartedAgainWhenItCloses()
        {
            // A copy of bash stands for the tray: started again with no arguments, it runs the
            // BASH_ENV script, which leaves a mark and exits.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string tray = Path.Combine(folder, "QwizdomTray");
            string mark = Path.Combine(folder, "started");
            File.Copy("/bin/bash", tray);
            File.WriteAllText(Path.Combine(folder, "env"), "echo > '" + mark + "'; exit\n");
            // Redirected stdin keeps this non-interactive bash waiting for commands, so it runs
            // until something ends it, and with BASH_ENV not yet set it leaves no mark.
            Process running = Process.Start(new ProcessStartInfo(tray) { UseShellExecute = false, RedirectStandardInput = true });
            try
            {
                using (Form1 form = ShowForm("session 4711"))
                {
                    // The open form is expected to end the running copy within five seconds.
                    Assert.True(running.WaitForExit(5000));
                    // Set only after the first copy has ended, so just a copy started afterwards,
                    // as on closing the form, runs the script.
                    Environment.SetEnvironmentVariable("BASH_ENV", Path.Combine(folder, "env"));
                    form.Close();
                }
                for (int i = 0; i < 50 && !File.Exists(mark); i++)
                    Thread.Sleep(100);
                Assert.True(File.Exists(mark));
            }
            finally
            {
                // Cleared, and the copy killed, even when an assertion fails, so no later test
                // inherits the variable or a stray process.
                Environment.SetEnvironmentVariable("BASH_ENV", null);
                if (!running.HasExited)
                    running.Kill();
                Directory.Delete(folder, true);
            }
        }
    }
}
