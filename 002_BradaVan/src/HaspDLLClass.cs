/*
 * Wraps a Hasp.Hasp key object and copies its results into this assembly's own MyStruct and
 * HaspStruct types. LogIn creates the Hasp instance and keeps it in h. LogOut, HaspReadingProcess
 * and IsLogged then use that instance, so LogIn must run first. HaspReadingProcessWithoutLogin
 * builds its own temporary instance instead. Both reading methods store their converted data in
 * _haspStruct, which GetHaspData returns. Exceptions are shown in a message box, and the methods
 * that return MyStruct also return them as a failed struct holding the exception text.
 */
using System;

namespace BradaVan
{
    public class HaspDLLClass : IHaspDll
    {
        /// <summary>
        /// Holds the last converted key data. It stays at its default until one of the reading
        /// methods succeeds.
        /// </summary>
        public HaspStruct _haspStruct;
        /// <summary>
        /// Set by LogIn and null before that.
        /// </summary>
        Hasp.Hasp h;

        /// <summary>
        /// Builds the failure result used by the catch blocks. The message becomes the status, and
        /// valueInt and valueStr keep their defaults.
        /// </summary>
        private MyStruct GetFailedStruct(String msg)
        {
            MyStruct t = new MyStruct();
            t.status = msg;
            t.success = false;
            return t;
        }

        private MyStruct GetMyStruct(Hasp.MyStruct _my)
        {
            MyStruct t = new MyStruct();
            t.status = _my.status;
            t.success = _my.Success;
            t.valueInt = _my.valueInt;
            t.valueStr = _my.ValueStr;
            return t;
        }

        /// <summary>
        /// Copies the Hasp library's struct field by field. The offset and the MaxTrans values
        /// arrive as strings and are parsed to Int32.
        /// </summary>
        private HaspStruct GetHaspStruct(Hasp.HaspStruct _my)
        {
            HaspStruct _haspStruct = new HaspStruct();
            _haspStruct.Demo = _my.Demo;
            _haspStruct.HaspReadingProcessReturnMessage = _my.HaspReadingProcessReturnMessage;
            _haspStruct.HaspReadingProcessSuccess = _my.HaspReadingProcessSuccess;
            _haspStruct.HaspSerial = _my.HaspSerial;
            _haspStruct.CustomerNamee = _my.CustomerName;
            _haspStruct.HaspID = _my.HaspID;
            _haspStruct.NetWork = _my.NetWork;
            _haspStruct.Not_Active = _my.Not_Active;
            _haspStruct.OwnerCode = _my.OwnerCode;
            _haspStruct.ParentOwnerCode = _my.ParentOwnerCode;

            _haspStruct.Prog = _my.Prog;
            _haspStruct.SubProg1 = _my.SubProg1;
            _haspStruct.SubProg2 = _my.SubProg2;
            _haspStruct.SubProg3 = _my.SubProg3;
            _haspStruct.SubProg4 = _my.SubProg4;
            _haspStruct.SubProg5 = _my.SubProg5;
            _haspStruct.Version = _my.Version;
            // TryParse writes 0 when the string is null or not a valid integer, for example "12a"
            // gives 0, so bad data never throws here.
            Int32.TryParse(_my.HaspOffset, out _haspStruct.HaspOffset__);
            Int32.TryParse(_my.MaxTrans1, out _haspStruct.MaxTrans1);
            Int32.TryParse(_my.MaxTrans2, out _haspStruct.MaxTrans2);
            Int32.TryParse(_my.MaxTrans3, out _haspStruct.MaxTrans3);
            Int32.TryParse(_my.MaxTrans4, out _haspStruct.MaxTrans4);
            Int32.TryParse(_my.MaxTrans5, out _haspStruct.MaxTrans5);
            Int32.TryParse(_my.MaxTrans6, out _haspStruct.MaxTrans6);
            Int32.TryParse(_my.MaxTrans7, out _haspStruct.MaxTrans7);
            Int32.TryParse(_my.MaxTrans8, out _haspStruct.MaxTrans8);
            Int32.TryParse(_my.MaxTrans9, out _haspStruct.MaxTrans9);
            Int32.TryParse(_my.MaxTrans10, out _haspStruct.MaxTrans10);
            Int32.TryParse(_my.MaxTrans11, out _haspStruct.MaxTrans11);
            Int32.TryParse(_my.MaxTrans12, out _haspStruct.MaxTrans12);
            // Each date is split into separate day, month and year fields.
            _haspStruct.HighestDate.day = _my.HighestDate.Day;
            _haspStruct.HighestDate.month = _my.HighestDate.Month;
            _haspStruct.HighestDate.year = _my.HighestDate.Year;
            _haspStruct.LowestDate.day = _my.LowestDate.Day;
            _haspStruct.LowestDate.month = _my.LowestDate.Month;
            _haspStruct.LowestDate.year = _my.LowestDate.Year;
            return _haspStruct;
        }



        public HaspDLLClass()
        {
        }

        public MyStruct LogIn(String progID, String fileName)
        {
            try
            {
                // Every call replaces h with a new instance, which later calls then use.
                h = new Hasp.Hasp(fileName, "<HASP_PASSWORD>", progID);
                return GetMyStruct(h.SingleLogin());
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Hasp dll thow an exception : " + e.ToString());
                return GetFailedStruct(e.ToString());
            }
        }

        public MyStruct LogOut()
        {
            try
            {
                // If LogIn has not run, h is null, and the resulting exception is caught and
                // reported as a failure.
                return GetMyStruct(h.Logout());
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Hasp dll thow an exception : " + e.ToString());
                return GetFailedStruct(e.ToString());
            }
        }
        public void HaspReadingProcessWithoutLogin(String progID, String fileName)
        {
            try
            {
                // Uses a local instance, so h and the login state are left untouched.
                Hasp.Hasp hh=new Hasp.Hasp(fileName, "<HASP_PASSWORD>", progID);
                Hasp.HaspStruct _my=hh.ReadFileWithoutLogin();
                _haspStruct = GetHaspStruct(_my);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Hasp dll, HaspReadingProcessWithoutLogin throw an exception : " + e.ToString());
            }
        }

        /// <summary>
        /// Needs a prior LogIn. On failure, _haspStruct keeps its previous value.
        /// </summary>
        public void HaspReadingProcess()
        {
            try
            {
                h.HaspReadingProcess();
                _haspStruct = GetHaspStruct(h._haspStruct);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Hasp dll thow an exception : " + e.ToString());
            }
        }

        public HaspStruct GetHaspData()
        {
            return _haspStruct;
        }
        /// <summary>
        /// Forwards to LogIn with the same arguments.
        /// </summary>
        public MyStruct vvvv(String prog, String fileName)
        {
            return LogIn(prog, fileName);
        }

        public MyStruct IsLogged()
        {
            try
            {
                // Checks h first, so a missing login is reported as a plain failure rather than
                // through an exception.
                if (h == null)
                    return new MyStruct { success = false, status = "hasp not logged in" };
                return new MyStruct { success = h.isLoggedIn() };
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
                return new MyStruct { success = false, status = e.ToString() };
            }
        }
    }
}
