using CashierDLL;
using DashBoardDLL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SendEmailDLL;
using System.Management;
using System.Net.Http;
using System.Net.Security;
using System.Windows.Forms;

namespace CyteRo {
    /// <summary>
    /// Dongle access; LogIn must succeed before GetHaspData returns meaningful data, unless
    /// HaspReadingProcessWithoutLogin is used.
    /// </summary>
    public interface IHaspDll {
        MyStruct IsLogged();
        MyStruct LogIn(string prog, string fileName);
        MyStruct LogOut();
        void HaspReadingProcess();
        void HaspReadingProcessWithoutLogin(string progID, string fileName);
        /// <summary>
        /// Returns what the last reading process stored, so call HaspReadingProcess first.
        /// </summary>
        HaspStruct_V5 GetHaspData();
        void CheckForUpdate();
        MyStruct vvvv(string prog, string fileName);

    }

    public interface IChangeLanguageClass {
        void ChangeLanguage(int lang);
    }

    public interface IBarcodeDll {
        /// <summary>
        /// Width, Height and Margin are in pixels; type selects the symbology. On failure, check
        /// success rather than path.
        /// </summary>
        BarcodeStruct CreateBarcodeImage(string sss, int Width, int Height, int Margin, int type);

    }

    public interface IScale {
        void Clear();
        void AddItem(string code, string name, string _unit, double _price);

        void CallScallConfig(int isAdmin);

    }

    /// <summary>
    /// Collects banks, branches and cheques in memory before opening a dialog; call Clear between
    /// batches so old entries do not carry over.
    /// </summary>
    public interface ICheqsReader {
        void Clear();
        void AddBank(string no, string name);
        void AddBranch(string no, string bankNo, string name);
        ///<summary>create cheqs not only send it to chqsReader class</summary>       
        void AddCheq(string checkNo, string bankNo, string bankName, string branchNo, string branchName, string accountNo, double checkAmount, string dueDate, string frontPath, string backPath, bool createBank, bool createBranch, int seq);
        ParamStruct GetCheqsCount();
        /// <summary>
        /// Despite its name, count is the index of the cheque to read, which runs below the value
        /// from GetCheqsCount.
        /// </summary>
        Checks_StringDate GetCheq(int count);


        MappedCheq GetMappedCheq();

        void ReceivedChecks(int progNo, int isUserAdmin, string curr, bool cheqReaderVer1000, int mode);
        void OpenIssuedChecks(int progNo, int isUserAdmin, string curr, string divCurr, string custName, string bankPhysicalAccount, int language, bool cheqReaderVer1000);
        void OpenImage(string imagePath);
        ParamStruct GetAppPath();
        void MapReceivedChecks(int progNo, int isUserAdmin, string curr, bool cheqReaderVer1000, int mode);
        void MapOpenIssuedChecks(int progNo, int isUserAdmin, string curr, string divCurr, string custName, string bankPhysicalAccount, int language, bool cheqReaderVer1000);
        ParamStruct ScanDocuments(int progNo, int isUserAdmin, int language);


    }

    /// <summary>
    /// Converts between Gregorian, tabular Hijri and Umm al-Qura dates; the two Hijri calendars can
    /// differ by a day, so use the same one for both directions.
    /// </summary>
    public interface IDates {
        //-------------- HIJRI TO GREG ------------------
        ParamStructH HijriToGreg(ParamStructH hijri);

        //-------------- GREG TO HIJRI ------------------
        ParamStructH GregToHijri(ParamStructH greg);

        //-------------- GREG TO HIJRI FORMATED ------------------
        ParamStructH GregToHijrif(ParamStructH greg, ParamStructH format);

        //-------------- HIJRI ALIASES ------------------
        ParamStructH HijriToGreg2(int hday, int hmonth, int hyear);

        //-------------- UmAlQura TO GREG ------------------
        ParamStructH UmAlQuraToGreg(ParamStructH hijri);

        //-------------- GREG TO UmAlQura ------------------
        ParamStructH GregToUmAlQura(ParamStructH greg);

        //-------------- GREG TO UmAlQura FORMATED ------------------
        ParamStructH GregToUmAlQuraf(ParamStructH greg, ParamStructH format);

        //-------------- UmAlQura ALIASES ------------------
        ParamStructH UmAlQuraToGreg2(int hday, int hmonth, int hyear);

        /// <summary>
        /// Returns an int flag rather than bool so it can cross COM as a plain integer.
        /// </summary>
        int Is29(int iMonth, int iYear);
        int IsHijri(ParamStructH hijri);
        int DaysInMonth(int iMonth, int iYear);
    }

    /// <summary>
    /// CreateApp must come first; sheet, row and column numbers follow the host's numbering, and
    /// Flush should follow Save to release the instance.
    /// </summary>
    public interface IExcelOperations {
        void CreateApp(int sheetCount);
        void SetValue(int sheet, int cellRow, int cellColumn, string value);
        void RenameSheet(int sheet, string name);
        void Save(string path);
        void Flush();
    }

    public interface IArchiveIntegDll {
        ParamStruct Loginnn(string username, string password);

        /// <summary>
        /// isDownload, isPrint and isSendEmail are int flags, kept as ints for COM callers.
        /// </summary>
        ParamStruct Arch(int taskID, int existID, string masterKeyValue, string subKeyValue, int iscoUserID, string filepath, string mode, int isDownload, int isPrint, int isSendEmail);
        ParamStruct GetSessionStatus();
        ParamStruct GetTasks();
    }
    // IArchiveInterface names a type of 009 (ArchivingIntegrationDll), which does not build yet:
    // it is compiled once CyteRo.csproj references 009 and defines ARCHIVING_INTEGRATION.
#if ARCHIVING_INTEGRATION
    interface IArchiveInterface {
        ArchivingIntegrationDll.ArchivingIntegration.FileSave
         ArchiveDocument(int arg1,
         int arg2,
         string arg3,
         string arg4,
         int arg5,
         string arg6,
         string arg7,
         string arg8,
         bool arg9,
         bool arg10,
         bool arg11);

    }
#endif
    public interface IContactUs {
        ParamStruct CallContactUs(string lang, string country, string defaultVendorList);
        ParamStruct UpgradeVersion(string haspCode, string userName, int userID, string productName, string release);
        ParamStruct SendNewRequest(string haspCode, string userName, int userID, string productName, string release);
        ParamStruct TraceMyRequests(string haspCode, string userName, int userID, string productName, string release);
        ParamStruct WhatsNew(string haspCode, string userName, int userID, string productName, string release);
    }

    /// <summary>
    /// Order lifecycle: CreateOrder, then the required attributes, then the optional ones and
    /// items, then SendOrder; poll IsFinished before reading IsSuccess or the ids.
    /// </summary>
    public interface IOrder {
        void CreateOrder(string _media, int _languageId, string _url, int _timeOutSending, int _timeOutDelivering, string token);
        void SetOrderRequiredAttrs(string externalId, string posId, string currency, string timePlaced, double totalProduct, double subTotalProduct);
        void SetOrderOptionalAttrs(string description, string createdBy, double totalTax, double totalShipping, double totalTaxShipping, double totalAdjustment, string topTxt, string bottomTxt);
        void AddItem(string itemNumber, double price, double quantity, double totalProduct, string description, double taxAmount, double shipCharge, double shipTaxAmount, double totalAdjustment);
        void SendOrder();
        /// <summary>
        /// Sending and delivering have separate timeouts set in CreateOrder, so either one can
        /// expire while the other has not.
        /// </summary>
        bool IsSendingTimedOut();
        bool IsDeliveringTimedOut();
        bool IsSuccess();
        bool IsFinished();
        string GetOrderId();
        string GetReceiptId();
    }
}
