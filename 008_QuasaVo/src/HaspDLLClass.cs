/*
 * Wraps the Hasp library so callers get this project's MyStruct and HaspStruct types rather than
 * the library's own. LogIn creates the Hasp instance kept in h, and LogOut, HaspReadingProcess and
 * IsLogged all act on that instance, so LogIn must succeed first. HaspReadingProcessWithoutLogin
 * reads through a short-lived instance and leaves h alone. Both reading methods store their
 * converted result in _haspStruct, which GetHaspData returns. Caught errors are shown in a message
 * box, and methods that return MyStruct also report them with success false and the exception text
 * as status.
 */
using Hasp;
using System;
using System.Data;
using System.Windows.Forms;

namespace QuasaVo
{
    public class HaspDLLClass : IHaspDll
    {

        /// <summary>
        /// Holds the last successfully converted key data. A failed read leaves the previous value
        /// in place, and before any read every field has its default value.
        /// </summary>
        public HaspStruct _haspStruct;
        /// <summary>
        /// Set only by LogIn. Until then it is null, so LogOut and HaspReadingProcess fail through
        /// their catch blocks.
        /// </summary>
        global::Hasp.Hasp h;

        #region STRUCTS

        private MyStruct GetFailedStruct(string msg)
        {
            return new MyStruct { status = msg, success = false };
        }
        private MyStruct GetMyStruct(global::Hasp.MyStruct _my)
        {
            return new MyStruct
            {
                status = _my.status,
                success = _my.Success,
                valueInt = _my.valueInt,
                valueStr = _my.ValueStr,
            };
        }
        /// <summary>
        /// Copies the library struct into the local HaspStruct field by field, with CustomerName
        /// going into CustomerNamee. The offset and MaxTrans fields arrive as strings and go
        /// through int.TryParse, so text that is not a whole number becomes 0 without an error.
        /// Dates are split into day, month and year.
        /// </summary>
        private HaspStruct GetHaspStruct(global::Hasp.HaspStruct _my)
        {
            HaspStruct _haspStruct;

            _haspStruct = new HaspStruct();

            _haspStruct.Demo = _my.Demo;
            _haspStruct.HaspReadingProcessReturnMessage = _my.HaspReadingProcessReturnMessage;
            _haspStruct.HaspReadingProcessSuccess = _my.HaspReadingProcessSuccess;
            _haspStruct.HaspSerial = _my.HaspSerial;
            _haspStruct.CustomerNamee = _my.CustomerName;
            _haspStruct.HaspID = _my.HaspID;
            System.Windows.Forms.MessageBox.Show("1" + _my.HaspID);
            System.Windows.Forms.MessageBox.Show("2" + _haspStruct.HaspID);
            _haspStruct.NetWork = _my.NetWork;
            _haspStruct.OwnerCode = _my.OwnerCode;
            _haspStruct.ParentOwnerCode = _my.ParentOwnerCode;
            _haspStruct.Prog = _my.Prog;
            _haspStruct.SubProg1 = _my.SubProg1;
            _haspStruct.SubProg2 = _my.SubProg2;
            _haspStruct.SubProg3 = _my.SubProg3;
            _haspStruct.SubProg4 = _my.SubProg4;
            _haspStruct.SubProg5 = _my.SubProg5;
            _haspStruct.Version = _my.Version;
            _haspStruct.Not_Active = _my.Not_Active;


            int.TryParse(_my.HaspOffset, out _haspStruct.HaspOffset__);
            int.TryParse(_my.MaxTrans1, out _haspStruct.MaxTrans1);
            int.TryParse(_my.MaxTrans2, out _haspStruct.MaxTrans2);
            int.TryParse(_my.MaxTrans3, out _haspStruct.MaxTrans3);
            int.TryParse(_my.MaxTrans4, out _haspStruct.MaxTrans4);
            int.TryParse(_my.MaxTrans5, out _haspStruct.MaxTrans5);
            int.TryParse(_my.MaxTrans6, out _haspStruct.MaxTrans6);
            int.TryParse(_my.MaxTrans7, out _haspStruct.MaxTrans7);
            int.TryParse(_my.MaxTrans8, out _haspStruct.MaxTrans8);
            int.TryParse(_my.MaxTrans9, out _haspStruct.MaxTrans9);
            int.TryParse(_my.MaxTrans10, out _haspStruct.MaxTrans10);
            int.TryParse(_my.MaxTrans11, out _haspStruct.MaxTrans11);
            int.TryParse(_my.MaxTrans12, out _haspStruct.MaxTrans12);

            _haspStruct.HighestDate.day = _my.HighestDate.Day;
            _haspStruct.HighestDate.month = _my.HighestDate.Month;
            _haspStruct.HighestDate.year = _my.HighestDate.Year;
            _haspStruct.LowestDate.day = _my.LowestDate.Day;
            _haspStruct.LowestDate.month = _my.LowestDate.Month;
            _haspStruct.LowestDate.year = _my.LowestDate.Year;

            return _haspStruct;
        }

        #endregion

        #region MAIN FUNCTIONS

        /// <summary>
        /// Each call replaces h with a new Hasp instance built from fileName, a fixed password
        /// string and progID. If the constructor throws, h keeps its previous value.
        /// </summary>
        public MyStruct LogIn(string progID, string fileName)
        {
            try
            {
                h = new Hasp.Hasp(fileName, "HASP_FILE_PASSWORD", progID);
                return GetMyStruct(h.SingleLogin());
            }
            catch (Exception e)
            {
                MessageBox.Show("Hasp dll thow an exception : " + e);
                return GetFailedStruct(e.ToString());
            }
        }
        /// <summary>
        /// Without a prior LogIn, h is null, and the resulting NullReferenceException is returned
        /// as a failed MyStruct.
        /// </summary>
        public MyStruct LogOut()
        {
            try
            {
                return GetMyStruct(h.Logout());
            }
            catch (Exception e)
            {
                MessageBox.Show("Hasp dll thow an exception : " + e);
                return GetFailedStruct(e.ToString());
            }
        }
        /// <summary>
        /// Uses a local instance, so it works without LogIn and does not change h. On failure it
        /// only shows a message, and _haspStruct keeps its old value.
        /// </summary>
        public void HaspReadingProcessWithoutLogin(string progID, string fileName)
        {
            try
            {
                global::Hasp.Hasp hh = new Hasp.Hasp(fileName, "HASP_FILE_PASSWORD", progID);
                global::Hasp.HaspStruct www = hh.ReadFileWithoutLogin();
                _haspStruct = GetHaspStruct(www);
            }
            catch (Exception e)
            {
                MessageBox.Show("Hasp dll, HaspReadingProcessWithoutLogin throw an exception : " + e);
            }
        }
        /// <summary>
        /// Needs LogIn first. It asks h to refresh its own _haspStruct and then converts that copy.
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
                MessageBox.Show("Hasp dll thow an exception : " + e);
            }
        }
        public HaspStruct GetHaspData()
        {
            return _haspStruct;
        }
        /// <summary>
        /// Returns the same result as LogIn given the same arguments.
        /// </summary>
        public MyStruct vvvv(string prog, string fileName)
        {
            return LogIn(prog, fileName);
        }
        /// <summary>
        /// A null h is reported as not logged in without calling the library. Otherwise only
        /// success is set, from isLoggedIn, and status stays unset.
        /// </summary>
        public MyStruct IsLogged()
        {
            try
            {
                if (h == null)
                {
                    MyStruct _ms;
                    _ms= new MyStruct();
                    _ms.success = false;
                    _ms.status = "hasp not logged in";
                    return _ms;
                }
                return new MyStruct { success = h.isLoggedIn() };
            }
            catch (Exception z)
            {
                MessageBox.Show(z.ToString());
                return new MyStruct { success = false, status = z.ToString() };
            }
        }
        #endregion

        #region SUB CLASSES

        public interface IDynamicEquations
        {
            MyStruct GetEquationResult(string sss);
        }
        public class DynamicEquations : IDynamicEquations
        {

            /// <summary>
            /// Evaluates the text with DataTable.Compute using DataTable expression syntax, for
            /// example "2*(3+4)". The table has no columns, so the expression can use only literals
            /// and operators.
            /// </summary>
            public MyStruct GetEquationResult(string expressionAsStr)
            {
                try
                {
                    MyStruct _my;
                    _my = new MyStruct();
                    _my.success = true;
                    System.Data.DataTable _dddd = new DataTable();
                    object result =_dddd.Compute(expressionAsStr, String.Empty);


                    // Double, decimal, int, long and bool are turned into text.
                    if (result is double)
                    {
                        _my.valueStr = ((double)result).ToString();
                    }
                    else if (result is decimal)
                    {
                        _my.valueStr = ((decimal)result).ToString();
                    }
                    else if (result is int)
                    {
                        _my.valueStr = ((int)result).ToString();
                    }
                    else if (result is long || result is bool)
                    {
                        _my.valueStr = result.ToString();
                    }
                    // A result of any other type, such as a string, leaves valueStr unset while
                    // success stays true.
                    return _my;
                }
                catch (Exception z)
                {
                    // Syntax errors and unsupported expressions arrive here, and unlike the outer
                    // class no message box is shown.
                    return new MyStruct { success = false, status = z.ToString() };
                }
            }



        }

        #endregion

    }
}
