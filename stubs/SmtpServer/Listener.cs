// A small replacement for the SMTP server that SendEmailDLL sends through: it listens on
// 127.0.0.1, takes each message (HELO/EHLO, MAIL FROM, RCPT TO, DATA, QUIT; no authentication is
// offered, so clients send without it) and keeps it, and saves it as an .eml file when a folder is
// given. Run: mono SmtpServer.exe [port] [folder].
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServer
{
    public class Message
    {
        public string From;
        public List<string> Recipients = new List<string>();
        public string Data;
    }

    public class Listener
    {
        private readonly TcpListener listener;
        private readonly string folder;
        public readonly List<Message> Messages = new List<Message>();

        public Listener(int port, string folder)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.folder = folder;
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        /// <summary>Waits until count messages have arrived or the timeout passes.</summary>
        public bool WaitFor(int count, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                lock (Messages)
                    if (Messages.Count >= count) return true;
                Thread.Sleep(50);
            }
            return false;
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                writer.WriteLine("220 localhost SMTP ready");
                Message message = new Message();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Commands are matched on their first four letters only, so "MAILX" counts as
                    // MAIL. EHLO lists no extensions, so STARTTLS and AUTH get 502.
                    string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    if (command == "EHLO" || command == "HELO")
                        writer.WriteLine("250 localhost");
                    else if (command == "MAIL")
                    {
                        message = new Message { From = Address(line) };
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "RCPT")
                    {
                        message.Recipients.Add(Address(line));
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "DATA")
                    {
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder data = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                            data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                        message.Data = data.ToString();
                        Keep(message);
                        writer.WriteLine("250 OK queued");
                    }
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    else if (command == "RSET" || command == "NOOP")
                        writer.WriteLine("250 OK");
                    else
                        writer.WriteLine("502 Command not implemented");
                }
            }
        }

        private void Keep(Message message)
        {
            lock (Messages)
            {
                Messages.Add(message);
                if (folder != null)
                {
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Messages.Count + ".eml"), message.Data);
                }
            }
            Console.WriteLine("mail from " + message.From + " to " + string.Join(", ", message.Recipients));
        }

        private static string Address(string line)
        {
            int start = line.IndexOf('<'), end = line.IndexOf('>');
            return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 2525;
            Listener server = new Listener(port, args.Length > 1 ? args[1] : "mail");
            server.Start();
            Console.WriteLine("SMTP replacement listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
