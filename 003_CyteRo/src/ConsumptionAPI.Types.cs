/*
 * Defines the record shape and the access contract for monthly consumption data. Consumption pairs
 * a year and month with customer, meter and location strings, then gives five consumption levels,
 * five matching price classes and a total, all as doubles. IConsumptionAPI loads records by date
 * range or by id, but those calls return nothing. Results can therefore be reached only through
 * GetCount and Get by index, and HasError is the contract's only failure signal.
 */
namespace CyteRo {
    public struct Consumption {
        public int year;
        public int month;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string CustGuid;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string CustName;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string ILCE_ID;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string METER_ID;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string MONTHDATE;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string AD;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string ABONE_TUR_T;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string PELVALIX_ABONE_NO;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string MAHALLE_ID;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string MAHALLE_NAME;
        /// <summary>
        /// The levels and price classes are separate fields, not arrays, so the count of five is
        /// fixed in the marshaled layout; a sixth level would need new fields here.
        /// </summary>
        public double ConsumptionLevel1;
        public double ConsumptionLevel2;
        public double ConsumptionLevel3;
        public double ConsumptionLevel4;
        public double ConsumptionLevel5;
        public double Priceclass1;
        public double Priceclass2;
        public double Priceclass3;
        public double Priceclass4;
        public double Priceclass5;
        public double total;
    }

    public interface IConsumptionAPI {
        void GetByDate(string from, string to, int timeout);
        void GetById(int id, int timeout);
        int GetCount();
        Consumption Get(int index);
        void SetURL(string _url);
        bool HasError();
    }
}
