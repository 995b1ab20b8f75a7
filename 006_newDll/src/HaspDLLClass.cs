/*
 * Wraps a Hasp.Hasp license-key reader behind IHaspDll and converts its result types into local
 * structs whose strings are marshalled as BSTRs. LogIn must run first, because it creates the
 * shared Hasp.Hasp instance that LogOut and HaspReadingProcess use. HaspReadingProcess reads the
 * key and caches a converted copy in _haspStruct, which GetHaspData then hands back. Every
 * exception is shown in a message box, and LogIn and LogOut also return it as a failed MyStruct.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

namespace newDll
{
    public struct DateTimeStruct
    {
        public int day, month, year;
    }

    /// <summary>
    /// Result of LogIn and LogOut; on failure, status carries the full exception text.
    /// </summary>
    public struct MyStruct
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string valueStr;
        [MarshalAs(UnmanagedType.BStr)]
        public string status;
        public bool success;
        public int valueInt;
    }

    /// <summary>
    /// Local copy of the key data: the MaxTrans fields are ints here, parsed from the text values
    /// of Hasp.HaspStruct, and the two dates are split into day, month and year.
    /// </summary>
    public struct HaspStruct
    {
        public int Demo;
        [MarshalAs(UnmanagedType.BStr)]
        public string HaspReadingProcessReturnMessage;
        public bool HaspReadingProcessSuccess;
        [MarshalAs(UnmanagedType.BStr)]
        public string HaspSerial;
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

        public int Version;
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
    }
    public interface IHaspDll
    {
        MyStruct LogIn(string prog, string fileName);
        MyStruct LogOut();
        void HaspReadingProcess();
        HaspStruct GetHaspData();
    }

    public class HaspDLLClass : IHaspDll
    {
        /// <summary>
        /// Holds the last converted key data; it stays zero and null until HaspReadingProcess
        /// succeeds, and a failed read leaves the previous value in place.
        /// </summary>
        public HaspStruct _haspStruct;
        /// <summary>
        /// Set by LogIn and null before it; LogOut and HaspReadingProcess then throw inside their
        /// try blocks, which ends in a message box.
        /// </summary>
        private Hasp.Hasp h;

        MyStruct GetFailedStruct(string msg)
        {
            return new MyStruct { status = msg, success = false };
        }

        MyStruct GetMyStruct(Hasp.MyStruct _my)
        {
            return new MyStruct
                {
                    status = _my.status,
                    success = _my.Success,
                    valueInt = _my.valueInt,
                    valueStr = _my.ValueStr
                };
        }

        HaspStruct GetHaspStruct(Hasp.HaspStruct _my)
        {
            HaspStruct haspstruct = new HaspStruct();
            haspstruct.Demo = _my.Demo;
            haspstruct.HaspReadingProcessReturnMessage = _my.HaspReadingProcessReturnMessage;
            haspstruct.HaspReadingProcessSuccess = _my.HaspReadingProcessSuccess;
            haspstruct.HaspSerial = _my.HaspSerial;
            // TryParse writes 0 when the text is null or not an integer, so "250" gives 250 while
            // "abc" or an empty value gives 0, and no error is raised.
            int.TryParse(_my.MaxTrans1, out haspstruct.MaxTrans1);
            int.TryParse(_my.MaxTrans2, out haspstruct.MaxTrans2);
            int.TryParse(_my.MaxTrans3, out haspstruct.MaxTrans3);
            int.TryParse(_my.MaxTrans4, out haspstruct.MaxTrans4);
            int.TryParse(_my.MaxTrans5, out haspstruct.MaxTrans5);
            int.TryParse(_my.MaxTrans6, out haspstruct.MaxTrans6);
            int.TryParse(_my.MaxTrans7, out haspstruct.MaxTrans7);
            int.TryParse(_my.MaxTrans8, out haspstruct.MaxTrans8);
            int.TryParse(_my.MaxTrans9, out haspstruct.MaxTrans9);
            int.TryParse(_my.MaxTrans10, out haspstruct.MaxTrans10);
            int.TryParse(_my.MaxTrans11, out haspstruct.MaxTrans11);
            int.TryParse(_my.MaxTrans12, out haspstruct.MaxTrans12);
            haspstruct.NetWork = _my.NetWork;
            haspstruct.Not_Active = _my.Not_Active;
            haspstruct.OwnerCode = _my.OwnerCode;
            haspstruct.ParentOwnerCode = _my.ParentOwnerCode;
            haspstruct.Prog = _my.Prog;
            haspstruct.SubProg1 = _my.SubProg1;
            haspstruct.SubProg2 = _my.SubProg2;
            haspstruct.SubProg3 = _my.SubProg3;
            haspstruct.Version = _my.Version;
            haspstruct.HighestDate.day = _my.HighestDate.Day;
            haspstruct.HighestDate.month = _my.HighestDate.Month;
            haspstruct.HighestDate.year = _my.HighestDate.Year;
            haspstruct.LowestDate.day = _my.LowestDate.Day;
            haspstruct.LowestDate.month = _my.LowestDate.Month;
            haspstruct.LowestDate.year = _my.LowestDate.Year;
            return haspstruct;
        }

        public MyStruct LogIn(string progID, string fileName)
        {
            try
            {
                // Each call builds a new instance for the given file and program id, replacing
                // whatever an earlier LogIn left in h.
                h = new Hasp.Hasp(fileName, "<HASP_PASSWORD>", progID);
                return GetMyStruct(h.SingleLogin());
            }
            catch (Exception e)
            {
                MessageBox.Show("Hasp dll thow an exception : " + e.ToString());
                return GetFailedStruct(e.ToString());
            }

            
        }

        public MyStruct LogOut()
        {
            try
            {
                return GetMyStruct(h.Logout());
            }
            catch (Exception e)
            {
                MessageBox.Show("Hasp dll thow an exception : " + e.ToString());
                return GetFailedStruct(e.ToString());
            }
        }

        public void HaspReadingProcess()
        {
            try
            {
                h.HaspReadingProcess();
                // h._haspStruct is filled by the read call above, so the conversion has to follow
                // it.
                _haspStruct = GetHaspStruct(h._haspStruct);
            }
            catch (Exception e)
            {
                MessageBox.Show("Hasp dll thow an exception : " + e.ToString());
            }
        }

        public HaspStruct GetHaspData()
        {
            // Returns a copy of the cached struct, which holds defaults until a read has
            // succeeded.
            return _haspStruct;
        }
    }
}
