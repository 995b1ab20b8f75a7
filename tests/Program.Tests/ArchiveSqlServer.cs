using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Program.Tests
{
    /// <summary>
    /// Stands in for the archive's SQL Server on 127.0.0.1 for 009's tests: it speaks as much TDS as
    /// SqlClient needs to sign in, call stored procedures and run statements in transactions. Every procedure takes four nvarchar
    /// parameters (what DeriveParameters learns); a call is answered with the rows that answer(procedure,
    /// first parameter's value) gives (first row: column names), none when it gives null. A statement
    /// (sp_executesql, its text first) that answer gives null for is answered with the value 1. Each call is recorded, procedure and values.
    /// </summary>
    public sealed class ArchiveSqlServer : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<string, string, string[][]> answer;

        /// <summary>The calls received: the procedure's name (sp_executesql for a statement), then its text values; "commit" and "rollback".</summary>
        public readonly List<string[]> Calls = new List<string[]>();

        public ArchiveSqlServer(Func<string, string, string[][]> answer)
        {
            this.answer = answer;
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>The Server= part of a connection string that reaches this server.</summary>
        public string Server
        {
            get { return "Server=127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port + ";"; }
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    Stream s = client.GetStream();
                    byte[] m;
                    while ((m = Read(s)) != null)
                    {
                        if (m[0] == 0x12) // pre-login: version 11, no encryption
                            Send(s, new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 11, 0, 0, 0, 0, 0, 2 });
                        else if (m[0] == 0x10) // login: the collation, then the login acknowledgement (TDS 7.4)
                            Send(s, new byte[] { 0xE3, 8, 0, 7, 5, 9, 4, 0xD0, 0, 0x34, 0, 0xAD, 0x12, 0, 1, 0x74, 0, 0, 4 }
                                .Concat(Name("Fake")).Concat(new byte[] { 11, 0, 0, 0 }).Concat(Done(0xFD)).ToArray());
                        else if (m[0] == 0x0E) // transaction request: begin (5) gets descriptor 1; commit (7), rollback (8) end it (recorded)
                        {
                            byte request = m[1 + BitConverter.ToInt32(m, 1)];
                            if (request != 5)
                                lock (Calls)
                                    Calls.Add(new[] { request == 7 ? "commit" : "rollback" });
                            Send(s, (request == 5 ? new byte[] { 0xE3, 11, 0, 8, 8, 1, 0, 0, 0, 0, 0, 0, 0, 0 }
                                : new byte[] { 0xE3, 11, 0, (byte)(request == 7 ? 9 : 10), 0, 8, 1, 0, 0, 0, 0, 0, 0, 0 })
                                .Concat(Done(0xFD)).ToArray());
                        }
                        else
                            Send(s, Call(m));
                    }
                }
                catch (IOException) { }
            }
        }

        /// <summary>Answers a remote procedure call (message type 3).</summary>
        private byte[] Call(byte[] m)
        {
            int i = 1 + BitConverter.ToInt32(m, 1); // past the headers
            int nameLength = BitConverter.ToUInt16(m, i);
            string proc = nameLength == 0xFFFF ? "sp_executesql" : Encoding.Unicode.GetString(m, i + 2, nameLength * 2);
            i += nameLength == 0xFFFF ? 4 : 2 + nameLength * 2;
            if (proc.Contains("sp_procedure_params_100_managed"))
                return Rows(new[] { new[] { "PARAMETER_NAME", "MANAGED_DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "PARAMETER_TYPE" } }
                    .Concat(Enumerable.Range(1, 4).Select(n => new[] { "@p" + n, "12", "4000", "1" })).ToArray(), 0, 2, 4, 2);
            List<string> values = new List<string> { proc };
            // the text values in front (a statement's text and its parameters' declaration)
            for (i += 2; i < m.Length && m[i + m[i] * 2 + 2] == 0xE7; )
            {
                i += m[i] * 2 + 3; // name, status, type
                bool plp = BitConverter.ToUInt16(m, i) == 0xFFFF;
                i += 7; // maximum length, collation
                long length = plp ? BitConverter.ToInt64(m, i) : BitConverter.ToUInt16(m, i);
                i += plp ? 8 : 2;
                if (length == -1 || (!plp && length == 0xFFFF))
                {
                    values.Add(null);
                    continue;
                }
                i += plp ? 4 : 0; // one chunk
                values.Add(Encoding.Unicode.GetString(m, i, (int)length));
                i += (int)length + (plp ? 4 : 0);
            }
            lock (Calls)
                Calls.Add(values.ToArray());
            string[][] rows = answer(proc, values.ElementAtOrDefault(1)) ?? (proc == "sp_executesql" ? new[] { new[] { "" }, new[] { "1" } } : null);
            return rows == null ? new byte[] { 0x79, 0, 0, 0, 0 }.Concat(Done(0xFE)).ToArray() : Rows(rows);
        }

        /// <summary>A result set (first row: column names; nvarchar, or integers of the sizes given), then the procedure's end.</summary>
        private static byte[] Rows(string[][] rows, params int[] sizes)
        {
            Func<int, int> size = c => c < sizes.Length ? sizes[c] : 0;
            List<byte> b = new List<byte> { 0x81, (byte)rows[0].Length, 0 };
            for (int c = 0; c < rows[0].Length; c++)
                b.AddRange(new byte[] { 0, 0, 0, 0, 1, 0 }.Concat(size(c) == 0 ? new byte[] { 0xE7, 0x40, 0x1F, 9, 4, 0xD0, 0, 0x34 }
                    : new byte[] { 0x26, (byte)size(c) }).Concat(Name(rows[0][c])));
            foreach (string[] row in rows.Skip(1))
            {
                b.Add(0xD1);
                for (int c = 0; c < row.Length; c++)
                {
                    byte[] text = Encoding.Unicode.GetBytes(row[c] ?? "");
                    if (size(c) != 0)
                        b.AddRange(new[] { (byte)size(c) }.Concat(BitConverter.GetBytes(long.Parse(row[c])).Take(size(c))));
                    else
                        b.AddRange(row[c] == null ? new byte[] { 0xFF, 0xFF } : BitConverter.GetBytes((ushort)text.Length).Concat(text));
                }
            }
            return b.Concat(Done(0xFF)).Concat(new byte[] { 0x79, 0, 0, 0, 0 }).Concat(Done(0xFE)).ToArray();
        }

        private static byte[] Name(string name)
        {
            return new[] { (byte)name.Length }.Concat(Encoding.Unicode.GetBytes(name)).ToArray();
        }

        private static byte[] Done(byte token)
        {
            return new byte[] { token, 0x10, 0, 0, 0 }.Concat(new byte[8]).ToArray();
        }

        /// <summary>One message (its packets joined): the type, then the data.</summary>
        private static byte[] Read(Stream s)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                if (!Fill(s, header))
                    return null;
                byte[] data = new byte[(header[2] << 8 | header[3]) - 8];
                Fill(s, data);
                if (message.Length == 0)
                    message.WriteByte(header[0]);
                message.Write(data, 0, data.Length);
            }
            while ((header[1] & 1) == 0);
            return message.ToArray();
        }

        private static bool Fill(Stream s, byte[] buffer)
        {
            for (int o = 0, n; o < buffer.Length; o += n)
                if ((n = s.Read(buffer, o, buffer.Length - o)) <= 0)
                    return false;
            return true;
        }

        private static void Send(Stream s, byte[] data)
        {
            byte[] header = { 4, 1, (byte)((data.Length + 8) >> 8), (byte)(data.Length + 8), 0, 0, 1, 0 };
            s.Write(header.Concat(data).ToArray(), 0, data.Length + 8);
        }
    }
}
