/*
 * Declares action codes and a receipt record for passing receipt data; every Receipt field is a
 * BSTR string, amounts and dates included, so parsing is left to whoever reads it.
 */
using System.Runtime.InteropServices;

namespace CyteRo
{
    /// <summary>
    /// Members are not in numeric order, since Delivered 4025 comes after CreateOrder 4028, so code
    /// that needs sorted values must sort them; casting any other int gives an unnamed value.
    /// </summary>
    internal enum ReceetAction : int
    {
        AuthRequired = 4021,
        AuthOK = 4023,
        CreateOrder = 4028,
        Delivered = 4025,
    }

    /// <summary>
    /// Sequential layout makes field order the marshaled order, so inserting or moving a field
    /// shifts every later one for the unmanaged reader.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Receipt
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string RECEIPT_ID;
        [MarshalAs(UnmanagedType.BStr)]
        public string RECEIPT_NO;
        [MarshalAs(UnmanagedType.BStr)]
        public string RECEIPT_DATE;
        [MarshalAs(UnmanagedType.BStr)]
        public string RECEIPT_TIME1;
        [MarshalAs(UnmanagedType.BStr)]
        public string RECEIPT_STATUS1;
        [MarshalAs(UnmanagedType.BStr)]
        public string SALESMAN_GENRAL;
        [MarshalAs(UnmanagedType.BStr)]
        public string BOX_KOD;
        [MarshalAs(UnmanagedType.BStr)]
        public string USER_KOD;
        [MarshalAs(UnmanagedType.BStr)]
        public string SUBSCRIBER_ADDRESS;
        [MarshalAs(UnmanagedType.BStr)]
        public string PELVALIX_SUBSCRIBER1;
        [MarshalAs(UnmanagedType.BStr)]
        public string PELVALIX_SUBSCRIBER2;
        [MarshalAs(UnmanagedType.BStr)]
        public string SUBSCRIBER_NO;
        [MarshalAs(UnmanagedType.BStr)]
        public string AMOUNT;
        [MarshalAs(UnmanagedType.BStr)]
        public string COLLECTION_DEPT_TYPE;
        [MarshalAs(UnmanagedType.BStr)]
        public string COLLECTION_DEPT_TYPE_NAME;
        [MarshalAs(UnmanagedType.BStr)]
        public string RECEIPT_TYPE_;
        [MarshalAs(UnmanagedType.BStr)]
        public string RECEIPT_TYPE_NAME;
    }
}
