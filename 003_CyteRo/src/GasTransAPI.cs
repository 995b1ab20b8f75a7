/*
 * Describes a gas transaction reply: GasTrans holds a code, a count and a list of GasTransData
 * rows. Each row gives value, per-liter price, product, staff and user ids, car plate, date,
 * counter, location and manual id. All fields are strings, including amounts and ids, so any
 * arithmetic needs parsing first.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CyteRo {


    public struct GasTrans {
        [MarshalAs(UnmanagedType.BStr)]
        public string code;
        [MarshalAs(UnmanagedType.BStr)]
        public string count;
        [MarshalAs(UnmanagedType.BStr)]
        public List<GasTransData> data;
    }
    public struct GasTransData {
        [MarshalAs(UnmanagedType.BStr)]
        public string id;
        [MarshalAs(UnmanagedType.BStr)]
        public string value;
        [MarshalAs(UnmanagedType.BStr)]
        public string per_liter;
        [MarshalAs(UnmanagedType.BStr)]
        public string product_pelvalix;
        [MarshalAs(UnmanagedType.BStr)]
        public string pelvalix_staff_id;
        [MarshalAs(UnmanagedType.BStr)]
        public string pelvalix_user_id;
        [MarshalAs(UnmanagedType.BStr)]
        public string car_plate;
        [MarshalAs(UnmanagedType.BStr)]
        public string date;
        [MarshalAs(UnmanagedType.BStr)]
        public string pelvalix_counter_id;
        [MarshalAs(UnmanagedType.BStr)]
        public string location_pelvalix_id;
        [MarshalAs(UnmanagedType.BStr)]
        public string manual_id;
    }
}
