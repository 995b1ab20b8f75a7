/*
 * Collects point-of-sale helper operations behind one class that implements IPelvalixTools:
 * hashing and salts, flag files for update and shutdown state, starting and killing processes, a
 * serial customer display, web-service, HTTP, FTP and CRM calls, Pervasive database setup, Word
 * template printing, and showing signature images stored in SQL Server. Most public methods return
 * a ParamStruct whose success flag tells whether the step ran, with exception text in status or
 * valueStr on failure, and many also show a message box. The three lists filled by AddUserConfig,
 * AddUsersAccess and AddPosstatConfig persist across calls and are serialized by CallCashier, so
 * the Add calls must come first. ExecMethod dispatches a few private operations by name, and the
 * UpdateValue methods fill numbered slots of a ParamStructCommon one at a time.
 */
namespace CyteRo
{
    using DashBoardDLL;
    using Hasp;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using PosOnlineWinService;
    using SendEmailDLL;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Ports;
    using System.Management;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Reflection;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Text;
    using System.Threading;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using WebSocket4Net;
    using ZXing;
    using ZXing.Common;
    using ZXing.QrCode;
    using ZXing.QrCode.Internal;
    using ZXing.Rendering;
    using Font = System.Drawing.Font;
    using Process = System.Diagnostics.Process;

    /// <summary>
    /// Apart from the lists used by CallCashier, each method builds its own streams, ports,
    /// connections and requests, so calls do not depend on one another's order.
    /// </summary>
    public class PelvalixTools : IPelvalixTools
    {
        #region Methods

        /// <summary>
        /// Win32 shlwapi import: returns true for UNC paths and for paths on drive letters mapped
        /// to network shares. IsNetworkPath wraps it.
        /// </summary>
        [DllImport("shlwapi.dll", EntryPoint = "PathIsNetworkPath")]
        private static extern bool PathIsNetworkPath(string path);

        /// <summary>
        /// Hashes the UTF-16 little-endian bytes of text with SHA-256 and returns the digest as 64
        /// lowercase hex characters in valueStr. The same text encoded another way would give a
        /// different hash, so stored hashes depend on Encoding.Unicode. A null text throws inside
        /// the try, which gives success false with the exception text in valueStr.
        /// </summary>
        public ParamStruct GetHashSHA256(string text)
        {
            try
            {
                // Encoding.Unicode uses two bytes per character, so "ab" becomes the four bytes 61
                // 00 62 00 before hashing.
                byte[] bytes = Encoding.Unicode.GetBytes(text);
                SHA256Managed hashstring = new SHA256Managed();
                byte[] hash = hashstring.ComputeHash(bytes);
                string hashString = string.Empty;
                foreach (byte x in hash)
                {
                    // The x2 format pads each byte to two lowercase hex digits, so 0x0A becomes
                    // "0a" and the 32-byte digest becomes exactly 64 characters.
                    hashString += String.Format("{0:x2}", x);
                }

                return new ParamStruct
                {
                    success = true,
                    valueStr = hashString,
                };
            }
            catch (Exception ex)
            {
                return new ParamStruct
                {
                    success = false,
                    valueStr = ex.ToString(),
                };
            }
        }

        /// <summary>
        /// Returns 32 random bytes from the cryptographic generator as a Base64 string in valueStr.
        /// On failure it shows the exception in a message box and also returns it in valueStr with
        /// success false.
        /// </summary>
        public ParamStruct GetNewSalut()
        {
            try
            {
                string s;
                RNGCryptoServiceProvider cryptRNG = new RNGCryptoServiceProvider();
                int length = 32;
                byte[] tokenBuffer = new byte[length];
                // GetNonZeroBytes fills every position with a value from 1 to 255, so the buffer
                // never contains a zero byte.
                cryptRNG.GetNonZeroBytes(tokenBuffer);
                // 32 bytes make ten full 3-byte groups plus one 2-byte group, so the string is
                // always 44 characters ending in a single '='.
                s = Convert.ToBase64String(tokenBuffer);
                return new ParamStruct
                {
                    success = true,
                    valueStr = s,
                };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    valueStr = ex.ToString(),
                };
            }
        }

        /// <summary>
        /// Appends a timestamp, the message and a separator line to PelvalixIntegDllLog.log in the
        /// start folder. FileShare.ReadWrite allows other handles on the file to stay open while
        /// this one writes.
        /// </summary>
        private void LogInfo(string msg)
        {
            // FileMode.Append creates the log file when it does not exist yet and places every
            // write at its end.
            FileStream stream1 = new FileStream(Application.StartupPath + "\\PelvalixIntegDllLog.log", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            StreamWriter streamWriter1 = new StreamWriter((Stream)stream1);
            streamWriter1.WriteLine(DateTime.Now.ToString());
            streamWriter1.WriteLine(msg);
            streamWriter1.WriteLine("-----------------------------");
            streamWriter1.Close();
            stream1.Close();
        }

        /// <summary>
        /// Reports whether UpdateStatus.dll in the start folder, read as text, has
        /// "UpdateInProgress" as its first line. valueInt is 1 only for an exact, case-sensitive
        /// match with no trimming, otherwise 0. Errors are written to the log with LogInfo and
        /// returned in status with success false.
        /// </summary>
        public ParamStruct IsUpdateInProgress()
        {
            try
            {
                int returnVal = 0;
                string filepath = Application.StartupPath + "\\UpdateStatus.dll";
                // OpenOrCreate creates an empty file when none exists; ReadLine then returns null
                // and the result is 0.
                FileStream stream = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
                StreamReader filestream = new StreamReader(stream);
                string line = filestream.ReadLine();
                if (line == "UpdateInProgress")
                    returnVal = 1;
                filestream.Close();
                stream.Close();
                return new ParamStruct
                {
                    success = true,
                    valueInt = returnVal,
                };
            }
            catch (Exception ex)
            {
                LogInfo(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    status = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Scans filepath line by line and sets valueInt to 1 at the first line that is exactly
        /// "shutdown", otherwise 0. A missing file is created empty and yields 0.
        /// ResetMyShutdownStatusToNormal empties the same file so that later calls return 0.
        /// </summary>
        public ParamStruct ShouldIShutdown(string filepath)
        {
            try
            {
                int returnVal = 0;
                FileStream stream = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
                StreamReader filestream = new StreamReader(stream);
                // The loop stops at the first match, so lines after "shutdown" are never read.
                while (!filestream.EndOfStream)
                {
                    string line = filestream.ReadLine();
                    if (line == "shutdown")
                    {
                        returnVal = 1;
                        break;
                    }
                }

                filestream.Close();
                stream.Close();
                return new ParamStruct
                {
                    success = true,
                    valueInt = returnVal,
                };
            }
            catch (Exception ex)
            {
                LogInfo(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    status = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Ensures the ActiveUsers folder exists under the start folder, then truncates filepath to
        /// zero length. The folder created does not depend on filepath, so a path in another
        /// missing folder throws DirectoryNotFoundException, which is logged and returned with
        /// success false.
        /// </summary>
        public ParamStruct ResetMyShutdownStatusToNormal(string filepath)
        {
            try
            {
                string dirpath = Application.StartupPath;
                dirpath += @"\ActiveUsers";
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // FileMode.Create replaces any existing content, so a "shutdown" line written
                // earlier is removed.
                FileStream stream2 = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                StreamWriter filestream1 = new StreamWriter((Stream)stream2);
                filestream1.Write("");
                filestream1.Close();
                stream2.Close();
                return new ParamStruct
                {
                    success = true,
                };
            }
            catch (Exception ex)
            {
                LogInfo(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    status = ex.ToString()
                };
            }
        }

        /// <summary>
        /// When ActiveUsers\UpdateStatus.dll exists, copies its second line into filepath,
        /// replacing what was there. The first line is read only to skip it. If the status file has
        /// a single line, nextline is null and the written file holds only a line break. When the
        /// status file is absent, nothing is written and success is still true.
        /// </summary>
        public ParamStruct MakeHeartbeatAsAnactiveUser(string filepath)
        {
            try
            {
                string dirpath = Application.StartupPath;
                dirpath += @"\ActiveUsers";
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }

                // This status file sits inside ActiveUsers and is a different file from the
                // UpdateStatus.dll in the start folder that IsUpdateInProgress reads.
                dirpath = Application.StartupPath + @"\ActiveUsers\UpdateStatus.dll";
                if (File.Exists(dirpath))
                {
                    FileStream stream1 = new FileStream(dirpath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    StreamReader reader = new StreamReader(stream1);
                    string line = reader.ReadLine();
                    string nextline = reader.ReadLine();
                    reader.Close();
                    stream1.Close();

                    FileStream stream2 = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                    StreamWriter writer = new StreamWriter((Stream)stream2);
                    writer.WriteLine(nextline);
                    writer.Close();
                    stream2.Close();
                }

                return new ParamStruct
                {
                    success = true,
                };
            }
            catch (Exception ex)
            {
                LogInfo(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    status = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Puts the command line on the clipboard and starts processPath with args without waiting
        /// for it to exit. Clipboard access needs an STA thread and throws otherwise; that error is
        /// caught, shown in a message box and returned in status.
        /// </summary>
        public ParamStruct RunAnotherProcess(string processPath, string args)
        {
            try
            {
                Clipboard.SetText(processPath + " " + args);
                ProcessStartInfo processInfo = new ProcessStartInfo(@processPath, args);
                processInfo.RedirectStandardOutput = false;
                // With UseShellExecute false the path is run directly, so it must name an
                // executable rather than a document or URL.
                processInfo.UseShellExecute = false;
                Process.Start(processInfo);
                return new ParamStruct
                {
                    success = true,
                };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    status = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Runs one of the private operations by name. KillProcess reads valueStr and CallExe reads
        /// valueStr0 from param. GetDateFromNet and CallExe return their own result. KillProcess,
        /// an unknown name and any exception all fall through to a new default ParamStructCommon,
        /// and the last two also show a message box.
        /// </summary>
        public ParamStructCommon ExecMethod(string methodName, ParamStructCommon param)
        {
            try
            {
                switch (methodName)
                {
                    case "KillProcess":
                        KillProcess(param.valueStr);
                        break;
                    case "GetDateFromNet":
                        return GetDateFromNet();
                    case "CallExe":
                        return CallExe(param.valueStr0);

                    default:
                        MessageBox.Show("Worng method name:" + methodName);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            return new ParamStructCommon();
        }

        private ParamStructCommon CallExe(string path)
        {
            // The command line is split on single spaces: the shortest leading pieces that name an
            // existing file (else the first piece) are the program and the rest are joined again
            // with single spaces. For "app.exe -a -b" the arguments are "-a -b".
            string[] param = path.Split(new[] { ' ' });
            int exeCount = 1;
            // Example with a space in the path: "C:\My Apps\pos.exe /x" splits into "C:\My",
            // "Apps\pos.exe" and "/x". Here n=1 is not a file and n=2 is, so exeCount is 2 and the
            // arguments are "/x". If no prefix exists, exeCount stays 1.
            for (int n = 1; n <= param.Length; n++)
                if (File.Exists(string.Join(" ", param, 0, n)))
                {
                    exeCount = n;
                    break;
                }
            Process proc = new Process();
            proc.StartInfo.FileName = string.Join(" ", param, 0, exeCount);
            string args = "";
            for (int i = exeCount; i < param.Length; i++)
                args += (i > exeCount ? " " : "") + param[i];
            proc.StartInfo.Arguments = args;
            // Start returns without waiting. Exceptions such as a missing program propagate to
            // ExecMethod's catch.
            proc.Start();
            return new ParamStructCommon
            {

            };
        }

        /// <summary>
        /// JSON shape for the time service reply. Json.NET maps the keys datetime, day_of_year and
        /// abbreviation by property name. Only datetime is read.
        /// </summary>
        class DateTimeFromNet
        {
            public string datetime { get; set; }
            public string day_of_year { get; set; }
            public string abbreviation { get; set; }
        }

        /// <summary>
        /// Fetches the current date from a time web service and returns it in valueStr as
        /// DD-MM-YYYY. The URL is the built-in default unless datetimeurl.txt exists, in which case
        /// the whole file content is used. On any failure success is false and status holds the
        /// exception text.
        /// </summary>
        private ParamStructCommon GetDateFromNet()
        {
            ParamStructCommon ret = new ParamStructCommon
            {
                success = true
            };
            try
            {
                string json = string.Empty;
                string urlAsText = "http://worldtimeapi.org/api/timezone/Asia/Jerusalem";
                // This relative path is resolved against the process working directory, not
                // Application.StartupPath.
                var filePath = "datetimeurl.txt";
                if (File.Exists(filePath))
                {
                    using (StreamReader reader = new StreamReader(filePath))
                    {
                        urlAsText = reader.ReadToEnd();
                    }
                }

                var httpWebRequest = (HttpWebRequest)WebRequest.Create(urlAsText);
                // GetResponse throws a WebException after 3000 ms without a response, which ends
                // in the catch.
                httpWebRequest.Timeout = 3000;
                httpWebRequest.AutomaticDecompression = DecompressionMethods.GZip;

                using (var httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                using (var stream = httpWebResponse.GetResponseStream())
                using (var streamreader = new StreamReader(stream))
                {
                    json = streamreader.ReadToEnd();
                }

                var dateTimeFromNet = JsonConvert.DeserializeObject<DateTimeFromNet>(json);
                // The first 10 characters of datetime are expected to be YYYY-MM-DD. Splitting on
                // '-' and reversing the three parts gives DD-MM-YYYY. A shorter string or a
                // missing datetime throws and is reported as a failure.
                string respDate = dateTimeFromNet.datetime.Substring(0,10);
                var parts = respDate.Split(new[] { '-' });
                respDate = parts[2] + "-" + parts[1] + "-" + parts[0];
                ret.valueStr = respDate;
                return ret;
            }
            catch (Exception ex)
            {
                ret.success = false;
                ret.status = ex.ToString();
                return ret;
            }
        }

        /// <summary>
        /// GetProcessesByName takes the name without its ".exe" extension and returns nothing when
        /// no process matches. If Kill throws, for example for access denied or a process that
        /// already exited, the loop stops and later processes with the same name stay alive.
        /// </summary>
        private void KillProcess(string processName)
        {
            foreach (Process proc in Process.GetProcessesByName(processName))
                proc.Kill();
        }

        /// <summary>
        /// Gives callers a default ParamStructCommon to fill through the UpdateValue methods before
        /// passing it to ExecMethod.
        /// </summary>
        public ParamStructCommon GetNewStruct()
        {
            return new ParamStructCommon();
        }

        /// <summary>
        /// Stores str in valueStr0 to valueStr9 according to position and returns p. Positions
        /// outside 0..9 leave p unchanged. Callers should keep the returned value rather than rely
        /// on the argument being changed in place.
        /// </summary>
        public ParamStructCommon UpdateValueStr(ParamStructCommon p, int position, string str)
        {
            switch (position)
            {
                case 0:
                    p.valueStr0 = str;
                    break;
                case 1:
                    p.valueStr1 = str;
                    break;
                case 2:
                    p.valueStr2 = str;
                    break;
                case 3:
                    p.valueStr3 = str;
                    break;
                case 4:
                    p.valueStr4 = str;
                    break;
                case 5:
                    p.valueStr5 = str;
                    break;
                case 6:
                    p.valueStr6 = str;
                    break;
                case 7:
                    p.valueStr7 = str;
                    break;
                case 8:
                    p.valueStr8 = str;
                    break;
                case 9:
                    p.valueStr9 = str;
                    break;
            }

            return p;
        }

        /// <summary>
        /// Same slot scheme for valueInt0 to valueInt9. Positions outside 0..9 return p unchanged.
        /// </summary>
        public ParamStructCommon UpdateValueInt(ParamStructCommon p, int position, int val)
        {
            switch (position)
            {
                case 0:
                    p.valueInt0 = val;
                    break;
                case 1:
                    p.valueInt1 = val;
                    break;
                case 2:
                    p.valueInt2 = val;
                    break;
                case 3:
                    p.valueInt3 = val;
                    break;
                case 4:
                    p.valueInt4 = val;
                    break;
                case 5:
                    p.valueInt5 = val;
                    break;
                case 6:
                    p.valueInt6 = val;
                    break;
                case 7:
                    p.valueInt7 = val;
                    break;
                case 8:
                    p.valueInt8 = val;
                    break;
                case 9:
                    p.valueInt9 = val;
                    break;
            }

            return p;
        }

        /// <summary>
        /// Same slot scheme for valueDbl0 to valueDbl9. Positions outside 0..9 return p unchanged.
        /// </summary>
        public ParamStructCommon UpdateValueDouble(ParamStructCommon p, int position, double val)
        {
            switch (position)
            {
                case 0:
                    p.valueDbl0 = val;
                    break;
                case 1:
                    p.valueDbl1 = val;
                    break;
                case 2:
                    p.valueDbl2 = val;
                    break;
                case 3:
                    p.valueDbl3 = val;
                    break;
                case 4:
                    p.valueDbl4 = val;
                    break;
                case 5:
                    p.valueDbl5 = val;
                    break;
                case 6:
                    p.valueDbl6 = val;
                    break;
                case 7:
                    p.valueDbl7 = val;
                    break;
                case 8:
                    p.valueDbl8 = val;
                    break;
                case 9:
                    p.valueDbl9 = val;
                    break;
            }

            return p;
        }

        /// <summary>
        /// Writes two lines to a customer display on serial port comName at 9600 baud, 8 data bits,
        /// no parity and one stop bit, then closes the port. The port is opened and released on
        /// every call, so no other handle may hold it at the same time. Errors are shown and
        /// returned in status with success false.
        /// </summary>
        public ParamStruct SendToCustomerDisplay(string line1, string line2, string comName, int sleep)
        {
            try
            {
                SerialPort port = new SerialPort();
                port.PortName = comName;
                port.BaudRate = 9600;
                port.Parity = Parity.None;
                port.DataBits = 8;
                port.StopBits = StopBits.One;
                port.Open();
                port.NewLine = "\n";
                // Encoding is UTF-8, so a non-ASCII character takes more than one byte even though
                // the padding below counts characters.
                port.Encoding = Encoding.UTF8;

                // Pads each line with spaces to 20 characters so line2 starts at character 21 of
                // the stream. For example, "Total" gets 15 spaces. Longer lines are not cut, so a
                // 25-character line1 pushes line2 five characters further.
                for (int i = line1.Length; i < 20; i++)
                {
                    line1 += " ";
                }

                for (int i = line2.Length; i < 20; i++)
                {
                    line2 += " ";
                }

                port.Write(line1);
                port.Write(line2);
                // Only sleep equal to 1 pauses 100 ms before the input buffer is discarded and the
                // port is closed; any other value closes at once.
                if (sleep == 1)
                    Thread.Sleep(100);
                port.DiscardInBuffer();
                port.BaseStream.Flush();
                port.BaseStream.Dispose();
                port.Close();
                port.Dispose();
                return new ParamStruct
                {
                    success = true
                };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return new ParamStruct
                {
                    success = false,
                    status = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Sends the single byte 0x0C on comName, closes the port, then writes line1 and line2
        /// through SendToCustomerDisplay with no pause. The port has to be closed before that call
        /// because SendToCustomerDisplay opens the same port itself. Its result is not checked, so
        /// this method's success reflects only the first write.
        /// </summary>
        public ParamStruct ClearCustomerDisplay(string line1, string line2, string comName)
        {
            try
            {
                SerialPort port = new SerialPort();
                port.PortName = comName;
                port.BaudRate = 9600;
                port.Parity = Parity.None;
                port.DataBits = 8;
                port.StopBits = StopBits.One;
                port.Open();
                byte[] customerDisplayCommand = { 0x0C };
                port.Write(customerDisplayCommand, 0, 1);
                port.DiscardInBuffer();
                port.BaseStream.Flush();
                port.BaseStream.Dispose();
                port.Close();
                port.Dispose();
                SendToCustomerDisplay(line1, line2, comName, 0);
                return new ParamStruct
                {
                    success = true
                };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return new ParamStruct
                {
                    success = false,
                    status = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Asks PosService for the voucher total of customerCode between fromDate and toDate,
        /// passed through as given, and returns it as text. double.ToString uses the current
        /// culture, so 1234.5 can come back as "1234,5" on some machines.
        /// </summary>
        public ParamStruct GetCustomerTotalTransactions(string customerCode, string fromDate, string toDate)
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                PosService ws = new PosService();
                double total = ws.GetVouchersSumForCustomer(customerCode, fromDate, toDate);
                ret.success = true;
                ret.valueStr = total.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                ret.success = false;
                ret.status = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Returns the stock quantity for StockID from PosService as text in valueStr. It uses the
        /// same culture-dependent formatting and the same message-box-and-status failure path as
        /// the method above.
        /// </summary>
        public ParamStruct GetStockQnty(string StockID)
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                PosService ws = new PosService();
                ret.valueStr = ws.GetStockQnty(StockID).ToString();
                ret.success = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                ret.success = false;
                ret.status = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Constructs PinPadDLL.Startup and returns a default ParamStruct. There is no try, so an
        /// exception from the constructor reaches the caller.
        /// </summary>
        public ParamStruct GetMachineTypes()
        {
            ParamStruct ret = new ParamStruct();
            PinPadDLL.Startup ws = new PinPadDLL.Startup();
            ws.GetType();
            return ret;
        }

        /// <summary>
        /// Forwards every argument to DashBoardDLL.Startup.StartApp. An exception is shown in a
        /// message box and returned in status with success false.
        /// </summary>
        public ParamStruct CallDashboard(string Progpath, int appCode, int dashboardId, string ServerName, string DBName, string UserName, string Password)
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                DashBoardDLL.Startup.StartApp(Progpath, appCode, dashboardId, ServerName, DBName, UserName, Password);
                ret.success = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                ret.success = false;
                ret.status = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Serializes the user option, access and station lists to JSON arrays and passes them with
        /// the other arguments to CashierDLL.Startup.StartApp. Empty lists serialize as "[]". The
        /// lists are not cleared afterwards, so another round of Add calls on the same instance
        /// adds to the earlier entries.
        /// </summary>
        public ParamStruct CallCashier(string ServerName, string DBName, string Progpath, int Modules, int Modules2, int Modules3, string HaspId, string Serial_code)
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                string json_user = JsonConvert.SerializeObject(_user);
                string json_access = JsonConvert.SerializeObject(_access);
                string json_posstat = JsonConvert.SerializeObject(_posstat);
                CashierDLL.Startup.StartApp(ServerName, DBName, Progpath, Modules, json_user, json_access, json_posstat, HaspId, Serial_code);
                ret.success = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                ret.success = false;
                ret.status = ex.ToString();
            }

            return ret;
        }

        private string usersJson = "";
        /// <summary>
        /// Together with the next two lists, collects entries from the Add methods below in call
        /// order for CallCashier. Duplicates are kept and nothing here removes entries.
        /// </summary>
        private List<UserConfig> _user = new List<UserConfig>();
        private List<UsersAccess> _access = new List<UsersAccess>();
        private List<PosStation> _posstat = new List<PosStation>();

        /// <summary>
        /// Appends one user option entry to _user. The same user and option can appear more than
        /// once.
        /// </summary>
        public void AddUserConfig(int _UserId, int _Option, string _Value)
        {
            _user.Add(new UserConfig
            {
                UserId = _UserId,
                Option = _Option,
                Value = _Value,
            });
        }

        /// <summary>
        /// Appends one access entry to _access. Duplicates are kept.
        /// </summary>
        public void AddUsersAccess(int _UserId, int _Access, int _Value)
        {
            _access.Add(new UsersAccess
            {
                UserId = _UserId,
                Access = _Access,
                Value = _Value,
            });
        }

        /// <summary>
        /// Appends one station entry to _posstat with all nine values copied as given.
        /// </summary>
        public void AddPosstatConfig(long _Pos, long _Dungle, string _Name, string _DataPath, string _DataBase, string _ServerName, long _User1, long _User2, string _ComputerName)
        {
            _posstat.Add(new PosStation
            {
                Pos = _Pos,
                Dungle = _Dungle,
                Name = _Name,
                DataPath = _DataPath,
                DataBase = _DataBase,
                ServerName = _ServerName,
                User1 = _User1,
                User2 = _User2,
                ComputerName = _ComputerName
            });
        }

        /// <summary>
        /// Sends a GET to Link and treats a reply whose trimmed text starts with "1001" as success.
        /// Any other reply is shown in a message box and mapped to a message in valueStr.
        /// Non-success HTTP statuses throw a WebException, which gives success false with the
        /// exception text in status.
        /// </summary>
        public ParamStruct SendSMS(string Link)
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                WebRequest request = WebRequest.Create(Link);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream dataStream = response.GetResponseStream();
                StreamReader Streamreader = new StreamReader(dataStream);
                string responseFromServer = Streamreader.ReadToEnd();
                if (responseFromServer.Trim().StartsWith("1001"))
                {
                    ret.success = true;
                }
                else
                {
                    ret.success = false;
                    // The untrimmed reply is looked up, so "1000" followed by a line break matches
                    // no code and valueStr becomes "".
                    ret.valueStr = GetReponsesFromID(responseFromServer);
                    MessageBox.Show(responseFromServer);
                }
                dataStream.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                ret.success = false;
                ret.status = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Sends a GET to Link and returns the raw reply body in valueStr with success true,
        /// without interpreting it.
        /// </summary>
        public ParamStruct CheckSMSBalance(string Link)
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                WebRequest request = WebRequest.Create(Link);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream dataStream = response.GetResponseStream();
                StreamReader Streamreader = new StreamReader(dataStream);
                ret.success = true;
                ret.valueStr = Streamreader.ReadToEnd();
                dataStream.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                ret.success = false;
                ret.status = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Maps the exact reply codes 1000, 2000, 3000, 4000, 5000, 6000 and 15000 to fixed
        /// messages. Any other text, including a code with surrounding whitespace, returns "".
        /// </summary>
        private string GetReponsesFromID(string responseFromServer)
        {
            string retVal = "";
            switch (responseFromServer)
            {
                case "1000":
                    retVal = "لا يوجد رصيد كافي";
                    break;
                case "2000":
                    retVal = "خطأ في عملية التفويض";
                    break;
                case "3000":
                    retVal = "خطأ في نوع المسج";
                    break;
                case "4000":
                    retVal = "أحد المدخلات المطلوبة غير موجود";
                    break;
                case "5000":
                    retVal = "رقم المحمول غير مدعوم" ;
                    break;
                case "6000":
                    retVal = "اسم المرسل غير معرف على الحساب" ;
                    break;
                case "15000":
                    retVal = "خيار تفعيل HTTPAPI غير مفعل يرجى تفعيله من خلال sms.example/portal" ;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Opens a DTOLib session to a fixed server, shows the database count and each database's
        /// data path, and tries to open each one, showing a message only on success. A failed
        /// connection is logged with Utility.WriteLog and returns success false. On the other path
        /// the returned struct keeps its default values.
        /// </summary>
        public ParamStruct DTOToServer()
        {
            ParamStruct ret = new ParamStruct();

            DTOLib.DtoSession DtoSession = new DTOLib.DtoSession();
            DTOLib.dtoResult lRetCode = DtoSession.Connect("192.168.0.133", "dbadmin", "<password>");

            if (lRetCode != DTOLib.dtoResult.Dto_Success)
            {
                Utility.WriteLog("Cannot connect To DataBase");
                ret.success = false;
                return ret;
            }

            int DatabaseCount = DtoSession.Databases.Count;
            DTOLib.DtoDatabase DB = new DTOLib.DtoDatabase();
            MessageBox.Show("DBs Count=" + DatabaseCount);
            DTOLib.DtoDictionary Dict = new DTOLib.DtoDictionary();
            DTOLib.DtoTable MyTable = new DTOLib.DtoTable();
            // The Databases collection is indexed from 1, so the loop runs from 1 through Count
            // inclusive.
            for (int i = 1; i <= DatabaseCount; i++)
            {
                DB = DtoSession.Databases[i];
                string DataPath = DB.DataPath;
                MessageBox.Show(DataPath);
                DTOLib.dtoResult lWin32ErrorCode = DB.Open("Pelvalix", "<password>");
                if (lWin32ErrorCode == DTOLib.dtoResult.Dto_Success)
                {
                    MessageBox.Show("Connected Successfully");
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns valueInt 1 when the Pervasive router's "Use IDS" registry setting is exactly
        /// "yes" in lowercase, otherwise 0. A missing key gives 0. A missing value makes ToString
        /// throw, and that is caught as 0. success is never set, so callers read only valueInt.
        /// </summary>
        public ParamStruct UseIDSPervasive()
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                // RegistryView.Registry64 reads the 64-bit hive even from a 32-bit process, so the
                // key is not redirected under WOW6432Node.
                using (RegistryKey root = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey key = root.OpenSubKey("SOFTWARE\\Pervasive Software\\Microkernel Router\\Version 13\\Settings", false))
                {
                    if (key != null)
                    {
                        string val = (key.GetValue("Use IDS")).ToString();
                        if (val == "yes")
                        {
                            ret.valueInt = 1;
                        }
                        else
                        {
                            ret.valueInt = 0;
                        }
                    }
                    else
                    {
                        ret.valueInt = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                ret.valueInt = 0;
            }
            return ret;
        }

        /// <summary>
        /// Registers a Pervasive database named DatabaseName with Datapath as both its data and DDF
        /// folder through a local DTOLib session. Unless the name contains "DS", it also writes an
        /// ODBC data source for it in the registry. Connection and add failures are logged with the
        /// DTO result code and return success false.
        /// </summary>
        public ParamStruct createPervasiveDSN(string DatabaseName, string Datapath)
        {
            ParamStruct ret = new ParamStruct();

            DTOLib.DtoSession DtoSession = new DTOLib.DtoSession();
            DTOLib.dtoResult lRetCode = DtoSession.Connect("localhost", "", "");

            if (lRetCode != DTOLib.dtoResult.Dto_Success)
            {
                Utility.WriteLog("Cannot connect To DataBase");
                ret.success = false;
                return ret;
            }
            DTOLib.DtoDatabase DB = new DTOLib.DtoDatabase
            {
                Name = DatabaseName,
                DataPath = Datapath,
                DdfPath = Datapath,
                Flags = DTOLib.dtoDbFlags.dtoDbFlagNotApplicable
            };

            lRetCode = DtoSession.Databases.Add(DB);
            int DatabaseCount = DtoSession.Databases.Count;
            if (lRetCode != DTOLib.dtoResult.Dto_Success)
            {
                Utility.WriteLog("Cannot connect To DataBase Reason:" + lRetCode.ToString());
                ret.success = false;
                return ret;
            }

            //if database is ids then No need for ODBC
            if (DatabaseName.Contains("DS"))
            {
                ret.success = true;
                return ret;
            }

            // if Database is not IDS then ODBC must be created
            string ODBC_Settings_PATH = @"SOFTWARE\WOW6432Node\ODBC\ODBC.INI\";
            string ODBC_Driver_PATH = @"SOFTWARE\WOW6432Node\ODBC\ODBCINST.INI\";
            string DatabaseDriver = @"Pervasive ODBC Engine Interface";
            // CreateSubKey opens the key or creates it empty, and it needs write access to HKLM.
            // It sits outside the try, so an access error propagates to the caller.
            RegistryKey DriverRegistryKey = Registry.LocalMachine.CreateSubKey(ODBC_Driver_PATH + DatabaseDriver);

            if (DriverRegistryKey != null)
            {
                try
                {
                    // If the driver key has no Driver value, ToString throws. The catch shows the
                    // error and returns success false after the database has already been added.
                    string DriverPath = DriverRegistryKey.GetValue("Driver").ToString();
                    RegistryKey ODBCRegistryKey = Registry.LocalMachine.CreateSubKey(ODBC_Settings_PATH + @"ODBC Data Sources");
                    if (ODBCRegistryKey != null)
                    {
                        // Lists the new data source under ODBC Data Sources as a value named after
                        // the database whose data is the driver name.
                        ODBCRegistryKey.SetValue(DatabaseName, DatabaseDriver);

                        // Creates the data source's own key with DBQ and Description set to the
                        // database name, the driver path read above and OpenMode 0.
                        RegistryKey MyODBCRegistryKey = Registry.LocalMachine.CreateSubKey(ODBC_Settings_PATH + DatabaseName);
                        if (MyODBCRegistryKey != null)
                        {
                            MyODBCRegistryKey.SetValue(@"DBQ", DatabaseName);
                            MyODBCRegistryKey.SetValue(@"Description", DatabaseName);
                            MyODBCRegistryKey.SetValue(@"Driver", DriverPath);
                            MyODBCRegistryKey.SetValue(@"OpenMode", 0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    ret.success = false;
                    return ret;
                }
            }
            Utility.WriteLog("DataBase Added Successfully");
            ret.success = true;
            return ret;
        }

        /// <summary>
        /// Type selects the FTP action on Path + FileName. Plain concatenation means Path must end
        /// with '/'. Type 0 uploads the local file From, 1 downloads into c:\posfiles\FTPFiles, and
        /// 2 deletes the remote file. Any other Type leaves success false. Exceptions return
        /// success false without any message or detail.
        /// </summary>
        public ParamStruct UploadFileToServer(string Path, string FTPUser, string FTPPassword, string FileName, string From, int Type)
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                if (Type == 0)
                {
                    string To = Path;
                    To += FileName;
                    using (WebClient client = new WebClient())
                    {
                        client.Credentials = new NetworkCredential(FTPUser, FTPPassword);
                        client.UploadFile(To, "STOR", From);
                        ret.success = true;
                    }
                }
                else if (Type == 1)
                {
                    FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(Path + FileName);
                    ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                    ftpRequest.Credentials = new NetworkCredential(FTPUser, FTPPassword);
                    ftpRequest.UsePassive = true;
                    ftpRequest.UseBinary = true;
                    ftpRequest.EnableSsl = false;
                    // An existing local copy counts as success, and GetResponse is never called,
                    // so the server is not contacted. A missing c:\posfiles\FTPFiles folder makes
                    // the FileStream throw, which returns success false.
                    if (!File.Exists(@"c:\posfiles\FTPFiles\" + FileName))
                    {
                        FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse();
                        using (Stream ftpStream = response.GetResponseStream())
                        using (Stream fileStream = new FileStream(@"c:\posfiles\FTPFiles\" + FileName, FileMode.CreateNew))
                        {
                            ftpStream.CopyTo(fileStream);
                            ret.success = true;
                        }
                    }
                    else
                        ret.success = true;
                }
                else if (Type == 2)
                {
                    FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(Path + FileName);
                    ftpRequest.Method = WebRequestMethods.Ftp.DeleteFile;
                    ftpRequest.Credentials = new NetworkCredential(FTPUser, FTPPassword);
                    using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                    {
                        ret.success = true;
                    }
                }
            }
            catch (Exception e)
            {
                ret.success = false;
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Uploads textContent as UTF-8 to ftpUrl as a new remote file. Any exception gives success
        /// false with no detail.
        /// </summary>
        public ParamStruct FtpUploadTxt(string textContent, string ftpUrl, string userName, string password)
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpUrl);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(userName, password);
                // ContentLength counts bytes, not characters, so "é" counts as 2. GetBytes writes
                // no byte-order mark, so the file holds exactly these bytes.
                request.ContentLength = Encoding.UTF8.GetByteCount(textContent);
                using (Stream requestStream = request.GetRequestStream())
                {
                    byte[] fileContents = Encoding.UTF8.GetBytes(textContent);
                    requestStream.Write(fileContents, 0, fileContents.Length);
                    requestStream.Close();
                }
                ret.success = true;
            }
            catch (Exception e)
            {
                ret.success = false;
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Compares the remote file's timestamp with the last write time of the local file
        /// PelvalixPath by calendar day only. valueInt is 1 when the days differ, whichever one is
        /// newer, and 0 when they match. Failures are shown and return success false.
        /// </summary>
        public ParamStruct GetPelvalixDateFTP(string ftpUrl, string PelvalixPath, string userName, string password)
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpUrl);
                request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                request.Credentials = new NetworkCredential(userName, password);
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                DateTime lastModified = response.LastModified;
                FileInfo fi = new FileInfo(PelvalixPath);
                DateTime pelvalixLastModified = fi.LastWriteTime;

                //compare YMD only 
                string formattedDtLastModified = lastModified.ToString("dd/MM/yyyy");
                string formattedDtPelvalixLastModified = pelvalixLastModified.ToString("dd/MM/yyyy");

                if (formattedDtLastModified != formattedDtPelvalixLastModified)
                    ret.valueInt = 1;
                else ret.valueInt = 0;
                ret.success = true;

            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                ret.success = false;
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Opens a Word template in a new visible Word instance, replaces each '|'-separated search
        /// word with the replacement at the same index, prints it, optionally to printerName, and
        /// closes it without saving. For example, "A|B" with "x|y" replaces A with x and B with y.
        /// There is no try, so COM errors and a replacement list shorter than the search list throw
        /// to the caller.
        /// </summary>
        public ParamStruct ReplaceWordInMSWord(string filePath, string wordToFind, string wordToReplace, string printerName)
        {
            string[] findArray = wordToFind.Split('|');
            string[] replaceArray = wordToReplace.Split('|');
            Utility.WriteLog("ReplaceWordInMSWord 1 " + wordToFind + " & " + wordToReplace);
            // Path.Combine returns filePath unchanged when it is already absolute; otherwise the
            // file is looked up under the start folder.
            object fileName = System.IO.Path.Combine(Application.StartupPath, filePath);
            Utility.WriteLog("ReplaceWordInMSWord 2");
            Microsoft.Office.Interop.Word.Application MyWordApp = new Microsoft.Office.Interop.Word.Application();

            MyWordApp.Visible = true;

            // WordDoc is the same Application object, not a document. FindAndReplace searches its
            // Selection, which belongs to the active document, so MyDoc must be activated first.
            Microsoft.Office.Interop.Word.Application WordDoc = MyWordApp;
            Utility.WriteLog("ReplaceWordInMSWord 3     fileName:" + fileName?.ToString());
            Microsoft.Office.Interop.Word.Document MyDoc;
            MyDoc = WordDoc.Documents.Open(
              ref fileName,
              ReadOnly: false,
              Visible: true);
            Utility.WriteLog("ReplaceWordInMSWord 4");
            MyDoc.Activate();

            for (int i = 0; i < findArray.Length; i++)
            {
                Utility.WriteLog("ReplaceWordInMSWord 5" + findArray[i] + " & " + replaceArray[i]);
                FindAndReplace(WordDoc, findArray[i], replaceArray[i]);
            }

            Utility.WriteLog("ReplaceWordInMSWord 6");
            // An empty or all-space printerName leaves Word's current printer in place.
            if (printerName.Trim().Length > 0)
                WordDoc.ActivePrinter = printerName;
            Utility.WriteLog("ReplaceWordInMSWord 7");
            // The replacements are not saved into the template file itself, so the placeholders
            // stay for later runs.
            Utility.WriteLog("ReplaceWordInMSWord 8");
            // With every optional argument left as Missing, Word prints the whole document once
            // using its own defaults.
            MyDoc.PrintOut(
                Background: Missing.Value,
                Append: Missing.Value,
                Range: Missing.Value,
                OutputFileName: Missing.Value,
                From: Missing.Value,
                To: Missing.Value,
                Item: Missing.Value,
                Copies: Missing.Value,
                Pages: Missing.Value,
                PageType: Missing.Value,
                PrintToFile: Missing.Value,
                Collate: Missing.Value,
                ActivePrinterMacGX: Missing.Value,
                ManualDuplexPrint: Missing.Value,
                PrintZoomColumn: Missing.Value,
                PrintZoomRow: Missing.Value,
                PrintZoomPaperWidth: Missing.Value,
                PrintZoomPaperHeight: Missing.Value);
            Utility.WriteLog("ReplaceWordInMSWord 9");
            // MyDoc is closed, but MyWordApp is not quit here, so the visible Word instance
            // remains open after the call.
            MyDoc.Close(Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges, Missing.Value, Missing.Value);
            Utility.WriteLog("ReplaceWordInMSWord 10");
            return new ParamStruct();
        }

        /// <summary>
        /// Runs Word's Find.Execute on the current selection with positional arguments. Their order
        /// is Word's fixed parameter order, so moving one changes its meaning. Matching is
        /// whole-word and case-insensitive with no wildcards. Wrap 1 is wdFindContinue, so the
        /// search continues past the end of the selection. Replace 2 is wdReplaceAll, so every
        /// match is replaced in one call.
        /// </summary>
        private void FindAndReplace(Microsoft.Office.Interop.Word.Application doc, object findText,
            object replaceWithText)
        {
            object matchCase = false;
            object matchWholeWord = true;
            object matchWildCards = false;
            object matchSoundsLike = false;
            object matchAllWordForms = false;
            object forward = true;
            object format = false;
            object matchKashida = false;
            object matchDiacritics = false;
            object matchAlefHamza = false;
            object matchControl = false;
            object replaceAll = 2;
            object wrdN = 1;

            doc.Selection.Find.Execute(findText, matchCase, matchWholeWord,
                matchWildCards, matchSoundsLike, matchAllWordForms, forward, wrdN, format,
                replaceWithText, replaceAll, matchKashida, matchDiacritics, matchAlefHamza, matchControl);
        }

        /// <summary>
        /// Blocks the calling thread for ten seconds.
        /// </summary>
        private void Waitttt()
        {
            Thread.Sleep(10000); //1 second = 1000
        }

        /// <summary>
        /// Loads the image_type 1 reading image for a counter, year and month from CounterImages
        /// over SQL Server authentication and shows it in a non-modal frmShowSignature window. It
        /// says so when no row matches. The query text comes back in valueStr.
        /// </summary>
        public ParamStruct ShowCounterReadingImage(string server, string dbName, string username, string password, int counterType, string counterCode, int year, int month)
        {
            try
            {
                string connString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", server, dbName, username, password);
                SqlConnection conn = new SqlConnection(connString);
                conn.Open();
                // The integer values are formatted into the SQL, so they can only contain digits
                // and a sign. The code is passed as a parameter, trimmed on both ends, and
                // compared with the stored code after its leading spaces are removed.
                string query = string.Format("Select reading_image from CounterImages where image_type=1 and counter_type={0} and ltrim(code)=@code and year={1} and month={2}", counterType, year, month);
                SqlCommand command = new SqlCommand(query, conn);
                command.Parameters.AddWithValue("@code", counterCode.Trim());
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                command.ExecuteNonQuery();
                Utility.WriteLog(query);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    Utility.WriteLog("ok");
                    byte[] bytes = new byte[0];
                    // Only the first matching row is used. A NULL image fails the byte[] cast and
                    // ends in the catch.
                    bytes = (byte[])ds.Tables[0].Rows[0]["reading_image"];
                    var ms = new MemoryStream(bytes);
                    // The window title joins code, year and month with '-', so month 3 appears as
                    // "-3" rather than "-03".
                    frmShowSignature frm = new frmShowSignature(ms, counterCode + "-" + year.ToString() + "-" + month.ToString());
                    frm.Show();
                }
                else
                    MessageBox.Show("no image to dispaly");
                conn.Close();
                return new ParamStruct
                {
                    success = true,
                    valueStr = query
                };

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    valueStr = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Same lookup as ShowCounterReadingImage but for image_type 2. When no row matches it
        /// shows nothing, and success is true with no valueStr.
        /// </summary>
        public ParamStruct ShowCounterReadingSignatureImage(string server, string dbName, string username, string password, int counterType, string counterCode, int year, int month)
        {
            try
            {
                string connString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", server, dbName, username, password);
                SqlConnection conn = new SqlConnection(connString);
                conn.Open();
                string query = string.Format("Select reading_image from CounterImages where image_type=2 and counter_type={0} and ltrim(code)=@code and year={1} and month={2}", counterType, year, month);
                SqlCommand command = new SqlCommand(query, conn);
                command.Parameters.AddWithValue("@code", counterCode.Trim());
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                command.ExecuteNonQuery();
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    byte[] bytes = new byte[0];
                    bytes = (byte[])ds.Tables[0].Rows[0]["reading_image"];
                    var ms = new MemoryStream(bytes);
                    frmShowSignature frm = new frmShowSignature(ms, counterCode + "-" + year.ToString() + "-" + month.ToString());
                    frm.Show();
                }
                conn.Close();
                return new ParamStruct
                {
                    success = true
                };

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    valueStr = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Returns the Windows account name, the remote desktop client name and the machine name
        /// joined by separator. Each part first has the separator removed so the result always
        /// splits into three parts. CLIENTNAME is set only in remote sessions, so on a local
        /// session the middle part is empty, as in "CORP\pos1;;TILL3" with ";". An empty or null
        /// separator makes Replace throw, which is caught and returned in valueStr.
        /// </summary>
        public ParamStruct GetWindowsUserName_RDPClientName(string separator)
        {
            try
            {
                string userName = WindowsIdentity.GetCurrent().Name;
                string RDPClientName = Environment.GetEnvironmentVariable("CLIENTNAME");
                string hostName = Environment.MachineName;
                if (userName != null)
                    userName = userName.Replace(separator, "");
                else
                {
                    userName = "";
                    MessageBox.Show("userName is null");
                }
                if (RDPClientName != null)
                    RDPClientName = RDPClientName.Replace(separator, "");
                else
                {
                    RDPClientName = "";
                }
                if (hostName != null)
                    hostName = hostName.Replace(separator, "");
                else
                {
                    hostName = "";
                    MessageBox.Show("hostName is null");
                }

                return new ParamStruct
                {
                    success = true,
                    valueStr = userName + separator + RDPClientName + separator + hostName
                };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    valueStr = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Returns valueInt 1 when PathIsNetworkPath accepts path, otherwise 0, with success true.
        /// status is set only if the native call throws.
        /// </summary>
        public ParamStruct IsNetworkPath(string path)
        {
            ParamStruct ret = new ParamStruct();
            try
            {
                bool b = PathIsNetworkPath(path);
                if (b)
                {
                    ret.valueInt = 1;
                }
                else
                {
                    ret.valueInt = 0;
                }

                ret.success = true;
            }
            catch (Exception ex)
            {
                ret.success = false;
                ret.status = ex.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Opens the URL with its default handler; success tells whether that worked.
        /// </summary>
        public ParamStruct SendWhatsAppMsg(string URL)
        {
            try
            {
                ParamStruct ret = new ParamStruct();
                // Process.Start with a string goes through the shell, so the URL opens in its
                // registered handler and the call returns without waiting.
                Process.Start(URL);
                ret.success = true;
                return ret;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                // The failure result has success false and carries no exception text.
                ParamStruct ret = new ParamStruct();
                return ret;
            }
        }

        /// <summary>
        /// Creates a CRM utility request by POSTing to the CrmApi setting. The same four values are
        /// sent both in the query string and in the JSON body. UtilId and HaspId must parse as
        /// integers, or the catch returns success false with the exception text in valueStr and no
        /// message box.
        /// </summary>
        public ParamStruct SendCRMRequest(string UtilId, string HaspId, string Applicant, string Reason)
        {
            try
            {
                string result = "";
                ParamStruct ret = new ParamStruct();
                CRMResult c1 = new CRMResult();
                CRMRequest c2 = new CRMRequest();
                c2.UtilityId = int.Parse(UtilId);
                c2.HaspId = int.Parse(HaspId);
                c2.ApplicantName = Applicant;
                c2.RequestReason = Reason;
                var jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(c2);

                var url = Properties.Settings.Default.CrmApi + "/api/Utilities/UtilityRequest?UtilityId=" + UtilId + "&HaspId=" + HaspId + "&ApplicantName=" + Applicant + "&RequestReason=" + Reason;
                System.Net.HttpWebRequest httpRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new System.Uri(url));
                httpRequest.Accept = "application/json";
                httpRequest.ContentType = "application/json";
                httpRequest.Method = "POST";

                string text = jsonData;
                byte[] _bytedata = System.Text.Encoding.UTF8.GetBytes(text);

                System.IO.Stream stream = httpRequest.GetRequestStream();
                stream.Write(_bytedata, 0, _bytedata.Length);
                stream.Close();

                System.Net.WebResponse httpResponse = httpRequest.GetResponse();
                System.IO.Stream respStream = httpResponse.GetResponseStream();
                using (System.IO.StreamReader reader = new System.IO.StreamReader(respStream))
                {
                    result = reader.ReadToEnd();
                }

                // The reply maps onto the result as follows: Successful becomes success, Id
                // becomes both valueInt and status, and FailureReason becomes valueStr.
                c1 = Newtonsoft.Json.JsonConvert.DeserializeObject<CRMResult>(result);
                ret.success = c1.Successful;
                ret.valueInt = c1.Id;
                ret.valueStr = c1.FailureReason;
                ret.status = c1.Id.ToString();
                return ret;
            }
            catch (Exception ex)
            {
                return new ParamStruct
                {
                    success = false,
                    valueStr = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Reads a request's status with a GET to CrmApi and returns the reply's Status in valueInt
        /// with success true. RequestId must parse as an integer, and any failure is shown in a
        /// message box and returned in valueStr.
        /// </summary>
        public ParamStruct CheckRequestStatus(string RequestId)
        {
            try
            {
                string result = "";
                ParamStruct ret = new ParamStruct();
                CheckRequestResult c1 = new CheckRequestResult();
                CheckRequest c2 = new CheckRequest();
                c2.RequestId = int.Parse(RequestId);
                var jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(c2);

                var url = Properties.Settings.Default.CrmApi + "/api/Utilities/CheckRequestStatus?RequestId=" + RequestId;
                System.Net.HttpWebRequest httpRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new System.Uri(url));
                httpRequest.Accept = "application/json";
                httpRequest.ContentType = "application/json";
                httpRequest.Method = "GET";

                string text = jsonData;
                System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                byte[] postBytes = encoding.GetBytes(text);

                System.Net.WebResponse httpResponse = httpRequest.GetResponse();

                System.IO.Stream respStream = httpResponse.GetResponseStream();
                using (System.IO.StreamReader reader = new System.IO.StreamReader(respStream))
                {
                    result = reader.ReadToEnd();
                }

                c1 = Newtonsoft.Json.JsonConvert.DeserializeObject<CheckRequestResult>(result);
                ret.success = true;
                ret.valueInt = c1.Status;
                return ret;
            }
            catch (Exception ex)
            {
                ParamStruct ret = new ParamStruct
                {
                    success = false,
                    valueStr = ex.ToString()
                };
                MessageBox.Show(ret.valueStr);
                return ret;
            }
        }

        /// <summary>
        /// Cancels a CRM request by POSTing the RequestId as JSON to the separate CrmCancelApi
        /// setting. The reply is mapped the same way as in SendCRMRequest.
        /// </summary>
        public ParamStruct CancelCRMRequest(string RequestId)
        {
            try
            {
                string result = "";
                ParamStruct ret = new ParamStruct();
                CheckRequest c2 = new CheckRequest();
                CRMResult c1 = new CRMResult();
                c2.RequestId = int.Parse(RequestId);
                var jsonData = Newtonsoft.Json.JsonConvert.SerializeObject(c2);

                var url = Properties.Settings.Default.CrmCancelApi + "/api/Utilities/CancelRequest?RequestId=" + RequestId;
                System.Net.HttpWebRequest httpRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new System.Uri(url));
                httpRequest.Accept = "application/json";
                httpRequest.ContentType = "application/json";
                httpRequest.Method = "POST";

                string text = jsonData;
                byte[] _bytedata = System.Text.Encoding.UTF8.GetBytes(text);

                System.IO.Stream stream = httpRequest.GetRequestStream();
                stream.Write(_bytedata, 0, _bytedata.Length);
                stream.Close();

                System.Net.WebResponse httpResponse = httpRequest.GetResponse();

                System.IO.Stream respStream = httpResponse.GetResponseStream();
                using (System.IO.StreamReader reader = new System.IO.StreamReader(respStream))
                {
                    result = reader.ReadToEnd();
                }

                c1 = Newtonsoft.Json.JsonConvert.DeserializeObject<CRMResult>(result);
                ret.success = c1.Successful;
                ret.valueInt = c1.Id;
                ret.valueStr = c1.FailureReason;
                ret.status = c1.Id.ToString();
                return ret;
            }
            catch (Exception ex)
            {
                ParamStruct ret = new ParamStruct();
                // On failure a CancelRequestResult carries the error only to fill success false
                // and valueStr, which is also shown in a message box.
                CancelRequestResult c1 = new CancelRequestResult();
                c1.Successful = false;
                c1.FailureReason = ex.ToString();
                ret.success = c1.Successful;
                ret.valueStr = c1.FailureReason;
                MessageBox.Show(ret.valueStr);
                return ret;
            }
        }

        /// <summary>
        /// Loads a voucher signature from VchSignaturesTbl and shows it titled with customerName. A
        /// MobileVer of "0" matches vch_header_id and any other value matches id. A null
        /// orderManual is sent as DBNull, which matches no row.
        /// </summary>
        public ParamStruct ShowOrderSignature(string server, string dbName, string username, string password, string MobileVer, string orderManual, string customerName)
        {
            try
            {
                string connString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", server, dbName, username, password);
                SqlConnection conn = new SqlConnection(connString);
                conn.Open();
                string query = "";
                if (MobileVer == "0")
                    query = "Select signature from VchSignaturesTbl where vch_header_id=@id";
                else
                    query = "Select signature from VchSignaturesTbl where id=@id";
                SqlCommand command = new SqlCommand(query, conn);
                command.Parameters.AddWithValue("@id", (object)orderManual ?? DBNull.Value);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                command.ExecuteNonQuery();
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                // The image is shown only when exactly one row comes back. Zero or several rows
                // show nothing and still return success true.
                if (ds.Tables[0].Rows.Count == 1)
                {
                    byte[] bytes = new byte[0];
                    bytes = (byte[])ds.Tables[0].Rows[0]["signature"];
                    var ms = new MemoryStream(bytes);
                    frmShowSignature frm = new frmShowSignature(ms, customerName);
                    frm.Show();
                }

                conn.Close();
                return new ParamStruct
                {
                    success = true,
                };

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    valueStr = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Loads a warranty signature from WarrantySignature by id and shows it titled with
        /// customerName. As with the order signature, exactly one row is required for anything to
        /// appear, and success is true either way.
        /// </summary>
        public ParamStruct ShowWarrantySignature(string server, string dbName, string username, string password, string MobileVer, string voucherManual, string customerName)
        {
            try
            {
                string connString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", server, dbName, username, password);
                SqlConnection conn = new SqlConnection(connString);
                conn.Open();
                string query = "";
                query = "Select signature from WarrantySignature where id=@id";
                SqlCommand command = new SqlCommand(query, conn);
                command.Parameters.AddWithValue("@id", (object)voucherManual ?? DBNull.Value);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                command.ExecuteNonQuery();
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                if (ds.Tables[0].Rows.Count == 1)
                {
                    byte[] bytes = new byte[0];
                    bytes = (byte[])ds.Tables[0].Rows[0]["signature"];
                    var ms = new MemoryStream(bytes);
                    frmShowSignature frm = new frmShowSignature(ms, customerName);
                    frm.Show();
                }

                conn.Close();
                return new ParamStruct
                {
                    success = true,
                };

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct
                {
                    success = false,
                    valueStr = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Shows all account fields joined by spaces in a message box with the wait cursor on, then
        /// restores the previous cursor and returns a default ParamStruct. Null arguments appear as
        /// empty text in the concatenation.
        /// </summary>
        public ParamStruct CreateAccount(string referenceNumber, string institutionCode, string firstName, string lastName, string passportNumber, string nin, string drivingLicense, string homeTel, string officeTel, string mobile, string email, string profession, string address1, string address2, string city, string countryCode, string gender, string birthDate, string nationality, string profileId, string masterAccountNumber, string preferredLanguage)
        {
            var cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            MessageBox.Show(
                       referenceNumber + " " +
                       institutionCode + " " +
                       firstName + " " +
                       lastName + " " +
                       passportNumber + " " +
                       nin + " " +
                       drivingLicense + " " +
                       homeTel + " " +
                       officeTel + " " +
                       mobile + " " +
                       email + " " +
                       profession + " " +
                       address1 + " " +
                       address2 + " " +
                       city + " " +
                       countryCode + " " +
                       gender + " " +
                       birthDate + " " +
                       nationality + " " +
                       profileId + " " +
                       masterAccountNumber + " " +
                       preferredLanguage
                       );
            Cursor.Current = cur;
            return new ParamStruct();
        }

        /// <summary>
        /// Shows customerNumber and currency in a message box and returns a default ParamStruct.
        /// </summary>
        public ParamStruct CreateCashAccount(string customerNumber, string currency)
        {
            MessageBox.Show(
                       customerNumber + " " +
                       currency
                       );
            return new ParamStruct();
        }

        /// <summary>
        /// Shows accountNumber and exchange in a message box and returns a default ParamStruct.
        /// </summary>
        public ParamStruct CreateExchangeAccount(string accountNumber, string exchange)
        {
            MessageBox.Show(
                       accountNumber + " " +
                       exchange
                       );
            return new ParamStruct();
        }

        /// <summary>
        /// Shows cashAccountNumber and securityAccountType in a message box and returns a default
        /// ParamStruct.
        /// </summary>
        public ParamStruct CreatePorfolioAccount(string cashAccountNumber, int securityAccountType)
        {
            MessageBox.Show(
                       cashAccountNumber + " " +
                       securityAccountType
                       );
            return new ParamStruct();
        }

        /// <summary>
        /// Shows all deposit fields in a message box. The double amounts are formatted with the
        /// current culture, so 10.5 can appear as "10,5". Returns a default ParamStruct.
        /// </summary>
        public ParamStruct CashAccountDeposit(string accountNumber, string cashAccountNumber, double amount, double toBankId, string fromBankAccountNumber, string currency, string depositType, string chequeNumber, string chequeDate, string originatingBank, string originatingBankAddress, string originatingBankBranch, string executionType)
        {
            MessageBox.Show(
                       accountNumber + " " +
                       cashAccountNumber + " " +
                       amount + " " +
                       toBankId + " " +
                       fromBankAccountNumber + " " +
                       currency + " " +
                       depositType + " " +
                       chequeNumber + " " +
                       chequeDate + " " +
                       originatingBank + " " +
                       originatingBankAddress + " " +
                       originatingBankBranch + " " +
                       executionType);
            return new ParamStruct();
        }
        /// <summary>
        /// Shows the withdrawal fields in a message box, formatting amount with the current
        /// culture, and returns a default ParamStruct.
        /// </summary>
        public ParamStruct CashAccountWithdraw(string accountNumber, string cashAccountNumber, double amount, string toBankAccountNumber, string withdrawalType, string currency)
        {
            MessageBox.Show(
                       accountNumber + " " +
                       cashAccountNumber + " " +
                       amount + " " +
                       toBankAccountNumber + " " +
                       withdrawalType + " " +
                       currency);
            return new ParamStruct();
        }

        /// <summary>
        /// Shows all the update fields joined by spaces in a message box and returns a default
        /// ParamStruct.
        /// </summary>
        public ParamStruct UpdateAccount(string customerNumber, string firstName, string lastName, string passportNumber, string nin, string drivingLicense, string homeTel, string officeTel, string mobile, string email, string profession, string address1, string address2, string city, string countryCode, string gender, string birthDate, string nationality, string preferredLanguage)
        {
            MessageBox.Show(
                       customerNumber + " " +
                       firstName + " " +
                       lastName + " " +
                       passportNumber + " " +
                       nin + " " +
                       drivingLicense + " " +
                       homeTel + " " +
                       officeTel + " " +
                       mobile + " " +
                       email + " " +
                       profession + " " +
                       address1 + " " +
                       address2 + " " +
                       city + " " +
                       countryCode + " " +
                       gender + " " +
                       birthDate + " " +
                       nationality + " " +
                       preferredLanguage);
            return new ParamStruct();
        }

        #endregion Methods
    }
}
