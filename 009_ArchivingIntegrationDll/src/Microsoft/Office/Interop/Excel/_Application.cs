/*
 * Excel application surface: Workbooks reaches the open-file collection, Visible shows or hides
 * the window, and Quit ends the instance. Each call goes through COM by the DispId on its member.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Microsoft.Office.Interop.Excel
{
    [ComImport()]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [DefaultMember("_Default")]
    public interface _Application
    {

        [DispId(0x23C)]
        Workbooks Workbooks
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x23C)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId 0 makes this the default value, matching DefaultMember on the interface.
        /// </summary>
        [DispId(0)]
        string _Default
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
        }

        [DispId(0x22E)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x22E)]
            [LCIDConversion(0)]
            get;
            // On the setter, LCIDConversion(0) passes the locale ID first, ahead of the new value.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0x22E)]
            [param: In]
            [LCIDConversion(0)]
            set;
        }

        /// <summary>
        /// Ends the Excel instance itself, not a single workbook.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x12E)]
        void Quit();
    }

}
