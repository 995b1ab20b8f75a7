/*
 * Keeps the cashier's process-wide state in static fields and provides the helpers that read and
 * fill it. That state covers connection names, the logged-in user and POS, licensed module bits,
 * per-user colours and printers, and the access table. GetAccess checks UACCESS and may fall back
 * to a login dialog. LoadUserSetup copies the current user's entries from listOfUserConfig, so
 * UserId and that list must be set before it runs. The other helpers hash passwords, pad and
 * advance codes, append to a daily log and insert History rows inside a caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Data.OleDb;

namespace CashierDLL
{
    class Utility
    {
        public static string Progpath;
        public static List<Item> listOfItem;

        /*************** Parameters  ********************/
        // -- SYSTEM --
        public static bool _isUserAdmin = false;
        public static SystemCode _system = SystemCode.POS;

        // -- CONNECTION --
        public static string ServerName = "localhost";
        public static string DBName = "data";

        // --User & POS --
        public static int PosId = -1;
        public static int UserId = -1;

        // -- HASP --
        public static int Modules = 0;
        public static string HaspId = "";
        public static string Serial_Code = "";
        // -- COLORS --
        public static long[] Colors = new long[12];

        // -- CURSOR POSITION --
        public static int CursorPos = 0;
      
        // -- USER ACCESS --
        public static int[] UACCESS = new int[1000];

        // Access rights of the cash custody (shift) screens, checked through GetAccess.
        public enum Permissions
        {
            ReceiveCustody = 324,
            DeliverCustody = 325
        }
        
        /// <summary>
        /// Grants AccessID when UACCESS[AccessID] is 1, and ids outside 0 to 999 never match the
        /// table. Otherwise id 400 is refused at once, ids 240, 230, 29, 33, 246, 237 and 307 are
        /// refused without a prompt, and any other id opens frmLogin and is granted if that dialog
        /// reports isDone. A refusal shows a message naming the id unless ShowMsg is nonzero.
        /// </summary>
        public static bool GetAccess(int AccessID, int ShowMsg = 0)
        {
             // Resets grantUserId to the logged-in user at the start of every check.
             grantUserId = UserId;
            for (int i = 0; i < 1000; i++)
            {
                if (AccessID == i)
                {
                    if (UACCESS[i] == 1)
                        return true;
                    else
                        break;
                }
            }
            if (AccessID == 400)
            {
                return false;
            }

            if (!(AccessID == 240 || AccessID == 230 || AccessID == 29 || AccessID == 33 || AccessID == 246 || AccessID == 237 ||
                AccessID == 307))
            {
                frmLogin frm = new frmLogin();
                frm.ShowDialog();
                if (frm.isDone)
                {
                    return true;
                }
            }

            string Str = "لا يوجد لديك صلاحية رقم " + AccessID.ToString();
            if (ShowMsg == 0)
                MessageBox.Show(Str);
            return false;
        }

        public static string DefaultPrinter = "";
        public static string DefaultPrinter2 = "";
        public static string DefaultPrinter3 = "";

        /*******************  Methods *********************/
        public static string Encode_Password(string Pass)
        {
            // Hashes the UTF-16 little-endian bytes of the text with SHA-256 and returns 64
            // lowercase hex digits, two per byte through {0:x2}.
            byte[] b1 = Encoding.Unicode.GetBytes(Pass);
            SHA256Managed hashstring2 = new SHA256Managed();
            byte[] hash2 = hashstring2.ComputeHash(b1);
            string encodedPassword2 = string.Empty;

            foreach (byte x in hash2)
            {
                encodedPassword2 += string.Format("{0:x2}", x);
            }
            return encodedPassword2;
        }
        /// <summary>
        /// Pads the code with spaces up to length, moves everything from the first digit onward to
        /// the right end, turns the gap into zeros and upper-cases the result. Example with length
        /// 8: "ab12" becomes "ab12    ", the first digit is at index 2, four right shifts give "ab
        /// 12", and the result is "AB000012". With no digit, "ab" becomes "AB000000", and a code as
        /// long as length or longer gets no padding.
        /// </summary>
        public static string adjustCode(string txt, int length = 8)
        {
            string str, st;
            int i,j;
            int size = txt.Length;
            char[] arrstr;
            for (i = length; i > size; i--)
            {
                txt += " ";
            }
            str = txt;
            arrstr = str.ToCharArray();
            size = str.Length;
            i = 0;
            j = -1;
            while (i < size && j == -1)
            {
                if (char.IsDigit(arrstr[i]))
                {
                    j = i;
                }
                i++;
            }
            if (j >= 0)
            {
                // Each pass shifts the part from index j one place right and leaves a space at j,
                // and passes repeat until the last character is no longer a space.
                while (arrstr[size - 1] == ' ')
                {
                    for (i = size - 1; i > j; i--)
                    {
                        if (i == 0)
                        {
                            arrstr[i] = ' ';
                        }
                        else
                        {
                            arrstr[i] = arrstr[i - 1];
                            arrstr[i - 1] = ' ';
                        }
                    }
                }
            }

            for (i = 0; i < size; i++)
            {
                if (arrstr[i] == ' ')
                {
                    arrstr[i] = '0';
                }
            }
            str = new string(arrstr);
            str = str.ToUpper();
            return str;
        }
        /// <summary>
        /// Scans every entry that belongs to the current UserId: option 44 sets CursorPos, options
        /// 29, 47 and 65 set the three default printers, and options 23, 24 and 25 fill Colors[0]
        /// to Colors[2]. A later entry for the same option overwrites an earlier one, empty numeric
        /// values are skipped, and a non-numeric value makes Parse throw.
        /// </summary>
        public static void LoadUserSetup()
        {
            for (int i = 0; i < listOfUserConfig.Count; i++)
            {
                if (listOfUserConfig[i].Option == 0)
                    continue;
                if (listOfUserConfig[i].UserID == UserId && listOfUserConfig[i].Option == 44)
                {
                    if(!string.IsNullOrEmpty(listOfUserConfig[i].Value.ToString()))
                        CursorPos = Int32.Parse(listOfUserConfig[i].Value);
                }
                if (listOfUserConfig[i].UserID == UserId && listOfUserConfig[i].Option == 29)
                {
                    DefaultPrinter = listOfUserConfig[i].Value;
                }
                if (listOfUserConfig[i].UserID == UserId && listOfUserConfig[i].Option == 47)
                {
                    DefaultPrinter2 = listOfUserConfig[i].Value;
                }
                if (listOfUserConfig[i].UserID == UserId && listOfUserConfig[i].Option == 65)
                {
                    DefaultPrinter3 = listOfUserConfig[i].Value;
                }
                if (listOfUserConfig[i].UserID == UserId && listOfUserConfig[i].Option == 23)
                {
                    if(!string.IsNullOrEmpty(listOfUserConfig[i].Value.ToString()))
                        Colors[0] = Int64.Parse(listOfUserConfig[i].Value);
                }
                if (listOfUserConfig[i].UserID == UserId && listOfUserConfig[i].Option == 24)
                {
                    if (!string.IsNullOrEmpty(listOfUserConfig[i].Value.ToString()))
                        Colors[1] = Int64.Parse(listOfUserConfig[i].Value);
                }
                if (listOfUserConfig[i].UserID == UserId && listOfUserConfig[i].Option == 25)
                {
                    if (!string.IsNullOrEmpty(listOfUserConfig[i].Value.ToString()))
                        Colors[2] = Int64.Parse(listOfUserConfig[i].Value);
                }
            }
        }
        public static string GetDateFormatedString()
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }
        /// <summary>
        /// Appends a timestamp header line and the text to a per-day file, named in day-month-year
        /// order, under CashierLogFiles in the current working directory, creating the folder when
        /// needed. Any failure is swallowed, and the writer is still closed in finally when writing
        /// throws.
        /// </summary>
        public static void WriteLog(string text)
        {
            StreamWriter sw = null;

            try
            {
                string logPath = Path.Combine(Directory.GetCurrentDirectory(), "CashierLogFiles");
                Directory.CreateDirectory(logPath);
                string logFile = logPath + @"\" + System.DateTime.Now.Day.ToString("00") + "-" +
                                 System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Year.ToString() +
                                 ".txt";
                sw = new StreamWriter(logFile, true);
                sw.WriteLine(" ********** " + System.DateTime.Now.ToString() + " **********");
                sw.WriteLine(text);
                
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }
        /// <summary>
        /// Advances the last non-space character of a code, carrying leftward over trailing nines.
        /// Example: "A19" becomes "A20", and "999" turns its last two nines to zeros and its first
        /// nine into 'A', giving "A00". Other characters move to the next char value, so '3'
        /// becomes '4' and 'A' becomes 'B', and trailing spaces are kept.
        /// </summary>
        public static string Inc_Code(string code)
        {
            int index;
            char[] arrcode;
            string Result;

            arrcode = code.ToCharArray();
            for (index = arrcode.Length - 1; index > 0 && arrcode[index] == ' ';)
            {
                index--;
            }

            if (arrcode[index] == '9')
            {
                while (arrcode[index] == '9' && index > 0)
                {
                    arrcode[index] = '0';
                    index--;
                }
                if (arrcode[index] == '9')
                    arrcode[index] = 'A';
                else
                    arrcode[index]++;
            }
            else if (arrcode[index] == '9')
                arrcode[index] = 'A';
            else
                arrcode[index]++;
            Result = new string(arrcode);
            return Result;
        }
        public static string GetTextLang(string txt)
        {
            string str = txt;

            return str;
        }
        /// <summary>
        /// True only when every bit of Module is set in Modules. Example: with Modules 0x211,
        /// MAIN_M 0x1 and SCALE_M 0x200 pass, DISCOUNT_M 0x80 fails, and the combined mask 0x11
        /// passes because both of its bits are set; a mask of 0 always passes.
        /// </summary>
        public static bool ModuleExists(int Module)
        {
            if ((Modules & Module) == Module)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Adds one History row on the caller's connection and transaction and returns whether a
        /// row was written. Any exception is logged and returns false, and committing or rolling
        /// back is left to the caller. The insert names no columns, so the value order must match
        /// the History table's column order.
        /// </summary>
        public static bool InsertHistory(int table, string value, int Operation, OleDbConnection connection, OleDbTransaction transaction)
        {
            try
            {
                long MaxId = 0;
                string sql = " select Max(id) from history";
                OleDbCommand objcmd = new OleDbCommand(sql, connection);
                objcmd.Transaction = transaction;
                object oid = objcmd.ExecuteScalar();
                // The new id is Max(id) + 1, for example 42 when the highest id is 41; on an empty
                // table Max yields DBNull and the id stays 0.
                if (oid != null && oid != DBNull.Value)
                {
                    MaxId = Convert.ToInt64(oid);
                    MaxId++;
                }
                DateTime CurrDT = DateTime.Now;
                string Str = "";
                switch (Operation)
                {
                    case 0://Insert
                        Str = "Inserted";
                        break;
                    case 1://Update
                        Str = "Updated";
                        break;
                    case 2://Delete
                        Str = "Deleted";
                        break;
                    default:
                        break;
                }
                // Operations 0, 1 and 2 give "Inserted From Cashier", "Updated From Cashier" and
                // "Deleted From Cashier"; any other code leaves only " From Cashier".
                Str += " From Cashier";
                string strSql = "insert into History values('" + table.ToString() + "'," +
                    Operation.ToString() + ",0,?," + UserId.ToString() + ",'" + CurrDT.ToString("yyyy-MM-dd") +
                    "','" + CurrDT.ToString("HH:mm:ss") + "','" + CurrDT.ToString("yyyy-MM-dd") + "','" + Str + "'," +
                    MaxId.ToString() + ")";
                objcmd.CommandText = strSql;
                // OleDb binds parameters by position, so this fills the single ? placeholder, and
                // a null value is stored as an empty string.
                objcmd.Parameters.AddWithValue("@value", value ?? "");
                objcmd.Connection = connection;
                objcmd.Transaction = transaction;
                if (objcmd.ExecuteNonQuery() <= 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteLog(ex.ToString());
                return false;
            }
        }
        public static List<userConfig> listOfUserConfig;
        public static List<userAccess> listOfUsersAccess;
        public static List<posStation> listOfPosStation;

        public static int MAIN_M = 0x1;//Main Module
        public static int BARCODE_M = 0x10;//Barcode Module
        public static int DISCOUNT_M = 0x80;//Discount Module
        public static int OFFLINE_M = 0x2000;//Offline Module
        public static int SCALE_M = 0x200;//Scale Module 
        /// <summary>
        /// Static fields are initialised in text order, so this copies UserId's starting value of
        /// -1; GetAccess refreshes it on every call.
        /// </summary>
        public static int grantUserId = UserId;


        public static SystemLanguage _systemLanguage = SystemLanguage.Arabic;
        public static string appName = "بيع بالتجزئة";
    }
}
