/*
 * Defines a WebClient subclass that shortens the request timeout, and three sequential-layout
 * structs whose string fields mostly carry BStr marshaling so they can be passed to unmanaged
 * code. Each struct has a constructor taking a bool that fills in sentinel values, mostly -1 for
 * integers and empty strings for text, so a caller can tell an unfilled field from a real zero.
 * HaspStruct embeds two DateTimeStruct values, and its constructor resets them through their own
 * constructor.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Runtime.InteropServices;

namespace Hasp
{
   public class myWebClient : System.Net.WebClient
   {
      /// <summary>
      /// Overriding GetWebRequest changes the timeout on every request this client creates, while
      /// base.GetWebRequest still builds the request, so settings made on the client itself are
      /// kept.
      /// </summary>
      protected override WebRequest GetWebRequest(Uri address)
      {
         WebRequest w = base.GetWebRequest(address);
         // WebRequest.Timeout is in milliseconds, so five seconds becomes 5000 here.
         w.Timeout = (int)TimeSpan.FromSeconds(5).TotalMilliseconds;
         return w;
      }
   }

   /// <summary>
   /// Sequential layout keeps the fields in declared order, so unmanaged code that reads the struct
   /// by position sees Day, Month and then Year.
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   public struct DateTimeStruct
   {
      public int Day;
      public int Month;
      public int Year;

      /// <summary>
      /// Every date part starts at -1, so a date that was never filled in stays distinct from any
      /// real calendar value.
      /// </summary>
      public DateTimeStruct(bool _success)
      {
         Day = -1;
         Month = -1;
         Year = -1;
      }
   }
   
   [StructLayout(LayoutKind.Sequential)]
   public struct MyStruct
   {

      [MarshalAs(UnmanagedType.BStr)]
      public string ValueStr;

      public bool Success;

      [MarshalAs(UnmanagedType.BStr)]
      public string status;

      public int valueInt;

      /// <summary>
      /// Success is the only field taken from the argument; valueInt at -1 and the empty strings
      /// mean no value has been stored yet.
      /// </summary>
      public MyStruct(bool _success)
      {
         ValueStr = "";
         valueInt = -1;
         status = "";
         Success = _success;
      }
   }

   [StructLayout(LayoutKind.Sequential)]
   public struct HaspStruct
   {
      public int NetWork;
      public int Prog;
      public int Version;
      public int Demo;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans1;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans2;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans3;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans4;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans5;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans6;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans7;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans8;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans9;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans10;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans11;

      [MarshalAs(UnmanagedType.BStr)]
      public string MaxTrans12;

      public int SubProg1;

      public int SubProg2;

      public int SubProg3;

      public int SubProg4;

      public int SubProg5;

      public int SubProg6;

      public int SubProg7;

      public int SubProg8;

      public int SubProg9;

      public int SubProg10;
      
      public int MemoryConcurrentUsers;

      public bool isSL;

      [MarshalAs(UnmanagedType.BStr)]
      public string OwnerCode;

      public int Status;

      [MarshalAs(UnmanagedType.BStr)]
      public string HaspSerial;

      [MarshalAs(UnmanagedType.BStr)]
      public string Hasp_HW_Serial;

      public string HaspOffset;

      public int N_station;

      public int Not_Active;


      [MarshalAs(UnmanagedType.BStr)]
      public string ParentOwnerCode;

      [MarshalAs(UnmanagedType.BStr)]
      public string HaspID;

      [MarshalAs(UnmanagedType.BStr)]
      public string CustomerName;

      [MarshalAs(UnmanagedType.BStr)]
      public string VATreg;

      public DateTimeStruct HighestDate;

      public DateTimeStruct LowestDate;

      public string HaspReadingProcessReturnMessage;

      public bool HaspReadingProcessSuccess;


      /// <summary>
      /// Most integers start at -1, but MemoryConcurrentUsers starts at 1, HaspID at "0" and isSL
      /// at false, so those three fields have different defaults than the -1 and empty-string
      /// pattern.
      /// </summary>
      public HaspStruct(bool _success)
      {
         NetWork = -1;
         Prog = -1;
         Version = -1;
         Demo = -1;
         SubProg3 = -1;
         SubProg6 = -1;
         SubProg7 = -1;
         SubProg4 = -1;
         MaxTrans1 = "";
         MaxTrans2 = "";
         MaxTrans3 = "";
         MaxTrans4 = "";
         MaxTrans5 = "";
         MaxTrans6 = "";
         MaxTrans7 = "";
         MaxTrans8 = "";
         MaxTrans9 = "";
         MaxTrans10 = "";
         MaxTrans11 = "";
         MaxTrans12 = "";
         // These six assignments, together with the earlier four, leave all ten SubProg fields at
         // -1.
         SubProg1 = -1; SubProg2 = -1; SubProg5 = -1; SubProg8 = -1; SubProg9 = -1; SubProg10 = -1;
         OwnerCode = "";
         Status = -1;
         HaspSerial = "";
         Hasp_HW_Serial = "";
         HaspOffset = "";
         N_station = -1;
         Not_Active = -1;
         MemoryConcurrentUsers = 1;
         isSL = false;
         HaspID = "0";
         HaspReadingProcessReturnMessage = "";
         ParentOwnerCode = "";
         HaspReadingProcessSuccess = false;
         // Both date bounds start with day, month and year at -1 until a read fills them in.
         HighestDate = new DateTimeStruct(true);
         LowestDate = new DateTimeStruct(true);      
         CustomerName = "";
         VATreg = "";
      }
   }
}
