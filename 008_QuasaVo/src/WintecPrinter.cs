/*
 * Opens a cash drawer through a POS printer's native library, and can check beforehand whether
 * that library is present. OpenCashDrawer opens the device, writes a fixed control sequence and
 * closes the device again, showing a message box when a call returns 1.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace QuasaVo
{
    public class WintecPrinter : IWintecPrinter
    {
        [DllImport("YkPosdll.dll", EntryPoint = "YkOpenDevice")]
        public static extern int YkOpenDevice(int nPort, int nBaudRate);

        [DllImport("YkPosdll.dll", EntryPoint = "YkDirectIO")]
        public static extern int YkDirectIO(char[] pStr, int len);

        [DllImport("YkPosdll.dll", EntryPoint = "YkCloseDevice")]
        public static extern int YkCloseDevice();

        [DllImport("YkPosdll.dll", EntryPoint = "YK_GetPrinterID")]
        public static extern int YK_GetPrinterID(int n);


        /// <summary>
        /// appPath is expected without a trailing separator, since the file name is appended after
        /// a backslash.
        /// </summary>
        public bool CheckDllExist(string appPath)
        {
            try
            {
                if (File.Exists(appPath + @"\YkPosdll.dll"))
                { return true; }
                else { return false; }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Pelvalix Error " + ex.ToString());
                return false;
            }
        }

        public void OpenCashDrawer()
        {
            try
            {
                char[] nCashPos =
            { 
                    '\x1B','p','\0','@','@'
            };
                // A result of 1 from the open call only brings up a message, and the write and
                // close are still attempted.
                if (1 == YkOpenDevice(13, 0))
                {
                    MessageBox.Show("Pelvalix error , Wintek printer Error , Open Device error!");
                }

                if (1 == YkDirectIO(nCashPos, nCashPos.Length))
                {
                    MessageBox.Show("Pelvalix error , Wintek printer Error , Send str Error");
                }
                YkCloseDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Pelvalix Error " + ex.ToString());
            }
        }
    }
}
