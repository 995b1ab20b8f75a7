/*
 * Opens a cash drawer through a receipt printer driven by the native YkPosdll.dll, which the
 * P/Invoke declarations bind to. CheckDllExist looks for that library file in a given folder.
 * OpenCashDrawer opens the device, sends a five-character command and closes the device again.
 * Failures are reported in message boxes.
 */
using System.Runtime.InteropServices;
using System;
using System.Windows.Forms;
using System.IO;

namespace BradaVan
{
    public class WintecPrinter : IWintecPrinter
    {
        [DllImport("YkPosdll.dll")]
        public static extern int YkOpenDevice(int nPort, int nBaudRate);

        [DllImport("YkPosdll.dll")]
        public static extern int YkDirectIO(char[] pStr, int len);

        [DllImport("YkPosdll.dll")]
        public static extern int YkCloseDevice();

        [DllImport("YkPosdll.dll")]
        public static extern int YK_GetPrinterID(int n);

        public bool CheckDllExist(String appPath)
        {
            bool isExist = false;
            try
            {
                if (File.Exists(appPath + "\\YkPosdll.dll"))
                {
                    isExist = true;
                }
            }
            catch (Exception e)
            {
                // If the check throws, the method returns false.
                MessageBox.Show("Pelvalix Error " + e.ToString());
            }
            return isExist;
        }

        public void OpenCashDrawer()
        {
            try
            {
                // ESC followed by 'p' is the ESC/POS drawer-kick command. The next character
                // selects the drawer pin, and the two '@' characters set the pulse on and off
                // times.
                char[] pStr = new char[5];
                pStr[0] = (char)0x1b;
                pStr[1] = 'p';
                pStr[2] = ((char)0);
                pStr[3] = '@';
                pStr[4] = '@';

                // A return of 1 only triggers a message; the send and close steps still run
                // afterwards.
                if (1 == YkOpenDevice(13, 0))
                {
                    System.Windows.Forms.MessageBox.Show("Pelvalix error , Wintek printer Error , Open Device error!");
                }

                if (1 == YkDirectIO(pStr, 5))
                {
                    System.Windows.Forms.MessageBox.Show("Pelvalix error , Wintek printer Error , Send str Error");
                }
                YkCloseDevice();
            }
            catch (Exception e)
            {
                MessageBox.Show("Pelvalix Error " + e.ToString());
            }
        }
    }
}
