/*
 * Minimal Excel COM interfaces. Workbooks.Open loads a file into a workbook, and XlFixedFormatType
 * names the format used by _Workbook.ExportAsFixedFormat. Each type is matched to Excel's own type
 * by GUID through TypeIdentifier.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport(), Guid("000208DB-0000-0000-C000-000000000046"), DefaultMember("_Default"), TypeIdentifier()]
    public interface Workbooks : System.Collections.IEnumerable
    {
        /// <summary>
        /// LCIDConversion(15) puts the locale ID after all fifteen managed arguments, Filename
        /// through CorruptLoad; the optional ones go as VARIANTs, so only Filename is required.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), LCIDConversion(15), DispId(1923)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Microsoft.Office.Interop.Excel.Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Origin, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Delimiter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Editable, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Notify, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Converter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
    }


    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlFixedFormatType")]
    public enum XlFixedFormatType
    {
        /// <summary>
        /// Excel's PDF value is 0, while PowerPoint's PpFixedFormatType uses 2 for PDF, so values
        /// from the two enums can't be cast into each other.
        /// </summary>
        xlTypePDF = 0,
        xlTypeXPS = 1
    }
}
