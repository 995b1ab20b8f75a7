/*
 * PowerPoint enums that configure presentation export, plus the Presentations collection used to
 * open files and the application object that owns it. The values must match PowerPoint's own
 * numbers, since they go to COM unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// Screen, value 1, is the default Intent for _Presentation.ExportAsFixedFormat.
    /// </summary>
    [TypeIdentifier("91493440-5a91-11cf-8700-00aa0060263b", "Microsoft.Office.Interop.PowerPoint.PpFixedFormatIntent")]
    public enum PpFixedFormatIntent
    {
        ppFixedFormatIntentScreen = 1,
        ppFixedFormatIntentPrint = 2
    }

    [TypeIdentifier("91493440-5a91-11cf-8700-00aa0060263b", "Microsoft.Office.Interop.PowerPoint.PpFixedFormatType")]
    public enum PpFixedFormatType
    {
        /// <summary>
        /// XPS is 1 and PDF is 2 here, while Excel's XlFixedFormatType uses 0 for PDF.
        /// </summary>
        ppFixedFormatTypeXPS = 1,
        ppFixedFormatTypePDF = 2
    }

    [TypeIdentifier("91493440-5a91-11cf-8700-00aa0060263b", "Microsoft.Office.Interop.PowerPoint.PpPrintHandoutOrder")]
    public enum PpPrintHandoutOrder
    {
        ppPrintHandoutVerticalFirst = 1,
        ppPrintHandoutHorizontalFirst = 2
    }

    /// <summary>
    /// Values are not ordered by slides per page: four, nine and one slide handouts are 8, 9 and
    /// 10, after BuildSlides at 7.
    /// </summary>
    [TypeIdentifier("91493440-5a91-11cf-8700-00aa0060263b", "Microsoft.Office.Interop.PowerPoint.PpPrintOutputType")]
    public enum PpPrintOutputType
    {
        ppPrintOutputSlides = 1,
        ppPrintOutputTwoSlideHandouts = 2,
        ppPrintOutputThreeSlideHandouts = 3,
        ppPrintOutputSixSlideHandouts = 4,
        ppPrintOutputNotesPages = 5,
        ppPrintOutputOutline = 6,
        ppPrintOutputBuildSlides = 7,
        ppPrintOutputFourSlideHandouts = 8,
        ppPrintOutputNineSlideHandouts = 9,
        ppPrintOutputOneSlideHandouts = 10
    }

    [TypeIdentifier("91493440-5a91-11cf-8700-00aa0060263b", "Microsoft.Office.Interop.PowerPoint.PpPrintRangeType")]
    public enum PpPrintRangeType
    {
        /// <summary>
        /// ppPrintAll is the RangeType default for export; ppPrintSlideRange and
        /// ppPrintNamedSlideShow pair with the PrintRange and SlideShowName arguments.
        /// </summary>
        ppPrintAll = 1,
        ppPrintSelection = 2,
        ppPrintCurrent = 3,
        ppPrintSlideRange = 4,
        ppPrintNamedSlideShow = 5
    }

    [ComImport(), DefaultMember("Item"), Guid("91493462-5A91-11CF-8700-00AA0060263B"), TypeIdentifier()]
    public interface Presentations : Collection
    {
        /// <summary>
        /// These defaults are plain C# optional values. A call with only FileName opens the file
        /// read-write, keeping its name, and with a window (WithWindow msoTrue, -1).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x7d5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation Open([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] Microsoft.Office.Core.MsoTriState ReadOnly = Microsoft.Office.Core.MsoTriState.msoFalse, [In] Microsoft.Office.Core.MsoTriState Untitled = Microsoft.Office.Core.MsoTriState.msoFalse, [In] Microsoft.Office.Core.MsoTriState WithWindow = Microsoft.Office.Core.MsoTriState.msoTrue);

    }


    /// <summary>
    /// DefaultMember and DispId 0 make Name the application's default value.
    /// </summary>
    [ComImport(), DefaultMember("Name"), Guid("91493442-5A91-11CF-8700-00AA0060263B"), TypeIdentifier()]
    public interface _Application
    {
        [DispId(0x7d1)]
        Presentations Presentations
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x7d1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Closes the PowerPoint instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x7e5)]
        void Quit();
    }
}
