// A stand-in for the USB keypad receiver's SDK, which these machines lack: only the members that
// Form1 calls. The receiver with its keypads is the plain text file that the environment variable
// RECEIVER names. Its line "session N" is the receiver's session ID; each other line that is not
// blank and does not start with '#' is one keypad logging in, in order: "SERIAL REMOTE", or
// "SERIAL REMOTE auto N" for a keypad that logs in with the AutoLogin flag and its stored number N.
// What the program tells the receiver is printed to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Qwizdom.Shared
{
    public enum SessionType { QuizResponse }

    public enum AnswerStatus { Connected }

    public enum DenyReason { None }
}

namespace Qwizdom.Remotes.Base
{
    using Qwizdom.Shared;

    public enum RemoteEventType { RemoteLogin }

    [Flags]
    public enum LoginType { None = 0, AutoLogin = 1 }

    public interface IRemoteBase
    {
        void AcceptLogin(int serial, int remote, short number, AnswerStatus status = AnswerStatus.Connected);
        void DenyLogin(int serial, int remote, DenyReason reason);
    }
}

namespace Qwizdom.Remotes
{
    using Qwizdom.Remotes.Base;
    using Qwizdom.Shared;

    public class RemoteLogin
    {
        public LoginType LoginType { get; set; }
        public int TypeValue { get; set; }
    }

    public class RemoteEventArgs : EventArgs
    {
        public RemoteEventType Type { get; set; }
        public int RemoteSerial { get; set; }
        public int Remote { get; set; }
        public object Value { get; set; }
    }

    public class Host
    {
        public int SessionID { get; set; }
    }

    public class HostManager
    {
        /// <summary>
        /// One receiver when the RECEIVER file exists, none otherwise.
        /// </summary>
        public List<Host> DetectHosts()
        {
            var hosts = new List<Host>();
            string[][] lines = ReceiverFile.Lines();
            if (lines != null)
                hosts.Add(new Host { SessionID = lines.Where(w => w[0] == "session").Select(w => int.Parse(w[1])).FirstOrDefault() });
            return hosts;
        }
    }

    public class HIDRemoteBase : IRemoteBase
    {
        private volatile bool open;

        public event EventHandler<RemoteEventArgs> RemoteEvent;

        public void Open()
        {
            open = true;
            Console.WriteLine("receiver: open");
        }

        public void Close()
        {
            open = false;
            Console.WriteLine("receiver: closed");
        }

        public void Idle()
        {
            Console.WriteLine("receiver: idle");
        }

        public void KillRemote(int remote)
        {
            Console.WriteLine("receiver: release keypads " + remote);
        }

        /// <summary>
        /// Starts the session; the file's keypads then log in one by one on a background thread.
        /// </summary>
        public void ConfigureSession(int sessionID, SessionType type, int size)
        {
            Console.WriteLine("receiver: session " + sessionID + ", " + type + ", " + size);
            string[][] keypads = (ReceiverFile.Lines() ?? new string[0][]).Where(w => w[0] != "session").ToArray();
            new Thread(() =>
            {
                foreach (string[] w in keypads)
                {
                    Thread.Sleep(300);
                    if (!open)
                        return;
                    bool auto = w.Length > 3 && w[2] == "auto";
                    var login = new RemoteLogin { LoginType = auto ? LoginType.AutoLogin : LoginType.None, TypeValue = auto ? int.Parse(w[3]) : 0 };
                    RemoteEvent?.Invoke(this, new RemoteEventArgs { Type = RemoteEventType.RemoteLogin, RemoteSerial = int.Parse(w[0]), Remote = int.Parse(w[1]), Value = login });
                }
            }) { IsBackground = true }.Start();
        }

        public void AcceptLogin(int serial, int remote, short number, AnswerStatus status = AnswerStatus.Connected)
        {
            Console.WriteLine("keypad " + serial + ": number " + number);
        }

        public void DenyLogin(int serial, int remote, DenyReason reason)
        {
            Console.WriteLine("keypad " + serial + ": denied");
        }
    }

    static class ReceiverFile
    {
        /// <summary>
        /// The words of each line of the RECEIVER file that says something; null when there is no such file.
        /// </summary>
        public static string[][] Lines()
        {
            string path = Environment.GetEnvironmentVariable("RECEIVER");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            return File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToArray();
        }
    }
}
