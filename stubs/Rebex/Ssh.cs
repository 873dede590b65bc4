// Stand-in for the Rebex SSH/SCP classes (Rebex is a paid library, not to use here).
// Only the members the project calls; the work is handed to SSH.NET (Renci.SshNet).
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Renci.SshNet;

namespace Rebex.Net
{
    public enum ShellMode { Default }

    public class SshConnectionState
    {
        public bool Connected { get; internal set; }
    }

    /// <summary>An SSH session: Connect names the host, Login opens it (SSH.NET needs both at once).</summary>
    public class Ssh : IDisposable
    {
        private string m_host;
        internal SshClient Client;
        public Encoding Encoding { get; set; } = Encoding.UTF8;
        /// <summary>Milliseconds.</summary>
        public int Timeout { get; set; } = 60000;

        public void Connect(string serverName)
        {
            Disconnect();
            m_host = serverName;
        }

        public void Login(string userName, string password)
        {
            Login(new PasswordAuthenticationMethod(userName, password ?? ""));
        }

        public void Login(string userName, SshPrivateKey privateKey)
        {
            Login(new PrivateKeyAuthenticationMethod(userName, privateKey.Key));
        }

        private void Login(AuthenticationMethod method)
        {
            var info = new ConnectionInfo(m_host, 22, method.Username, method);
            info.Timeout = TimeSpan.FromMilliseconds(Timeout);
            info.Encoding = Encoding;
            Client = new SshClient(info);
            Client.Connect();
        }

        public SshConnectionState GetConnectionState()
        {
            return new SshConnectionState { Connected = Client != null && Client.IsConnected };
        }

        public Shell StartShell(ShellMode mode)
        {
            return new Shell(this, Client.CreateShellStream("dumb", 200, 48, 0, 0, 65536));
        }

        public void Disconnect()
        {
            if (Client != null)
            {
                if (Client.IsConnected)
                    Client.Disconnect();
                Client.Dispose();
                Client = null;
            }
        }

        public void Dispose() { Disconnect(); }
    }

    /// <summary>A private key (OpenSSH/PEM text) and its pass phrase.</summary>
    public class SshPrivateKey
    {
        internal readonly PrivateKeyFile Key;
        public SshPrivateKey(byte[] key, string password)
        {
            Key = new PrivateKeyFile(new MemoryStream(key), string.IsNullOrEmpty(password) ? null : password);
        }
    }

    /// <summary>A command shell: commands are sent as lines, output is read up to the prompt.</summary>
    public class Shell
    {
        private readonly ShellStream m_stream;
        private Regex m_prompt;
        private bool m_sent;   // a command was sent and its prompt not read yet
        public Encoding Encoding { get; set; }
        public int Timeout { get; set; }

        internal Shell(Ssh ssh, ShellStream stream)
        {
            m_stream = stream;
            Timeout = ssh.Timeout;
        }

        /// <summary>"regex:PATTERN" or plain text that ends each command's output.</summary>
        public string Prompt
        {
            set
            {
                m_prompt = value == null ? null
                    : new Regex(value.StartsWith("regex:") ? value.Substring(6) : Regex.Escape(value));
            }
        }

        public void SendCommand(string command)
        {
            m_stream.WriteLine(command);
            m_sent = true;
        }

        /// <summary>Output up to the prompt (the prompt left out), or what came before the timeout.</summary>
        public string ReadAll()
        {
            if (m_prompt == null || !m_sent)
                return m_stream.Read();   // nothing is awaited: what has come so far
            string text = m_stream.Expect(m_prompt, TimeSpan.FromMilliseconds(Timeout));
            if (text == null)
                return m_stream.Read();
            text += m_stream.Read();   // the rest of the prompt ("$ " matches at its "$")
            m_sent = false;
            Match last = null;
            foreach (Match m in m_prompt.Matches(text))
                last = m;
            return last == null ? text : text.Substring(0, last.Index);
        }

        public string ReadLine()
        {
            return m_stream.ReadLine(TimeSpan.FromMilliseconds(Timeout));
        }

        public void Close()
        {
            m_stream.Dispose();
        }
    }

    public class ScpException : Exception
    {
        public ScpException(string message, Exception inner) : base(message, inner) { }
    }

    public class ScpTransferProgressEventArgs : EventArgs
    {
        public long BytesTransferred { get; internal set; }
        public bool Finished { get; internal set; }
    }

    /// <summary>SCP file transfer over the login of a bound Ssh session.</summary>
    public class Scp : IDisposable
    {
        private ScpClient m_client;
        public int Timeout { get; set; } = 60000;
        public event EventHandler<ScpTransferProgressEventArgs> TransferProgress;

        public void Bind(Ssh session)
        {
            m_client = new ScpClient(session.Client.ConnectionInfo);
            m_client.OperationTimeout = TimeSpan.FromMilliseconds(Timeout);
            m_client.Uploading += (s, e) => Progress(e.Uploaded, e.Uploaded >= e.Size);
            m_client.Downloading += (s, e) => Progress(e.Downloaded, e.Downloaded >= e.Size);
            m_client.Connect();
        }

        private void Progress(long bytes, bool finished)
        {
            TransferProgress?.Invoke(this, new ScpTransferProgressEventArgs { BytesTransferred = bytes, Finished = finished });
        }

        public void PutFile(Stream sourceStream, string remotePath)
        {
            try { m_client.Upload(sourceStream, remotePath); }
            catch (Renci.SshNet.Common.ScpException ex) { throw new ScpException(ex.Message, ex); }
        }

        public void GetFile(string remotePath, Stream outputStream)
        {
            try { m_client.Download(remotePath, outputStream); }
            catch (Renci.SshNet.Common.ScpException ex) { throw new ScpException(ex.Message, ex); }
        }

        public IAsyncResult BeginGetFile(string remotePath, Stream outputStream, AsyncCallback callback, object state)
        {
            Task task = Task.Factory.StartNew(s => GetFile(remotePath, outputStream), state);
            if (callback != null)
                task.ContinueWith(t => callback(t));
            return task;
        }

        public void EndGetFile(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).Wait();
        }

        public void Dispose()
        {
            if (m_client != null)
                m_client.Dispose();
            m_client = null;
        }
    }
}
