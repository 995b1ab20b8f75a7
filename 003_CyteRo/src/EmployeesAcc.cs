/*
 * Holds one employee account segment record: a nested id value, M and O variants of the segment
 * prompt and value description, then the segment's flags, account type, reconciliation, level,
 * validity dates, currency restriction and currency code. Flags, level and dates are all strings,
 * so callers parse or compare them as text.
 */
using CyteRo;
using System.Runtime.InteropServices;

namespace CyteRo {
    public struct EmployeesAcc {
        [MarshalAs(UnmanagedType.Struct)]
        public idData id;
        [MarshalAs(UnmanagedType.BStr)]
        public string segmentPromptM;
        [MarshalAs(UnmanagedType.BStr)]
        public string segmentPromptO;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalDescM;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalDescO;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalIsParent;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalAllowBudgeting;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalAllowPosting;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalAccountType;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalReconciliation;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalLevel;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalFromDate;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalToDate;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalRestrictCurrency;
        [MarshalAs(UnmanagedType.BStr)]
        public string curncyCode;
    }
}
