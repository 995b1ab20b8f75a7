using System;
using System.IO;
using System.Windows.Forms;

namespace Hasp
{
   /// <summary>
   /// Logs in to the licence dongle through HaspDLL and fills HaspStruct from the key's memory.
   /// fileName is the key's settings file: its first line names the licence manager's host for a
   /// network key (empty or no file: the local key), its second line the memory offset of this
   /// program's block. With no key every call reports failure and the struct keeps its unset values.
   /// </summary>
   public class Hasp
   {
      public HaspStruct _haspStruct = new HaspStruct(true);

      private readonly HaspDLL.HaspDLL haspDll = new HaspDLL.HaspDLL();
      private readonly string hostName = "";
      private readonly string offset = "0";
      private readonly int progNum;
      private bool loggedIn;

      public Hasp(string fileName, string password, string progID)
      {
         int.TryParse(progID, out progNum);
         if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
         {
            string[] lines = File.ReadAllLines(fileName);
            if (lines.Length > 0) hostName = lines[0].Trim();
            if (lines.Length > 1 && lines[1].Trim() != "") offset = lines[1].Trim();
         }
         haspDll.SetHostName(hostName);
         haspDll.SetVarValue(progNum, 1, 0, 0, hostName != "", false, 1, 60);
         _haspStruct.HaspOffset = offset;
         _haspStruct.NetWork = hostName != "" ? 1 : 0;
      }

      public MyStruct SingleLogin()
      {
         MyStruct result = new MyStruct(false);
         string status = "";
         loggedIn = hostName != "" ? haspDll.Net_LogIn(ref status) : haspDll.LogIn(ref status);
         result.Success = loggedIn;
         result.status = status;
         return result;
      }

      public MyStruct Logout()
      {
         MyStruct result = new MyStruct(false);
         string status = "";
         result.Success = haspDll.LogOut(ref status);
         result.status = status;
         loggedIn = false;
         return result;
      }

      public bool isLoggedIn()
      {
         return loggedIn;
      }

      /// <summary>
      /// Reads this program's block (owner code, version, sub-programs, serial) and the key's id.
      /// </summary>
      public void HaspReadingProcess()
      {
         if (!loggedIn)
         {
            _haspStruct.HaspReadingProcessSuccess = false;
            _haspStruct.HaspReadingProcessReturnMessage = "Hasp not logged in";
            return;
         }
         string message = "";
         HaspDLL.HaspStruct read = haspDll.Read_Net_Hasp(ref message, offset);
         _haspStruct.HaspReadingProcessReturnMessage = message;
         _haspStruct.HaspReadingProcessSuccess = !message.StartsWith("Error");
         if (!_haspStruct.HaspReadingProcessSuccess)
            return;
         _haspStruct.OwnerCode = read.OwnerCode;
         _haspStruct.Version = read.Version;
         _haspStruct.SubProg1 = read.SubProg1;
         _haspStruct.SubProg2 = read.SubProg2;
         _haspStruct.HaspSerial = read.HaspSerial;
         _haspStruct.Prog = progNum;
         string id = "";
         if (haspDll.GetHaspId(ref id))
            _haspStruct.HaspID = id;
      }

      /// <summary>
      /// Reads what the key tells without a login session: its id.
      /// </summary>
      public HaspStruct ReadFileWithoutLogin()
      {
         HaspStruct result = new HaspStruct(true);
         result.HaspOffset = offset;
         string id = "";
         result.HaspReadingProcessSuccess = hostName != "" ? haspDll.Net_GetHaspId(ref id) : haspDll.GetHaspId(ref id);
         if (result.HaspReadingProcessSuccess)
         {
            result.HaspID = id;
            result.HaspSerial = id;
         }
         else
            result.HaspReadingProcessReturnMessage = "Hasp not found";
         return result;
      }

      /// <summary>
      /// Reads the key again so that a licence written to it since the login takes effect.
      /// </summary>
      public void CheckForUpdate(bool showMessage)
      {
         HaspReadingProcess();
         if (showMessage)
            MessageBox.Show(_haspStruct.HaspReadingProcessSuccess ? "Hasp updated" : _haspStruct.HaspReadingProcessReturnMessage);
      }
   }
}
