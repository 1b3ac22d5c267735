// ALRINO.Network, as the receiver calls it: the subscriber link to a VOEvent broker (VOEvent Transport Protocol: each message a 4-byte big-endian length, then the XML) and OpenPGP signatures of messages through GnuPG.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ALRINO.Network
{
	public class SimpleTcp : IDisposable
	{
		public delegate void Logger(string msg, bool debug);
		public enum NotifierMessageType { Error, Info, Warning }
		public delegate void Notifier(string msg, NotifierMessageType msgType);
		public delegate string MessageHandler(string xml, string remoteIP);

		public Logger LoggingHandler;
		public Notifier NotifierHandler;

		private const int c_ReconnectDelay = 10000;	// ms between tries to reach the broker
		private TcpClient m_Client;
		private volatile bool m_Reconnecting;
		private volatile bool m_Disposed;
		private string m_LocalIP = "";
		private int m_Failures;		// tries that failed since the last connection

		public bool DoingReconnect { get { return m_Reconnecting; } }
		public string LocalIP { get { return m_LocalIP; } }

		// Connects to the broker and answers each of its messages with the handler's reply; a lost
		// connection is made again, until Dispose.
		public void ConnectedListener(string host, int port, MessageHandler handler)
		{
			for (bool first = true; !m_Disposed; first = false)
			{
				if (!first)
				{
					m_Reconnecting = true;
					Thread.Sleep(c_ReconnectDelay);
					if (m_Disposed) break;
				}
				TcpClient client = new TcpClient();
				try
				{
					Log("Connecting to broker " + host + ":" + port, true);
					client.Connect(host, port);
					lock (this)
					{
						if (m_Disposed) break;
						m_Client = client;
					}
					m_LocalIP = ((IPEndPoint)client.Client.LocalEndPoint).Address.ToString();
					string remoteIP = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
					m_Reconnecting = false;
					m_Failures = 0;
					Log("Connected to broker " + host + ":" + port, false);
					NetworkStream s = client.GetStream();
					string xml;
					while ((xml = Receive(s)) != null)
						Send(s, handler(xml, remoteIP));
					Log("The broker closed the connection", false);
				}
				catch (Exception e) when ((e is SocketException || e is IOException || e is ObjectDisposedException) && (Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) == 0)
				{
					// the first failure is told, the retries go to the debug log
					if (!m_Disposed)
					{
						Log("Broker connection failed: " + e.Message, m_Failures > 0);
						if (m_Failures++ == 0 && NotifierHandler != null) NotifierHandler("No connection to the broker " + host + ":" + port + ", retrying", NotifierMessageType.Warning);
					}
				}
				finally
				{
					client.Close();
				}
			}
			m_Reconnecting = false;
		}

		// Drops the connection of the moment; the listener makes it again
		public void Close()
		{
			lock (this)
			{
				if (m_Client != null) m_Client.Close();
				m_Client = null;
			}
		}

		public void Dispose()
		{
			m_Disposed = true;
			Close();
		}

		private void Log(string msg, bool debug)
		{
			if (LoggingHandler != null) LoggingHandler(msg, debug);
		}

		// One message, or null where the broker closed the connection between two
		private static string Receive(Stream s)
		{
			byte[] len = Read(s, 4);
			if (len == null) return null;
			int n = (len[0] << 24) | (len[1] << 16) | (len[2] << 8) | len[3];
			byte[] msg = Read(s, n);
			if (msg == null) throw new IOException("Connection closed inside a message");
			return Encoding.UTF8.GetString(msg);
		}

		private static byte[] Read(Stream s, int n)
		{
			byte[] b = new byte[n];
			for (int got = 0, r; got < n; got += r)
				if ((r = s.Read(b, got, n - got)) == 0) return got == 0 ? null : throw new IOException("Connection closed inside a message");
			return b;
		}

		private static void Send(Stream s, string xml)
		{
			byte[] msg = Encoding.UTF8.GetBytes(xml);
			byte[] len = { (byte)(msg.Length >> 24), (byte)(msg.Length >> 16), (byte)(msg.Length >> 8), (byte)msg.Length };
			s.Write(len, 0, 4);
			s.Write(msg, 0, msg.Length);
		}
	}

	// A message is signed with a detached, ASCII-armoured OpenPGP signature of its text, carried in a
	// processing instruction after the root element: <?pgp-signature ... ?>. The signer's key is named
	// with its IVO identity.
	public class XmlSignatures
	{
		private const string c_Target = "<?pgp-signature";
		private readonly string m_KeyID;
		private readonly string m_Passphrase;
		private string m_SignerIvorn = "";

		public XmlSignatures(string keyID, string passphrase)
		{
			m_KeyID = keyID;
			m_Passphrase = passphrase;
		}

		// IVORN of the signer of the last message verified ("" when it was not signed)
		public string SignerIvorn { get { return m_SignerIvorn; } }

		// The message (its signature taken off when asked); throws where the signature doesn't hold
		public string Verify(string xml, bool removeSignature)
		{
			m_SignerIvorn = "";
			int i = xml.LastIndexOf(c_Target, StringComparison.Ordinal);
			if (i < 0) return xml;
			string text = xml.Substring(0, i).TrimEnd();
			int end = xml.IndexOf("?>", i, StringComparison.Ordinal);
			if (end < 0) throw new Exception("Unterminated signature");
			string sig = xml.Substring(i + c_Target.Length, end - i - c_Target.Length).Trim() + "\n";
			string status = Gpg("--status-fd 1 --verify", null, text, sig);
			Match m = Regex.Match(status, @"^\[GNUPG:\] GOODSIG \S+ (.*)$", RegexOptions.Multiline);
			if (!m.Success) throw new Exception("Signature not valid: " + Regex.Match(status, @"^\[GNUPG:\] (BADSIG|ERRSIG|NO_PUBKEY|EXPKEYSIG|REVKEYSIG) .*$|^gpg: .*$", RegexOptions.Multiline).Value);
			string name = m.Groups[1].Value.Trim();
			m_SignerIvorn = name.StartsWith("ivo://") ? name : "ivo://" + name;
			return removeSignature ? text : xml;
		}

		public string Sign(string xml)
		{
			string text = xml.TrimEnd();
			string sig = Gpg("--pinentry-mode loopback --passphrase-fd 0 --local-user " + m_KeyID + " --armor --textmode --detach-sign --output -", m_Passphrase, text, null);
			return text + "\n" + c_Target + "\n" + sig.Trim() + "\n?>\n";
		}

		// gpg on the text (and the signature) in temporary files; its output, or an exception with its errors
		private static string Gpg(string args, string input, string text, string sig)
		{
			string txtFile = Path.GetTempFileName(), sigFile = Path.GetTempFileName();
			try
			{
				File.WriteAllText(txtFile, text, new UTF8Encoding(false));
				if (sig != null) File.WriteAllText(sigFile, sig);
				ProcessStartInfo si = new ProcessStartInfo("gpg", "--batch --yes " + args + (sig != null ? " \"" + sigFile + "\"" : "") + " \"" + txtFile + "\"");
				si.UseShellExecute = false;
				si.CreateNoWindow = true;
				si.RedirectStandardInput = true;
				si.RedirectStandardOutput = true;
				si.RedirectStandardError = true;
				using (Process p = Process.Start(si))
				{
					p.StandardInput.WriteLine(input ?? "");
					p.StandardInput.Close();
					string err = "";
					Thread t = new Thread(() => err = p.StandardError.ReadToEnd());
					t.Start();
					string res = p.StandardOutput.ReadToEnd();
					t.Join();
					p.WaitForExit();
					if (p.ExitCode != 0 && sig == null) throw new Exception("gpg failed: " + err.Trim());
					return sig == null ? res : res + err;
				}
			}
			finally
			{
				File.Delete(txtFile);
				File.Delete(sigFile);
			}
		}
	}
}
