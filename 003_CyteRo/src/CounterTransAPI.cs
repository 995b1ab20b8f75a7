/*
 * Describes a counter transaction reply: CounterTrans carries a code, a count and a list of
 * CounterTransData rows. Each row gives product, counter, staff, previous and current counts,
 * liter price, test flag, date and location. Every scalar is a string, so numeric values must be
 * parsed by whoever reads them.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CyteRo {
    public struct CounterTrans {
        [MarshalAs(UnmanagedType.BStr)]
        public string code;
        [MarshalAs(UnmanagedType.BStr)]
        public string count;
        [MarshalAs(UnmanagedType.BStr)]
        public List<CounterTransData> data;
    }
    public struct CounterTransData {
        [MarshalAs(UnmanagedType.BStr)]
        public string id;
        [MarshalAs(UnmanagedType.BStr)]
        public string product;
        [MarshalAs(UnmanagedType.BStr)]
        public string counter;
        [MarshalAs(UnmanagedType.BStr)]
        public string staff;
        [MarshalAs(UnmanagedType.BStr)]
        public string prev_count;
        [MarshalAs(UnmanagedType.BStr)]
        public string curr_count;
        [MarshalAs(UnmanagedType.BStr)]
        public string liter_price;
        [MarshalAs(UnmanagedType.BStr)]
        public string is_test;
        [MarshalAs(UnmanagedType.BStr)]
        public string date;
        [MarshalAs(UnmanagedType.BStr)]
        public string location_pelvalix_id;
    }
}
