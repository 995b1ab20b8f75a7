/*
 * Defines plain data carriers used by the interfaces: the Hasp key snapshot returned by
 * GetHaspData, simple date and barcode results, two forms of a cheque, a bank branch and a
 * GLExpertInsert row. Structs with MarshalAs send their strings as COM BSTRs, while Checks and
 * Branches are data contracts for serialization. Checks_StringDate and Checks describe the same
 * cheque. The first keeps the due date as a string; the second holds it as a DateTime and adds two
 * flags.
 */
using CashierDLL;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace CyteRo {
    /// <summary>
    /// SubProg7 to SubProg10 follow CustomerNamee. Struct fields lay out in declaration order, so
    /// moving them beside SubProg6 would shift the offsets an unmanaged reader expects.
    /// </summary>
    public struct HaspStruct_V5 {
        public int Demo;
        [MarshalAs(UnmanagedType.BStr)]
        public string HaspReadingProcessReturnMessage;
        public bool HaspReadingProcessSuccess;
        [MarshalAs(UnmanagedType.BStr)]
        public string HaspSerial;
        [MarshalAs(UnmanagedType.BStr)]
        public string HaspID;
        public int NetWork;
        public int Not_Active;
        [MarshalAs(UnmanagedType.BStr)]
        public string OwnerCode;
        [MarshalAs(UnmanagedType.BStr)]
        public string ParentOwnerCode;
        public int Prog;//Developer ID
        public int SubProg1;
        public int SubProg2;
        public int SubProg3;
        public int SubProg4;
        public int SubProg5;
        public int SubProg6;
        public int Version;
        public int HaspOffset__;

        public int MaxTrans1;
        public int MaxTrans2;
        public int MaxTrans3;
        public int MaxTrans4;
        public int MaxTrans5;
        public int MaxTrans6;
        public int MaxTrans7;
        public int MaxTrans8;
        public int MaxTrans9;
        public int MaxTrans10;
        public int MaxTrans11;
        public int MaxTrans12;
        /// <summary>
        /// The date range is held as separate day, month and year ints rather than DateTime, so
        /// this struct itself checks nothing about calendar validity.
        /// </summary>
        public DateTimeStruct HighestDate;
        public DateTimeStruct LowestDate;
        [MarshalAs(UnmanagedType.BStr)]
        public string CustomerNamee;
        public int SubProg7;
        public int SubProg8;
        public int SubProg9;
        public int SubProg10;
    }
    #region PRINT PAPERS CLASS ---------------------------------------------
    /// <summary>
    /// Neither this struct nor BarcodeStruct has MarshalAs, so their strings use the marshaler's
    /// default string type rather than a BSTR.
    /// </summary>
    public struct DateTimeFromNet {
        public string datetime;
    }
    public struct DateTimeStruct {
        public int day;
        public int month;
        public int year;
    }
    public struct BarcodeStruct {
        public string barcode;
        public string path;
        public string status;
        public bool success;
    }

    /// <summary>
    /// Returned by ICheqsReader.GetCheq. dueDate stays a string here, so it must be parsed into a
    /// DateTime to fill a Checks value.
    /// </summary>
    public struct Checks_StringDate {
        [MarshalAs(UnmanagedType.BStr)]
        public string checkNo;
        [MarshalAs(UnmanagedType.BStr)]
        public string bankNo;
        [MarshalAs(UnmanagedType.BStr)]
        public string bankName;
        [MarshalAs(UnmanagedType.BStr)]
        public string branchNo;
        [MarshalAs(UnmanagedType.BStr)]
        public string branchName;
        [MarshalAs(UnmanagedType.BStr)]
        public string accountNo;
        public double checkAmount;
        [MarshalAs(UnmanagedType.BStr)]
        public string dueDate;
        [MarshalAs(UnmanagedType.BStr)]
        public string frontPath;
        [MarshalAs(UnmanagedType.BStr)]
        public string backPath;

        public bool createBank;
        public bool createBranch;
        public int sequenceNo;
    }

    /// <summary>
    /// A data contract serializer writes only members marked DataMember, so a new field without the
    /// attribute would be dropped from serialized output.
    /// </summary>
    [DataContract]
    public struct Checks {
        [DataMember]
        public string checkNo;
        [DataMember]
        public string bankNo;
        [DataMember]
        public string bankName;
        [DataMember]
        public string branchNo;
        [DataMember]
        public string branchName;
        [DataMember]
        public string accountNo;
        [DataMember]
        public double checkAmount;
        [DataMember]
        public DateTime dueDate;
        [DataMember]
        public string frontPath;
        [DataMember]
        public string backPath;

        [DataMember]
        public bool createBank;
        [DataMember]
        public bool createBranch;
        [DataMember]
        public int sequenceNo;
        [DataMember]
        public bool firstBenificiary;
        [DataMember]
        public bool issuedCheckMarked; //if true--> make cheq as issued.
    }

    /// <summary>
    /// Carries the same three values AddBranch takes: branch number, owning bank number and name.
    /// </summary>
    [DataContract]
    public struct Branches {
        [DataMember]
        public string No;
        [DataMember]
        public string BankNo;
        [DataMember]
        public string Name;
    }

    /// <summary>
    /// Every value is a string, including the ids, amounts and rates that the inline notes call
    /// integers or doubles, so numbers must be formatted as text when this row is filled.
    /// </summary>
    public struct GLExpertInsert {
        [MarshalAs(UnmanagedType.Struct)]
        public string PCompId;
        [MarshalAs(UnmanagedType.BStr)]
        public string PTransNo; // Integer bigsize
        [MarshalAs(UnmanagedType.BStr)]
        public string PUniqueId; // Integer  not default
        [MarshalAs(UnmanagedType.BStr)]
        public string PJrnsrcCode;
        [MarshalAs(UnmanagedType.BStr)]
        public string PJrncatCode;
        [MarshalAs(UnmanagedType.BStr)]
        public string PDrCrType;
        [MarshalAs(UnmanagedType.BStr)]
        public string PJrnType;
        [MarshalAs(UnmanagedType.BStr)]
        public string PTransDate;
        [MarshalAs(UnmanagedType.BStr)]
        public string PCurncyCode;
        [MarshalAs(UnmanagedType.BStr)]
        public string PCurncyDate;
        [MarshalAs(UnmanagedType.BStr)]
        public string PCurncyRate; // Double Bigsize;
        [MarshalAs(UnmanagedType.BStr)]
        public string PSegment1;
        [MarshalAs(UnmanagedType.BStr)]
        public string PSegment2;
        [MarshalAs(UnmanagedType.BStr)]
        public string PSegment3;
        [MarshalAs(UnmanagedType.BStr)]
        public string PSegment4;
        [MarshalAs(UnmanagedType.BStr)]
        public string PSegment5;
        [MarshalAs(UnmanagedType.BStr)]
        public string PSegment6;
        [MarshalAs(UnmanagedType.BStr)]
        public string PSegment7;
        [MarshalAs(UnmanagedType.BStr)]
        public string PSegment8;
        [MarshalAs(UnmanagedType.BStr)]
        public string PSegment9;
        [MarshalAs(UnmanagedType.BStr)]
        public string PSegment10;
        [MarshalAs(UnmanagedType.BStr)]
        public string PBacctNo;
        [MarshalAs(UnmanagedType.BStr)]
        public string PChequeNo;
        [MarshalAs(UnmanagedType.BStr)]
        public string PEnteredAmt; // Double Bigsize;
        [MarshalAs(UnmanagedType.BStr)]
        public string PBaseAmt; // Double Bigsize;
        [MarshalAs(UnmanagedType.BStr)]
        public string PNotes;
    }
    #endregion
}
