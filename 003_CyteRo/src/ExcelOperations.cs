/*
 * Drives an Excel automation session that builds one workbook, fills cells, names sheets and saves
 * the file. The calls must come in order: CreateApp starts Excel and the workbook, SetValue and
 * RenameSheet edit it, Save writes, closes and quits, and Flush releases the two COM references.
 * Every method shows any exception in a message box and returns normally. A failure in an earlier
 * step therefore surfaces again in each later one.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
namespace CyteRo
{
    public class ExcelOperations : IExcelOperations
    {
        /// <summary>
        /// These references live across calls. Both are null before CreateApp and after a
        /// successful Flush.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application app;
        private Microsoft.Office.Interop.Excel.Workbook wb;

        /// <summary>
        /// Adds sheetCount worksheets on top of the sheets the new workbook already has, so the
        /// total is larger than sheetCount.
        /// </summary>
        public void CreateApp(int sheetCount)
        {
            try
            {
                app = new Microsoft.Office.Interop.Excel.Application();
                if (app == null)
                {
                    MessageBox.Show("Excel is not properly installed!");
                    return;
                }
                wb = app.Workbooks.Add(Type.Missing);

                for (int i = 0; i < sheetCount; i++)
                    wb.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.ToString());
            }
        }
        /// <summary>
        /// The sheet, cellRow and cellColumn arguments use Excel's 1-based indexing, and the value
        /// is assigned as a string.
        /// </summary>
        public void SetValue(int sheet, int cellRow, int cellColumn, string value)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Worksheets[sheet];
                ws.Cells[cellRow, cellColumn] = value;
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.ToString());
            }
        }
        public void RenameSheet(int sheet, string name)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Worksheets[sheet];
                ws.Name = name;
            }
            catch (Exception ss)
            {
                MessageBox.Show(ss.ToString());
            }
        }
        /// <summary>
        /// After SaveAs, the workbook is closed with SaveChanges true and Excel quits. No further
        /// edits are possible without a new CreateApp.
        /// </summary>
        public void Save(string path)
        {
            try
            {
                wb.SaveAs(path, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                wb.Close(true, Type.Missing, Type.Missing);
                app.Quit();
            }catch(Exception ss)
            {
                MessageBox.Show(ss.ToString());

            }
        }

        /// <summary>
        /// Meant to run after Save. Releasing both COM wrappers and clearing the fields lets the
        /// Excel process end instead of being held by this object.
        /// </summary>
        public void Flush()
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(wb);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
                wb = null;
                app = null;
            }catch(Exception ss)
            {
                MessageBox.Show(ss.ToString());

            }
        }

    }
}
