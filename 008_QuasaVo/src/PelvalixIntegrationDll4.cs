using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Management;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Web;
using Microsoft.Win32;
using System.CodeDom.Compiler;
using Newtonsoft.Json;
using QuasaVo.UpdateService;
using ScaleDLL;
using pos_OnlineWinService;
using DashBoardDLL;
using CashierDLL;
using System.Windows;
using System.Drawing.Printing;

namespace QuasaVo
{
	public interface IPelvalixTools
	{
		ParamStruct IsUpdateInProgress();

		ParamStruct ShouldIShutdown(string filepath);

		ParamStruct ResetMyShutdownStatusToNormal(string filepath);

		ParamStruct MakeHeartbeatAsAnactiveUser(string filepath);

		ParamStruct RunAnotherProcess(string processPath, string args);

		ParamStruct GetHashSHA256(string text);

		ParamStruct GetNewSalut();

		ParamStruct SendToCustomerDisplay(string line1, string line2, string comName, int sleep);

		ParamStruct ClearCustomerDisplay(string line1, string line2, string comName);

		ParamStruct GetCustomerTotalTransactions(string line1, string line2, string comName);

		ParamStructCommon ExecMethod(string methodName, ParamStructCommon c);

		ParamStructCommon GetNewStruct();

		ParamStructCommon UpdateValueStr(ParamStructCommon p, int position, string str);

		ParamStructCommon UpdateValueInt(ParamStructCommon p, int position, int val);

		ParamStructCommon UpdateValueDouble(ParamStructCommon p, int position, double val);

		ParamStruct ReplaceWordInMSWord(string filePath, string wordToFind, string wordToReplace, string printerName);

		ParamStruct ShowCounterReadingImage(string server, string dbName, string username, string password, int counterType, string counterCode, int year, int month);

		ParamStruct ShowCounterReadingSignatureImage(string server, string dbName, string username, string password, int counterType, string counterCode, int year, int month);

		ParamStruct GetWindowsUserName_RDPClientName_PCName(string separator);

		ParamStruct GetStockQnty(string line1);

		ParamStruct IsNetworkPath(string line1);

		ParamStruct CallDashboard(string Progpath, int appCode, int dashboardId, string ServerName, string DBName, string UserName, string Password);

		ParamStruct CallCashier(string ServerName, string DBName, string Progpath, int Modules, string HaspId, string Serial_code);

		ParamStruct SendSMS(string link);

		ParamStruct CheckSMSBalance(string link);

		ParamStruct UseIDSPervasive();

		ParamStruct createPervasiveDSN(string DatabaseName, string Datapath);

		ParamStruct UploadFileToServer(string Path, string FTPUser, string FTPPassword, string FileName, string From, int Type);

		ParamStruct FtpUploadTxt(string textContent, string ftpUrl, string userName, string password);

		ParamStruct GetPelvalixDateFTP(string ftpUrl, string PelvalixPath, string userName, string password);

		ParamStruct DTOToServer();

		ParamStruct ShowOrderSignature(string server, string dbName, string username, string password, string MobileVer, string orderManual, string customerName);


		ParamStruct SendCRMRequest(string UtilId, string HaspId, string Applicant, string Reason);

		ParamStruct SendWhatsAppMsg(string URL);

		ParamStruct CheckRequestStatus(string RequestId);

		ParamStruct CancelCRMRequest(string RequestId);

		void AddUserConfig(int _UserId, int _Option, string _Value);

		void AddUsersAccess(int _UserId, int _Access, int _Value);

		void AddPosstatConfig(long _Pos, long _Dungle, string _Name, string _DataPath, string _DataBase, string _ServerName, long _User1, long _User2, string _ComputerName);

	}

	internal struct UserConfig
	{
		public int UserId;

		public int Option;

		public string Value;
	}

	internal struct UsersAccess
	{
		public int UserId;

		public int Access;

		public int Value;
	}

	internal struct PosStation
	{
		public long Pos;

		public long Dungle;

		public string Name;

		public string DataPath;

		public string DataBase;

		public string ServerName;

		public long User1;

		public long User2;

		public string ComputerName;
	}

	public interface IPelvalixTools0002
	{
		ParamStruct ModifyCompanyName(string filePath, string name);

		ParamStruct ImgToPdf(string src, string destinaton, int len, bool openExe);

		ParamStruct ImgToPdfNew(string src, string destinaton, int len, bool openExe);

		ParamStruct AddToFavorite(string filePath, string ID, string name);

	}

	public interface IPelvalixTools0003
	{
		ParamStruct GetProcessorID();

		ParamStruct GetPrintersNames();

		ParamStruct GetDefaultPrinterName();

		ParamStruct ReplaceMSWordTemplate(string Param);
	}

	public interface IArchiveIntegDll
	{
		ParamStruct Loginnn(string username, string password);

		ParamStruct Arch(int taskID, int existID, string masterKeyValue, string subKeyValue, int iscoUserID, string filepath, string mode, int isDownload, int isPrint, int isSendEmail);

		ParamStruct GetSessionStatus();

		ParamStruct GetTasks();
	}

	public struct ParamStruct
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string valueStr;

		[MarshalAs(UnmanagedType.BStr)]
		public string status;

		public bool success;

		public int valueInt;
	}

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

	[Guid("56A868B1-0AD4-11CE-B03A-0020AF0BA770")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IStringHolder
	{
		string GetText();

		void SetText(string Var0, string Var1, string Var2, string Var3, string Var4, string Var5, string Var6, string path, int Width, int Height, int Margin, int resolution, int type);

		void SaveBarcode(string Name, string path, int Width, int Height, int Margin);
	}

	public interface IBarcodeDll
	{
		BarcodeStruct CreateBarcodeImage(string sss, int Width, int Height, int Margin, int type);
	}

	public interface IWeighterDll
	{
		WeigtherStruct GetWeigthFromWeigther(string port);

		WeigtherStruct Gvv(string data, string data2);
	}

	public interface IHaspDll
	{
		MyStruct IsLogged();

		MyStruct LogIn(string prog, string fileName);

		MyStruct LogOut();

		void HaspReadingProcess();

		void HaspReadingProcessWithoutLogin(string progID, string fileName);

		HaspStruct GetHaspData();

		MyStruct vvvv(string prog, string fileName);
	}

	public interface IContactUs
	{
		ParamStruct CallContactUs(string lang, string country, string defaultVendorList);

		ParamStruct UpgradeVersion(string haspCode, string userName, int userID, string productName, string release);

		ParamStruct SendNewRequest(string haspCode, string userName, int userID, string productName, string release);

		ParamStruct TraceMyRequests(string haspCode, string userName, int userID, string productName, string release);

		ParamStruct WhatsNew(string haspCode, string userName, int userID, string productName, string release);

	}

	public interface IDates
	{
		ParamStructH HijriToGreg(ParamStructH hijri);

		ParamStructH GregToHijri(ParamStructH greg);

		ParamStructH GregToHijrif(ParamStructH greg, ParamStructH format);

		ParamStructH HijriToGreg2(int hday, int hmonth, int hyear);

		ParamStructH UmAlQuraToGreg(ParamStructH hijri);

		ParamStructH GregToUmAlQura(ParamStructH greg);

		ParamStructH GregToUmAlQuraf(ParamStructH greg, ParamStructH format);

		ParamStructH UmAlQuraToGreg2(int hday, int hmonth, int hyear);

		int Is29(int iMonth, int iYear);

		int IsHijri(ParamStructH hijri);

		int DaysInMonth(int iMonth, int iYear);
	}

	public interface ICheqsReader
	{
		void Clear();

		void AddBank(string no, string name);

		void AddBranch(string no, string bankNo, string name);

		void AddCheq(string checkNo, string bankNo, string bankName, string branchNo, string branchName, string accountNo, double checkAmount, string dueDate, string frontPath, string backPath, bool createBank, bool createBranch, int seq);

		ParamStruct GetCheqsCount();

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

	public struct DateTimeStruct
	{
		public int day;

		public int month;

		public int year;
	}

	public struct HaspStruct
	{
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

		public int Prog;

		public int SubProg1;

		public int SubProg2;

		public int SubProg3;

		public int SubProg4;

		public int SubProg5;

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

		public DateTimeStruct HighestDate;

		public DateTimeStruct LowestDate;

		[MarshalAs(UnmanagedType.BStr)]
		public string CustomerNamee;
	}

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

	[DataContract]
	public struct Checks
	{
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
		public bool issuedCheckMarked;
	}

	public struct Checks_StringDate
	{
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

	public struct MappedCheq
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string checkNo;

		[MarshalAs(UnmanagedType.BStr)]
		public string frontPath;

		[MarshalAs(UnmanagedType.BStr)]
		public string backPath;
	}

	public struct WeigtherStruct
	{
		public string weigth;

		public int status;
	}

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

	public struct MyStruct
	{
		[MarshalAs(UnmanagedType.BStr)]
		public string valueStr;

		[MarshalAs(UnmanagedType.BStr)]
		public string status;

		public bool success;

		public int valueInt;
	}

	public interface IScale
	{
		void Clear();

		void AddItem(string code, string name, string _unit, double _price);

		void CallScallConfig(int isAdmin);
	}

	internal struct Item
	{
		public string Code;

		public string Name;

		public string Unit;

		public double Price;
	}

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

	public struct DateTimeFromNet
	{
		public string datetime;
	}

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

	public interface IAPI
	{
		void GetByDate(string from, string to);

		void GetById(int id);

		int GetCount();

		Receipt Get(int index);

		void SetURL(string _url);

		bool HasError();
	}

	public struct Consumption
	{
		public int year;

		public int month;

		[MarshalAs(UnmanagedType.BStr)]
		public string CustGuid;

		[MarshalAs(UnmanagedType.BStr)]
		public string CustName;

		[MarshalAs(UnmanagedType.BStr)]
		public string ILCE_ID;

		[MarshalAs(UnmanagedType.BStr)]
		public string METER_ID;

		[MarshalAs(UnmanagedType.BStr)]
		public string MONTHDATE;

		[MarshalAs(UnmanagedType.BStr)]
		public string AD;

		[MarshalAs(UnmanagedType.BStr)]
		public string ABONE_TUR_T;

		[MarshalAs(UnmanagedType.BStr)]
		public string PELVALIX_ABONE_NO;

		[MarshalAs(UnmanagedType.BStr)]
		public string MAHALLE_ID;

		[MarshalAs(UnmanagedType.BStr)]
		public string MAHALLE_NAME;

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

	public interface IConsumptionAPI
	{
		void GetByDate(string from, string to, int timeout);

		void GetById(int id, int timeout);

		int GetCount();

		Consumption Get(int index);

		void SetURL(string _url);

		bool HasError();
	}

	public interface IWintecPrinter
	{
		bool CheckDllExist(string appPath);

		void OpenCashDrawer();
	}

	public interface IExcelOperations
	{
		void CreateApp(int sheetCount);

		void SetValue(int sheet, int cellRow, int cellColumn, string value);

		void RenameSheet(int sheet, string name);

		void Save(string path);

		void Flush();

	}

	internal enum ReceetAction
	{
		AuthRequired = 4021,
		AuthOK = 4023,
		Delivered = 4025,
		CreateOrder = 4028
	}

	public interface IOrder
	{
		void CreateOrder(string _media, int _languageId, string _url, int _timeOutSending, int _timeOutDelivering, string token);

		void SetOrderRequiredAttrs(string externalId, string posId, string currency, string timePlaced, double totalProduct, double subTotalProduct);

		void SetOrderOptionalAttrs(string description, string createdBy, double totalTax, double totalShipping, double totalTaxShipping, double totalAdjustment, string topTxt, string bottomTxt);

		void AddItem(string itemNumber, double price, double quantity, double totalProduct, string description, double taxAmount, double shipCharge, double shipTaxAmount, double totalAdjustment);
		
		void SendOrder();
		bool IsSendingTimedOut();
		bool IsDeliveringTimedOut();
		bool IsSuccess();
		bool IsFinished();
		string GetOrderId();
		string GetReceiptId();
	}

	public interface IChangeLanguageClass
	{
		void ChangeLanguage(int lang);
	}

	internal enum Protocols
	{
		None = 0,
		Ssl2 = 12,
		Ssl3 = 48,
		Tls = 192,
		Default = 240,
		Tls11 = 768,
		Tls12 = 3072
	}
}

namespace QuasaVo.UpdateService
{
	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void ActivateUserCompletedEventHandler(object sender, ActivateUserCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void AddFeedBackCompletedEventHandler(object sender, AddFeedBackCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void AddUpdateHistoryCompletedEventHandler(object sender, AddUpdateHistoryCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void CheckBlockedHaspCompletedEventHandler(object sender, CheckBlockedHaspCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void CheckForNotificationsCompletedEventHandler(object sender, CheckForNotificationsCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void CheckIfUserRegisterYourAccountCompletedEventHandler(object sender, CheckIfUserRegisterYourAccountCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void CheckMyVersionCompletedEventHandler(object sender, CheckMyVersionCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void UpgradeVersionCompletedEventHandler(object sender, UpgradeVersionCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetAllCitiesCompletedEventHandler(object sender, GetAllCitiesCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetAllCountryCompletedEventHandler(object sender, GetAllCountryCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetAllPayByCompletedEventHandler(object sender, GetAllPayByCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetAllWhatsNewCompletedEventHandler(object sender, GetAllWhatsNewCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetAllWorkTypeCompletedEventHandler(object sender, GetAllWorkTypeCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetContactUsCompletedEventHandler(object sender, GetContactUsCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetFeedBacksCompletedEventHandler(object sender, GetFeedBacksCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetMaxIdForExistingCustomerCompletedEventHandler(object sender, GetMaxIdForExistingCustomerCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetMaxVersionToPelvalixLiteCompletedEventHandler(object sender, GetMaxVersionToPelvalixLiteCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetVersionPathCompletedEventHandler(object sender, GetVersionPathCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void GetVersionWhatsNewCompletedEventHandler(object sender, GetVersionWhatsNewCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void HelloWorldCompletedEventHandler(object sender, HelloWorldCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void IfUserRegisterAndActivatedCompletedEventHandler(object sender, IfUserRegisterAndActivatedCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void IfUserRegisterGetDataCompletedEventHandler(object sender, IfUserRegisterGetDataCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void SaveBackupLogTransactionCompletedEventHandler(object sender, SaveBackupLogTransactionCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void SaveRegistrationCompletedEventHandler(object sender, SaveRegistrationCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void UpdateLastNotificationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.7.3062.0")]
	public delegate void UpdateStatusForExistingIdCompletedEventHandler(object sender, UpdateStatusForExistingIdCompletedEventArgs e);
}
