/*
 * Defines the value types and interfaces that carry data between this code and its outside callers
 * or components. Most structs use sequential layout with strings marshaled as BSTR, so their field
 * order and types fix their unmanaged shape. IPelvalixTools is the main contract: most of its
 * methods answer through ParamStruct, while a generic group builds, fills and runs a
 * ParamStructCommon. Smaller interfaces cover a weigher, a cash drawer printer and a COM string
 * holder. MappedCheck is a data-contract twin of MappedCheq for serialization.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace CyteRo
{
    /// <summary>
    /// Same field names, types and order as ParamStruct, so the two have an identical marshaled
    /// layout; reordering either one breaks that match.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MyStruct
    {
        /// <summary>
        /// BStr marshals each string as a length-prefixed COM string, which the unmanaged side
        /// allocates and frees with the BSTR functions.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr;
        [MarshalAs(UnmanagedType.BStr)]
        public string status;
        public bool success;
        public int valueInt;
    }

    /// <summary>
    /// Result carrier returned by most IPelvalixTools methods, with a string and an int payload
    /// beside the status text and success flag.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ParamStruct
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr;
        [MarshalAs(UnmanagedType.BStr)]
        public string status;
        public bool success;
        public int valueInt;
    }


    /// <summary>
    /// Marshaled form of a cheque record: a check number plus front and back path strings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MappedCheq
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string checkNo;
        [MarshalAs(UnmanagedType.BStr)]
        public string frontPath;
        [MarshalAs(UnmanagedType.BStr)]
        public string backPath;
    }

    /// <summary>
    /// Mirrors MappedCheq field for field but uses DataContract attributes instead of a marshaling
    /// layout, so it fits DataContractSerializer; a field added without DataMember would be left
    /// out of serialized output.
    /// </summary>
    [DataContract]
    public struct MappedCheck
    {
        [DataMember]
        public string checkNo;
        [DataMember]
        public string frontPath;
        [DataMember]
        public string backPath;
    }


    /// <summary>
    /// checkAmount is a double while dueDate stays a string, so the date's format is whatever both
    /// sides agree on; createBank, createBranch and sequenceNo travel as plain value fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct xxxxxxxxxx 
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string checkNo;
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

    [StructLayout(LayoutKind.Sequential)]
    public struct idData
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string compId;
        [MarshalAs(UnmanagedType.BStr)]
        public string segmentNo;
        [MarshalAs(UnmanagedType.BStr)]
        public string segvalCode;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct idBankData
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string compId;
        [MarshalAs(UnmanagedType.BStr)]
        public string bbacctNo;
        [MarshalAs(UnmanagedType.BStr)]
        public string bankCode;
        [MarshalAs(UnmanagedType.BStr)]
        public string bbacctBankAccountNo;
        [MarshalAs(UnmanagedType.BStr)]
        public string bacctpCode;
        [MarshalAs(UnmanagedType.BStr)]
        public string bbrnchCode;
    }


    /// <summary>
    /// The date travels as three separate ints with no checks, so a day of 31 with a month of 2
    /// passes through this struct unchanged.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ParamStructH
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr;
        [MarshalAs(UnmanagedType.BStr)]
        public string returnStr;
        public int rday;
        public int rmonth;
        public int ryear;
    }

    /// <summary>
    /// Pairs a success flag with an Error string; all identifiers and codes are strings, and only
    /// instlmnt is numeric.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PinPadStruct
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string Error;
        [MarshalAs(UnmanagedType.BStr)]
        public string CardNum;
        [MarshalAs(UnmanagedType.BStr)]
        public string TransID;
        [MarshalAs(UnmanagedType.BStr)]
        public string TID;
        [MarshalAs(UnmanagedType.BStr)]
        public string MID;
        [MarshalAs(UnmanagedType.BStr)]
        public string MerchantName;
        [MarshalAs(UnmanagedType.BStr)]
        public string AuthCode;
        public int instlmnt;
        public bool success;
    }

    /// <summary>
    /// Unlike most structs here it has no layout or marshaling attributes, and the reading in
    /// weigth is a string, not a number.
    /// </summary>
    public struct WeigtherStruct
    {
        public string weigth;
        public int status;
    }

    public interface IWeighterDll
    {
        WeigtherStruct GetWeigthFromWeigther(string port);
        WeigtherStruct Gvv(string data, string data2);
    }

    public interface IWintecPrinter
    {
        bool CheckDllExist(string appPath);
        void OpenCashDrawer();
    }

    /// <summary>
    /// The fixed Guid is the interface ID that COM clients bind to, and a dual interface is
    /// reachable through both IDispatch and the vtable; early-bound clients depend on member order,
    /// so members must not be reordered or inserted ahead of existing ones.
    /// </summary>
    [Guid("56A868B1-0AD4-11CE-B03A-0020AF0BA770")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStringHolder
    {
        string GetText();
        /// <summary>
        /// One call takes seven text values, an output path, size, margin, resolution and a type
        /// code; SaveBarcode takes a narrower set without resolution or type.
        /// </summary>
        void SetText(string Var0, string Var1, string Var2, string Var3, string Var4, string Var5, string Var6, string path, int Width, int Height, int Margin, int resolution, int type);
        void SaveBarcode(string Name, string path, int Width, int Height, int Margin);
    }

    public interface IPelvalixTools
    {

        

        ParamStruct IsUpdateInProgress();
        ParamStruct ShouldIShutdown(string filepath);
        ParamStruct ResetMyShutdownStatusToNormal(string filepath);
        ParamStruct MakeHeartbeatAsAnactiveUser(string filepath);


        ParamStruct RunAnotherProcess(string processPath, string args);

        ParamStruct GetHashSHA256(string text);
        ParamStruct GetNewSalut();

        ParamStruct SendToCustomerDisplay(string line1,string line2,string comName,int sleep);
        ParamStruct ClearCustomerDisplay(string line1,string line2, string comName);
        ParamStruct GetCustomerTotalTransactions(string line1, string line2, string comName);
        /// <summary>
        /// ExecMethod selects its work by the methodName string and moves all inputs and outputs
        /// through one ParamStructCommon, so a misspelled name is not caught at compile time.
        /// </summary>
        ParamStructCommon ExecMethod(string methodName, ParamStructCommon c);

        /// <summary>
        /// ParamStructCommon is a struct passed by value, so each Update call works on a copy and
        /// the caller must keep the returned value: p = UpdateValueInt(p, 3, 7) keeps the change,
        /// while calling UpdateValueInt(p, 3, 7) alone leaves p as it was.
        /// </summary>
        ParamStructCommon GetNewStruct();
        ParamStructCommon UpdateValueStr(ParamStructCommon p, int position,string str);
        ParamStructCommon UpdateValueInt(ParamStructCommon p, int position, int val);
        ParamStructCommon UpdateValueDouble(ParamStructCommon p, int position, double val);

        ParamStruct ReplaceWordInMSWord(string filePath, string wordToFind, string wordToReplace, string printerName);

        /// <summary>
        /// Both counter-image methods take server, database and login details as arguments and pick
        /// a reading by counterType, counterCode, year and month.
        /// </summary>
        ParamStruct ShowCounterReadingImage(string server, string dbName, string username, string password, int counterType, string counterCode, int year, int month);
        ParamStruct ShowCounterReadingSignatureImage(string server, string dbName, string username, string password, int counterType, string counterCode, int year, int month);

        ParamStruct GetWindowsUserName_RDPClientName(string separator);

        ParamStruct GetStockQnty(string line1);

        ParamStruct IsNetworkPath(string line1);

	ParamStruct CallDashboard(string Progpath, int appCode, int dashboardId, string ServerName,string DBName, string UserName,string Password );
    ParamStruct CallCashier(String ServerName, string DBName, string Progpath,int Modules, int Modules2, int Modules3, string HaspId, string Serial_code);

    ParamStruct SendSMS(string link);

    ParamStruct CheckSMSBalance(string link);

    ParamStruct UseIDSPervasive();

    ParamStruct createPervasiveDSN(string DatabaseName, string Datapath);


        ParamStruct UploadFileToServer(string Path, string FTPUser, string FTPPassword, string FileName, string From,int Type);
        ParamStruct FtpUploadTxt(string textContent, string ftpUrl, string userName, string password);
        ParamStruct GetPelvalixDateFTP(string ftpUrl, string PelvalixPath, string userName, string password);
        ParamStruct DTOToServer();
        ParamStruct ShowOrderSignature(string server, string dbName, string username, string password, string MobileVer, string orderManual,string customerName);
        ParamStruct ShowWarrantySignature(string server, string dbName, string username, string password, string MobileVer, string voucherManual, string customerName);

        ParamStruct SendCRMRequest(string UtilId, string HaspId, string Applicant, string Reason);
        ParamStruct SendWhatsAppMsg(string URL);
        ParamStruct CheckRequestStatus(string RequestId);
        ParamStruct CancelCRMRequest(string RequestId);
        /// <summary>
        /// These three return void, so no result reaches the caller except through an exception;
        /// their parameters match the fields of UserConfig, UsersAccess and PosStation, in the same
        /// order.
        /// </summary>
        void AddUserConfig(int _UserId, int _Option, string _Value);
        void AddUsersAccess(int _UserId, int _Access, int _Value);
        void AddPosstatConfig(long _Pos, long _Dungle, string _Name, string _DataPath, string _DataBase, string _ServerName, long _User1, long _User2, string _ComputerName);
        
        /// <summary>
        /// Every argument, birthDate included, is a string, so formats and validation are left to
        /// the implementation.
        /// </summary>
        ParamStruct CreateAccount(
            string referenceNumber,
            string institutionCode,
            string firstName,
            string lastName,
            string passportNumber,
            string nin,
            string drivingLicense,
            string homeTel,
            string officeTel,
            string mobile,
            string email,
            string profession,
            string address1,
            string address2,
            string city,
            string countryCode,
            string gender,
            string birthDate,
            string nationality,
            string profileId,
            string masterAccountNumber,
            string preferredLanguage
            );

        /// <summary>
        /// Keyed by customerNumber rather than referenceNumber and institutionCode, and it takes no
        /// profileId or masterAccountNumber, so those cannot be changed through this call.
        /// </summary>
        ParamStruct UpdateAccount(
            string customerNumber,
            string firstName,
            string lastName,
            string passportNumber,
            string nin,
            string drivingLicense,
            string homeTel,
            string officeTel,
            string mobile,
            string email,
            string profession,
            string address1,
            string address2,
            string city,
            string countryCode,
            string gender,
            string birthDate,
            string nationality,
            string preferredLanguage
            );

        /// <summary>
        /// Each of these creation methods takes an existing account or customer number plus one
        /// setting: a currency, a security account type or an exchange.
        /// </summary>
        ParamStruct CreateCashAccount(string customerNumber, string currency);

        ParamStruct CreatePorfolioAccount(string cashAccountNumber, int securityAccountType);

        ParamStruct CreateExchangeAccount(string accountNumber, string exchange);

        /// <summary>
        /// amount and toBankId are doubles, while chequeDate and the other bank details are strings
        /// whose format the caller must match.
        /// </summary>
        ParamStruct CashAccountDeposit(
            string accountNumber,
            string cashAccountNumber,
            double amount,
            double toBankId,
            string fromBankAccountNumber,
            string currency,
            string depositType,
            string chequeNumber,
            string chequeDate,
            string originatingBank,
            string originatingBankAddress,
            string originatingBankBranch,
            string executionType
            );

        /// <summary>
        /// A reduced form of the deposit call: a destination account string and a withdrawalType
        /// replace the cheque and originating-bank details.
        /// </summary>
        ParamStruct CashAccountWithdraw
        (
            string accountNumber,
            string cashAccountNumber,
            double amount,
            string toBankAccountNumber,
            string withdrawalType,
            string currency
        );
    }

    /// <summary>
    /// General carrier with ten slots each of int, string and double, suffixed 0 to 9, after the
    /// same valueStr, status and success header as ParamStruct; since field order is the marshaled
    /// layout, a new slot must be appended and matched on the unmanaged side.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ParamStructCommon
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr;
        [MarshalAs(UnmanagedType.BStr)]
        public string status;
        public bool success;
        public int valueInt0;
        public int valueInt1;
        public int valueInt2;
        public int valueInt3;
        public int valueInt4;
        public int valueInt5;
        public int valueInt6;
        public int valueInt7;
        public int valueInt8;
        public int valueInt9;
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr0;
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr1;
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr2;
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr3;
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr4;
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr5;
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr6;
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr7;
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr8;
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr9;
        public double valueDbl0;
        public double valueDbl1;
        public double valueDbl2;
        public double valueDbl3;
        public double valueDbl4;
        public double valueDbl5;
        public double valueDbl6;
        public double valueDbl7;
        public double valueDbl8;
        public double valueDbl9;
    }
}
