/*
 * Reports machine details through IPelvalixTools0003: the UUID from WMI's
 * Win32_ComputerSystemProduct, the installed printer names, and the default printer name, each
 * returned in ParamStruct.valueStr.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.IO.Ports;
using PosOnlineWinService;
using System.Management;

namespace BradaVan
{
    public class PelvalixTools0003 : IPelvalixTools0003
    {
        public ParamStruct GetProcessorID()
        {
            // This message box appears on every call, before any query runs.
            MessageBox.Show("GetProcessorID");

            string serial = "";
            try
            {
                ManagementObjectSearcher query = null;
                query = new
                  ManagementObjectSearcher("select uuid from Win32_ComputerSystemProduct");
                // Only the first WMI object is used. If the query returns no objects, the loop
                // never runs and the method returns success with an empty string.
                foreach (ManagementObject mo in query.Get())
                {
                    if (mo.Properties.Count <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("No Information Available",
                          "No Info",
                          MessageBoxButtons.OK, BradaVan.Information);
                        serial = "";
                        return new ParamStruct{success=false ,valueStr=serial };
                    }
                    else
                    {
                        // A null uuid makes ToString throw, and the catch below reports it as
                        // success false.
                        serial = mo["uuid"].ToString();
                        break;
                    }
                }
                
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
                return new ParamStruct { success = false, valueStr = "", status = x.ToString() };
            }
          
            return new ParamStruct { success = true, valueStr = serial };
        }

        /// <summary>
        /// Joins the installed printer names with commas, for example "P1,P2". A name that contains
        /// a comma cannot be split back apart. success is never set, and after an error the names
        /// gathered so far are still returned.
        /// </summary>
        public ParamStruct GetPrintersNames()
        {
            ParamStruct p = new ParamStruct {valueStr = "" };
            try
            {
                foreach (string printer in
                  System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    if (p.valueStr.Length >0) p.valueStr += ",";
                    p.valueStr += printer;
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
            }
            return p;
        }

        /// <summary>
        /// A new PrinterSettings starts out on the system default printer, so its PrinterName is
        /// that printer. This method has no try block and never sets success.
        /// </summary>
        public ParamStruct GetDefaultPrinterName()
        {
            ParamStruct result= new ParamStruct();
            System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
            result.valueStr = settings.PrinterName;
            return result;

        }

    }//---class
}//---namespace
