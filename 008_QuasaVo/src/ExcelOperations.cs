/*
 * Drives Excel through COM interop to create a workbook, save it and release it. Calls are meant
 * to run in the order CreateApp, Save, Flush: Save closes the workbook and quits Excel, and Flush
 * releases both COM references and clears the fields. Each method shows any exception in a message
 * box instead of passing it on.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace QuasaVo
{
    public class ExcelOperations: IExcelOperations
    {
        /// <summary>
        /// Both fields are null until CreateApp and again after Flush. Save and Flush use them
        /// without checking.
        /// </summary>
        Excel.Application app;
        Excel.Workbook wb;
        public void CreateApp(int sheetCount)
        {
            try
            {
                
                app = new Excel.Application();
                if (app == null)
                {
                    MessageBox.Show("Excel is not properly installed!");
                    return;
                }
                wb = app.Workbooks.Add(Type.Missing);
                // Adds sheetCount sheets on top of the ones a new workbook already has, so the
                // final count is the default plus sheetCount.
                for (int i = 0; i < sheetCount; i++)
                {
                    wb.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public void Save(string path)
        {
            try
            {
                wb.SaveAs(path, Type.Missing, 
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Excel.XlSaveAsAccessMode.xlNoChange,Type.Missing,Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // Closes with true after SaveAs, then quits Excel. The COM objects stay referenced
                // until Flush releases them.
                wb.Close(true, Type.Missing, Type.Missing);
                app.Quit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            
        }

        public void Flush()
        {
            try
            {
                // Releases the workbook before the application that owns it.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(wb);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
                wb = null;
                app = null;
            }
            catch(Exception ex)
            { 
                MessageBox.Show(ex.ToString()); 
            }
        }
    }
}
