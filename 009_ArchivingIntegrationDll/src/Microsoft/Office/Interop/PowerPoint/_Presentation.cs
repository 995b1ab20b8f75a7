/*
 * PowerPoint presentation members for closing and for exporting to PDF or XPS, bound to the COM
 * type by GUID through TypeIdentifier.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Office.Interop.Excel;

namespace Microsoft.Office.Interop.PowerPoint
{
    [ComImport(), TypeIdentifier, Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    public interface _Presentation
    {
        /// <summary>
        /// Close takes no save argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2039)]
        void Close();

        /// <summary>
        /// Unlike Excel's version, Path comes first, and every option but ExternalExporter is typed
        /// with a DefaultParameterValue. A call giving only Path and FixedFormatType therefore
        /// exports for screen, all slides, plain slide output, without hidden slides, frames or
        /// document properties, keeping IRM settings and structure tags and bitmapping missing
        /// fonts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(0x830)]
        void ExportAsFixedFormat([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] Microsoft.Office.Interop.PowerPoint.PpFixedFormatType FixedFormatType, [In, Optional, DefaultParameterValue(PpFixedFormatIntent.ppFixedFormatIntentScreen)] PpFixedFormatIntent Intent, [In, Optional, DefaultParameterValue(Microsoft.Office.Core.MsoTriState.msoFalse)] Microsoft.Office.Core.MsoTriState FrameSlides, [In, Optional, DefaultParameterValue(PpPrintHandoutOrder.ppPrintHandoutVerticalFirst)] PpPrintHandoutOrder HandoutOrder, [In, Optional, DefaultParameterValue(PpPrintOutputType.ppPrintOutputSlides)] PpPrintOutputType OutputType, [In, Optional, DefaultParameterValue(Microsoft.Office.Core.MsoTriState.msoFalse)] Microsoft.Office.Core.MsoTriState PrintHiddenSlides, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] PrintRange PrintRange, [In, Optional, DefaultParameterValue(PpPrintRangeType.ppPrintAll)] PpPrintRangeType RangeType, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string SlideShowName, [In, Optional, DefaultParameterValue(false)] bool IncludeDocProperties, [In, Optional, DefaultParameterValue(true)] bool KeepIRMSettings, [In, Optional, DefaultParameterValue(true)] bool DocStructureTags, [In, Optional, DefaultParameterValue(true)] bool BitmapMissingFonts, [In, Optional, DefaultParameterValue(false)] bool UseISO19005_1, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ExternalExporter);
    }
}
