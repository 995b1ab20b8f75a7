/*
 * Drives a POS device through functions in a native DLL. CheckDllExist tests whether that DLL file
 * is in a given folder, which lets callers check before the first native call. OpenCashDrawer
 * opens the device, writes a fixed five-character sequence, and closes it again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.Runtime.InteropServices;

namespace CyteRo
{
    public class WintecPrinter : IWintecPrinter
    {
        [DllImport("YkPosdll.dll", EntryPoint = "YkOpenDevice")]
        public static extern int YkOpenDevice(int nPort, int nBaudRate);

        /// <summary>
        /// With the default ANSI marshalling each char goes out as one byte; len is how many are
        /// sent.
        /// </summary>
        [DllImport("YkPosdll.dll", EntryPoint = "YkDirectIO")]
        public static extern int YkDirectIO(char[] pStr, int len);

        [DllImport("YkPosdll.dll", EntryPoint = "YkCloseDevice")]
        public static extern int YkCloseDevice();
        [DllImport("YkPosdll.dll", EntryPoint = "YK_GetPrinterID")]
        public static extern int YK_GetPrinterID(int n);


        public bool CheckDllExist(string appPath)
        {
            bool isApplied4;
            isApplied4 = false;
        try
            {
                if (File.Exists(appPath + "\\YkPosdll.dll")) isApplied4 = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Pelvalix Error " + ex.ToString());
            }
            return isApplied4;
        }

        public void OpenCashDrawer()
        {
            try
            {
                char[] str = new char[5];
                str[0] = (char)0x1B;
                str[1] = 'p';
                str[2] = (char)0;
                str[3] = (char)0x40;
                str[4] = (char)0x40;

                // A return of 1 is shown as an error, but the sequence is still sent and the
                // device still closed afterwards.
                if (1 == YkOpenDevice(13, 0))
                {
                    MessageBox.Show("Pelvalix error , Wintek printer Error , Open Device error!");
                }
                if (1 == YkDirectIO(str, 5))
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

    }//class

}//namespace
