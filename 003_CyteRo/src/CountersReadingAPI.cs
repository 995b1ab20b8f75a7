/*
 * Describes the shapes used for counter readings: a token reply with Code and Content, a
 * transaction reply with Code, Result, Total and a list of CountersReadingData rows, and the row
 * itself. Each row names its source, time, customer, contract and meter. It then gives active,
 * reactive and reverse active energy as a total plus per-tariff values. All values are strings, so
 * totals and readings need parsing before any arithmetic.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CyteRo {
    public struct CountersReadingData {
        [MarshalAs(UnmanagedType.BStr)]
        public string DataSource;
        [MarshalAs(UnmanagedType.BStr)]
        public string DataTime;
        [MarshalAs(UnmanagedType.BStr)]
        public string CustomerNum;
        [MarshalAs(UnmanagedType.BStr)]
        public string ContractNum;
        [MarshalAs(UnmanagedType.BStr)]
        public string MeterNum;
        [MarshalAs(UnmanagedType.BStr)]
        public string ActiveEnergyTotal;
        [MarshalAs(UnmanagedType.BStr)]
        public string ActiveEnergyT1;
        /// <summary>
        /// Fields are declared T1, T3, T2, T4. A struct lays out its fields in declaration order,
        /// so this is the order unmanaged code sees, and it must be kept when editing.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string ActiveEnergyT3;
        [MarshalAs(UnmanagedType.BStr)]
        public string ActiveEnergyT2;
        [MarshalAs(UnmanagedType.BStr)]
        public string ActiveEnergyT4;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReactiveEnergyTotal;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReactiveEnergyT1;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReactiveEnergyT2;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReactiveEnergyT3;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReactiveEnergyT4;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReverseActiveEnergyTotal;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReverseActiveEnergyT1;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReverseActiveEnergyT2;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReverseActiveEnergyT3;
        [MarshalAs(UnmanagedType.BStr)]
        public string ReverseActiveEnergyT;
    }
    public struct CountersReadingToken {
        [MarshalAs(UnmanagedType.BStr)]
        public string Code;
        [MarshalAs(UnmanagedType.BStr)]
        public string Content;
    }
    public struct CountersReadingTrans {
        [MarshalAs(UnmanagedType.BStr)]
        public string Code;
        [MarshalAs(UnmanagedType.BStr)]
        public string Result;
        [MarshalAs(UnmanagedType.BStr)]
        public string Total;
        [MarshalAs(UnmanagedType.BStr)]
        public List<CountersReadingData> Data;
    }

}
