// Stand-ins for the serial devices the tool DLL talks to, each on a pseudo-terminal whose path
// (/dev/pts/N) is given to the code as the port name: the customer pole display (9600 8N1, two
// rows of 20 characters; 0x0C clears it), which shows what it receives, and the scale, which
// answers "w" with the weight on its pan.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace ToolServers
{
    /// <summary>
    /// Start opens a pseudo-terminal pair, keeps the slave end open in raw mode and starts a
    /// background thread that reads the master end. Each chunk read is copied and passed to the
    /// subclass's Received while the object's lock is held, the same lock that
    /// CustomerDisplay.Lines takes. Subclasses reply through Send, which writes to the master end.
    /// Stop sets the stopped flag and closes both ends, so the reading thread returns after its
    /// next empty or failed read.
    /// </summary>
    public abstract class SerialDevice
    {
        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, IntPtr termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int actions, IntPtr termios);
        [DllImport("libc")] private static extern void cfmakeraw(IntPtr termios);

        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private int master = -1, slave = -1;
        private volatile bool stopped;

        /// <summary>The port name to give the code: the pseudo-terminal's device path.</summary>
        public string PortName { get; private set; }

        public void Start()
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("no pseudo-terminal: errno " + Marshal.GetLastWin32Error());
            PortName = Marshal.PtrToStringAnsi(ptsname(master));
            // Held open so that the device stays there between the code's opens and closes.
            slave = open(PortName, O_RDWR | O_NOCTTY);
            IntPtr t = Marshal.AllocHGlobal(256);
            if (tcgetattr(slave, t) == 0)
            {
                cfmakeraw(t);
                tcsetattr(slave, 0, t);
            }
            Marshal.FreeHGlobal(t);
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            stopped = true;
            close(slave);
            close(master);
        }

        private void Loop()
        {
            byte[] buf = new byte[1024];
            while (!stopped)
            {
                long n = (long)read(master, buf, (IntPtr)buf.Length);
                if (n <= 0)
                {
                    if (stopped) return;
                    Thread.Sleep(20);
                    continue;
                }
                byte[] data = new byte[n];
                Array.Copy(buf, data, n);
                lock (this) Received(data);
            }
        }

        protected void Send(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            write(master, bytes, (IntPtr)bytes.Length);
        }

        protected abstract void Received(byte[] data);
    }

    /// <summary>The customer pole display: two rows of 20 characters, written left to right.</summary>
    public class CustomerDisplay : SerialDevice
    {
        public const int Width = 20;
        private readonly char[][] rows = { new char[Width], new char[Width] };
        private readonly Decoder decoder = Encoding.UTF8.GetDecoder();
        private int row, col;
        public bool Quiet;

        public CustomerDisplay() { Clear(); }

        public string[] Lines
        {
            get { lock (this) return new[] { new string(rows[0]), new string(rows[1]) }; }
        }

        private void Clear()
        {
            for (int r = 0; r < 2; r++)
                for (int c = 0; c < Width; c++) rows[r][c] = ' ';
            row = col = 0;
        }

        protected override void Received(byte[] data)
        {
            char[] chars = new char[decoder.GetCharCount(data, 0, data.Length)];
            decoder.GetChars(data, 0, data.Length, chars, 0);
            foreach (char ch in chars)
            {
                if (ch == '\x0C') Clear();
                else if (ch == '\r') col = 0;
                else if (ch == '\n') row = (row + 1) % 2;
                else if (ch >= ' ')
                {
                    rows[row][col] = ch;
                    if (++col == Width) { col = 0; row = (row + 1) % 2; }
                }
            }
            if (!Quiet)
            {
                string edge = "+" + new string('-', Width) + "+";
                Console.WriteLine(edge + "\n|" + new string(rows[0]) + "|\n|" + new string(rows[1]) + "|\n" + edge);
            }
        }
    }

    /// <summary>The scale: answers each "w" with the weight on its pan, in kg.</summary>
    public class SerialScale : SerialDevice
    {
        public double Weight;

        public static string Format(double weight)
        {
            return weight.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + " kg\r\n";
        }

        protected override void Received(byte[] data)
        {
            foreach (byte b in data)
                if (b == 'w' || b == 'W')
                {
                    Console.WriteLine("scale: asked for the weight, answered " + Format(Weight).Trim());
                    Send(Format(Weight));
                }
        }
    }
}
