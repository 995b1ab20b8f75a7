/*
 * Exposes host-side helpers through IPelvalixTools: hashing and salt creation, file-based update
 * and shutdown signalling, process launching, serial customer-display output, FTP and HTTP calls,
 * Pervasive engine and ODBC registration, Word template printing, and SQL Server image lookups.
 * Most public methods return a ParamStruct or ParamStructCommon whose success flag, value fields
 * and status text carry the outcome, so callers test success before reading values. Where a try
 * block is present, an exception becomes success false, often with a message box or a LogInfo
 * entry. ExecMethod dispatches a few private operations by name, and GetNewStruct plus the
 * UpdateValue methods fill the numbered slots of a ParamStructCommon before it is passed in.
 * CallCashier serializes three lists that earlier calls to AddUserConfig, AddUsersAccess and
 * AddPosstatConfig must have filled; those lists belong to the instance and only grow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Net;
using System.IO;
using Microsoft.Win32;
using System.Management;
using System.Runtime.Serialization.Json;
using QuasaVo;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PosOnlineWinService;
using DashBoardDLL;
using System.Data;
using System.Data.SqlClient;

namespace QuasaVo
{
    /// <summary>
    /// The only state kept between calls is the set of configuration lists declared above
    /// AddUserConfig. Every other method opens its own files, ports, connections or web requests
    /// for the length of one call.
    /// </summary>
    public class PelvalixTools : IPelvalixTools
    {
        /// <summary>
        /// Win32 import used by IsNetworkPath; it reports true for UNC paths and for paths on
        /// mapped network drives.
        /// </summary>
        [DllImport("shlwapi.dll")]
        private static extern bool PathIsNetworkPath(string path);

        /// <summary>
        /// The text is hashed as UTF-16 little-endian bytes (Encoding.Unicode), so "a" becomes the
        /// two bytes 61 00. A stored hash matches only if it was built with the same encoding.
        /// </summary>
        public ParamStruct GetHashSHA256(string text)
        {
            try
            {
                // Create Byte array of password string
                Byte[] HashValue = System.Text.Encoding.Unicode.GetBytes(text);

                // Create SHA256 Hash
                SHA256Managed SHhash512 = new SHA256Managed();
                // SHA-256 always gives 32 bytes, so the hex string below is always 64 characters
                // long.
                byte[] secret = SHhash512.ComputeHash(HashValue);
                string Hash = "";
                foreach (Byte b in secret)
                {
                    // "{0:x2}" pads every byte to two lowercase hex digits, so 0x0A becomes "0a"
                    // and leading zeros are kept.
                    Hash += String.Format("{0:x2}", b);
                }
                // On success valueStr holds the hex digest. On failure valueStr holds the
                // exception text instead, so success must be checked before valueStr is treated as
                // a hash.
                return new ParamStruct() { success = true, valueStr = Hash };
            }
            catch (Exception e)
            {
                return new ParamStruct() { success = false, valueStr = e.ToString() };
            }
        }

        /// <summary>
        /// Builds a 32-byte random salt and returns it as Base64. 32 bytes form ten full 3-byte
        /// groups plus one 2-byte group, which gives 44 characters ending in a single '='.
        /// </summary>
        public ParamStruct GetNewSalut()
        {
            try
            {
                string salut;
                RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider();
                byte[] salutBytes = new byte[32];

                // Fill with salut
                rngCsp.GetNonZeroBytes(salutBytes);
                // GetNonZeroBytes leaves out the value zero, so every salt byte lies in 1..255
                // before encoding.
                salut = Convert.ToBase64String(salutBytes);
                return new ParamStruct() { success = true, valueStr = salut };
            }
            catch (Exception e)
            {
                // Unlike GetHashSHA256, a failure here also shows a message box, so the caller's
                // UI blocks until it is dismissed.
                MessageBox.Show(e.ToString());
                return new ParamStruct() { success = false, valueStr = e.ToString() };
            }
        }

        /// <summary>
        /// Appends one entry to PelvalixIntegDllLog.log in the application folder. The entry is a
        /// timestamp line, the message and a dashed separator. FileMode.Append creates the file if
        /// it is missing. FileShare.ReadWrite lets other handles read or write the log while it is
        /// open.
        /// </summary>
        private void LogInfo(string msg)
        {
            FileStream fs = new FileStream(Application.StartupPath + @"\PelvalixIntegDllLog.log", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            StreamWriter wr = new StreamWriter(fs);
            wr.WriteLine(DateTime.Now.ToString());
            wr.WriteLine(msg);
            wr.WriteLine("-----------------------------");
            // Closing the writer also closes the FileStream beneath it, so the later fs.Close has
            // nothing left to release.
            wr.Close();
            fs.Close();
        }

        /// <summary>
        /// Reports through valueInt whether the first line of UpdateStatus.dll in the application
        /// folder is exactly "UpdateInProgress" (1) or not (0). The match is case-sensitive and
        /// exact, so trailing spaces give 0. This file is not the ActiveUsers\UpdateStatus.dll that
        /// MakeHeartbeatAsAnactiveUser reads.
        /// </summary>
        public ParamStruct IsUpdateInProgress()
        {
            int isUpdate = 0;
            try
            {
                // OpenOrCreate creates an empty file when none exists. ReadLine then returns null,
                // the comparison fails and the result is 0 rather than an error.
                FileStream fs = new FileStream(Application.StartupPath + @"\UpdateStatus.dll", FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
                StreamReader rd = new StreamReader(fs);
                if (rd.ReadLine() == "UpdateInProgress")
                {
                    isUpdate = 1;
                }
                rd.Close();
                fs.Close();

                return new ParamStruct() { success = true, valueInt = isUpdate };
            }
            catch (Exception e)
            {
                LogInfo(e.ToString());
                return new ParamStruct() { success = false, status = e.ToString() };
            }
        }

        /// <summary>
        /// Scans filepath line by line and sets valueInt to 1 at the first line that is exactly
        /// "shutdown", otherwise 0. A missing file is created empty and reports 0. Pairs with
        /// MakeHeartbeatAsAnactiveUser, which writes that file, and with
        /// ResetMyShutdownStatusToNormal, which empties it.
        /// </summary>
        public ParamStruct ShouldIShutdown(string filepath)
        {
            int isShutdown = 0;
            try
            {
                FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
                StreamReader rd = new StreamReader(fs);
                // EndOfStream is checked before each read, so an empty file skips the loop and
                // isShutdown stays 0.
                while (rd.EndOfStream == false)
                {
                    if (rd.ReadLine() == "shutdown")
                    {
                        isShutdown = 1;
                        break;
                    }
                }
                rd.Close();
                fs.Close();

                return new ParamStruct() { success = true, valueInt = isShutdown };
            }
            catch (Exception e)
            {
                LogInfo(e.ToString());
                return new ParamStruct() { success = false, status = e.ToString() };
            }
        }

        /// <summary>
        /// Truncates filepath to zero length, so a later ShouldIShutdown on the same path returns 0
        /// until new content is written.
        /// </summary>
        public ParamStruct ResetMyShutdownStatusToNormal(string filepath)
        {
            try
            {
                string s = Application.StartupPath;
                s += @"\ActiveUsers";
                // The ActiveUsers folder is created first so that a filepath inside it can be
                // created. A filepath elsewhere must have an existing folder, or FileMode.Create
                // throws and the method returns success false.
                if (!Directory.Exists(s))
                {
                    Directory.CreateDirectory(s);
                }
                // FileMode.Create replaces any existing content. The empty Write call adds
                // nothing, so the file ends up zero bytes long.
                FileStream fs = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                StreamWriter wr = new StreamWriter(fs);
                wr.Write("");
                wr.Close();
                fs.Close();

                return new ParamStruct() { success = true };
            }
            catch (Exception e)
            {
                LogInfo(e.ToString());
                return new ParamStruct() { success = false, status = e.ToString() };
            }
        }

        /// <summary>
        /// Copies the second line of ActiveUsers\UpdateStatus.dll into filepath, replacing that
        /// file's content. For example, a status file holding "x" then "shutdown" leaves filepath
        /// containing "shutdown", and ShouldIShutdown(filepath) then returns 1.
        /// </summary>
        public ParamStruct MakeHeartbeatAsAnactiveUser(string filepath)
        {
            try
            {
                string s = Application.StartupPath;
                s += @"\ActiveUsers";
                if (!Directory.Exists(s))
                {
                    Directory.CreateDirectory(s);
                }

                s = Application.StartupPath + @"\ActiveUsers\UpdateStatus.dll";
                // When the shared status file is absent, filepath is left untouched and success is
                // still true.
                if (File.Exists(s))
                {
                    FileStream fs = new FileStream(s, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    StreamReader rd = new StreamReader(fs);
                    // The first line is skipped; only the second line is used as the status.
                    rd.ReadLine();
                    // A status file with only one line makes this null. WriteLine(null) then
                    // writes just a line break, which ShouldIShutdown reads as an empty line and
                    // reports 0.
                    string status = rd.ReadLine();
                    rd.Close();
                    fs.Close();

                    fs = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                    StreamWriter wr = new StreamWriter(fs);
                    wr.WriteLine(status);
                    wr.Close();
                    fs.Close();
                }
                return new ParamStruct() { success = true };
            }
            catch (Exception e)
            {
                LogInfo(e.ToString());
                return new ParamStruct() { success = false, status = e.ToString() };
            }
        }

        /// <summary>
        /// Copies the full command line to the clipboard, then starts processPath with args without
        /// waiting for it to exit.
        /// </summary>
        public ParamStruct RunAnotherProcess(string processPath, string args)
        {
            try
            {
                // Clipboard access needs an STA thread; otherwise this call throws and the method
                // returns success false before anything is started.
                Clipboard.SetText(processPath + " " + args);

                // With UseShellExecute false, processPath must name an executable file; documents
                // or URLs are not opened through their associated programs.
                var processStartInfo = new System.Diagnostics.ProcessStartInfo(processPath, args)
                {
                    RedirectStandardOutput = false,
                    UseShellExecute = false
                };

                System.Diagnostics.Process.Start(processStartInfo);
                return new ParamStruct() { success = true };
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return new ParamStruct() { success = false, status = e.ToString() };
            }
        }

        /// <summary>
        /// Chooses an operation by exact, case-sensitive name. GetDateFromNet and CallExe return
        /// their own results. The KillProcess case, an unknown name, or an exception all fall
        /// through to a freshly constructed ParamStructCommon.
        /// </summary>
        public ParamStructCommon ExecMethod(string methodName, ParamStructCommon param)
        {
            try
            {
                switch (methodName)
                {
                    case "KillProcess":
                        // This operation reads valueStr, while CallExe reads valueStr0. Callers
                        // must fill the field the chosen operation uses, for example through
                        // UpdateValueStr with position 0 for CallExe.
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
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return new ParamStructCommon();
        }

        /// <summary>
        /// Splits a command line whose executable path may contain spaces and starts it without
        /// quotes being needed. It takes the shortest space-joined prefix that exists as a file as
        /// the program; the remaining tokens become the arguments.
        /// </summary>
        private ParamStructCommon CallExe(string path)
        {
            var parts = path.Split(' ');
            var exeCount = 1;
            // Example: "C:\Program Files\App\a.exe -x 1" splits into four tokens. n=1 tests
            // "C:\Program", which is not a file. n=2 finds "C:\Program Files\App\a.exe", so
            // exeCount is 2 and args becomes "-x 1".
            for (var n = 1; n <= parts.Length; n++)
            {
                if (File.Exists(string.Join(" ", parts, 0, n)))
                {
                    // If no prefix exists as a file, exeCount stays 1. The first token is then
                    // used as the program, and the start fails or resolves it through the search
                    // path. Relative prefixes are checked against the current directory.
                    exeCount = n;
                    break;
                }
            }
            var exeFile = string.Join(" ", parts, 0, exeCount);
            var args = "";
            for (var i = exeCount; i < parts.Length; i++)
            {
                // A space is added only between arguments, not before the first one. Empty tokens
                // from repeated spaces still add a space each, so spacing inside the arguments is
                // kept.
                args += (i > exeCount ? " " : "") + parts[i];
            }
            System.Diagnostics.Process ExeProc = new System.Diagnostics.Process();
            ExeProc.StartInfo.FileName = exeFile;
            ExeProc.StartInfo.Arguments = args;
            // The started process is not waited on, and the returned struct carries no exit status
            // or success flag.
            ExeProc.Start();
            return new ParamStructCommon();
        }
        

        /// <summary>
        /// Fetches the current date from a web time service and returns it in valueStr as
        /// day-month-year. success starts true and is cleared only by an exception, whose text goes
        /// to status.
        /// </summary>
        private ParamStructCommon GetDateFromNet()
        {

            var v = new ParamStructCommon { success = true };
            try
            {
                var response = string.Empty;
                var url = "http://worldtimeapi.org/api/timezone/Asia/Jerusalem";
                // The relative name is resolved against the current working directory, not the
                // application folder. When that file exists, its whole content replaces the
                // default URL.
                var urlFile = "datetimeurl.txt";
                if (File.Exists(urlFile))
                {
                    using (var urlReader = new StreamReader(urlFile))
                    {
                        url = urlReader.ReadToEnd();
                    }
                }
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 3000; // set the timeout to 3 seconds
                // Gzip-compressed responses are decompressed before the body is read.
                request.AutomaticDecompression = DecompressionMethods.GZip;

                using (var httpResponse = (HttpWebResponse)request.GetResponse())
                using (var responseStream = httpResponse.GetResponseStream())
                using (var reader = new StreamReader(responseStream))
                {
                    response = reader.ReadToEnd();
                }
                // The JSON must contain a datetime string of at least ten characters. The first
                // ten are the ISO date part; a missing field or a shorter string throws and is
                // reported as failure.
                var todaysDate = JsonConvert.DeserializeObject<DateTimeFromNet>(response).datetime.Substring(0, 10);
                //2019-07-10T13:23:59.352083
                var sp = todaysDate.Split('-');
                // The ISO parts are reversed, so "2019-07-10" becomes "10-07-2019", with hyphens
                // rather than slashes.
                todaysDate = sp[2] + '-' + sp[1] + '-' + sp[0];
                v.valueStr = todaysDate;
            }
            catch (Exception e)
            {
                v.success = false;
                v.status = e.ToString();
            }

            return v;
        }
        

        private void KillProcess(string processName)
        {
        }

        /// <summary>
        /// Returns a ParamStructCommon in its default state, for callers that then fill it through
        /// the UpdateValue methods.
        /// </summary>
        public ParamStructCommon GetNewStruct()
        {
            var p = new ParamStructCommon();
            return p;
        }

        /// <summary>
        /// Writes str into valueStr0 through valueStr9 according to position. Any position outside
        /// 0..9 leaves p unchanged, without error.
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
            // Returning p lets the caller take the updated value back, which matters if
            // ParamStructCommon is a value type and this method changed only a copy.
            return p;
        }
        /// <summary>
        /// Same slot selection as UpdateValueStr, for the ten integer fields; an out-of-range
        /// position changes nothing.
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
        /// Same slot selection, for the ten double fields; an out-of-range position changes
        /// nothing.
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
        /// Opens comName at 9600 baud, 8 data bits, no parity and one stop bit. It writes the two
        /// lines back to back, then closes the port, so every call pays the full open and close
        /// cost.
        /// </summary>
        public ParamStruct SendToCustomerDisplay(string line1, string line2, string comName, int sleep)
        {
            try
            {
                System.IO.Ports.SerialPort CustomerDisplay = new System.IO.Ports.SerialPort();
                CustomerDisplay.PortName = comName;
                CustomerDisplay.BaudRate = 9600;
                CustomerDisplay.Parity = System.IO.Ports.Parity.None;
                CustomerDisplay.DataBits = 8;
                CustomerDisplay.StopBits = System.IO.Ports.StopBits.One;
                CustomerDisplay.Open();
                CustomerDisplay.NewLine = "\n";
                // Encoding is set before any write, so the text goes out as UTF-8. Characters
                // outside ASCII therefore take more than one byte each, even though padding below
                // counts characters.
                CustomerDisplay.Encoding = System.Text.Encoding.UTF8;

                // Each line is right-padded with spaces to 20 characters, so line2 starts 20
                // characters after line1 begins. For example, "Total" gains 15 spaces. Lines
                // longer than 20 characters are not cut, which shifts where line2 starts.
                for (int i = line1.Length; i < 20; i++)
                    line1 += " ";
                for (int i = line2.Length; i < 20; i++)
                    line2 += " ";

                CustomerDisplay.Write(line1);
                CustomerDisplay.Write(line2);
                // Only sleep == 1 waits 100 ms before the input buffer is discarded and the port
                // is closed. ClearCustomerDisplay passes 0, so its follow-up write closes at once.
                if (sleep == 1)
                    System.Threading.Thread.Sleep(100);
                CustomerDisplay.DiscardInBuffer();
                CustomerDisplay.BaseStream.Flush();
                CustomerDisplay.BaseStream.Dispose();
                CustomerDisplay.Close();
                CustomerDisplay.Dispose();
                return new ParamStruct() { success = true };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return new ParamStruct() { success = false, status = ex.ToString() };
            }
        }

        /// <summary>
        /// Writes one raw byte of value 12 and closes the port. It then calls
        /// SendToCustomerDisplay, which reopens the same port and writes line1 and line2. The two
        /// opens happen one after the other because a serial port can have only one open handle at
        /// a time.
        /// </summary>
        public ParamStruct ClearCustomerDisplay(string line1, string line2, string comName)
        {
            try
            {
                System.IO.Ports.SerialPort CustomerDisplay = new System.IO.Ports.SerialPort();
                CustomerDisplay.PortName = comName;
                CustomerDisplay.BaudRate = 9600;
                CustomerDisplay.Parity = System.IO.Ports.Parity.None;
                CustomerDisplay.DataBits = 8;
                CustomerDisplay.StopBits = System.IO.Ports.StopBits.One;
                CustomerDisplay.Open();

                byte[] message = new byte[] { 12 };
                CustomerDisplay.Write(message, 0, 1);

                CustomerDisplay.DiscardInBuffer();
                CustomerDisplay.BaseStream.Flush();
                CustomerDisplay.BaseStream.Dispose();
                CustomerDisplay.Close();
                CustomerDisplay.Dispose();
                // The inner call's result is ignored. If it fails, its own message box appears,
                // yet this method still returns success true.
                SendToCustomerDisplay(line1, line2, comName, 0);
                return new ParamStruct() { success = true };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return new ParamStruct() { success = false, status = ex.ToString() };
            }
        }

        /// <summary>
        /// Returns the service's sum for the customer and date range in valueStr. double.ToString
        /// uses the current culture, so the decimal separator depends on the machine's settings.
        /// </summary>
        public ParamStruct GetCustomerTotalTransactions(string customerCode, string fromDate, string toDate)
        {
            try
            {
                double ret = new PosService().GetVouchersSumForCustomer(customerCode, fromDate, toDate);
                var v = new ParamStruct();
                v.success = true;
                v.valueStr = ret.ToString();
                return v;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                var v = new ParamStruct();
                v.success = false;
                v.status = ex.ToString();
                return v;
            }
        }

        /// <summary>
        /// Reports only whether the service call completed without throwing; no quantity is placed
        /// in the returned struct.
        /// </summary>
        public ParamStruct GetStockQnty(string StockID)
        {
            try
            {
                new PosService().GetStockQnty(StockID);
                var v = new ParamStruct();
                v.success = true;
                return v;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                var v = new ParamStruct();
                v.success = false;
                v.status = ex.ToString();
                return v;
            }
        }

        /// <summary>
        /// Hands all connection and dashboard arguments straight to the dashboard library's
        /// StartApp. success reflects only whether that call returned without throwing.
        /// </summary>
        public ParamStruct CallDashboard(string Progpath, int appCode, int dashboardId, string ServerName, string DBName, string UserName, string Password)
        {
            try
            {
                MessageBox.Show("PelvalixIntegA1");
                Startup.StartApp(Progpath, appCode, dashboardId, ServerName, DBName, UserName, Password);
                MessageBox.Show("PelvalixIntegA2");
                var v = new ParamStruct();
                v.success = true;
                return v;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                var v = new ParamStruct();
                v.success = false;
                v.status = ex.ToString();
                return v;
            }
        }

        /// <summary>
        /// Serializes the three accumulated configuration lists to JSON arrays and passes them to
        /// the cashier library with the connection arguments. With nothing added, each list is sent
        /// as "[]". With two AddUserConfig calls, userConfig is a two-element array.
        /// </summary>
        public ParamStruct CallCashier(string ServerName, string DBName, string Progpath, int Modules, string HaspId, string Serial_code)
        {
            try
            {
                var userConfig = JsonConvert.SerializeObject(_user);
                var accessConfig = JsonConvert.SerializeObject(_access);
                var stationConfig = JsonConvert.SerializeObject(_posstat);
                CashierDLL.Startup.StartApp(ServerName, DBName, Progpath, Modules, userConfig, accessConfig, stationConfig, HaspId, Serial_code);
                var v = new ParamStruct();
                v.success = true;
                return v;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                var v = new ParamStruct();
                v.success = false;
                v.status = ex.ToString();
                return v;
            }
        }

        private string usersJson = "";
        /// <summary>
        /// These lists are filled by the Add methods below and read by CallCashier. Nothing clears
        /// them, so a second CallCashier on the same instance also sends every entry added before
        /// the first.
        /// </summary>
        private List<UserConfig> _user = new List<UserConfig>();
        private List<UsersAccess> _access = new List<UsersAccess>();
        private List<PosStation> _posstat = new List<PosStation>();
        /// <summary>
        /// Appends one option row for a user. Duplicate UserId and Option pairs are kept as
        /// separate entries.
        /// </summary>
        public void AddUserConfig(int _UserId, int _Option, string _Value)
        {
            _user.Add(new UserConfig
            { UserId = _UserId, Option = _Option, Value = _Value });
        }

        /// <summary>
        /// Appends one access row. Repeated calls for the same user and access code each add a
        /// further entry.
        /// </summary>
        public void AddUsersAccess(int _UserId, int _Access, int _Value)
        {
            _access.Add(new UsersAccess
            { UserId = _UserId, Access = _Access, Value = _Value });
        }

        /// <summary>
        /// Appends one POS station description, copying every argument into the matching PosStation
        /// property.
        /// </summary>
        public void AddPosstatConfig(long _Pos, long _Dungle, string _Name, string _DataPath, string _DataBase, string _ServerName, long _User1, long _User2, string _ComputerName)
        {
            _posstat.Add(new PosStation
            { Pos = _Pos, Dungle = _Dungle, Name = _Name, DataPath = _DataPath, DataBase = _DataBase, ServerName = _ServerName, User1 = _User1, User2 = _User2, ComputerName = _ComputerName });
        }


        /// <summary>
        /// Sends a GET to the caller-built Link. success is true only when the trimmed response
        /// begins with "1001", so "1001:abc" counts as success. Any other response gets a readable
        /// message in valueStr.
        /// </summary>
        public ParamStruct SendSMS(string Link)
        {
            try
            {
                System.Net.WebRequest request;
                System.IO.StreamReader reader;

                request = System.Net.WebRequest.Create(Link);
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                System.IO.Stream dataStream = response.GetResponseStream();
                reader = new System.IO.StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd();

                ParamStruct v = new ParamStruct();
                if (responseFromServer.Trim().StartsWith("1001"))
                    v.success = true;
                else
                {
                    v.success = false;
                    // The raw, untrimmed body is passed on, so only a body that exactly equals one
                    // of the known codes produces a message. A code followed by a line break or
                    // any other text produces an empty string.
                    v.valueStr = GetReponsesFromID(responseFromServer);
                }

                dataStream.Close();
                response.Close();
                return v;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                var v = new ParamStruct();
                v.success = false;
                v.status = ex.ToString();
                return v;
            }
        }

        /// <summary>
        /// Performs a GET on Link and returns the response body unparsed in valueStr; interpreting
        /// the balance is left to the caller.
        /// </summary>
        public ParamStruct CheckSMSBalance(string Link)
        {
            try
            {
                System.Net.WebRequest request;
                System.IO.StreamReader reader;

                request = System.Net.WebRequest.Create(Link);
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                System.IO.Stream dataStream = response.GetResponseStream();
                reader = new System.IO.StreamReader(dataStream);
                string responseFromServer = reader.ReadToEnd();

                ParamStruct v = new ParamStruct();
                v.success = true;
                v.valueStr = responseFromServer;

                dataStream.Close();
                response.Close();
                return v;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                var v = new ParamStruct();
                v.success = false;
                v.status = ex.ToString();
                return v;
            }
        }

        /// <summary>
        /// Maps six fixed response codes to Arabic error messages. Any other string, including a
        /// known code with extra characters, returns an empty string.
        /// </summary>
        private string GetReponsesFromID(string responseFromServer)
        {
            string ret = "";
            switch (responseFromServer)
            {
                case "1000":
                    ret = "لا يوجد رصيد كافي";
                    break;
                case "2000":
                    ret = "خطأ في عملية التفويض";
                    break;
                case "3000":
                    ret = "خطأ في نوع المسج";
                    break;
                case "4000":
                    ret = "أحد المدخلات المطلوبة غير موجود";
                    break;
                case "5000":
                    ret = "رقم المحمول غير مدعوم";
                    break;
                case "6000":
                    ret = "اسم المرسل غير معرف على الحساب";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Creates a DTO session through its COM class ID and connects with fixed credentials. On
        /// failure it logs and returns success false. Otherwise it tries to open every database the
        /// session lists and shows message boxes along the way; success is never set to true on
        /// this path.
        /// </summary>
        public ParamStruct DTOToServer()
        {
            Type classType = Type.GetTypeFromCLSID(new Guid("AEE867EB-CCB1-11D2-94ED-00104BAAC77C"));
            var DTOClass = (DTOLib.DtoSession)Activator.CreateInstance(classType);
            DTOLib.dtoResult result = ((DTOLib.IDtoSession)DTOClass).Connect("192.168.0.133", "dbuser", "PASSWORD_PLACEHOLDER");
            var v = new ParamStruct();

            if (result != DTOLib.dtoResult.dtoNoError)
            {
                Utility.WriteLog("Cannot connect To DataBase");
                v.success = false;
                return v;
            }
            int opendbcount = DTOClass.Databases.Count;
            Type dbType = Type.GetTypeFromCLSID(new Guid("A5C63FD6-D319-11D2-94F2-00104BAAC77C"));
            DTOLib.DtoDatabase db = (DTOLib.DtoDatabase)Activator.CreateInstance(dbType);
            MessageBox.Show("DBs Count=" + opendbcount);

            Type dicType = Type.GetTypeFromCLSID(new Guid("DA68DFF7-D911-11D2-B320-00104BE2D00B"));
            DTOLib.DtoDictionary dic = (DTOLib.DtoDictionary)Activator.CreateInstance(dicType);
            Type tableType = Type.GetTypeFromCLSID(new Guid("B42CF66D-0044-11D3-B349-00104BE2D00B"));

            DTOLib.DtoTable table = (DTOLib.DtoTable)Activator.CreateInstance(tableType);                   // The DTO table object.
            // The loop runs from 1 to Count inclusive, matching a 1-based COM collection. Each
            // database's path is shown before the open is attempted.
            for (int i = 1; i <= opendbcount; i++)
            {
                DTOLib.DtoDatabase pDB = DTOClass.Databases[i];
                MessageBox.Show(pDB.DataPath);
                result = pDB.Open("Pelvalix", "PASSWORD_PLACEHOLDER");
                if (result == DTOLib.dtoResult.dtoNoError)
                    MessageBox.Show("Connected Successfully");
            }
            return v;
        }

        /// <summary>
        /// valueInt is 1 only when the 64-bit registry view holds the Pervasive Version 13 settings
        /// key with a "Use IDS" value equal to exactly "yes", in lowercase. Every other outcome
        /// gives 0, and success is left at its default.
        /// </summary>
        public ParamStruct UseIDSPervasive()
        {
            var _pSResult = new ParamStruct();
            try
            {
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    using (RegistryKey key = hklm.OpenSubKey(@"SOFTWARE\Pervasive Software\Microkernel Router\Version 13\Settings", false))
                    {
                        if (key != null)
                        {
                            // A missing "Use IDS" value makes GetValue return null. ToString then
                            // throws, and the catch below turns that into 0 instead of an error.
                            if (key.GetValue("Use IDS").ToString() == "yes")
                                _pSResult.valueInt = 1;
                            else
                                _pSResult.valueInt = 0;
                        }
                        else
                            _pSResult.valueInt = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                _pSResult.valueInt = 0;
            }
            return _pSResult;
        }
        /// <summary>
        /// Registers a database with the local Pervasive engine through DTO, then, unless the name
        /// contains "DS", also creates a matching 32-bit ODBC system DSN in the registry. Data
        /// files and dictionary files are both taken from Datapath.
        /// </summary>
        public ParamStruct createPervasiveDSN(string DatabaseName, string Datapath)
        {
            Type classType = Type.GetTypeFromCLSID(new Guid("AEE867EB-CCB1-11D2-94ED-00104BAAC77C"));
            var DTOClass = (DTOLib.DtoSession)Activator.CreateInstance(classType);
            DTOLib.dtoResult result = ((DTOLib.IDtoSession)DTOClass).Connect("localhost", "", "");
            var v = new ParamStruct();
            if (result != DTOLib.dtoResult.dtoNoError)
            {
                Utility.WriteLog("Cannot connect To DataBase");
                v.success = false;
                return v;
            }
            Type dbType = Type.GetTypeFromCLSID(new Guid("A5C63FD6-D319-11D2-94F2-00104BAAC77C"));
            DTOLib.DtoDatabase db = (DTOLib.DtoDatabase)Activator.CreateInstance(dbType);
            db.Name = DatabaseName;
            db.DataPath = Datapath;
            db.DdfPath = Datapath;
            db.Flags = DTOLib.dtoDbFlags.dtoDbFlagNotApplicable;
            // Adding the database to the session's collection registers it with the engine. A
            // non-success result is logged with its code and stops the method before the registry
            // is touched.
            result = ((DTOLib.IDtoDatabases)DTOClass.Databases).Add(db);
            int opendbcount = DTOClass.Databases.Count;
            if (result != DTOLib.dtoResult.dtoNoError)
            {
                Utility.WriteLog("Cannot connect To DataBase Reason:" + result);
                v.success = false;
                return v;
            }
            // The test is case-sensitive and matches anywhere in the name, so "MYDSDATA" returns
            // here while "myds" continues to create the DSN.
            if (DatabaseName.Contains("DS"))
            {
                v.success = true;
                return v;
            }
            // WOW6432Node is the 32-bit registry view on 64-bit Windows, so the DSN is visible
            // only to 32-bit ODBC clients. Writing under HKLM requires administrative rights, or
            // CreateSubKey throws.
            string registeryPath = @"SOFTWARE\WOW6432Node\ODBC\ODBC.INI\";
            string DriversPath = @"SOFTWARE\WOW6432Node\ODBC\ODBCINST.INI\";
            string PervasiveDriverName = @"Pervasive ODBC Engine Interface";
            // CreateSubKey opens the driver key, or creates it empty if the driver is not
            // installed. In that case the missing Driver value makes ToString throw, and the catch
            // reports failure.
            RegistryKey regDrivers = Registry.LocalMachine.CreateSubKey(DriversPath + PervasiveDriverName);
            if (regDrivers != null)
            {
                try
                {
                    var DriverPath = regDrivers.GetValue("Driver").ToString();
                    RegistryKey reg2 = Registry.LocalMachine.CreateSubKey(registeryPath + "ODBC Data Sources");
                    if (reg2 != null)
                    {
                        // Lists the DSN under ODBC Data Sources with the driver name, then fills
                        // the DSN's own key. DBQ is set to the database name registered above, not
                        // to the data path.
                        reg2.SetValue(DatabaseName, PervasiveDriverName);
                        RegistryKey reg = Registry.LocalMachine.CreateSubKey(registeryPath + DatabaseName);
                        if (reg != null)
                        {
                            reg.SetValue("DBQ", DatabaseName);
                            reg.SetValue("Description", DatabaseName);
                            reg.SetValue("Driver", DriverPath);
                            reg.SetValue("OpenMode", 0);
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                    v.success = false;
                    return v;
                }
            }
            Utility.WriteLog("DataBase Added Successfully");
            v.success = true;
            return v;

        }
        public ParamStruct UploadFileToServer(string Path, string FTPUser, string FTPPassword, string FileName, string From, int Type)
        {
            try
            {
                if (Type == 0)
                {

                    var url = Path;
                    url = url + FileName;
                    using (var client = new WebClient())
                    {
                        client.Credentials = new NetworkCredential(FTPUser, FTPPassword);
                        client.UploadFile(url, "STOR", From);
                        return new ParamStruct() { success = true };
                    }
                }
                else if (Type == 1)
                {
                    var request = (FtpWebRequest)WebRequest.Create(Path + FileName);
                    request.Method = WebRequestMethods.Ftp.DownloadFile;
                    request.Credentials = new NetworkCredential(FTPUser, FTPPassword);
                    request.UsePassive = true;
                    request.UseBinary = true;
                    request.EnableSsl = false;
                    // GetFullPath resolves relative segments before the prefix test. FileName
                    // "..\a.txt" becomes c:\isco\a.txt, which falls outside the folder and is
                    // refused. An empty FileName leaves the path equal to the folder itself and is
                    // also refused.
                    var localFolder = System.IO.Path.GetFullPath("c:\\isco\\FTPFiles\\");
                    var localFile = System.IO.Path.GetFullPath(localFolder + FileName);
                    if (!localFile.StartsWith(localFolder, StringComparison.OrdinalIgnoreCase) || localFile.Length == localFolder.Length)
                        return new ParamStruct() { success = false };
                    // An existing local copy counts as already downloaded; it is not overwritten
                    // and nothing is fetched.
                    if (File.Exists(localFile))
                        return new ParamStruct() { success = true };
                    using (var stream = request.GetResponse().GetResponseStream())
                    {
                        // File.Create needs the folder to exist already. If it is missing, the
                        // exception is caught and the result is success false.
                        using (var fileStream = File.Create(localFile))
                        {
                            stream.CopyTo(fileStream);
                            return new ParamStruct() { success = true };
                        }
                    }
                }
                else if (Type == 2)
                {
                    var request = (FtpWebRequest)WebRequest.Create(Path + FileName);
                    request.Method = WebRequestMethods.Ftp.DeleteFile;
                    request.Credentials = new NetworkCredential(FTPUser, FTPPassword);
                    using (var resp = (FtpWebResponse)request.GetResponse())
                    {
                        return new ParamStruct() { success = true };
                    }
                }
            }
            catch (Exception ex)
            {
                return new ParamStruct() { success = false };
            }
            return new ParamStruct() { success = false };
        }
        /// <summary>
        /// Uploads textContent as a UTF-8 file to ftpUrl, which must include the target file name.
        /// Any failure returns success false without details.
        /// </summary>
        public ParamStruct FtpUploadTxt(string textContent, string ftpUrl, string userName, string password)
        {
            try
            {
                //Create FTP Request.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpUrl);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(userName, password);
                request.ContentLength = textContent.Length;
                //Copy the file contents to FTP stream.
                using (Stream s = request.GetRequestStream())
                {
                    byte[] content = ASCIIEncoding.UTF8.GetBytes(textContent);
                    s.Write(content, 0, content.Length);
                    s.Close();
                }
                return new ParamStruct() { success = true };
            }
            catch (Exception ex)
            {
                return new ParamStruct() { success = false };
            }
        }
        /// <summary>
        /// Compares the remote file's FTP timestamp with the local file's last write time at day
        /// level only. valueInt is 1 when the days differ, whichever side is newer, and 0 when they
        /// fall on the same day.
        /// </summary>
        public ParamStruct GetPelvalixDateFTP(string ftpUrl, string PelvalixPath, string userName, string password)
        {
            try
            {
                //Create FTP Request.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpUrl);
                request.Method = WebRequestMethods.Ftp.GetDateTimestamp; 
                request.Credentials = new NetworkCredential(userName, password);
                DateTime fileUploadDateTime = ((FtpWebResponse)request.GetResponse()).LastModified;
                // If PelvalixPath does not exist, LastWriteTime returns a fixed placeholder time
                // far in the past rather than throwing, so the days differ and valueInt is 1.
                FileInfo fi = new FileInfo(PelvalixPath);
                DateTime pelvalixUploadDateTime = fi.LastWriteTime ;
                // Both sides are formatted with the same pattern and culture, so the time of day
                // drops out. 09:00 and 17:00 on the same day compare equal.
                var datetime1 = fileUploadDateTime.ToString("dd/MM/yyyy");
                var datetime2 = pelvalixUploadDateTime.ToString("dd/MM/yyyy");
                if (datetime1 != datetime2)
                {
                    return new ParamStruct() { success = true, valueInt = 1 };

                }
                else
                {
                    return new ParamStruct() { success = true, valueInt = 0 };                    
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
                return new ParamStruct() { success = false };
            }
        }

        /// <summary>
        /// Opens a Word document below the application folder, replaces each pipe-separated search
        /// word with the replacement at the same index, saves the file in place and prints it. For
        /// example, "X|Y" with "1|2" makes two passes. There is no try block, so any COM or
        /// indexing error reaches the caller.
        /// </summary>
        public ParamStruct ReplaceWordInMSWord(string filePath,string wordToFind,string wordToReplace,string printerName)
        {            
            string[] wordToFindArr = wordToFind.Split('|');
            string[] wordToReplaceArr = wordToReplace.Split('|');
            Utility.WriteLog("ReplaceWordInMSWord 1 " + wordToFind + " & " + wordToReplace);
            // Path.Combine returns filePath unchanged when it is already rooted, so an absolute
            // path bypasses the application folder.
            var fileName = (object)System.IO.Path.Combine(Application.StartupPath, filePath);
            Utility.WriteLog("ReplaceWordInMSWord 2");

            Microsoft.Office.Interop.Word.Application Winword = new Microsoft.Office.Interop.Word.Application();
            Winword.Visible = true;
            var app = Winword;

            Utility.WriteLog("ReplaceWordInMSWord 3     fileName:" + fileName);
            object readOnly = false;
            object visible = true;
            var doc = app.Documents.Open(ref fileName, ReadOnly: ref readOnly, Visible: ref visible);
            Utility.WriteLog("ReplaceWordInMSWord 4");

            doc.Activate();

            // The loop is driven by the find list. A replacement list with fewer entries throws
            // IndexOutOfRangeException at the first missing index; extra replacements are ignored.
            for (int i = 0; i < wordToFindArr.Length; i++)
            {
                // The numbered log lines show the last step reached, so a hang or failure inside
                // Word can be traced from the log.
                Utility.WriteLog("ReplaceWordInMSWord 5" + wordToFindArr[i]  + " & " + wordToReplaceArr[i]);
                FindAndReplace(app, wordToFindArr[i], wordToReplaceArr[i]);
            }
            Utility.WriteLog("ReplaceWordInMSWord 6");
            // A blank printerName keeps Word's current active printer.
            if (printerName.Trim().Length > 0)
                app.ActivePrinter = printerName;
            Utility.WriteLog("ReplaceWordInMSWord 7");
            // Saving writes the replacements back into the source document, so a template used as
            // input no longer holds its placeholders afterwards.
            doc.Save();
            Utility.WriteLog("ReplaceWordInMSWord 8");
            doc.PrintOut();
            Utility.WriteLog("ReplaceWordInMSWord 9");
            doc.Close();
            Utility.WriteLog("ReplaceWordInMSWord 10");

            return new ParamStruct();
        }

        /// <summary>
        /// Runs a replace-all on the application's current selection. The search is
        /// case-insensitive, whole-word and without wildcards, and it wraps around, so the whole
        /// document is searched from the selection point. Whole-word matching means "NAME" is not
        /// replaced inside "NAMES".
        /// </summary>
        private void FindAndReplace(Microsoft.Office.Interop.Word.Application doc, object findText, object replaceWithText)
        {
            //options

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

            object wrap = 1;//Stop = 0, Continue = 1, Ask = 2
            object replace = 2;//None = 0, One = 1, All = 2

            //execute find and replace
            doc.Selection.Find.Execute(ref findText, ref matchCase, ref matchWholeWord,
                ref matchWildCards, ref matchSoundsLike, ref matchAllWordForms, ref forward, ref wrap, ref format,
                ref replaceWithText, ref replace, ref matchKashida, ref matchDiacritics, ref matchAlefHamza, ref matchControl);
        }
        private void Waitttt()
        {
            System.Threading.Thread.Sleep(10000);
        }

        /// <summary>
        /// Loads a type-1 image for a counter, code, year and month from CounterImages and shows
        /// the first matching row in a signature form. A message box appears when nothing matches.
        /// On success valueStr returns the SQL text that was run.
        /// </summary>
        public ParamStruct ShowCounterReadingImage(string server, string dbName, string username, string password, int counterType, string counterCode, int year, int month)
        {
            try
            {
                var sqlConn = new System.Data.SqlClient.SqlConnection(String.Format(@"Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", server, dbName, username, password));
                sqlConn.Open();
                // Only the integer arguments are formatted into the text. The code goes through
                // the @code parameter, trimmed on both ends and compared with the left-trimmed
                // column, so a stored "  123" matches an input of "123 ".
                var cmd = String.Format(@"Select reading_image from CounterImages where image_type=1 and counter_type={0} and ltrim(code)=@code and year={1} and month={2}",
                    counterType,
                    year,
                    month);
                System.Data.SqlClient.SqlCommand mysqlCommand = new System.Data.SqlClient.SqlCommand(cmd, sqlConn);
                mysqlCommand.Parameters.AddWithValue("@code", counterCode.Trim());
                System.Data.SqlClient.SqlDataAdapter SqlDa = new System.Data.SqlClient.SqlDataAdapter(mysqlCommand);
                mysqlCommand.ExecuteNonQuery();
                Utility.WriteLog(cmd);
                DataSet ds = new System.Data.DataSet();
                SqlDa.Fill(ds);
                // Only the first row is used. The form gets the image bytes and a title of code,
                // year and month joined by hyphens; month 5 appears as "5", not "05".
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    Utility.WriteLog("ok");
                    byte[] picture = new byte[0];

                    frmShowSignature f = new frmShowSignature(new MemoryStream((byte[])ds.Tables[0].Rows[0]["reading_image"]), counterCode + "-" + year + "-" + month);
                    // Show is non-modal, so the method returns while the form stays open.
                    f.Show();
                    
                }
                else
                {
                    MessageBox.Show("no image to dispaly");
                }

                sqlConn.Close();                

                return new ParamStruct { success = true, valueStr = cmd }; ;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct {success =false, valueStr = ex.ToString() }; ;
            }
        }
        /// <summary>
        /// Same lookup as ShowCounterReadingImage but for image_type 2. It stays silent when no row
        /// matches and returns success without the SQL text.
        /// </summary>
        public ParamStruct ShowCounterReadingSignatureImage(string server, string dbName, string username, string password, int counterType, string counterCode, int year, int month)
        {
            try
            {
                var sqlConn = new System.Data.SqlClient.SqlConnection(String.Format(@"Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", server, dbName, username, password));
                sqlConn.Open();
                var cmd = String.Format(@"Select reading_image from CounterImages where image_type=2 and counter_type={0} and ltrim(code)=@code and year={1} and month={2}",
                    counterType,
                    year,
                    month);
                System.Data.SqlClient.SqlCommand mysqlCommand = new System.Data.SqlClient.SqlCommand(cmd, sqlConn);
                mysqlCommand.Parameters.AddWithValue("@code", counterCode.Trim());
                System.Data.SqlClient.SqlDataAdapter SqlDa = new System.Data.SqlClient.SqlDataAdapter(mysqlCommand);
                mysqlCommand.ExecuteNonQuery();
                DataSet ds = new System.Data.DataSet();
                SqlDa.Fill(ds);
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    byte[] picture = new byte[0];

                    frmShowSignature f = new frmShowSignature(new MemoryStream((byte[])ds.Tables[0].Rows[0]["reading_image"])
                        , counterCode+"-"+year+"-"+month);
                    f.Show();
                }

                sqlConn.Close();

                return new ParamStruct { success = true };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct { success = false, valueStr = ex.ToString() }; ;
            }
        }

        public ParamStruct GetWindowsUserName_RDPClientName_PCName(string separator)
        {
            try
            {
                var userName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                var RDPClientName = System.Environment.GetEnvironmentVariable("CLIENTNAME");
                var hostName = System.Environment.MachineName;

                if (userName != null)
                {
                    // String.Replace throws for an empty or null separator. The catch then returns
                    // success false with the exception text.
                    userName = userName.Replace(separator, "");
                }
                else
                {
                    userName = "";
                    MessageBox.Show("userName is null");
                }
                if (RDPClientName != null)
                {
                    RDPClientName = RDPClientName.Replace(separator, "");
                }
                else
                {
                    RDPClientName = "";
                }
                if (hostName != null)
                {
                    hostName = hostName.Replace(separator, "");
                }
                else
                {
                    hostName = "";
                    MessageBox.Show("hostName is null");
                }

                return new ParamStruct { success = true, valueStr = userName + separator + RDPClientName + separator + hostName};
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct { success = false, valueStr = ex.ToString() }; ;
            }
        }

        /// <summary>
        /// Returns valueInt 1 when PathIsNetworkPath treats path as a network location, otherwise
        /// 0.
        /// </summary>
        public ParamStruct IsNetworkPath(string path)
        {
            try
            {
                var ret = new ParamStruct();
                if (PathIsNetworkPath(path))
                    ret.valueInt = 1;
                else
                    ret.valueInt = 0;
                ret.success = true;
                return ret;
            }
            catch (Exception ex)
            {
                return new ParamStruct { success = false, status = ex.ToString() }; ;
            }
        }

        public ParamStruct SendWhatsAppMsg(string URL)
        {
            try
            {
                ParamStruct results;
                results = new ParamStruct();
                var res = results;
                // Process.Start with a single string hands the URL to the shell, which opens it in
                // its registered handler. The method does not wait for, or learn the result of,
                // that handler.
                System.Diagnostics.Process.Start(URL);
                results = res;
                results.success = true;
                return results;
            }
            catch (Exception err)
            {
               MessageBox.Show(err.ToString());
                ParamStruct results;
                results = new ParamStruct();
                

                // The failure path returns a default ParamStruct whose success is never set.
                return results;
            }
        }
        /// <summary>
        /// Posts a utility request, sending the same values both in the query string and as a JSON
        /// body, then maps the JSON reply: Successful to success, Id to valueInt and to status as
        /// text, FailureReason to valueStr.
        /// </summary>
        public ParamStruct SendCRMRequest(string UtilId, string HaspId, string Applicant, string Reason)
        {
            try
            {
                string responseFromServer = "";
                var ret = new ParamStruct();
                var R = new CRMResult();
                // int.Parse rejects a non-numeric UtilId or HaspId with a FormatException before
                // any request is sent; the catch returns success false with the exception text.
                string data = JsonConvert.SerializeObject(new CRMRequest { UtilityId = int.Parse(UtilId), HaspId = int.Parse(HaspId), ApplicantName = Applicant, RequestReason = Reason });
                var request = (HttpWebRequest)WebRequest.Create(new Uri("http://203.0.113.10:5000/api/Utilities/UtilityRequest?UtilityId=" + UtilId + "&HaspId=" + HaspId + "&ApplicantName=" + Applicant + "&RequestReason=" + Reason ?? ""));
                request.Accept = "application/json";
                request.ContentType = "application/json";
                request.Method = "POST";

                var datastream = data;
                var bytes2 = System.Text.Encoding.UTF8.GetBytes(datastream);
                var output = request.GetRequestStream();
                output.Write(bytes2, 0, bytes2.Length);
                output.Close();
                using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
                {                    
                    responseFromServer = reader.ReadToEnd();
                }
                R = JsonConvert.DeserializeObject<CRMResult>(responseFromServer);
                ret.success = R.Successful;
                ret.valueInt = R.Id;
                ret.valueStr = R.FailureReason;
                ret.status = R.Id.ToString();
                return  ret;
            }
            catch (Exception ex)
            {
                var ret = new ParamStruct();
                ret.success = false;
                ret.valueStr = ex.ToString();
                return ret;
            }
        }

        /// <summary>
        /// Queries the status of a request by id with a GET, returning the reply's Status in
        /// valueInt. A non-numeric RequestId fails in int.Parse before anything is sent.
        /// </summary>
        public ParamStruct CheckRequestStatus(string RequestId)
        {
            try
            {
                string responseFromServer = "";
                var ret = new ParamStruct();
                var R = new CheckRequestResult();
                string data = JsonConvert.SerializeObject(new CheckRequest { RequestId = int.Parse(RequestId) });
                var request = (HttpWebRequest)WebRequest.Create(new Uri("http://203.0.113.10:5000/api/Utilities/CheckRequestStatus?RequestId=" + RequestId ?? ""));
                request.Accept = "application/json";
                request.ContentType = "application/json";
                request.Method = "GET";

                using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    responseFromServer = reader.ReadToEnd();
                }
                R = JsonConvert.DeserializeObject<CheckRequestResult>(responseFromServer);
                ret.success = true;
                ret.valueInt = R.Status;
                return ret;
            }
            catch (Exception ex)
            {
                var ret = new ParamStruct();
                ret.success = false;
                ret.valueStr = ex.ToString();
                MessageBox.Show(ret.valueStr);
                return ret;
            }
        }

        /// <summary>
        /// Posts a cancellation for RequestId with a JSON body holding the id. It reads the reply
        /// as a CRMResult and maps its fields exactly as SendCRMRequest does.
        /// </summary>
        public ParamStruct CancelCRMRequest(string RequestId)
        {
            try
            {
                string responseFromServer = "";
                var ret = new ParamStruct();
                var R = new CheckRequest();
                CRMResult C = new CRMResult();
                R.RequestId = int.Parse(RequestId);
                string data = JsonConvert.SerializeObject(R);
                var request = (HttpWebRequest)WebRequest.Create(new Uri("http://203.0.113.10:5000/api/Utilities/CancelRequest?RequestId=" + RequestId ?? ""));
                request.Accept = "application/json";
                request.ContentType = "application/json";
                request.Method = "POST";

                var datastream = data;                
                var bytes2 = System.Text.Encoding.UTF8.GetBytes(datastream);
                var output = request.GetRequestStream();
                output.Write(bytes2, 0, bytes2.Length);
                output.Close();
                using (StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    responseFromServer = reader.ReadToEnd();
                }
                C = JsonConvert.DeserializeObject<CRMResult>(responseFromServer);
                ret.success = C.Successful;
                ret.valueInt = C.Id;
                ret.valueStr = C.FailureReason;
                ret.status = C.Id.ToString();
                return ret;
            }
            catch (Exception ex)
            {
                var ret = new ParamStruct();
                CancelRequestResult R = new CancelRequestResult();
                R.Successful = false;
                R.FailureReason = ex.ToString();
                ret.success = R.Successful ;
                ret.valueStr = R.FailureReason;
                MessageBox.Show(ret.valueStr);
                return ret;
            }
        }

        /// <summary>
        /// Loads an order signature from VchSignaturesTbl and shows it in a signature form titled
        /// with customerName. MobileVer "0" looks the order up by vch_header_id; any other value
        /// looks it up by the row id.
        /// </summary>
        public ParamStruct ShowOrderSignature(string server, string dbName, string username, string password,string MobileVer, string orderManual, string customerName)
        {
            try
            {
                var sqlConn = new System.Data.SqlClient.SqlConnection(String.Format(@"Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", server, dbName, username, password));
                sqlConn.Open();
                var cmd = "";
                if(MobileVer=="0")
                    cmd = @"Select signature from VchSignaturesTbl where vch_header_id=@id";
                else
                    cmd = @"Select signature from VchSignaturesTbl where id=@id";
                System.Data.SqlClient.SqlCommand mysqlCommand = new System.Data.SqlClient.SqlCommand(cmd, sqlConn);
                // orderManual is sent as a string parameter, and SQL Server converts it to the
                // column's type. A value that cannot be converted raises an error, which the catch
                // reports.
                mysqlCommand.Parameters.AddWithValue("@id", orderManual);
                System.Data.SqlClient.SqlDataAdapter SqlDa = new System.Data.SqlClient.SqlDataAdapter(mysqlCommand);
                mysqlCommand.ExecuteNonQuery();
                DataSet ds = new System.Data.DataSet();
                SqlDa.Fill(ds);
                // The form appears only when exactly one row matches. Zero or several rows show
                // nothing, yet the method still returns success true.
                if (ds.Tables[0].Rows.Count == 1)
                {
                    byte[] picture = new byte[0];
                    // A NULL signature column holds DBNull, so the cast throws and the method
                    // returns success false with the exception text.
                    picture = (byte[])ds.Tables[0].Rows[0]["signature"];

                    frmShowSignature f = new frmShowSignature(new MemoryStream(picture), customerName);
                    f.Show();
                }

                sqlConn.Close();

                return new ParamStruct { success = true }; ;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct { success = false, valueStr = ex.ToString() }; ;
            }
        }
    }
}
