/*
 * Answers machine queries and runs a Word print job, returning results in ParamStruct.
 * GetProcessorID reads the UUID of the first Win32_ComputerSystemProduct instance over WMI, and
 * the printer methods read installed and default printer names from PrinterSettings.
 * ReplaceMSWordTemplate opens a Word document through COM interop, fills numbered placeholders
 * from a semicolon list, sets orientation, prints, and closes it without saving. The three query
 * methods each show a message box naming themselves on entry.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Management;



namespace CyteRo
{
    public class PelvalixTools0003:IPelvalixTools0003
    {
        public ParamStruct GetProcessorID()
        {
            MessageBox.Show("GetProcessorID");

            string mbInfo = "";
            try
            {
                // The value returned is the computer-system product UUID from WMI.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("select uuid from Win32_ComputerSystemProduct");

                // Only the first result is read; with no results the loop is skipped and success
                // comes back true with an empty string.
                foreach (ManagementObject share in searcher.Get())
                {
                    if (share.Properties.Count <= 0)
                    {
                        MessageBox.Show("No Information Available", "No Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        mbInfo = "";

                        ParamStruct pramEmpty = new ParamStruct();
                        pramEmpty.success = false;                        
                        pramEmpty.valueStr = mbInfo;
                        return pramEmpty;
                    }

                    mbInfo = share["uuid"].ToString();
                    break;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                ParamStruct pram5 = new ParamStruct();
                pram5.success = false;
                pram5.valueStr = "";
                pram5.status = ex.ToString();
                return pram5;
            }

            ParamStruct pram = new ParamStruct();
            pram.success = true;
            pram.valueStr = mbInfo;
            return pram;
        }

        /// <summary>
        /// Joins the installed printer names with commas, e.g. two printers give "A,B"; success is
        /// not assigned here, and after an exception the names gathered so far are still returned.
        /// </summary>
        public ParamStruct GetPrintersNames()
        {
            MessageBox.Show("GetPrintersNames");

            ParamStruct pram = new ParamStruct();
            pram.valueStr = "";
            try
            {
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    if (pram.valueStr.Length > 0) pram.valueStr+= ",";

                    pram.valueStr += printer ;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            MessageBox.Show("GetPrintersNames finish");
            return pram;
        }

        public ParamStruct GetDefaultPrinterName()
        {
            MessageBox.Show("GetDefaultPrinterName");
            ParamStruct pram;
            pram = new ParamStruct();

            System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
            // A new PrinterSettings starts on the system default printer, so this is the default
            // printer's name; nothing in this method catches exceptions.
            pram.valueStr = settings.PrinterName;

            return pram;
        }

        /// <summary>
        /// Param is path;orientation;value1;value2..., where orientation "1" means landscape and
        /// anything else portrait. Field i, counting from 2, replaces every whole-word {i-1}, so
        /// "t.docx;1;Alice;42" turns {1} into Alice and {2} into 42 and prints landscape.
        /// </summary>
        public ParamStruct ReplaceMSWordTemplate(string Param)
        {
            Microsoft.Office.Interop.Word.Application app = null;
            try
            {
                ParamStruct pram;
                pram = new ParamStruct();

                //file add,0-portiate-1-landscape, row1,row2,
                app = new Microsoft.Office.Interop.Word.Application();

                string[] csvPageNumus = Param.Split(';');

                Microsoft.Office.Interop.Word.Documents docspub = app.Documents;

                Microsoft.Office.Interop.Word.Document doc = docspub.Open(csvPageNumus[0], Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                for (int i = 2; i < csvPageNumus.Length; i++)
                {
                    {
                        var oldText = "{" + (i-1).ToString()+"}";
                        // Find works on the application Selection, which after Open lies in the
                        // newly opened document; wdFindContinue wraps, so text before the
                        // selection is replaced too.
                        app.Selection.Find.ClearFormatting();
                        app.Selection.Find.Execute(
                            FindText: oldText,
                         MatchCase: false,
                         MatchWholeWord: true,
                         MatchWildcards: false,
                         MatchSoundsLike: false,
                         MatchAllWordForms: false,
                         Forward: true,
                         Wrap: Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue,
                         Format: false,
                        ReplaceWith: csvPageNumus[i],
                         Replace: Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll,
                         MatchKashida: false,
                         MatchDiacritics: false,
                         MatchAlefHamza: false,
                         MatchControl: false
                        );
                                    }
                }
                if ((csvPageNumus[1]) == "1")
                {
                    doc.PageSetup.Orientation =
         Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape;
                }
                else
                    doc.PageSetup.Orientation =
                    Microsoft.Office.Interop.Word.WdOrientation.wdOrientPortrait;

                Microsoft.Office.Interop.Word.Document onlyOnepdf = doc;
                // Prints to Word's current printer with its default settings.
                onlyOnepdf.PrintOut();
                // Closing with false keeps the template's placeholders for the next run.
                onlyOnepdf.Close(false, Type.Missing, Type.Missing);

                pram.success = true;
                return pram;
            }
            catch (Exception ex)
            {
                // On failure success is false and status is left unset.
                ParamStruct pram;
                pram = new ParamStruct();
                MessageBox.Show(ex.ToString());
                pram.success = false;
                return pram;
            }
            finally
            {
                // Word quits on failure too, leaving any document still open unsaved.
                if (app != null)
                    app.Quit(false);
            }
        }

        public void pd_PrintPage(object sender, PrintPageEventArgs e)
        {

        }
    }
}
