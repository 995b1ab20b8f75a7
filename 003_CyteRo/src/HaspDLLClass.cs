/*
 * Wraps a Hasp.Hasp object behind IHaspDll. LogIn creates that object and keeps it in h, and
 * LogOut, HaspReadingProcess, CheckForUpdate and IsLogged all act on the stored instance, so they
 * depend on LogIn having run first. A read copies the Hasp.HaspStruct into the HaspStruct_V5 held
 * in _haspStruct, parsing the string limits to ints and splitting the dates into day, month and
 * year; GetHaspData hands that copy out. Most exceptions are shown in a message box and, where a
 * MyStruct is returned, become a failed result holding the exception text. DynamicEquations
 * evaluates expression text with DataTable.Compute.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using CashierDLL;
using DashBoardDLL;
using ScaleDLL;
using CyteRo;

namespace CyteRo
{
    public class HaspDLLClass : IHaspDll
    {
        /// <summary>
        /// Holds the result of the last read that succeeded; a failed read leaves the previous
        /// value in place.
        /// </summary>
        public HaspStruct_V5 _haspStruct;
        /// <summary>
        /// Stays null until LogIn's constructor call succeeds; it is replaced on every LogIn and is
        /// not cleared by LogOut.
        /// </summary>
        private Hasp.Hasp h;

        /// <summary>
        /// Builds a failed result carrying only the message; valueInt and valueStr keep their
        /// defaults.
        /// </summary>
        private MyStruct GetFailedStruct(string msg)
        {
            MyStruct r = new MyStruct();
            r.status = msg;
            r.success = false;
            return r;
        }

        private MyStruct GetMyStruct(Hasp.MyStruct _my)
        {
            var mystruct = new MyStruct()
            {
                status = _my.status,
                success =  _my.Success,
                valueInt = _my.valueInt,
                valueStr = _my.ValueStr
            };
            return mystruct;
        }


        /// <summary>
        /// Converts field by field; anything not copied here keeps the default of a new
        /// HaspStruct_V5.
        /// </summary>
        private HaspStruct_V5 GetHaspStruct(Hasp.HaspStruct _my)
        {

            HaspStruct_V5 _s = new HaspStruct_V5();
            _s.Demo = _my.Demo;
            _s.HaspReadingProcessReturnMessage = _my.HaspReadingProcessReturnMessage;
            _s.HaspReadingProcessSuccess = _my.HaspReadingProcessSuccess;
            _s.HaspSerial = _my.HaspSerial;
            _s.CustomerNamee = _my.CustomerName;
            _s.HaspID = _my.HaspID;
            _s.NetWork = _my.NetWork;
            _s.Not_Active = _my.Not_Active;
            _s.OwnerCode = _my.OwnerCode;
            _s.ParentOwnerCode = _my.ParentOwnerCode;
            _s.Prog = _my.Prog;
            _s.SubProg1 = _my.SubProg1;
            _s.SubProg2 = _my.SubProg2;
            _s.SubProg3 = _my.SubProg3;
            _s.SubProg4 = _my.SubProg4;
            _s.SubProg5 = _my.SubProg5;
            _s.Version = _my.Version;
            _s.SubProg6 = _my.SubProg6;


            // TryParse writes 0 to the target when parsing fails, so null, empty or text such as
            // "12a" all become 0 rather than throwing.
            int.TryParse(_my.HaspOffset, out _s.HaspOffset__);
            int.TryParse(_my.MaxTrans1, out _s.MaxTrans1);
            int.TryParse(_my.MaxTrans2, out _s.MaxTrans2);
            int.TryParse(_my.MaxTrans3, out _s.MaxTrans3);
            int.TryParse(_my.MaxTrans4, out _s.MaxTrans4);
            int.TryParse(_my.MaxTrans5, out _s.MaxTrans5);
            int.TryParse(_my.MaxTrans6, out _s.MaxTrans6);
            int.TryParse(_my.MaxTrans7, out _s.MaxTrans7);
            int.TryParse(_my.MaxTrans8, out _s.MaxTrans8);
            int.TryParse(_my.MaxTrans9, out _s.MaxTrans9);
            int.TryParse(_my.MaxTrans10, out _s.MaxTrans10);
            int.TryParse(_my.MaxTrans11, out _s.MaxTrans11);
            int.TryParse(_my.MaxTrans12, out _s.MaxTrans12);

            _s.HighestDate.day = _my.HighestDate.Day;
            _s.HighestDate.month = _my.HighestDate.Month;
            _s.HighestDate.year = _my.HighestDate.Year;

            _s.LowestDate.day = _my.LowestDate.Day;
            _s.LowestDate.month = _my.LowestDate.Month;
            _s.LowestDate.year = _my.LowestDate.Year;

            // GetField only finds a public field of that name on the runtime type; when none is
            // found, SubProg7 keeps its default value.
            bool hasSubProg7 = (_my.GetType().GetField("SubProg7") != null);
            if (hasSubProg7)
            {
                _s.SubProg7 = _my.SubProg7;
            }


            bool hasSubProg8 = (_my.GetType().GetField("SubProg8") != null);
            if (hasSubProg8)
            {
                _s.SubProg8 = _my.SubProg8;
            }


            bool hasSubProg9 = (_my.GetType().GetField("SubProg9") != null);
            if (hasSubProg9)
            {
                _s.SubProg9 = _my.SubProg9;
            }


            bool hasSubProg10 = (_my.GetType().GetField("SubProg10") != null);
            if (hasSubProg10)
            {
                _s.SubProg10 = _my.SubProg10;
            }
            else _s.SubProg10 = 0;



            return _s;

        }

        /// <summary>
        /// If the Hasp.Hasp constructor throws, h keeps its earlier instance; if SingleLogin
        /// throws, h already holds the new instance.
        /// </summary>
        public MyStruct LogIn(string progID, string fileName)
        {
            try
            {
                h = new Hasp.Hasp(fileName, "<HASP_PASSWORD>", progID);
                return GetMyStruct(h.SingleLogin());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hasp dll thow an exception : " + ex.ToString());
                return GetFailedStruct(ex.ToString());
            }

        }

        /// <summary>
        /// When LogIn has never succeeded, h is null, and the resulting NullReferenceException is
        /// turned into a failed result after a message box.
        /// </summary>
        public MyStruct LogOut()
        {
            try
            {
                return GetMyStruct(h.Logout());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hasp dll thow an exception : " + ex.ToString());
                return GetFailedStruct(ex.ToString());
            }

        }

        /// <summary>
        /// Uses a local instance, so h and the login state are untouched; on failure nothing is
        /// returned and _haspStruct keeps its old value.
        /// </summary>
        public void HaspReadingProcessWithoutLogin(string progID, string fileName)
        {
            try
            {
                Hasp.Hasp myLocalHasp = new Hasp.Hasp(fileName, "<HASP_PASSWORD>", progID);

                Hasp.HaspStruct _s = myLocalHasp.ReadFileWithoutLogin();

                _haspStruct = GetHaspStruct(_s);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hasp dll, HaspReadingProcessWithoutLogin throw an exception : " + ex.ToString());
            }
        }

        public void HaspReadingProcess()
        {
            try
            {
                h.HaspReadingProcess();
                // The read result is taken from h's own _haspStruct field, which
                // HaspReadingProcess fills in on the line above.
                _haspStruct = GetHaspStruct(h._haspStruct);
            }
            catch (Exception ex)
            {

                MessageBox.Show("Hasp dll thow an exception : " + ex.ToString());

            }
        }

        public HaspStruct_V5 GetHaspData()
        {
            return this._haspStruct;
        }

        /// <summary>
        /// Unlike the other members, there is no try block here: exceptions, including the one
        /// raised when h is still null, reach the caller.
        /// </summary>
        public void CheckForUpdate()
        {
            h.CheckForUpdate(false);
        }



        public HaspDLLClass()
        {

        }



        /// <summary>
        /// Forwards both arguments unchanged to LogIn.
        /// </summary>
        public MyStruct vvvv(string prog, string fileName)
        {
            return LogIn(prog, fileName);
        }


        public MyStruct IsLogged()
        {
            try
            {

                if (this.h == null)
                    return new MyStruct() { success = false, status = "hasp not logged in" };

                // On success only the success flag is set; status stays at its default.
                return new MyStruct() { success = h.isLoggedIn() };

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new MyStruct() { success = false, status = ex.ToString() };

            }
        }



    }
    // DynamicEquations is a class of its own that the host creates by name, beside HaspDLLClass.
        public class DynamicEquations : IDynamicEquations
        {
            /// <summary>
            /// DataTable.Compute evaluates the text as a DataColumn expression against an empty
            /// table with no row filter, so only literals and operators can work. For example,
            /// "2*3+1" yields 7, stored as "7".
            /// </summary>
            public MyStruct GetEquationResult(string expressionAsStr)
            {
                try
                {

                    MyStruct ss = new MyStruct();
                    ss.success = true;
                    System.Data.DataTable table = new System.Data.DataTable();
                    object result = table.Compute(expressionAsStr, "");

                    // Double, decimal, int, long and bool results are formatted. ToString uses
                    // the current culture, so the decimal separator may be a comma.
                    if (result is double)
                        ss.valueStr = ((double)result).ToString();
                    else if (result is decimal)
                        ss.valueStr = ((decimal)result).ToString();
                    else if (result is int)
                        ss.valueStr = ((int)result).ToString();
                    else if (result is long || result is bool)
                        ss.valueStr = result.ToString();
                    return ss;



                }
                catch (Exception ex)
                {

                    // Any parse or evaluation error comes back as a failed result with the
                    // exception text; no message box is shown here.
                    return new MyStruct() { success = false, status = ex.ToString() };

                }
            }
        }

        public interface IDynamicEquations
        {
            MyStruct GetEquationResult(string sss);

        }
}
