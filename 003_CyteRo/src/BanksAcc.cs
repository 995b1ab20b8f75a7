/*
 * Holds one bank account record: a nested id value, paired M and O name fields, currency, contact
 * person and three combination codes, with every string marshaled to unmanaged callers as a COM
 * BSTR.
 */
using CyteRo;
using System.Runtime.InteropServices;

namespace CyteRo {
    public struct BanksAcc {
        [MarshalAs(UnmanagedType.Struct)]
        public idBankData id;

        [MarshalAs(UnmanagedType.BStr)]
        public string bbacctNameM;
        [MarshalAs(UnmanagedType.BStr)]
        public string bbacctNameO;
        [MarshalAs(UnmanagedType.BStr)]
        public string curncyCode;
        [MarshalAs(UnmanagedType.BStr)]
        public string bbacctContactPerson;

        [MarshalAs(UnmanagedType.BStr)]
        public string combinCode;
        [MarshalAs(UnmanagedType.BStr)]
        public string combinCodeCheque;
        [MarshalAs(UnmanagedType.BStr)]
        public string combinCodeChequeFloat;

    }
}
