/*
 * Reads machine and printer information and fills a Word template before printing it. Each method
 * answers through a ParamStruct: the hardware and printer queries put their text in valueStr,
 * while ReplaceMSWordTemplate only sets success. GetProcessorID, GetPrintersNames and
 * GetDefaultPrinterName each show a message box with the method name on entry, so every such call
 * waits for the user before doing its work.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office;
using Microsoft.Office.Interop;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Management;


namespace QuasaVo
{
    public class PelvalixTools0003 : IPelvalixTools0003
    {

        /// <summary>
        /// The value returned is the uuid field of the first Win32_ComputerSystemProduct object
        /// that WMI yields. If the query yields no objects, the loop body never runs and success is
        /// returned with an empty valueStr.
        /// </summary>
        public ParamStruct GetProcessorID()
        {
            MessageBox.Show("GetProcessorID");
            string MBInterface="";
            try
            {
                ManagementObjectSearcher query =
                    new ManagementObjectSearcher("select uuid from Win32_ComputerSystemProduct");
                foreach (ManagementObject mo in query.Get())
                {
                    if (mo.Properties.Count <= 0)
                    {
                        MessageBox.Show("No Information Available",
                                                        "No Info",
                                                        MessageBoxButtons.OK,
                                                        BradaVan.Information);
                        MBInterface = "";
                        return new ParamStruct { success = false, valueStr = MBInterface };
                    }
                    else
                    {
                        // A null uuid makes ToString throw, and the catch then returns failure
                        // with the exception text.
                        MBInterface = mo["uuid"].ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct { success = false, valueStr = "", status = ex.ToString() };
            }
            return new ParamStruct { success = true, valueStr = MBInterface };
        }

        /// <summary>
        /// Joins installed printer names with commas, so printers A and B give "A,B" and no
        /// printers give "". success is never set here. An exception is only shown, so the names
        /// gathered before it are still returned.
        /// </summary>
        public ParamStruct GetPrintersNames()
        {
            MessageBox.Show("GetPrintersNames");
            ParamStruct PR = new ParamStruct { valueStr = "" };
            try
            {
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    if (PR.valueStr.Length > 0)
                    {
                        PR.valueStr = PR.valueStr + ",";
                    }
                    PR.valueStr = PR.valueStr + printer;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            MessageBox.Show("GetPrintersNames finish");
            return (PR);
        }

        /// <summary>
        /// A new PrinterSettings starts out on the system's default printer, so its PrinterName is
        /// that printer's name. Nothing here catches exceptions, and success is not set.
        /// </summary>
        public ParamStruct GetDefaultPrinterName()
        {
            MessageBox.Show("GetDefaultPrinterName");
            ParamStruct PR;
            PR = new ParamStruct();

            PrinterSettings settings = new PrinterSettings();
            PR.valueStr = settings.PrinterName;
            return (PR);
        }

        /// <summary>
        /// Param is split on ';'. Entry 0 is the document path, entry 1 chooses the orientation,
        /// and each later entry at index i replaces the placeholder "{i-1}". For
        /// "c:\t.docx;1;Ann;Bob", {1} becomes Ann, {2} becomes Bob and the page is set to
        /// landscape. Any other value in entry 1, including "0" or "", selects portrait. With fewer
        /// than two entries, the orientation check throws IndexOutOfRangeException after the
        /// document has already been opened.
        /// </summary>
        public ParamStruct ReplaceMSWordTemplate(string Param)
        {
            try
            {
                ParamStruct PR;
                PR = new ParamStruct();

                string[] PdfSource;
                PdfSource = Param.Split(';');

                Microsoft.Office.Interop.Word.Application msword;
                msword = new Microsoft.Office.Interop.Word.Application();
                Microsoft.Office.Interop.Word.Document doc;
                doc = msword.Documents.Open(PdfSource[0]);
                for (int i = 2; i < PdfSource.Length; i++)
                {
                    int si = i - 1;
                    // The search is whole-word and case-insensitive. It runs on the application's
                    // Selection, which lies in the document just opened.
                    object findText = "{" + si + "}";
                    object matchCase = false;
                    object matchWholeWord = true;
                    object matchWildCards = false;
                    object matchSoundsLike = false;
                    object forward = true;
                    object format = false;
                    object matchKashida = false;
                    object matchAllWordForms = false;
                    object wrapFind = 1;
                    object replaceWith = 2;
                    object replace = PdfSource[i];
                    msword.Selection.Find.ClearFormatting();
                    // The arguments are positional. The variable replace, which holds the value,
                    // sits in the ReplaceWith slot, replaceWith sits in the Replace slot, and
                    // matchKashida fills the last four slots.
                    msword.Selection.Find.Execute(ref findText, ref matchCase,
                    ref matchWholeWord, ref matchWildCards, ref matchSoundsLike,
                   ref matchAllWordForms, ref forward, ref wrapFind, ref format, ref replace,
                   ref replaceWith, ref matchKashida, ref matchKashida,
                   ref matchKashida, ref matchKashida);

                }

                if (PdfSource[1] == "1")
                {
                    doc.PageSetup.Orientation = Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape;
                }
                else
                {
                    doc.PageSetup.Orientation = Microsoft.Office.Interop.Word.WdOrientation.wdOrientPortrait;
                }

                object missing = System.Type.Missing;
                object oPrintFrmt = missing;
                object oLink = missing;
                object oAttach = missing;
                object oOutFrmt = missing;
                object oPargph = missing;
                object oSect = missing;
                object background = missing;
                object append = missing;
                object oOpenExclusive = missing;
                object oOpenRead = missing;
                object oOpenWrite = missing;
                object oPageFrom = missing;
                object oPrintRange = missing;
                object oHeaderFooter = missing;
                object oDocEnv = missing;
                object oChrts = missing;
                object oCopy = missing;

                // Every argument is Type.Missing, so the document goes to Word's current printer
                // with Word's default print options, after the replacements and orientation have
                // been applied.
                doc.PrintOut(ref background, ref append, ref oPrintRange, ref oOutFrmt,
                     ref oLink, ref oHeaderFooter, ref oPargph, ref oAttach, ref oSect,
                     ref oPageFrom, ref oDocEnv, ref oPrintFrmt, ref oChrts, ref oOpenExclusive,
                     ref oOpenRead, ref oOpenWrite, ref oCopy);


                // Closing without saving keeps the template's placeholders for the next run.
                Object save = false;
                Object oPrintRange2 = missing;
                Object OrevertToSaved = missing;
                doc.Close(ref save, ref oPrintRange2, ref OrevertToSaved);
                msword.Quit(ref OrevertToSaved, ref oPrintRange2, ref oPrintFrmt);

                PR.success = true;
                return (PR);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this failure result carries no status text, and the
                // exception is only shown.
                ParamStruct PR;
                PR = new ParamStruct();
                MessageBox.Show(ex.ToString());
                PR.success = false;
                return (PR);
            }

        }

        public void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
        }
    }
}
