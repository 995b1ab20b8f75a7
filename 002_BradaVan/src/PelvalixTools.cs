/*
 * Provides helper operations that a host calls through IPelvalixTools: hashing and random salts,
 * flag files under the startup folder, starting processes, showing signature and meter images read
 * from SQL Server, driving a serial customer display, printing a Word template, and reporting user
 * and machine identity. Most methods that touch files, databases, devices or processes catch their
 * own exceptions. They then report the outcome in a ParamStruct or ParamStructCommon, with success
 * set and the exception text in status or valueStr, so callers test success rather than catch.
 * ExecMethod routes string-named operations to private helpers, which read their inputs from
 * numbered slots of a ParamStructCommon. Those slots can be filled one at a time through
 * GetNewStruct and the UpdateValue methods. Many failure paths also show a message box.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using Newtonsoft.Json;
using System.Net;
using System.Diagnostics;
using System.Threading;
using System.IO.Ports;
using PosOnlineWinService;


namespace BradaVan
{
    public class PelvalixTools : IPelvalixTools
    {
        #region Salut
        /// <summary>
        /// Returns the SHA-256 digest of text as lowercase hex in valueStr, with success true; on
        /// any exception success is false.
        /// </summary>
        public ParamStruct GetHashSHA256(string text)
        {
            try
            {
                // Encoding.Unicode is UTF-16 little-endian, two bytes per character, so "ab" is
                // hashed as four bytes; a digest computed elsewhere over the UTF-8 bytes of the
                // same text will not match.
                byte[] message = System.Text.Encoding.Unicode.GetBytes(text);
                SHA256Managed hashString = new SHA256Managed();
                byte[] hashValue = hashString.ComputeHash(message);
                string hex = "";
                foreach (byte x in hashValue)
                {
                    // Each byte becomes exactly two lowercase hex digits, so 10 gives "0a" rather
                    // than "a"; the 32-byte digest therefore always yields a 64-character string.
                    hex += String.Format("{0:x2}", x);
                }
                ParamStruct stru = new ParamStruct { success = true, valueStr = hex };
                return stru;
            }
            catch (Exception ex)
            {
                // On failure valueStr carries the exception text instead of a digest, so a caller
                // that skips the success check would store error text as a hash.
                ParamStruct stru = new ParamStruct { success = false, valueStr = ex.ToString() };
                return stru;
            }

        }
        /// <summary>
        /// Produces a random salt as Base64 text: 32 bytes encode to 44 characters, the last of
        /// them a single '=' pad, because 30 bytes fill 40 characters and the remaining 2 bytes
        /// take 4 more.
        /// </summary>
        public ParamStruct GetNewSalut()
        {
            try
            {
                RNGCryptoServiceProvider gen = new RNGCryptoServiceProvider();
                int size = 32; // number of random bytes
                byte[] randomBytes = new byte[size];
                // GetNonZeroBytes leaves out the value 0, so every byte lies from 1 to 255.
                gen.GetNonZeroBytes(randomBytes);
                string random = Convert.ToBase64String(randomBytes);

                return new ParamStruct { success = true, valueStr = random };
            }
            catch (Exception x)
            {

                // The error is shown to the user and also returned, so an interactive caller sees
                // it twice.
                System.Windows.Forms.MessageBox.Show(x.ToString());
                return new ParamStruct { success = false, valueStr = x.ToString() };

            }
        }
        #endregion

        /// <summary>
        /// Appends a timestamp, the message and a dashed separator line to a log file in the
        /// application's startup folder. FileShare.ReadWrite lets other handles read or write the
        /// log while it is open. There is no try block, so an I/O error here propagates out of the
        /// catch block that called it.
        /// </summary>
        private void LogInfo(string msg)
        {

            FileStream fileStream = new FileStream(Application.StartupPath + "\\PelvalixIntegDllLog.log", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            StreamWriter streamWriter = new StreamWriter(fileStream);
            streamWriter.WriteLine(DateTime.Now.ToString());
            streamWriter.WriteLine(msg);
            streamWriter.WriteLine("-----------------------------");
            streamWriter.Close();
            fileStream.Close();

        }

        /// <summary>
        /// Reports an update flag in valueInt: 1 when the first line of UpdateStatus.dll in the
        /// startup folder is exactly "UpdateInProgress", otherwise 0.
        /// </summary>
        public ParamStruct IsUpdateInProgress()
        {
            try
            {
                int result = 0;
                string dirPath = Application.StartupPath + "\\UpdateStatus.dll";
                FileStream fileStream = new FileStream(dirPath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
                StreamReader streamReader = new StreamReader(fileStream);
                string line = streamReader.ReadLine();
                // Only the first line is checked, and the comparison is exact and case-sensitive,
                // so "updateinprogress" or a trailing space gives 0. An empty file yields a null
                // line and also 0.
                if (line == "UpdateInProgress")
                { result = 1; }
                streamReader.Close();
                fileStream.Close();

                return new ParamStruct { success = true, valueInt = result };
            }
            catch (Exception ex)
            {
                LogInfo(ex.ToString());
                // On failure the text goes to status, not valueStr, and valueInt keeps its
                // default.
                return new ParamStruct { success = false, status = ex.ToString() };
            }
        }
        /// <summary>
        /// Scans every line of filepath and sets valueInt to 1 at the first line equal to
        /// "shutdown", otherwise 0. ResetMyShutdownStatusToNormal empties the same kind of file, so
        /// once it runs this method reports 0 again.
        /// </summary>
        public ParamStruct ShouldIShutdown(string filepath)
        {
            try
            {


                int result = 0;
                FileStream fileStream = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
                StreamReader streamReader = new StreamReader(fileStream);

                while (!streamReader.EndOfStream)
                {
                    string s = streamReader.ReadLine();
                    // The whole line must match; "shutdown now" or "Shutdown" does not count.
                    if (s == "shutdown")
                    {
                        result = 1;
                        break;
                    }

                }


                streamReader.Close();
                fileStream.Close();


                return new ParamStruct { success = true, valueInt = result };
            }
            catch (Exception ex)
            {
                LogInfo(ex.ToString());
                return new ParamStruct { success = false, status = ex.ToString() };
            }
        }
        /// <summary>
        /// Empties filepath so that a later ShouldIShutdown returns 0.
        /// </summary>
        public ParamStruct ResetMyShutdownStatusToNormal(string filepath)
        {
            try
            {

                string directory = Application.StartupPath;
                directory += "\\ActiveUsers";

                // Only the ActiveUsers folder under the startup path is created, which lets a
                // filepath inside it be created; a filepath in any other folder needs that folder
                // to exist already.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // FileMode.Create truncates an existing file or makes a new one, and writing ""
                // leaves it at zero length.
                FileStream fileStream = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                streamWriter.Write("");
                streamWriter.Close();
                fileStream.Close();
                return new ParamStruct { success = true };
            }
            catch (Exception ex)
            {
                LogInfo(ex.ToString());
                return new ParamStruct { success = false, status = ex.ToString() };
            }
        }
        /// <summary>
        /// Refreshes the caller's heartbeat file with the version line from
        /// ActiveUsers\UpdateStatus.dll. When that source file is absent nothing is written, yet
        /// success is still true. This reads the copy inside ActiveUsers, not the one in the
        /// startup folder that IsUpdateInProgress reads.
        /// </summary>
        public ParamStruct MakeHeartbeatAsAnactiveUser(string filepath)
        {
            try
            {

                string directory = Application.StartupPath;
                directory += "\\ActiveUsers";

                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                directory = Application.StartupPath + "\\ActiveUsers\\UpdateStatus.dll";
                if (File.Exists(directory))
                {
                    FileStream fileStream = new FileStream(directory, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    StreamReader streamReader = new StreamReader(fileStream);
                    // The first line is skipped and the second is taken as the version. For a
                    // one-line source file lastVersion is null, and WriteLine(null) writes just a
                    // line break.
                    streamReader.ReadLine();
                    string lastVersion = streamReader.ReadLine();
                    streamReader.Close();
                    fileStream.Close();




                    // FileMode.Create replaces the previous heartbeat content instead of appending
                    // to it.
                    FileStream fileStream2 = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                    StreamWriter streamWriter2 = new StreamWriter(fileStream2);
                    streamWriter2.WriteLine(lastVersion);
                    streamWriter2.Close();
                    fileStream2.Close();
                }
                return new ParamStruct { success = true };
            }
            catch (Exception ex)
            {
                LogInfo(ex.ToString());
                return new ParamStruct { success = false, status = ex.ToString() };
            }
        }

        /// <summary>
        /// Copies the full command line to the clipboard, then starts processPath with args and
        /// returns without waiting for it to exit.
        /// </summary>
        public ParamStruct RunAnotherProcess(string processPath, string args)
        {
            try
            {
                // Clipboard access needs an STA thread; on any other thread this call throws and
                // the process is never started.
                Clipboard.SetText(processPath + " " + args);

                // With UseShellExecute false, processPath must be an executable file; documents
                // and file associations are not resolved through the shell.
                ProcessStartInfo info = new ProcessStartInfo(processPath, args)
                {
                    RedirectStandardOutput = false,
                    UseShellExecute = false,
                };
              
                Process.Start(info);
                
                return new ParamStruct { success = true };
            }


            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
                return new ParamStruct { success = false , status=ex.ToString()};
            }
            
        }

        /// <summary>
        /// Reads the stored signature image for an order from SQL Server using SQL authentication
        /// and shows it in a modeless frmShowSignature titled with customerName. The lookup key is
        /// orderManual, matched against vch_header_id.
        /// </summary>
        public ParamStruct ShowOrderSignature(string server, string dbName, string username, string password, 
            string orderId,string orderManual,string customerName)
        {
            try
            {
                string connectionString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", server,
                    dbName, username
                    , password);
                SqlConnection cnn = new SqlConnection(connectionString);

                cnn.Open();

                string template = "Select signature from VchSignaturesTbl where vch_header_id=@orderManual"; 
                
                string command = template;

                SqlCommand cmd = new SqlCommand(command, cnn);
                // AddWithValue sends orderManual as a string parameter, and SQL Server converts it
                // to the column's type for the comparison.
                cmd.Parameters.AddWithValue("@orderManual", orderManual);

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                
                cmd.ExecuteNonQuery();

                DataSet dataSet = new DataSet();
                // The connection is already open, so Fill uses it and leaves it open until the
                // Close below.
                adapter.Fill(dataSet);


                // The form opens only for exactly one matching row; zero or several rows show
                // nothing, and success is still true.
                if (dataSet.Tables[0].Rows.Count == 1)
                {

                    byte[] signatureBytes = new byte[0];
                    // A NULL signature arrives as DBNull, and the cast then throws; the catch
                    // below shows the error and returns success false.
                    signatureBytes = (byte[])dataSet.Tables[0].Rows[0]["signature"];
                    var imageStream = new System.IO.MemoryStream(signatureBytes);
                    frmShowSignature frm = new frmShowSignature(imageStream, customerName);

                    // Show is modeless, so this method returns while the form stays open, and the
                    // form owns imageStream from here on.
                    frm.Show();
                }


                cnn.Close();
                return new ParamStruct { success = true };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct { success = false, valueStr = ex.ToString() };
            }
        }

        /// <summary>
        /// Runs the private helper named by methodName, taking its inputs from param. Cases that
        /// return nothing, unknown names and caught exceptions all end in a new default
        /// ParamStructCommon. Names are matched case-sensitively.
        /// </summary>
        public ParamStructCommon ExecMethod(string methodName, ParamStructCommon param)
        {

            try
            {
                switch (methodName)
                {
                    case "KillProcess":
                        // This case reads valueStr, while the other cases read the numbered slots.
                        KillProcess( param.valueStr);
                        break;
                    case "GetDateFromNet":
                        return GetDateFromNet();
                    case "CallExe":
                        return CallExe( param.valueStr0);
                    case "CallCarsCheckers":
                        // Slot mapping: valueInt0 is userId, valueStr2 is userName, valueStr1 is
                        // cashAccount, valueInt1 is financialYear, and any nonzero valueInt2 sets
                        // isAdmin. Note that Str2 comes before Str1 here.
                        return CallCarsCheckers(param.valueInt0, param.valueStr2, param.valueStr1, param.valueInt1, param.valueInt2 != 0);
                    case "CallPosOfflineService":
                        return CallPosOfflineService();
                    case "CallSalesManagement":
                        // Slot mapping: valueStr0 is the campaign code, valueInt0 the program id,
                        // valueStr1 the data source and valueStr2 the database name.
                        return CallSalesManagement(param.valueStr0, param.valueInt0,param.valueStr1,param.valueStr2);
                    case "RollbackCarsCheckers":
                        return RollbackCarsCheckers(param.valueStr0);
                    default:
                        MessageBox.Show("Worng method name:" + methodName);
                        break;
                }

            }
            catch (System.Exception x)
            {
                MessageBox.Show(x.ToString());

            }
            return new ParamStructCommon();
        }

        /// <summary>
        /// Chooses the unlink call from the first character of vchCode: "I..." goes to
        /// UnlinkInvoice, "R..." goes to UnlinkVoucher, and anything else gets status "invalid
        /// voucher code" with success false. The test is case-sensitive, so "i123" is rejected.
        /// </summary>
        private ParamStructCommon RollbackCarsCheckers(string vchCode)
        {
            try
            {
                ParamStructCommon result = new ParamStructCommon();
                Utility.WriteLog(string.Format("RollbackCarChecker vchcode: {0}", vchCode));
                // An empty vchCode makes vchCode[0] throw; the catch shows the error and the
                // method returns a default ParamStructCommon.
                if (vchCode[0] == 'I')
                {
                    result.success =  CarsChecksDLL.Startup.UnlinkInvoice(vchCode);
                    Utility.WriteLog(string.Format("CarCheckerDll return " + result.success.ToString()));
                    
                }
                else if (vchCode[0]=='R')
                {
                    result.success  = CarsChecksDLL.Startup.UnlinkVoucher(vchCode);
                    Utility.WriteLog(string.Format("CarCheckerDll return " + result.success.ToString()));
                }
                else
                {
                    Utility.WriteLog(string.Format("invalid voucher code"));
                    result.status = "invalid voucher code";
                    result.success = false;
                }
                return result;
            }
            catch (System.Exception x)
            {
                MessageBox.Show(x.ToString());
            }
            return new ParamStructCommon();
        }

        /// <summary>
        /// Starts the campaigns module. Every path returns a default ParamStructCommon, so a
        /// failure is visible only through the message box and not in the result.
        /// </summary>
        private ParamStructCommon CallSalesManagement(string campainCode,int programId,string datasource,string databasename)
        {
            try
            {
                CampaignsDLL.Startup.StartApp(campainCode, programId, datasource, databasename);
            }
            catch (System.Exception x)
            {
                MessageBox.Show(x.ToString());
            }
            return new ParamStructCommon();
        }

        /// <summary>
        /// Logs the caller details, then starts the car-checks module; like CallSalesManagement, it
        /// reports nothing in its result.
        /// </summary>
        private ParamStructCommon CallCarsCheckers(int userId, string userName,string cashAccount,int financialYear, bool isAdmin)
        {
            try
            {
                Utility.WriteLog(string.Format("CallCarsCheckers called by {0},{1} cashAccount:{2},financialYear:{3}, isAdmin:{4}",userId,userName,cashAccount,financialYear,isAdmin));
                CarsChecksDLL.Startup.StartCarsChecks(userId, userName, cashAccount, financialYear, isAdmin);
            }
            catch (System.Exception x)
            {
                MessageBox.Show(x.ToString());
            }
            return new ParamStructCommon();
        }
        



        /// <summary>
        /// Splits on spaces. The first token is the executable and the rest become the arguments.
        /// The arguments are joined with single spaces, and paths that contain spaces do not work.
        /// </summary>
        private ParamStructCommon CallExe(string path)
        {
            string[] ss = path.Split(
               new[] { ' ' });

            // Nothing here catches, so a missing executable throws out to ExecMethod, which shows
            // it in a message box. The started process is not waited for.
            System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
            myProcess.StartInfo.FileName = ss[0];
            string args = "";
            // Empty tokens are kept, so a doubled space matters: "a.exe  x" splits into "a.exe",
            // "" and "x", and the arguments become " x".
            for (int i = 1; i < ss.Length; i++ )
            { args += (i > 1 ? " " : "") + ss[i]; }
            myProcess.StartInfo.Arguments = args;
            myProcess.Start();

            return new ParamStructCommon();
        }


        /// <summary>
        /// Fetches the current date from a JSON time service and returns it in valueStr as
        /// dd-MM-yyyy. Any failure, including a timeout, gives success false with the text in
        /// status.
        /// </summary>
        private ParamStructCommon GetDateFromNet()
        {
            ParamStructCommon result = new ParamStructCommon { success = true };
            try
            {

                string resultText = string.Empty;
                string url = "http://worldtimeapi.org/api/timezone/Asia/Jerusalem";
                string path = "datetimeurl.txt";
                // A relative path resolves against the current working directory, not the startup
                // folder; the file's entire content, read without trimming, becomes the URL.
                if (File.Exists(path))
                {
                    using (StreamReader sr1 = new StreamReader(path))
                    {
                        url = sr1.ReadToEnd();
                    }
                }
                var req = (HttpWebRequest)WebRequest.Create(url);
                // The 3000 ms limit makes a slow service fail quickly with a WebException, which
                // is caught below.
                req.Timeout = 3000;
                req.AutomaticDecompression = DecompressionMethods.GZip;

                using (var response = (HttpWebResponse)req.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var sr = new StreamReader(stream))
                    resultText = sr.ReadToEnd();

                DateTimeFromNet obs = JsonConvert.DeserializeObject<DateTimeFromNet>(resultText);
                // The first ten characters of an ISO datetime are yyyy-MM-dd. Splitting on '-' and
                // reversing the three parts gives dd-MM-yyyy. A value shorter than ten characters
                // throws and ends in success false.
                string s = obs.datetime.Substring(0, 10);
                string[] ss = s.Split(new char[] { '-' });

                s = ss[2] + "-" + ss[1] + "-" + ss[0];

                result.valueStr = s;
            }
            catch (System.Exception x)
            {
                result.success = false;
                result.status = x.ToString();
            }

            return result;
        }

        private void KillProcess(string processName)
        {
        }

     
        /// <summary>
        /// Runs pos-OnlineClient.exe from the working directory with upload arguments and blocks
        /// until that process exits; errors only reach the message box.
        /// </summary>
        private ParamStructCommon CallPosOfflineService()
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = "pos-OnlineClient.exe";
                psi.Arguments = "--upload --ignore-timers";
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.WindowStyle = ProcessWindowStyle.Hidden;

                Process proc = Process.Start(psi);

                // Standard output is drained before WaitForExit so the child cannot stall on a
                // full output pipe; the text itself is discarded.
                proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
            }
            catch (System.Exception x)
            {
                MessageBox.Show(x.ToString());
            }
            return new ParamStructCommon();
        }


        /// <summary>
        /// Gives callers a blank ParamStructCommon that the UpdateValue methods can fill slot by
        /// slot.
        /// </summary>
        public ParamStructCommon GetNewStruct()
        {
            ParamStructCommon stru = new ParamStructCommon();
            return stru;
        }
        /// <summary>
        /// Sets string slot 0 to 9 chosen by position; any other position changes nothing. Callers
        /// should keep the returned value, because if ParamStructCommon is a value type the update
        /// exists only in that copy.
        /// </summary>
        public ParamStructCommon UpdateValueStr(ParamStructCommon p,int position,string str)
        {

            switch (position)
            {
                case 0: p.valueStr0 = str; break;
                case 1: p.valueStr1 = str; break;
                case 2: p.valueStr2 = str; break;
                case 3: p.valueStr3 = str; break;
                case 4: p.valueStr4 = str; break;
                case 5: p.valueStr5 = str; break;
                case 6: p.valueStr6 = str; break;
                case 7: p.valueStr7 = str; break;
                case 8: p.valueStr8 = str; break;
                case 9: p.valueStr9 = str; break;
            }
            return p;
        }
        /// <summary>
        /// Same slot rule as UpdateValueStr, for the integer slots 0 to 9.
        /// </summary>
        public ParamStructCommon UpdateValueInt(ParamStructCommon p, int position,int val)
        {

            switch (position)
            {
                case 0: p.valueInt0 = val; break;
                case 1: p.valueInt1 = val; break;
                case 2: p.valueInt2 = val; break;
                case 3: p.valueInt3 = val; break;
                case 4: p.valueInt4 = val; break;
                case 5: p.valueInt5 = val; break;
                case 6: p.valueInt6 = val; break;
                case 7: p.valueInt7 = val; break;
                case 8: p.valueInt8 = val; break;
                case 9: p.valueInt9 = val; break;
            }
            return p;
        }
        /// <summary>
        /// Same slot rule, for the double slots 0 to 9.
        /// </summary>
        public ParamStructCommon UpdateValueDouble(ParamStructCommon p, int position, double val)
        {

            switch (position)
            {
                case 0: p.valueDbl0 = val; break;
                case 1: p.valueDbl1 = val; break;
                case 2: p.valueDbl2 = val; break;
                case 3: p.valueDbl3 = val; break;
                case 4: p.valueDbl4 = val; break;
                case 5: p.valueDbl5 = val; break;
                case 6: p.valueDbl6 = val; break;
                case 7: p.valueDbl7 = val; break;
                case 8: p.valueDbl8 = val; break;
                case 9: p.valueDbl9 = val; break;
            }
            return p;
        }


        /// <summary>
        /// Writes two lines to a serial customer display at 9600 baud, 8 data bits, no parity and
        /// one stop bit, then closes the port. Because no newline is sent, the padded first line
        /// fills the display's first 20 positions and line2 follows.
        /// </summary>
        public ParamStruct SendToCustomerDisplay(string line1,string line2,string comName,int sleep)
        {
            try
            {
                SerialPort sp = new SerialPort();
                sp.PortName = comName;
                sp.BaudRate = 9600;
                sp.Parity = Parity.None;
                sp.DataBits = 8;
                sp.StopBits = StopBits.One;
                sp.Open();
                sp.NewLine = "\n";
                // Write(string) uses this encoding, so a non-ASCII character takes several bytes;
                // a 20-character line can therefore exceed 20 bytes.
                sp.Encoding = System.Text.Encoding.UTF8;
                // Pads with spaces up to 20 characters, so "Total" gets 15 spaces. A longer line
                // is neither padded nor cut and pushes the second line further along.
                for (int i = line1.Length; i < 20;i++)
                {
                    line1 += " ";
                }

                for (int i = line2.Length; i < 20; i++)
                {
                    line2 += " ";
                }
                sp.Write(line1);
                sp.Write(line2);
                // Only the value 1 adds the 100 ms pause before input is discarded and the port is
                // closed; other values skip it.
                if (sleep==1)
                {
                    System.Threading.Thread.Sleep(100);
                }
                sp.DiscardInBuffer();

                // The port is flushed and fully released here because ClearCustomerDisplay opens
                // the same port again right after its own write.
                sp.BaseStream.Flush();
                sp.BaseStream.Dispose();
                sp.Close();
                sp.Dispose();

                return new ParamStruct { success = true };

            }
            catch (System.Exception x)
            {
                MessageBox.Show(x.Message);
                return new ParamStruct { success = false, status = x.ToString() };

            }
         }


        /// <summary>
        /// Opens the port, sends the single control byte 12, closes the port, then writes line1 and
        /// line2 through SendToCustomerDisplay without the pause.
        /// </summary>
        public ParamStruct ClearCustomerDisplay(string line1, string line2, string comName)
        {
            try
            {
                SerialPort sp = new SerialPort();
                sp.PortName = comName;
                sp.BaudRate = 9600;
                sp.Parity = Parity.None;
                sp.DataBits = 8;
                sp.StopBits = StopBits.One;
                sp.Open();
                byte[] b = new byte[] { 12 };
                sp.Write(b, 0, 1);

                sp.DiscardInBuffer();
                sp.BaseStream.Flush();
                sp.BaseStream.Dispose();
                sp.Close();
                sp.Dispose();
                // The port must already be closed, since this call opens it again. Its result is
                // not checked, so a failure there shows its own message box while this method
                // still returns success.
                SendToCustomerDisplay(line1, line2, comName,0);

                return new ParamStruct { success = true };


            }
            catch (System.Exception x)
            {
                MessageBox.Show(x.Message);
                return new ParamStruct { success = false, status = x.ToString() };

            }

           
        }


        /// <summary>
        /// Returns the total voucher amount for a customer between two dates as text in valueStr.
        /// The date strings are passed through unchanged.
        /// </summary>
        public ParamStruct GetCustomerTotalTransactions(string customerCode, string fromDate,string toDate)
        {
            ParamStruct result = new ParamStruct();
            try
            {
                PosService p = new PosService();
                double totalTransactions = p.GetVouchersSumForCustomer(customerCode, fromDate, toDate);

                result.success = true;
                // double.ToString uses the current culture, so the decimal separator may be "." or
                // ","; callers parsing the value must use the same culture.
                result.valueStr = totalTransactions.ToString();
            }
            catch (System.Exception x)
            {
                MessageBox.Show(x.ToString());
                result.success = false;
                result.status = x.ToString();
            }
            return result;


        }


        /// <summary>
        /// Opens a Word template, replaces placeholder words, prints it and closes it without
        /// saving. There is no try block here, so any exception reaches the caller.
        /// </summary>
        public ParamStruct ReplaceWordInMSWord(string filePath, string wordToFind, string wordToReplace,string printerName)
        {
            // Both lists are '|'-separated and paired by index: "{A}|{B}" with "1|2" replaces {A}
            // with 1 and {B} with 2. The replacement list needs at least as many entries as the
            // find list, or indexing throws.
            string[] handles = wordToFind.Split('|');
            string[] replaces = wordToReplace.Split('|');
            Utility.WriteLog("ReplaceWordInMSWord 1 " + wordToFind + " & " + wordToReplace);

            // A relative filePath is taken from the startup folder, while an absolute filePath
            // replaces that folder entirely, per Path.Combine.
            object fileName = Path.Combine(Application.StartupPath, filePath);

            Utility.WriteLog("ReplaceWordInMSWord 2");
            Microsoft.Office.Interop.Word.Application wordApp = new
                Microsoft.Office.Interop.Word.Application();
            wordApp.Visible = true;
            
            Microsoft.Office.Interop.Word.Application application = wordApp;
            
            Utility.WriteLog("ReplaceWordInMSWord 3     fileName:"+fileName);
            // The document opens visible and not read-only.
            Microsoft.Office.Interop.Word._Document document = application.Documents.Open(ref fileName, Missing.Value, false, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                true, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

            Utility.WriteLog("ReplaceWordInMSWord 4");
            // FindAndReplace works on the application's Selection, which belongs to the active
            // document, so this document must be active before the loop.
            document.Activate();

            //find-replace in document
            for (int i = 0; i < handles.Length; i++)
            {
                Utility.WriteLog("ReplaceWordInMSWord 5" + handles[i] + " & " + replaces[i]);
                FindAndReplace(application, handles[i], replaces[i]); 
            }
            Utility.WriteLog("ReplaceWordInMSWord 6");

            // An empty or blank printerName leaves Word's current printer in place; a null
            // printerName throws here.
            if (printerName.Trim().Length>0)
            { wordApp.ActivePrinter = printerName; }
            Utility.WriteLog("ReplaceWordInMSWord 7");
            // The replaced values are not saved into the template file itself, so the
            // placeholders stay for later runs.
            document.Saved = true;
            Utility.WriteLog("ReplaceWordInMSWord 8");
            //код для вывода на печать
            document.PrintOut(Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value);
            Utility.WriteLog("ReplaceWordInMSWord 9");
            // Closing with wdDoNotSaveChanges discards the replacements, so the template keeps its
            // placeholders for the next run.
            document.Close(Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges, Missing.Value, Missing.Value);
            Utility.WriteLog("ReplaceWordInMSWord 10");
            return new ParamStruct { };
        }
        //finding and replacing text in doc
        private void FindAndReplace(Microsoft.Office.Interop.Word.Application doc, object findText, object replaceWithText)
        {
            //options
            object matchCase = false;
            // The search is whole-word and case-insensitive with no wildcards, so NAME is not
            // replaced inside NAMES.
            object matchWholeWord = true;
            object matchWildCards = false;
            object matchSoundsLike = false;
            object matchAllWordForms = false;
            object forward = true;
            object format = false;
            object matchKashida = false;            
            object matchPrefix = false;
            object matchSuffix = false;
            object wrap = 1;
            object replace = 2;
            doc.Selection.Find.Execute(ref findText,
            ref matchCase, ref matchWholeWord, ref matchWildCards, ref matchSoundsLike,
            ref matchAllWordForms, ref forward, ref wrap, ref format, ref replaceWithText, ref replace,
            ref matchKashida, ref matchPrefix, ref matchSuffix, ref matchWildCards);
        }

        /// <summary>
        /// Blocks the calling thread for ten seconds.
        /// </summary>
        private void Waitttt()
        {
            System.Threading.Thread.Sleep(10000);
        }

        /// <summary>
        /// Shows the stored meter-reading image (image_type 1) for a counter, year and month in a
        /// modeless form. When no row matches it shows a message instead. On success the SQL text
        /// is returned in valueStr.
        /// </summary>
        public ParamStruct ShowCounterReadingImage(string server, string dbName, string username, string password,
            int counterType, string counterCode, int year, int month)
        {
            try
            {
                string connectionString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}",
                    server,
                    dbName, 
                    username,
                    password);
                SqlConnection cnn = new SqlConnection(connectionString);

                cnn.Open();
                // The integers are formatted into the SQL text, so counterType 3 becomes
                // counter_type=3, while the code stays the @code parameter. Trimming the code on
                // both sides makes leading spaces irrelevant, and SQL Server equality already
                // ignores trailing spaces.
                string template = "Select reading_image from CounterImages where image_type=1 and counter_type={0} and ltrim(code)=@code and year={1} and month={2}";
                
                string command = string.Format(template, counterType, year, month);

                SqlCommand cmd = new SqlCommand(command, cnn);
                cmd.Parameters.AddWithValue("@code", counterCode.Trim());

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                cmd.ExecuteNonQuery();
                // The logged and returned text still contains the @code placeholder, not the code
                // value.
                Utility.WriteLog(command);
                

                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);


                if ((dataSet!=null) && (dataSet.Tables!=null) && (dataSet.Tables.Count>0) &&  (dataSet.Tables[0].Rows.Count > 0))
                {
                    Utility.WriteLog("ok");

                    byte[] signatureBytes = new byte[0];
                    // When several rows match, only the first one is shown; a NULL image throws on
                    // this cast and is reported by the catch below.
                    signatureBytes = (byte[])dataSet.Tables[0].Rows[0]["reading_image"];
                    var imageStream = new System.IO.MemoryStream(signatureBytes);
                    // The title is code-year-month without zero padding, so month 7 appears as
                    // "7".
                    frmShowSignature frm = new frmShowSignature(imageStream, counterCode + "-" + year.ToString() + "-" + month.ToString());

                    frm.Show();
                }
                else
                {
                    MessageBox.Show("no image to dispaly");
                }

                cnn.Close();
                return new ParamStruct { success = true, valueStr = command };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct { success = false, valueStr = ex.ToString() };
            }
        }



        /// <summary>
        /// Same lookup as ShowCounterReadingImage but for image_type 2. Unlike it, this method
        /// shows no message when nothing matches, does not log, and returns no SQL text.
        /// </summary>
        public ParamStruct ShowCounterReadingSignatureImage(string server, string dbName, string username, string password,
            int counterType, string counterCode, int year, int month)
        {
            try
            {
                string connectionString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}", server,
                    dbName, username
                    , password);
                SqlConnection cnn = new SqlConnection(connectionString);

                cnn.Open();
                string template = "Select reading_image from CounterImages where image_type=2 and counter_type={0} and ltrim(code)=@code and year={1} and month={2}";

                string command = string.Format(template, counterType, year, month);

                SqlCommand cmd = new SqlCommand(command, cnn);
                cmd.Parameters.AddWithValue("@code", counterCode.Trim());

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                cmd.ExecuteNonQuery();


                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);


                if ((dataSet != null) && (dataSet.Tables != null) && (dataSet.Tables.Count > 0) &&  (dataSet.Tables[0].Rows.Count > 0))
                {

                    byte[] signatureBytes = new byte[0];
                    signatureBytes = (byte[])dataSet.Tables[0].Rows[0]["reading_image"];
                    var imageStream = new System.IO.MemoryStream(signatureBytes);
                    frmShowSignature frm = new frmShowSignature(imageStream, counterCode + "-" + year.ToString() + "-" + month.ToString());

                    frm.Show();
                }





                cnn.Close();
                return new ParamStruct { success = true };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct { success = false, valueStr = ex.ToString() };
            }
        }






        /// <summary>
        /// Returns the Windows user name, the Remote Desktop client name and the machine name,
        /// joined by separator. Each part has the separator removed first, so splitting the result
        /// always gives exactly three parts. An empty or null separator makes Replace throw, which
        /// ends in success false.
        /// </summary>
        public ParamStruct GetWindowsUserName_RDPClientName_PCName(string separator)
        {
            try
            {
                string userName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                string rdpName = Environment.GetEnvironmentVariable("CLIENTNAME");
                string hostName = System.Environment.MachineName;

                if (userName != null) userName = userName.Replace(separator, "");
                else
                {
                    userName = "";
                    MessageBox.Show("userName is null");
                }
                // CLIENTNAME is only set in Remote Desktop sessions, so a missing value quietly
                // becomes an empty middle part, with no message box.
                if (rdpName != null) rdpName = rdpName.Replace(separator, "");
                else rdpName = "";

                if (hostName != null) hostName = hostName.Replace(separator, "");
                else
                {
                    hostName = "";
                    MessageBox.Show("hostName is null");
                }

                ParamStruct p = new ParamStruct{success = true, valueStr = userName + separator + rdpName + separator + hostName};

                return p;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new  ParamStruct { success = false, valueStr = ex.ToString() };
            }
        }
    }//---class
}//---namespace
