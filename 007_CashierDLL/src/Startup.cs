/*
 * Sets up the application's shared state in Utility from the caller's arguments, then opens the
 * login form. Three JSON strings are parsed with Json.NET into lists of user settings, POS
 * stations and user access. The state must be set before the form opens because the form is
 * created after it.
 */
using System;
using System.Collections.Generic;

namespace CashierDLL
{
    public class Startup
    {
        public static void StartApp(string ServerName, string DBName, string Progpath, int Modules, string UserConfigJson, string UsersAccessJson, string PosStatConfigJson, string HaspId, string Serial_code)
        {
            Utility.ServerName = "";
            Utility.DBName = "";
            Utility.Progpath = Progpath;
            Utility.Modules = Modules;
            Utility.HaspId = HaspId;
            Utility.Serial_Code = Serial_code;

            // Trim makes a whitespace-only string count as blank, so "  " also gives an empty list
            // instead of reaching the parser.
            if (UserConfigJson.Trim() == "")
                Utility.listOfUserConfig = new List<userConfig>();
            else
            {
                // Malformed JSON makes Json.NET throw here, and the login form is then never
                // shown.
                var r1 = Newtonsoft.Json.JsonConvert.DeserializeObject<List<userConfig>>(UserConfigJson);
                Utility.listOfUserConfig = (List<userConfig>)r1;
            }
            
            if (PosStatConfigJson.Trim() == "")
                Utility.listOfPosStation = new List<posStation>();
            else
            {
                var r3 = Newtonsoft.Json.JsonConvert.DeserializeObject<List<posStation>>(PosStatConfigJson);
                Utility.listOfPosStation = (List<posStation>)r3;
            }
            if (UsersAccessJson.Trim() == "")
            {
                Utility.listOfUsersAccess = new List<userAccess>();
            }
            else
            {
                    var r2 = Newtonsoft.Json.JsonConvert.DeserializeObject<List<userAccess>>(UsersAccessJson);
                    Utility.listOfUsersAccess = (List<userAccess>)r2;
            }
            
            // ShowDialog blocks, so StartApp returns only after the login form is closed.
            var frm = new frmLoginCahier();
            frm.ShowDialog();
        }
    }
}
