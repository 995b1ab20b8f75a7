// Base of the HTTP replacements in this folder: an HttpListener on 127.0.0.1 (port 0 takes a
// free port) that hands each request to the server's Handle and writes what it returns.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ToolServers
{
    public class Reply
    {
        public int Status = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public string Body = "";

        public Reply(string body, string contentType = "text/plain; charset=utf-8", int status = 200)
        {
            Body = body;
            ContentType = contentType;
            Status = status;
        }
    }

    public abstract class HttpServer
    {
        private HttpListener listener;
        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }
        /// <summary>The data file the server keeps its state in (read at each request, written on change).</summary>
        public string DataFile { get; private set; }

        protected HttpServer(int port, string dataFile)
        {
            Port = port;
            DataFile = Path.GetFullPath(dataFile);
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Start()
        {
            if (Port == 0) Port = FreePort();
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                lock (this)
                    reply = Handle(context.Request, body);
                Console.WriteLine("{0} {1} {2} -> {3}", GetType().Name, context.Request.HttpMethod, context.Request.Url.PathAndQuery, reply.Status);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                reply = new Reply(ex.Message, status: 500);
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.OutputStream.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }

        protected abstract Reply Handle(HttpListenerRequest request, string body);
    }
}
