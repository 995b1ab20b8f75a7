using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Excel's Application as the code creates it (new Application()): the COM class of _Application.</summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    /// <summary>Excel's application COM class; creating it starts Excel where it is installed.</summary>
    [ComImport, Guid("00024500-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass
    {
    }

    /// <summary>A workbook (Workbooks.Open): the members of _Workbook.</summary>
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046")]
    public interface Workbook : _Workbook
    {
    }
}
