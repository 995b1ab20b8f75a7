using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>PowerPoint's Application as the code creates it (new Application()): the COM class of _Application.</summary>
    [ComImport, Guid("91493442-5A91-11CF-8700-00AA0060263B"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    /// <summary>PowerPoint's application COM class; creating it starts PowerPoint where it is installed.</summary>
    [ComImport, Guid("91493441-5A91-11CF-8700-00AA0060263B"), ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass
    {
    }

    /// <summary>A presentation (Presentations.Open): the members of _Presentation.</summary>
    [ComImport, Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    public interface Presentation : _Presentation
    {
    }
}
