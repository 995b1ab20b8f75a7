// Stand-in for Microsoft Excel's COM automation (Microsoft.Office.Interop.Excel), a host program
// that cannot run here. It holds only the members the tool DLL's ExcelOperations calls. The
// application object can be made, but adding a workbook fails as it does where Excel is missing
// (a COMException, class not registered), so the caller takes its own error path.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlExclusive = 3, xlNoChange = 1, xlShared = 2 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Add(object Template)
        {
            // REGDB_E_CLASSNOTREG: the class Excel registers is not there.
            throw new COMException("Microsoft Excel is not installed on this machine.", unchecked((int)0x80040154));
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; }
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local) { }
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    public class Sheets
    {
        public object Add(object Before, object After, object Count, object Type) { return null; }
        public object this[object Index] { get { return null; } }
    }

    public class Worksheet
    {
        public string Name { get; set; }
        public Range Cells { get; }
    }

    public class Range
    {
        public object this[object RowIndex, object ColumnIndex] { get { return null; } set { } }
    }
}
