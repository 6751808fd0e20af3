/*
 * Hands keypad numbers to remotes that log in to a receiver session. The constructor ends a
 * running tray process first, keeping its path. Start reads the settings once, opens a new
 * HIDRemoteBase, configures the session and subscribes hidBase_RemoteEvent. That handler answers
 * each login from the remotes dictionary, from the remote's own number in test mode, or from
 * remoteCounter. Stop and closing the form shut the receiver down, and closing restarts the tray
 * program if one was ended.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using Qwizdom.Remotes;
using Qwizdom.Remotes.Base;
using Qwizdom.Shared;

namespace RemoteAssignment
{
    public partial class Form1 : Form
    {
        private HIDRemoteBase hidBase;
        /// <summary>
        /// Maps a remote's serial to the number it was given; it is replaced on each Start, so
        /// numbers persist only within one session.
        /// </summary>
        private Dictionary<int, short> remotes;
        /// <summary>
        /// Next number to hand out; Start overwrites it with the parsed Starting Remote Number box.
        /// </summary>
        private short remoteCounter = 1;
        /// <summary>
        /// autoInc and testMode are copied from their check boxes at Start, so changing the boxes
        /// mid-session has no effect.
        /// </summary>
        private bool autoInc;
        private bool testMode;
        /// <summary>
        /// Set by KillProcess and read on closing to decide whether to restart the tray program.
        /// </summary>
        private bool bWasTrayRunning = false;
        private string trayPath= string.Empty;

        public Form1()
        {
            InitializeComponent();
            
            // The return value is ignored; bWasTrayRunning carries the result.
            KillProcess("QwizdomTray");
            
        }
        /// <summary>
        /// This finds and kills the passed process
        /// </summary>
        public bool KillProcess(string processName)
        {
            bool isKilled = false;
            ///QwzidomTray is running... kill it to override tray clicker
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                // Contains is a substring match, and break stops at the first match, so at most
                // one process is ended.
                if(p.ProcessName.Contains(processName))
                {
                    this.bWasTrayRunning = true;
                    // The path is read before Kill, while the process is still running.
                    this.trayPath = p.MainModule.FileName;
                    p.Kill();
                    isKilled = true;
                    break;
                }
            }
            return isKilled;
        }

        private void checkBoxStart_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxStart.Checked)
            {
                testMode = checkBoxTest.Checked;
                autoInc = checkBoxAutoIncrement.Checked;
                hidBase = new HIDRemoteBase();
                hidBase.Open();
                remotes = new Dictionary<int, short>();
                checkBoxStart.Text = "Stop";
                hidBase.RemoteEvent += hidBase_RemoteEvent;
                // int.Parse and short.Parse throw on text that is not a number; the box only guarantees
                // the session ID is not empty. Such text stops the receiver again, with no keypad
                // given a number, and shows Start.
                try
                {
                    hidBase.ConfigureSession(int.Parse(textBoxSessionID.Text), SessionType.QuizResponse, 32);
                    remoteCounter = short.Parse(textBoxRemoteNumber.Text);
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    hidBase.RemoteEvent -= hidBase_RemoteEvent;
                    // Unchecking raises this handler again, which runs the Stop branch below.
                    checkBoxStart.Checked = false;
                }
            }
            else
            {
                // Stop idles the receiver, waits, calls KillRemote, waits again, then closes; the
                // two Sleep calls block the UI for about two seconds.
                hidBase.Idle();
                hidBase.Idle();
                System.Threading.Thread.Sleep(1000);
                hidBase.KillRemote(-2);
                System.Threading.Thread.Sleep(1000);
                hidBase.Close();
                checkBoxStart.Text = "Start";
                // Recomputes Enabled now that Checked is false, so an emptied session ID disables
                // Start again.
                textBoxSessionID_TextChanged(sender, e);
            }
        }

        private void hidBase_RemoteEvent(object sender, RemoteEventArgs e)
        {
            try
            {
                IRemoteBase reader = sender as IRemoteBase;
                // Only logins are handled; other event types are ignored. Example, starting at 5
                // with auto-increment: serial A gets 5, B gets 6, A again gets 5; without it every
                // new remote gets 5.
                if (e.Type == RemoteEventType.RemoteLogin)//remote login
                {
                    // Remote 0 is accepted with number 0 and never stored.
                    if (e.Remote == 0) // manual login
                        reader.AcceptLogin(e.RemoteSerial, e.Remote, 0);
                    else if (remotes.ContainsKey(e.RemoteSerial)) // returning remote
                        reader.AcceptLogin(e.RemoteSerial, e.Remote, remotes[e.RemoteSerial]);
                    else if (testMode) // test mode
                    {
                        RemoteLogin login = e.Value as RemoteLogin;
                        if ((login.LoginType & LoginType.AutoLogin) == LoginType.AutoLogin)
                        {
                            remotes.Add(e.RemoteSerial, (short)login.TypeValue);
                            reader.AcceptLogin(e.RemoteSerial, e.Remote, (short)login.TypeValue, AnswerStatus.Connected);
                        }
                        else
                            reader.DenyLogin(e.RemoteSerial, e.Remote, DenyReason.None);
                    }
                    else
                    {
                        remotes.Add(e.RemoteSerial, remoteCounter);
                        reader.AcceptLogin(e.RemoteSerial, e.Remote, remoteCounter, AnswerStatus.Connected);
                        if (autoInc) remoteCounter++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while answering is traced and shown, not rethrown to the receiver.
                string msg = "Error 2140: " + ex.ToString();
                Trace.WriteLine(msg);
                MessageBox.Show(msg);
            }
        }

        private void buttonDetect_Click(object sender, EventArgs e)
        {
            HostManager manager = new HostManager();
            var readers = manager.DetectHosts();
            if (readers.Count > 0)
            {
                // Only the first detected host is used; setting Text raises TextChanged, which
                // enables Start. With no hosts the box is left unchanged.
                textBoxSessionID.Text = readers[0].SessionID.ToString();
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops a running session, as Stop does.
            checkBoxStart.Checked = false;
            // Unchecking an already unchecked box raises no event, so a receiver that never
            // started is not touched.
            if (bWasTrayRunning)
            {
                //restart the tray in case this it started it
                Process.Start(this.trayPath);    
            }
            
        }

        private void textBoxSessionID_TextChanged(object sender, EventArgs e)
        {
            // Start stays disabled until a session ID is entered or detected; a running session can
            // always be stopped.
            checkBoxStart.Enabled = textBoxSessionID.Text.Length > 0 || checkBoxStart.Checked;
        }

    }
}
