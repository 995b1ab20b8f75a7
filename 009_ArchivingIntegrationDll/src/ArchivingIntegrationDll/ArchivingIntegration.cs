/*
 * Gives a host application one entry object for logging in to the archive database, listing the
 * user's archiving tasks, archiving or appending documents, exporting a stored PDF and opening the
 * web portal. Login must succeed first: it checks the Connection folder, test-opens the SQL
 * connection, opens the shared connection in _con, matches the encoded password, admits only the
 * "Third-Party" role and loads role-based action flags into static Util fields. The public data
 * methods first check the static SessionIsOpened flag and then run stored procedures through _con
 * with Util.UserId. Archive and append calls build an ImportDoc form, either save silently or show
 * it as a dialog, and return a FileSave. The portal methods store a random session key inside a
 * transaction and then open the browser with that key as a token.
 */
using System;
using System.Linq;
using ArchivingIntegrationDll.ImportAndExport;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BusinessLayer;
using Files = BusinessLayer.Files;
using ELNONO_DB_Classes;
using System.Data;
using ArchivingIntegrationDll.clacess_filesysem;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Data.SqlClient;
using System.Reflection;


namespace ArchivingIntegrationDll
{
    /// <summary>
    /// Each instance holds its own connection and ImportDoc form, but the session flag is static
    /// and so is shared by every instance in the process.
    /// </summary>
    public class ArchivingIntegration
    {

        /// <summary>
        /// Static, so one value serves every instance: a successful Login on any instance sets it
        /// to true, and the parameterless constructor sets it back to false for all of them. The
        /// per-instance _con is assigned only by that instance's own Login.
        /// </summary>
        private static bool SessionIsOpened;

        #region Database Connection

        /// <summary>
        /// Assigned by Util.OpenConnection during Login after the test connection has opened. Every
        /// later stored procedure call in this class passes it, so an instance is only usable for
        /// data calls once its own Login has reached that point.
        /// </summary>
        private ELNONO_Connection _con;

        #endregion

        /// <summary>
        /// Holds the ImportDoc form for the current archive or append call. A new form is created
        /// on each call and disposed before the result is returned, so the field does not carry
        /// state from one call to the next.
        /// </summary>
        private ImportDoc ArchiveDoc;


        /// <summary>
        /// constructor1
        /// </summary>
        public ArchivingIntegration()
        {
            // Leaves the session closed; the caller must call Login before GetTasks,
            // ArchiveDocument or the other data methods, which otherwise show a not-logged-in
            // message and return empty results.
            SessionIsOpened = false;
        }

        //************************************************************************
        /// <summary>
        /// Constructor2
        /// </summary>
        /// <param name="UserName">&nbsp; Login User Name</param>
        /// <param name="Password">&nbsp; Login Password</param>
        public ArchivingIntegration(string UserName, string Password)
        {
            // Login reports every failure with a message box and returns false instead of
            // throwing, so the object is still built when the credentials are rejected;
            // GetSessionState then reports false.
            if (Login(UserName, Password))
            {
                SessionIsOpened = true;
                SetUserRoleRights();
            }
            else
            {
                SessionIsOpened = false;
            }
        }

        //************************************************************************
        /// <summary>
        /// Called before login
        /// </summary>
        private bool CheckUpdateStatusBeforeLogin()
        {
            // Always returns true, so Login always goes on to the credential checks.
            return true;
        }

        //************************************************************************

        private void RunOnlineUpdate()
        {
            // Reads the master version through WSAccessores and, when the updater executable sits
            // in the application start-up folder, starts it with six space-separated arguments.
            // For example, a master version of 2.1 gives the argument line "True 2.1 3 4 5 DLL".
            // Any error from killing or starting the process is shown in a message box.
            string masterVer = (new WSAccessores()).GetMasterVerValueFromLastVersionFile();
            // The path is already built by string concatenation, and Path.Combine with a single
            // argument returns it unchanged.
            if (File.Exists(Path.Combine(Application.StartupPath + @"\" + "SmartArchivingUpdate.exe")))
            {
                #region Run User Restarter Exe
                object[] param ={
                        "True",
                        masterVer,
                        "3",
                        "4",
                        "5",
                        "DLL"
                    };
                try
                {
                    // GetProcessesByName takes the process name without the .exe extension.
                    // Running copies are killed first so that only the newly started updater runs.
                    foreach (Process p in Process.GetProcessesByName("SmartArchivingUpdate"))
                    {

                        //kill the process
                        p.Kill();

                    }

                    Process.Start(Application.StartupPath + @"\" + "SmartArchivingUpdate.exe", string.Join(" ", param));
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
                #endregion
            }//end if
        }
        //************************************************************************
        /// <summary>
        /// Get the application version from the DB which contains two digits. These two digits are the DB and Files versions of the updates. 
        /// </summary>
        /// <returns></returns>
        private string GetApplicationVersionFromDB()
        {
            // Returns the first column of the first row from the AppSettings query as a string, or
            // null when the query returns no rows, so callers must test for null before using the
            // version.
            string returntype;

            // Passes null as the transaction and Util.UserId as the calling user, the same
            // argument pattern as the other GetData calls in this class.
            DataTable dt = AppSettings.GetData(_con, AppSettings.StoreProcedures.StoredProcedure1, Util.Debug, null, Util.UserId);
            if (dt.Rows.Count > 0)
            {
                returntype = Convert.ToString(dt.Rows[0][0]);
                return returntype;
            }
            else
            { 
                returntype =null;
               return returntype ;
            }//end if

        }
        //************************************************************************
        /// <summary>
        /// This function allows the session to be opened and the database to be accessed
        /// </summary>
        /// <param name="UserName">Login User Name</param>
        /// <param name="Password">Login Password</param>
        /// <returns>This true function</returns>
        public bool Login(string UserName, string Password)
        {
            // Stored before any check so Util holds the name even when this login attempt fails.
            Util.UserName = UserName;
            // Frame 0 of a new StackTrace is this method itself, so the log line names Login with
            // its parameter types; the matching end line is written only on the success path.
            Util.AddToCurrentLogFile("Start of :   " +new StackTrace().GetFrame(0).GetMethod().ToString());
            if (CheckUpdateStatusBeforeLogin())
            {


                try
                {
                    // Both credential checks run before any file or database work, so an empty
                    // user name or password never reaches the server.
                    if (string.IsNullOrEmpty(UserName))
                    {
                        ArchiveMessageBox.Show("الرجاءالتاكد من ادخال اسم المستخدم");
                        return false;
                    }
                    if (string.IsNullOrEmpty(Password))
                    {
                        MessageBox.Show("الرجاء التاكد من ادخال كلمة المرور");
                        return false;
                    }

                    // The loop exists only to retry after the user edits the connection settings
                    // in the UsersOptions dialog and confirms with Yes; every other path returns
                    // or breaks out of it.
                    while (true)
                    {//تتحقق من وجود ملف الاتصال
                        //Check for Connection String Folder 
                        if (Directory.Exists(Directory.GetCurrentDirectory() + "\\Connection"))
                        {
                            // An empty or null result means no connection string is configured,
                            // which leads to the prompt to change the settings.
                            string con = Util.GetConnectionSettings();

                            if (string.IsNullOrEmpty(con) == false)
                            {
                                // A plain SqlConnection is opened first so that server, database
                                // and SQL login errors surface as SqlException messages, which the
                                // catch block matches by text before the application connection is
                                // opened.
                                SqlConnection test = new SqlConnection();
                                if (test.State == ConnectionState.Open)
                                {
                                    test.Close();

                                }
                                //test it all
                                test.ConnectionString = con;

                                try
                                {
                                    //try to open connection
                                    test.Open();
                                    // The test connection is closed straight away; only _con stays
                                    // open for the rest of the session.
                                    test.Close();

                                    _con = Util.OpenConnection();

                                    //database connection actions
                                    {
                                        // The stored procedure receives the encoded password from
                                        // Util.EncodePassword, not the plain text the caller
                                        // passed in.
                                        string pass = Util.EncodePassword(Password);
                                        // A returned row means the user name and encoded password
                                        // matched; no row means the credentials were rejected.
                                        DataTable dt = BusinessLayer.LoginInfo.GetData(_con, BusinessLayer.LoginInfo.StoreProcedures.StoredProcedure2, Util.Debug, null, Util.UserId, UserName, pass);
                                        if (dt.Rows.Count > 0)
                                        {
                                            // UserID is read from the first matching row. A value
                                            // that does not parse as an integer throws and is
                                            // handled by the catch block below, which ends the
                                            // login with false.
                                            int UserID = Convert.ToInt32(dt.Rows[0]["UserID"].ToString());

                                            // Util.UserId must be set before the next query
                                            // because every following GetData call, including
                                            // those in SetUserRoleRights, passes it as the calling
                                            // user.
                                            Util.UserId = UserID;
                                            // Rows[0] expects the user row to exist; an empty
                                            // result throws, and the exception ends the login
                                            // through the catch block.
                                            DataRow dtt =   Users.GetData(_con, Users.StoreProcedures.StoredProcedure21,
                                                Util.Debug, null, Util.UserId, UserID).Rows[0];

                                            // Only the exact role text "Third-Party" is admitted;
                                            // string.Equals is ordinal, so a different case or any
                                            // other role is refused, the connection is closed and
                                            // the session stays closed.
                                            if (!dtt["UserRole"].ToString().Equals("Third-Party"))
                                            {
                                                ArchiveMessageBox.Show("هذا النوع من المستخدمين لا يسمح له بتسجيل الدخول");
                                                _con.Close();
                                                SessionIsOpened = false;
                                                return false;

                                            }//end if else

                                            // Loads the action flags before the session is marked
                                            // open. SetUserRoleRights changes Util flags only when
                                            // the role text equals one of Util.Roles[0] to
                                            // Util.Roles[3]; otherwise the flags keep whatever
                                            // values they already had.
                                            SetUserRoleRights();
                                            SessionIsOpened = true;

                                            //measuring the time it took the function to complete
                                            Util.AddToCurrentLogFile("End of :   " +new StackTrace().GetFrame(0).GetMethod().ToString());
                                            return true;
                                        }
                                        else
                                        {
                                            // Wrong user name or password: the session stays
                                            // closed and no connection state is changed.
                                            ArchiveMessageBox.Show("اسم المستخدم او كلمة المرور غير صحيحة");
                                            SessionIsOpened = false;
                                            return false;

                                        }//end if else
                                    }
                                }
                                catch (Exception e)
                                {

                                    // Each exception is appended to IntegrationLog.txt in the
                                    // current directory, followed by the time, before any message
                                    // is shown.
                                    using (StreamWriter writer = new StreamWriter("IntegrationLog.txt", true))
                                    {
                                        writer.WriteLine(e.ToString());
                                        writer.WriteLine(DateTime.Now);
                                    }

                                    SessionIsOpened = false;


                                    // The three cases are told apart by substrings of the
                                    // exception message text. When the server is not found and the
                                    // user accepts changing the settings and confirms the dialog,
                                    // the loop retries; declining falls through to the full
                                    // exception message and returns false.
                                    if (e.Message.Contains("server was not found"))
                                    {
                                        if (ArchiveMessageBox.Show("خطأ في الاتصال", "تعذر الاتصال ، عنوان الخادم غير موجود او لا يمكن الوصول اليه هل تريد تغيير الاعدادات", "نعم", "لا") == DialogResult.Yes)
                                        {
                                            // continue inside a try with a finally still runs the
                                            // finally block first, so the test connection is
                                            // closed before the next attempt.
                                            if (new UsersOptions().ShowDialog() == DialogResult.Yes)
                                                continue;
                                        }
                                    }
                                    
                                    else if (e.Message.Contains("Cannot open database"))
                                    {
                                        ArchiveMessageBox.Show("تعذر لاتصال ، قاعدة البيانات غير موجودة");
                                    }
                                    else if (e.Message.Contains("Login failed for user"))
                                    {
                                        ArchiveMessageBox.Show("تعذر الاتصال ، يرجى مراجعة اسم المستخدم وكلمة المرور الخاصة بقاعدة البيانات");
                                    }
                                    

                                    
                                    // Every exception that is not retried ends here: after any
                                    // specific message, the full exception text is shown and the
                                    // login fails.
                                    MessageBox.Show(e.ToString());

                                    return false;

                                }//catch
                                finally
                                {
                                    // Runs on every exit from the attempt, including the
                                    // successful return and a retry, so the test connection is
                                    // never left open.
                                    if (test.State == ConnectionState.Open)
                                        test.Close();
                                }//end finally
                            }
                            else
                            {
                                // No connection string configured: the user may open the settings
                                // dialog; only Yes in both the prompt and the dialog leads to
                                // another loop pass, anything else returns false.
                                if (ArchiveMessageBox.Show("تعذر الاتصال ، عنوان الخادم غير موجود او لا يمكن الوصول اليه هل تريد تغيير الاعدادات", "نعم", "لا") == DialogResult.Yes)
                                {
                                    if (new UsersOptions().ShowDialog() == DialogResult.Yes)
                                        continue;
                                    else
                                        return false;
                                }
                                else
                                    return false;

                            }//end if else
                        }
                        else
                        {

                            // When the Connection folder is missing, the user can have it created
                            // with two empty settings files and then edit them in the settings
                            // dialog.
                            if (ArchiveMessageBox.Show("تعذر الاتصال ، مجلد اعدادات الاتصال (Connection) غير موجود، هل تريد انشاءه و ضبط الاعدادات", "نعم", "لا") == DialogResult.Yes)
                            {
                                Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\Connection");
                                // A StreamWriter in append mode creates the file when it is
                                // missing and leaves existing content alone; the empty using
                                // blocks only make sure both files exist.
                                using (StreamWriter SConnection = new StreamWriter(Directory.GetCurrentDirectory() + "\\Connection\\ConnectionString1.txt", true))
                                {
                                } //using End
                                using (StreamWriter SErrors = new StreamWriter(Directory.GetCurrentDirectory() + "\\Connection\\ConnectionString2.txt", true))
                                {
                                } //using End


                                // Confirming the dialog goes round the loop to check the new
                                // settings; any other result breaks out to return false.
                                if (new UsersOptions().ShowDialog() != DialogResult.Yes)
                                    break;
                            }
                            else
                            {
                                return false;

                            }//end if else

                        }//end if else
                    }//end while

                    // Reached only through the break after the settings dialog was not confirmed.
                    return false;
                }
                catch (Exception e)
                {
                    // Catches exceptions raised outside the inner connection block, such as from
                    // the directory or file calls; they are only logged to IntegrationLog.txt,
                    // with no message to the user.
                    using (StreamWriter writer = new StreamWriter("IntegrationLog.txt", true))
                    {
                        writer.WriteLine(e.ToString());
                        writer.WriteLine(DateTime.Now);
                    }
                    return false;
                }
            }// end if
            else
            {
                // Marks the session closed when the update check refuses the login.
                SessionIsOpened = false;
                return false;

            }//end if else

        }

        //************************************************************************

        /// <summary>
        /// To check the session s state
        /// </summary>
        /// <returns>Session</returns>
        public bool GetSessionState()
        {
            // Reports the static flag, so the answer reflects the last login or reset on any
            // instance of this class.
            return SessionIsOpened;
        }

        //************************************************************************

        /// <summary>
        /// This Function brings all Tasks that belong to the login user
        /// </summary>
        /// <returns>Table Of Tasks's Permissions</returns>
        public DataTable GetTasks()
        {
            if (SessionIsOpened)
            {
                // The user id is passed twice, as the calling user and as the user whose task
                // permissions are listed.
                DataTable dt = TasksPermissions.GetData(_con, TasksPermissions.StoreProcedures.StoredProcedure4, Util.Debug, null, Util.UserId, Util.UserId);
                if (dt.Rows.Count > 0)
                {
                    // Renames the ID column to TaskID for callers. ArchiveDocument runs its own
                    // query and filters on ID, so this rename only affects the table returned
                    // here.
                    if (dt.Columns.Contains("ID"))
                        dt.Columns["ID"].ColumnName = "TaskID";

                    return dt;
                }
                else
                {
                    // An empty table is still returned after the message, with the columns from
                    // the query, so callers can test Rows.Count rather than null.
                    ArchiveMessageBox.Show("ليس لديك صلاحية لأي مهمة ارشفة");
                    return dt;
                }
            }
            else
            {
                ArchiveMessageBox.Show("لم يتم تسجيل الدخول ، الرجاء اعادة محاولة تسجيل الدخول");
                // Not logged in: a new DataTable with no columns and no rows is returned.
                return new DataTable();
            }//end if else
        }






        //************************************************************************

        /// <summary>
        /// This function allows the user to configure connection settings
        /// </summary>
        public void OpenConnectionSettings()
        {
            // Shown modeless with right-to-left layout; the method returns at once and does not
            // wait for the settings to be saved, unlike the ShowDialog calls in Login.
            var v = new UsersOptions();
            v.RightToLeftLayout = true;
            v.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            v.Show();
        }

        //************************************************************************
        private void SetUserRoleRights()
        {
            // Sets the static Util action flags for the logged-in user. Administrators get SaveAs,
            // Email, file-name change and Print. For the other recognised roles each action starts
            // from its DefaultSettings value and is then overridden by the user's own row with the
            // matching ItemID. For example, a SaveAs default of True with a user row ItemID 5 and
            // Value False gives ShowSaveAsButton false.
            string UserType = "";
            // Looks up the logged-in user's own record; when no row comes back, none of the flags
            // or the role index is changed.
            DataTable dt = Users.GetData(_con, Users.StoreProcedures.StoredProcedure21, Util.Debug, null, Util.UserId, Util.UserId);
            if (dt.Rows.Count > 0)
            {
                UserType = Convert.ToString(dt.Rows[0]["UserRole"]);
                // Util.Roles is indexed 0 to 3 here, and the matched index is stored in
                // Util.loginUserRoleIndex.
                if (UserType == Util.Roles[0])//Administrator
                {
                    Util.loginUserRoleIndex = 0;
                    // The Administrator branch does not set ShowScannerSettings, so that flag
                    // keeps its previous value for this role.
                    Util.ShowSaveAsButton = true;
                    Util.ShowSendEmailButton = true;
                    Util.AllowModifiyFileName = true;
                    Util.ShowPrintButton = true;
                }
                else if (UserType == Util.Roles[1])//Supervisor
                {
                    // The Supervisor branch sets the same four flags as the Administrator branch,
                    // but from settings rather than fixed to true, and also leaves
                    // ShowScannerSettings unchanged.
                    Util.loginUserRoleIndex = 1;

                    //Delete
                    bool Item_Delete = false;
                    // The filter selects the DefaultSettings row by its Item name; the same
                    // pattern is used for each action below with a different Item value.
                    string filter = "Item = 'Delete'";

                    DataTable dtt = DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId);
                    // Rows[0] expects the default row to exist, and bool.Parse accepts only True
                    // or False in any case. A missing row or other text throws out of this method;
                    // during Login that ends the attempt through its catch block.
                    Item_Delete = bool.Parse(dtt.Rows[0]["DefaultValue"].ToString());
                    // dtt is reused for the user's own item settings, and this one table serves
                    // every override loop that follows.
                    dtt = User_ItemsSettings.GetData(_con, User_ItemsSettings.StoreProcedures.StoredProcedure2, true,
                        null, Util.UserId, Util.UserId);


                    // Every row is scanned, so when several rows share an ItemID the last one read
                    // decides the value.
                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        //Delete   
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 7)
                        {
                            Item_Delete = bool.Parse(dtt.Rows[i]["Value"].ToString());

                        }

                    }//end for

                    //SaveAs
                    bool Item_SaveAs = false;
                    // Same pattern for SaveAs: the default from DefaultSettings, then a user row
                    // with ItemID 5 overrides it.
                    filter = "Item = 'SaveAs'";
                    DataTable dtItem = DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId);
                    Item_SaveAs = bool.Parse(dtItem.Rows[0]["DefaultValue"].ToString());

                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        //SaveAs
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 5)
                        {
                            Item_SaveAs = bool.Parse(dtt.Rows[i]["Value"].ToString());

                        }

                    }//end for
                    // Written to Util only after the override loop, so the static flag never holds
                    // an intermediate value.
                    Util.ShowSaveAsButton = Item_SaveAs;

                    //ShowSendEmailButton
                    bool ShowSendEmailButton = false;
                    // Send Email uses ItemID 11 as its user override.
                    filter = "Item = 'Send Email'";
                    ShowSendEmailButton = bool.Parse(DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId).Rows[0]["DefaultValue"].ToString());


                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        //Email
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 11)
                        {
                            ShowSendEmailButton = bool.Parse(dtt.Rows[i]["Value"].ToString());
                        }

                    }//end for
                    Util.ShowSendEmailButton = ShowSendEmailButton;

                    //ShowFileNameModifyCheckBox
                    bool ShowFileNameModifyCheckBox = false;
                    // Changing the file name uses ItemID 12 as its user override; the result goes
                    // to Util.AllowModifiyFileName.
                    filter = "Item = 'Change File Name'";
                    ShowFileNameModifyCheckBox = bool.Parse(DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId).Rows[0]["DefaultValue"].ToString());


                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 12)
                        {
                            ShowFileNameModifyCheckBox = bool.Parse(dtt.Rows[i]["Value"].ToString());
                        }

                    }//end for
                    Util.AllowModifiyFileName = ShowFileNameModifyCheckBox;

                    // Print
                    bool Item_Print = false;
                    filter = "Item = 'Print'";
                    // Print uses ItemID 6 as its user override.
                    Item_Print = bool.Parse(DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId).Rows[0]["DefaultValue"].ToString());
                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 6)
                        {
                            Item_Print = bool.Parse(dtt.Rows[i]["Value"].ToString());
                        }
                    }//end for
                    Util.ShowPrintButton = Item_Print;

                }

                else if (UserType == Util.Roles[2] || UserType == Util.Roles[3])//ّData Entry || Auditor
                {

                    // The role is matched again to choose the stored index, 2 for Data Entry and 3
                    // for Auditor.
                    if (UserType == Util.Roles[2])
                    {
                        Util.loginUserRoleIndex = 2;
                    }
                    else if (UserType == Util.Roles[3])
                    {
                        Util.loginUserRoleIndex = 3;
                    }

                    //Delete
                    bool Item_Delete = false;
                    string filter = "Item = 'Delete'";
                    // The Delete default is read with the same filter and parse rules as in the
                    // Supervisor branch, and the same exceptions apply.
                    DataTable dtt = DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId);
                    Item_Delete = bool.Parse(dtt.Rows[0]["DefaultValue"].ToString());

                    // Loads the user's own item settings once; every override loop in this branch
                    // reads from this table.
                    dtt = User_ItemsSettings.GetData(_con, User_ItemsSettings.StoreProcedures.StoredProcedure2, true,
                        null, Util.UserId, Util.UserId);


                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        //Delete   
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 7)
                        {
                            Item_Delete = bool.Parse(dtt.Rows[i]["Value"].ToString());

                        }

                    }//end for


                    //SaveAs
                    bool Item_SaveAs = false;
                    // SaveAs default with user override by ItemID 5, as in the Supervisor branch.
                    filter = "Item = 'SaveAs'";
                    DataTable dtItem = DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId);
                    Item_SaveAs = bool.Parse(dtItem.Rows[0]["DefaultValue"].ToString());

                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        //SaveAs
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 5)
                        {
                            Item_SaveAs = bool.Parse(dtt.Rows[i]["Value"].ToString());
                        }

                    }//end for
                    Util.ShowSaveAsButton = Item_SaveAs;


                    //ShowSendEmailButton
                    bool ShowSendEmailButton = false;
                    filter = "Item = 'Send Email'";
                    // Send Email default with user override by ItemID 11.
                    DataTable dtItem2 = DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId);
                    ShowSendEmailButton = bool.Parse(dtItem2.Rows[0]["DefaultValue"].ToString());


                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        //Email
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 11)
                        {
                            ShowSendEmailButton = bool.Parse(dtt.Rows[i]["Value"].ToString());
                        }

                    }//end for
                    Util.ShowSendEmailButton = ShowSendEmailButton;


                    //ShowFileNameModifyCheckBox
                    bool ShowFileNameModifyCheckBox = false;
                    filter = "Item = 'Change File Name'";
                    // File-name change default with user override by ItemID 12.
                    ShowFileNameModifyCheckBox = bool.Parse(DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId).Rows[0]["DefaultValue"].ToString());


                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 12)
                        {
                            ShowFileNameModifyCheckBox = bool.Parse(dtt.Rows[i]["Value"].ToString());
                        }

                    }//end for
                    Util.AllowModifiyFileName = ShowFileNameModifyCheckBox;

                    //ShowScannerSettings

                    bool ShowScannerSettings = false;
                    // Only this branch reads the scanning-settings item, with user override by
                    // ItemID 13; the other roles leave Util.ShowScannerSettings as it was.
                    filter = "Item = 'View Scanning Settings'";
                    DataTable dtItem3 = DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId);
                    ShowScannerSettings = bool.Parse(dtItem3.Rows[0]["DefaultValue"].ToString());


                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        //Scan
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 13)
                        {
                            ShowScannerSettings = bool.Parse(dtt.Rows[i]["Value"].ToString());
                        }

                    }//end for
                    Util.ShowScannerSettings = ShowScannerSettings;

                    // Print
                    bool Item_Print = false;
                    filter = "Item = 'Print'";
                    // Print default with user override by ItemID 6.
                    Item_Print = bool.Parse(DefaultSettings.GetData(_con, DefaultSettings.StoreProcedures.StoredProcedure0, filter, true, null, Util.UserId).Rows[0]["DefaultValue"].ToString());
                    
                    for (int i = 0; i < dtt.Rows.Count; i++)
                    {
                        if (int.Parse(dtt.Rows[i]["ItemID"].ToString()) == 6)
                        {
                            Item_Print = bool.Parse(dtt.Rows[i]["Value"].ToString());
                        }
                    }//end for
                    // A role text that matches none of the four Util.Roles entries reaches the end
                    // without changing any flag or the role index.
                    Util.ShowPrintButton = Item_Print;


                }//end if else


            }//end if
        }

        //************************************************************************
        /// <summary>
        /// This function allows you to archive any item from here, whether it is a file, or part of the file on the screen, whether displayed vertically or horizontally, and then save its metadata, including (dates, text, numbers and a specific table and it is possible to Archiving an additional part by clicking on the Archive new page for this item.
        /// </summary>
        /// <param name="TaskID">Task Number</param>
        /// <param name="IntegFileID">File Number</param>
        /// <param name="MasterKeyValue">Primary Key For (name / number / etc) their specific task</param>
        /// <param name="SubKeyValue">Primary Key For (name / number / etc) their specific task</param>
        /// <param name="THirdPartyUserId">Third Party User ID</param>
        /// <param name="MainFilePath">File Path</param>
        /// <param name="IntegMood">add mode (ADD)</param>
        /// <param name="_SaveMood">SaveMood</param>
        ///<param name="isDownload">AllowSaveAs</param>
        ///<param name="isPrint">AllowPrint</param>
        ///<param name="isSendEmail">Allow Send Email</param>
        /// <returns>a [FileSave] object .
        /// => FileSave.FileID the FileID of the new archived document
        /// => FileSave.Success the true</returns>
        public FileSave ArchiveDocument(int TaskID, int IntegFileID, string MasterKeyValue, string SubKeyValue, int THirdPartyUserId, string MainFilePath, string IntegMood, string _SaveMood, bool isDownload = false, bool isPrint = false, bool isSendEmail = false)
        {
            // The three role flags are saved before the try, so the finally block can put them
            // back on every exit, whether a result is returned, a check fails or an exception is
            // caught.
            bool savedSaveAs = Util.ShowSaveAsButton, savedPrint = Util.ShowPrintButton, savedSendEmail = Util.ShowSendEmailButton;
            try
            {
                if (SessionIsOpened)
                {
                    // Written only inside the logged-in branch; the matching end line is skipped
                    // when a FileSave is returned from inside the checks.
                    Util.AddToCurrentLogFile("Start of :   " +new StackTrace().GetFrame(0).GetMethod().ToString());
                    // Reloads the user's permitted tasks on each call; when the user has none, all
                    // checks are skipped and an empty FileSave is returned.
                    DataTable dt = TasksPermissions.GetData(_con, TasksPermissions.StoreProcedures.StoredProcedure4, Util.Debug, null, Util.UserId, Util.UserId);
                    if (dt.Rows.Count > 0)
                    {
                        // DataTable.Select with a text filter, for example "ID =5" for TaskID 5. A
                        // TaskID of zero or less skips the permission refusal even when no row
                        // matches.
                        string filter = "ID =" + TaskID;
                        if (dt.Select(filter).Length == 0 && TaskID > 0)
                        {
                            ArchiveMessageBox.Show("لا يوجد صلاحية لهذا المستخدم على مهمة الارشفة المختارة");
                        }
                        else
                        {
                            // A missing SubKeyValue takes the master key, so MasterKeyValue INV-10
                            // with an empty sub key gives INV-10 for both.
                            if (String.IsNullOrEmpty(SubKeyValue))
                            {
                                SubKeyValue = MasterKeyValue;
                            }

                            // At least one way to identify the document is needed: a master key or
                            // an existing file id.
                            if (string.IsNullOrEmpty(MasterKeyValue) && IntegFileID == 0)
                            {
                                ArchiveMessageBox.Show("Parameters 'MasterKeyValue' And 'IntegFileID' Does Not Exist , Assign One Of Them ");
                            }
                            else if (string.IsNullOrEmpty(IntegMood) || (!IntegMood.Equals("ADD") && !IntegMood.Equals("View")))
                            {
                                ArchiveMessageBox.Show("Parameter 'IntegMood' Does Not Exist");
                            }
                            else
                            {
                                // Starts true and is cleared by any failing check below; View mode
                                // skips the ADD-only checks entirely.
                                bool ReturnTrue = true;
                                #region When add mode Validates Save mode,Task ID,and Path of file to be archived
                                if (IntegMood == "ADD")
                                {
                                    if (string.IsNullOrEmpty(_SaveMood) == false)
                                    {
                                        // Silent mode needs an existing source file on disk as
                                        // well as a working ODBC test for the task; any other
                                        // non-empty save mode only needs the ODBC test.
                                        if (_SaveMood.Equals(SaveMood.Silent.ToString()))
                                        {
                                            if (CheckPathExisit(MainFilePath))
                                            {
                                                // Delegates to WSAccessores.TestOdbcConnection for
                                                // the given task.
                                                if (TestODBCconnection(TaskID))
                                                {
                                                    ReturnTrue = true;
                                                }
                                                else
                                                {
                                                    ReturnTrue = false;

                                                }
                                            }
                                            else
                                            {
                                                ReturnTrue = false;
                                            }
                                        }
                                        else
                                        {
                                            if (TestODBCconnection(TaskID))
                                            {
                                                ReturnTrue = true;
                                            }
                                            else
                                            {
                                                ReturnTrue = false;

                                            }
                                        }

                                    }
                                    else
                                    {
                                        ArchiveMessageBox.Show("Please Make sure you passed the SaveMood Parameter");
                                    }
                                }
                                #endregion
                                #region When IntegFileID != 0
                                // When an existing file id is given, the file must exist and the
                                // user must have permission on it; both failures show a message
                                // and stop the call.
                                if (ReturnTrue == true && IntegFileID != 0)
                                {
                                    DataTable dtFile;
                                    dtFile = Files.GetData(_con, Files.StoreProcedures.StoredProcedure18, Util.Debug, null, Util.UserId, IntegFileID); //is File Excist
                                    if (dtFile.Rows.Count > 0)
                                    {

                                        dtFile = Files.GetData(_con, Files.StoreProcedures.StoredProcedure35, Util.Debug, null, Util.UserId, Util.UserId, IntegFileID); //Is User1 has permission on it
                                        if (dtFile.Rows.Count > 0)
                                            ReturnTrue = true;
                                        else
                                        {
                                            ArchiveMessageBox.Show("لا يوجد صلايحات لهذا المستخدم على الملف المطلوب");
                                            ReturnTrue = false;
                                        }//end if
                                    }
                                    else
                                    {
                                        ArchiveMessageBox.Show("لم يتم العثور على ملف يحمل الرقم المطلوب");
                                        ReturnTrue = false;

                                    }//end if
                                }
                                #endregion
                                // Past this point all checks have passed, and the dialog flags are
                                // narrowed for this call only.
                                if (ReturnTrue == true)
                                {
                                    #region Configure Show Dialog Actions

                                    //ShowSaveAsButton
                                    bool temp = Util.ShowSaveAsButton;//True at Initial value
                                    // The caller's flags can only narrow the role rights, never
                                    // widen them. Util holds the result only for this call, and
                                    // the role values are restored when the call ends.
                                    Util.ShowSaveAsButton = temp && isDownload;


                                    // ShowPrintButton
                                    temp = Util.ShowPrintButton;//True at Initial value
                                    // Both must be true: for example, a role that allows Print
                                    // with isPrint false gives false, and a role that denies Print
                                    // stays false even when isPrint is true.
                                    Util.ShowPrintButton = temp && isPrint;

                                    //ShowSendEmailButton
                                    temp = Util.ShowSendEmailButton;//True at Initial value
                                    Util.ShowSendEmailButton = temp && isSendEmail;
                                    #endregion

                                 
                                    // The mode is already a string, so ToString returns it
                                    // unchanged. The caller's three flags also go to ImportDoc
                                    // alongside the narrowed Util values.
                                    ArchiveDoc = new ImportDoc(TaskID, 
                                        IntegFileID, 
                                        MasterKeyValue, 
                                        SubKeyValue, 
                                        THirdPartyUserId, 
                                        MainFilePath,
                                        IntegMood.ToString(),
                                        _SaveMood, 
                                        isDownload, isPrint, isSendEmail);


                                    // The silent save runs with no form shown, so the start-up that the form's Load timer
                                    // runs (which sets show) runs here first.
                                    if (IntegMood == "ADD" && _SaveMood == SaveMood.Silent.ToString()) { ArchiveDoc.Init(); ArchiveDoc.loaddd(); }
                                    // FileID 0 and Success false stay in place unless a save
                                    // result is read below.
                                    FileSave x = new FileSave();
                                    // When the form's start-up leaves show false, nothing is saved
                                    // or shown and the empty FileSave is returned.
                                    if (ArchiveDoc.show == true)
                                    {
                                        if (IntegMood == "ADD" && _SaveMood.Equals(SaveMood.Silent.ToString()))
                                        {
                                            // The silent save runs only when the form's start-up
                                            // set showNewVersion; the save handler is then called
                                            // directly with null sender and arguments.
                                            if (ArchiveDoc.showNewVersion == true)
                                            {
                                                ArchiveDoc.tsb_Save_Click(null, null);
                                                x.FileID = ArchiveDoc.GetIntegSaveFileID();
                                                x.Success = ArchiveDoc.GetIntegSaveSucess();
                                            }//end if


                                        }
                                        else
                                        {
                                            //shows the import interface
                                            if (ArchiveDoc.ShowDialog() == DialogResult.OK)
                                            {
                                                // Results are read only when the dialog closes with
                                                // OK; any other result returns the empty FileSave.
                                                x.FileID = ArchiveDoc.GetIntegSaveFileID();
                                                x.Success = ArchiveDoc.GetIntegSaveSucess();
                                            }
                                        }//end if     
                                    }

                               
                                    // Disposed after the save results have been read, because the
                                    // getters read them from the form.
                                    ArchiveDoc.Dispose();
                                    return x;

                                }//end if
                            }
                        }

                    }//end if ,,Note: Returns an empty FileSave Object,                    
                    // Reached when a check failed or the user has no tasks; execution then falls
                    // to the empty FileSave at the end.
                    Util.AddToCurrentLogFile("End of :   " + new StackTrace().GetFrame(0).GetMethod().ToString());
                }
                else //you must open the session by login first
                {
                    ArchiveMessageBox.Show("لم يتم تسجيل الدخول ، الرجاء اعادة محاولة تسجيل الدخول");
                }// end if
            }
            catch (ObjectDisposedException e)
            {
                // A disposed-object error is only logged to IntegrationDLLException.txt; every
                // other exception is also shown in a message box before being logged.
                using (StreamWriter writer = new StreamWriter("IntegrationDLLException.txt", true))
                {
                    writer.WriteLine(e.ToString());
                    writer.WriteLine(DateTime.Now);
                }//end writer
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                using (StreamWriter writer = new StreamWriter("IntegrationDLLException.txt", true))
                {
                    writer.WriteLine(e.ToString());
                    writer.WriteLine(DateTime.Now);
                }//end writer
            }
            finally
            {
                // Restores the role flags saved at entry, so the next call starts again from the
                // rights loaded at login.
                Util.ShowSaveAsButton = savedSaveAs;
                Util.ShowPrintButton = savedPrint;
                Util.ShowSendEmailButton = savedSendEmail;
            }
            // Every path that did not return the form's result ends here with an empty FileSave.
            return new FileSave();
        }

        //*******************************************************************************************************************
        public FileSave ArchiveDocument(int TaskID, int IntegFileID, string MasterKeyValue, string SubKeyValue, int THirdPartyUserId, string MainFilePath, string IntegMood, string _SaveMood)
        {
            // Same flow as the overload above, except that SaveAs, Print and Email are always
            // false for the call, the start line is logged before the session check, and the end
            // line is logged just before the form is disposed.
            bool savedSaveAs = Util.ShowSaveAsButton, savedPrint = Util.ShowPrintButton, savedSendEmail = Util.ShowSendEmailButton;
            try
            {
                Util.AddToCurrentLogFile("Start of :   " + new StackTrace().GetFrame(0).GetMethod().ToString());
                // Fixed to false, so the narrowing below always turns all three Util flags off for
                // this call, whatever the role allows.
                bool _isDownload =  false,_isPrint=false,_isSendEmail=false;

                if (SessionIsOpened)
                {
                    // Reloads the permitted tasks; with none, the call ends with an empty
                    // FileSave.
                    DataTable dt = TasksPermissions.GetData(_con, TasksPermissions.StoreProcedures.StoredProcedure4, Util.Debug, null, Util.UserId, Util.UserId);
                    if (dt.Rows.Count > 0)
                    {
                        // TaskID zero or less skips the task permission refusal, as in the other
                        // overload.
                        string filter = "ID =" + TaskID;
                        if (dt.Select(filter).Length == 0 && TaskID > 0)
                        {
                            ArchiveMessageBox.Show("لا يوجد صلاحية لهذا المستخدم على مهمة الارشفة المختارة");
                        }
                        else
                        {
                            // A missing sub key falls back to the master key.
                            if (String.IsNullOrEmpty(SubKeyValue))
                            {
                                SubKeyValue = MasterKeyValue;
                            }

                            // Needs a master key or a file id to identify the document.
                            if (string.IsNullOrEmpty(MasterKeyValue) && IntegFileID == 0)
                            {
                                ArchiveMessageBox.Show("Parameters 'MasterKeyValue' And 'IntegFileID' Does Not Exist , Assign One Of Them ");
                            }
                            else if (string.IsNullOrEmpty(IntegMood) || (!IntegMood.Equals("ADD") && !IntegMood.Equals("View")))
                            {
                                ArchiveMessageBox.Show("Parameter 'IntegMood' Does Not Exist");
                            }
                            else
                            {
                                bool ReturnTrue = true;
                                #region When add mode Validates Save mode,Task ID,and Path of file to be archived
                                if (IntegMood == "ADD")
                                {
                                    if (string.IsNullOrEmpty(_SaveMood) == false)
                                    {
                                        // Silent mode checks the source file path and the ODBC
                                        // connection; other save modes check only the ODBC
                                        // connection.
                                        if (_SaveMood.Equals(SaveMood.Silent.ToString()))
                                        {
                                            if (CheckPathExisit(MainFilePath))
                                            {
                                                if (TestODBCconnection(TaskID))
                                                {
                                                    ReturnTrue = true;
                                                }
                                                else
                                                {
                                                    ReturnTrue = false;

                                                }
                                            }
                                            else
                                            {
                                                ReturnTrue = false;
                                            }
                                        }
                                        else
                                        {
                                            if (TestODBCconnection(TaskID))
                                            {
                                                ReturnTrue = true;
                                            }
                                            else
                                            {
                                                ReturnTrue = false;

                                            }
                                        }

                                    }
                                    else
                                    {
                                        ArchiveMessageBox.Show("Please Make sure you passed the SaveMood Parameter");
                                    }
                                }
                                #endregion
                                #region When IntegFileID != 0
                                // An existing file id must exist and be permitted for the user.
                                if (ReturnTrue == true && IntegFileID != 0)
                                {
                                    DataTable dtFile;
                                    dtFile = Files.GetData(_con, Files.StoreProcedures.StoredProcedure18, Util.Debug, null, Util.UserId, IntegFileID); //is File Excist
                                    if (dtFile.Rows.Count > 0)
                                    {

                                        dtFile = Files.GetData(_con, Files.StoreProcedures.StoredProcedure35, Util.Debug, null, Util.UserId, Util.UserId, IntegFileID); //Is User1 has permission on it
                                        if (dtFile.Rows.Count > 0)
                                            ReturnTrue = true;
                                        else
                                        {
                                            ArchiveMessageBox.Show("لا يوجد صلايحات لهذا المستخدم على الملف المطلوب");
                                            ReturnTrue = false;
                                        }//end if
                                    }
                                    else
                                    {
                                        ArchiveMessageBox.Show("لم يتم العثور على ملف يحمل الرقم المطلوب");
                                        ReturnTrue = false;

                                    }//end if
                                }
                                #endregion
                                if (ReturnTrue == true)
                                {
                                    
                                    #region Configure Show Dialog Actions

                                    //ShowSaveAsButton
                                    bool temp = Util.ShowSaveAsButton;//True at Initial value
                                    // temp AND false is false, so the SaveAs button is off for
                                    // this call; Print and Email below work the same way.
                                    Util.ShowSaveAsButton = temp && _isDownload;


                                    // ShowPrintButton
                                    temp = Util.ShowPrintButton;//True at Initial value
                                    Util.ShowPrintButton = temp && _isPrint;

                                    //ShowSendEmailButton
                                    temp = Util.ShowSendEmailButton;//True at Initial value
                                    Util.ShowSendEmailButton = temp && _isSendEmail;
                                    #endregion

                                    

                                 
                                    // All three permission arguments are false here, so the form
                                    // receives the same denial the Util flags now hold.
                                    ArchiveDoc = new ImportDoc(TaskID,
                                        IntegFileID,
                                        MasterKeyValue,
                                        SubKeyValue,
                                        THirdPartyUserId,
                                        MainFilePath,
                                        IntegMood.ToString(),
                                        _SaveMood,
                                        _isDownload, _isPrint, _isSendEmail);
                                    
                                    // The silent save runs with no form shown, so the start-up that the form's Load timer
                                    // runs (which sets show) runs here first.
                                    if (IntegMood == "ADD" && _SaveMood == SaveMood.Silent.ToString()) { ArchiveDoc.Init(); ArchiveDoc.loaddd(); }
                                    FileSave x = new FileSave();
                                    // show and showNewVersion come from the form's start-up; when
                                    // show is false the empty FileSave is returned.
                                    if (ArchiveDoc.show == true)
                                    {
                                        if (IntegMood == "ADD" && _SaveMood.Equals(SaveMood.Silent.ToString()))
                                        {
                                            if (ArchiveDoc.showNewVersion == true)
                                            {
                                                // The save handler is called directly with null
                                                // sender and arguments, with no dialog shown.
                                                ArchiveDoc.tsb_Save_Click(null, null);
                                                x.FileID = ArchiveDoc.GetIntegSaveFileID();
                                                x.Success = ArchiveDoc.GetIntegSaveSucess();
                                            }//end if


                                        }
                                        else
                                        {
                                            //shows the import interface
                                            if (ArchiveDoc.ShowDialog() == DialogResult.OK)
                                            {
                                                // Results are read only after an OK close of the
                                                // dialog.
                                                x.FileID = ArchiveDoc.GetIntegSaveFileID();
                                                x.Success = ArchiveDoc.GetIntegSaveSucess();
                                            }
                                        }//end if     
                                    }

                                    Util.AddToCurrentLogFile("End of :   " + new StackTrace().GetFrame(0).GetMethod().ToString());
                                    // Disposed after reading the results from the form.
                                    ArchiveDoc.Dispose();
                                    return x;

                                }//end if
                            }
                        }

                    }//end if ,,Note: Returns an empty FileSave Object,
                    
                }
                else //you must open the session by login first
                {
                    ArchiveMessageBox.Show("لم يتم تسجيل الدخول ، الرجاء اعادة محاولة تسجيل الدخول");
                }// end if
            }
            catch (ObjectDisposedException e)
            {
                // Disposed-object errors are logged only; other exceptions are also shown to the
                // user.
                using (StreamWriter writer = new StreamWriter("IntegrationDLLException.txt", true))
                {
                    writer.WriteLine(e.ToString());
                    writer.WriteLine(DateTime.Now);
                }//end writer
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                using (StreamWriter writer = new StreamWriter("IntegrationDLLException.txt", true))
                {
                    writer.WriteLine(e.ToString());
                    writer.WriteLine(DateTime.Now);
                }//end writer
            }
            finally
            {
                // Puts back the role flags saved at entry.
                Util.ShowSaveAsButton = savedSaveAs;
                Util.ShowPrintButton = savedPrint;
                Util.ShowSendEmailButton = savedSendEmail;
            }
            return new FileSave();
        }
        //************************************************************************
        /// <summary>
        /// PreviewInWebPortal is the function that directs a specific file to the web portal through [Master,Sub] Keys or [File ID].
        /// </summary>
        /// <param name="FileID">File FileID</param>
        /// <param name="MasterKey">Primary Key For (name / number / etc) their specific task</param>
        /// <param name="SubKey">Primary Key For (name / number / etc) their specific task</param>
        /// <param name="CanEmail">Can Email</param>
        /// <param name="CanPrint">Can Print</param>
        /// <param name="CanSave">Can Save</param>
        public void PreviewInWebPortal(int FileID,string MasterKey,string SubKey, bool CanEmail, bool CanPrint, bool CanSave)
        {
            // Opens one archived file in the web portal. The file is found by id, or else by
            // master and sub key; it must exist and be permitted for the user. A random session
            // key carrying the three permissions is then saved inside a transaction, and the
            // browser is opened with that key as the token.
            if (SessionIsOpened)
            {
                try
                {

                    bool ReturnTrue = true;
                    #region When IntegFileID != 0 or Master - Sub keys ==null
                    // A non-zero FileID takes priority; the keys are then ignored.
                    if (FileID != 0)
                    {
                        DataTable dtFile;
                        dtFile = Files.GetData(_con, Files.StoreProcedures.StoredProcedure18, Util.Debug, null, Util.UserId, FileID); //is File Excist
                        if (dtFile.Rows.Count > 0)
                        {
                            dtFile = Files.GetData(_con, Files.StoreProcedures.StoredProcedure35, Util.Debug, null, Util.UserId, Util.UserId, FileID); //Is User1 has permission on it
                            if (dtFile.Rows.Count > 0)
                                ReturnTrue = true;
                            else
                            {
                                ArchiveMessageBox.Show("لا يوجد صلايحات لهذا المستخدم على الملف المطلوب");
                                ReturnTrue = false;
                            }//end if
                        }
                        else
                        {
                            ArchiveMessageBox.Show("لم يتم العثور على ملف يحمل الرقم المطلوب");
                            ReturnTrue = false;

                        }//end if
                        
                        //.................................Search by FileID...........................................

                    }
                    else if(!string.IsNullOrEmpty(MasterKey))
                    {
                        // As in ArchiveDocument, a missing sub key takes the master key's value.
                        if (string.IsNullOrEmpty(SubKey))
                        {
                            SubKey = MasterKey;
                        }
                        

                        //.................................Search by MasterKey && SubKey...........................................
                        DataTable dt = IntegrationDocuments.GetData(_con, IntegrationDocuments.StoreProcedures.StoredProcedure1, Util.Debug, null, Util.UserId, MasterKey, SubKey, Util.UserId);
                        if (dt.Rows.Count > 0)
                        {
                            // The FileID parameter is overwritten with the id found, so the
                            // existence and permission checks below and the saved session use it.
                            FileID = Convert.ToInt32(dt.Rows[0]["FileID"].ToString());
                            DataTable dtFile;
                            dtFile = Files.GetData(_con, Files.StoreProcedures.StoredProcedure18, Util.Debug, null, Util.UserId, FileID); //is File Excist
                            if (dtFile.Rows.Count > 0)
                            {
                                dtFile = Files.GetData(_con, Files.StoreProcedures.StoredProcedure35, Util.Debug, null, Util.UserId, Util.UserId, FileID); //Is User1 has permission on it
                                if (dtFile.Rows.Count > 0)
                                    ReturnTrue = true;
                                else
                                {
                                    ArchiveMessageBox.Show("لا يوجد صلايحات لهذا المستخدم على الملف المطلوب");
                                    ReturnTrue = false;
                                }//end if
                            }
                            else
                            {
                                ArchiveMessageBox.Show("لم يتم العثور على الملف المطلوب");
                                ReturnTrue = false;

                            }//end if
                        }
                        else
                        {
                            ArchiveMessageBox.Show("لم يتم العثور على ملف يحمل المفتاح الرئيسي والفرعي الذي تم تمريره ");
                            ReturnTrue = false;
                        }//end if

                    }
                    else
                    { 
                       // Neither an id nor a master key was given, so nothing is looked up.
                       ArchiveMessageBox.Show("الرجاء تمرير رقم الملف او المفتاح الرئيسي والفرعي الخاص بالملف المطلوب");
                        ReturnTrue = false;
                    }
                    #endregion
                    if (ReturnTrue == true)
                    {
                        #region Archived url
                        DataTable tbconnectionString = new DataTable();
                        // The Value column of the first row returned is used as the portal base
                        // address; no row leaves it empty, and the user is then told to check the
                        // portal address.
                        tbconnectionString = AppSettings.GetData(_con, AppSettings.StoreProcedures.StoredProcedure5, Util.Debug, null, Util.UserId, 16);
                        String SWeburl = "";
                        if ((tbconnectionString.Rows != null) && (tbconnectionString.Rows.Count > 0))
                        {
                            SWeburl = tbconnectionString.Rows[0]["Value"].ToString();
                        }
                        #endregion
                        if (String.IsNullOrEmpty(SWeburl) == false)
                        {
                            // A 100-character key from Util.GenerateRandomString becomes both the
                            // stored session key and the token in the URL.
                            string Key = Util.GenerateRandomString(100);
                            ELNONO_Transaction trans = null;
                            //...................Save the session to Database................................
                            trans = _con.BeginTransaction();
                            WebPortalSessions session = new WebPortalSessions(_con, Util.Debug, Util.UserId);
                            // The transaction is attached to the session object before Save so
                            // that the insert runs inside it.
                            session.trans = trans;
                            session.Fileid = FileID;
                            session.Sessionkey = Key;
                            session.Isused = false;
                            session.Userid = Util.UserId;

                            // The caller's three permissions are stored with the session; they are
                            // not checked against the user's role flags here.
                            session.Canemail = CanEmail;
                            session.Canprint = CanPrint;
                            session.Cansave = CanSave;

                            // When Save reports failure, the transaction is rolled back and no
                            // browser is opened.
                            if (session.Save() == false)
                            {
                                ArchiveMessageBox.Show("حدث خطأ أثناء اضافة مفتاح الجلسة");
                                trans.Rollback();
                            }
                            else
                            {
                                trans.Commit();
                                // The token is appended after /DocumentViewer/Index?token= on the
                                // base address; Process.Start with a URL hands it to the system's
                                // default handler.
                                Process.Start(SWeburl + "/DocumentViewer/Index?token=" + Key);
                            }//end if
                        }
                        else
                        {
                            ArchiveMessageBox.Show("يرجى التحقق من عنوان بوابة الارشفة");
                        }//end if
                    }
                }
                catch (Exception e)
                {
                    // Any exception during lookup, saving or launch is shown in full in a message
                    // box.
                    MessageBox.Show(e.ToString());
                }

            }
            else //you must open the session by login first
            {
                // Without a login, nothing is looked up or opened.
                ArchiveMessageBox.Show("لم يتم تسجيل الدخول ، الرجاء اعادة محاولة تسجيل الدخول");
            }// end if
        }

        //************************************************************************

        /// <summary>
        /// Configure the permission for user on the SaveAs, Print and Email actions
        /// </summary>
        /// <param name="isSaveAs">Can SaveAs in Archive Document User Interface</param>
        /// <param name="isPrint">Can Print from Archive Document User Interface</param>
        /// <param name="isSendEmail">Can Send Email from Archive Document User Interface</param>
        private void ConfigurePersmissions( bool isSaveAs, bool isPrint, bool isSendEmail)
        {
            // Each flag can only go from true to the given value, never from false to true; for
            // example, ShowPrintButton false stays false even when isPrint is true.
            if (Util.ShowSaveAsButton == true)
                Util.ShowSaveAsButton = isSaveAs;

            if (Util.ShowSendEmailButton == true)
                Util.ShowSendEmailButton = isSendEmail;

            if (Util.ShowPrintButton == true)
                Util.ShowPrintButton = isPrint;
        }

        //************************************************************************
        private bool TestODBCconnection(int TaskID)
        {
            // Delegates the ODBC test for the task to WSAccessores and returns its result
            // unchanged.
            WSAccessores WA = new WSAccessores();
            bool x = WA.TestOdbcConnection(TaskID);
            return x;
        }

        //************************************************************************
        private string GetConnectionString(int DataSourceID, ELNONO_Connection _conx)
        {
            // Builds a string from the data source's server address followed by a semicolon, so
            // ServerAddress SRV01 gives "SRV01;". An unknown DataSourceID returns an empty string.
            DataTable CST = new DataTable();
            string server = "",  owner = "";
            CST = IntegrationDataSources.GetData(_conx, IntegrationDataSources.StoreProcedures.StoredProcedure1, 
                Util.Debug, null, Util.UserId, DataSourceID);
            if (CST.Rows.Count > 0)
            {
                server = CST.Rows[0]["ServerAddress"].ToString();
                CST.Rows[0]["ConnectionType"].ToString();

                string connectionString = "";
                connectionString += server + ";";
                owner = CST.Rows[0]["OwnerName"].ToString();

                return connectionString;
            }
            else
                return "";
        }
        //************************************************************************
        private bool CheckPathExisit(string FilePath)
        {
            // Shows a message and returns false for a null or empty path, and for a path where
            // File.Exists is false, which includes a directory path.
            if (string.IsNullOrEmpty(FilePath))
            {
                ArchiveMessageBox.Show("يرجى التحقق من تمرير  مسار الملف المراد ارشفته");
                return false;
            }
            if (File.Exists(FilePath))//saveMood.silient
            {
                return true;
            }
            else
            {
                ArchiveMessageBox.Show("يرجى التحقق من مسار الملف المرفق");
                return false;
            }//end if
        }

        //************************************************************************

        /// <summary>
        /// Really interesting function to attach pages to the end of the file in the background without user interference through [ArchiveDocument] user interface.
        /// </summary>
        /// <param name="IntegFileID">File File ID</param>
        /// <param name="FileToAppendPath">Path of pages to be attached to the file</param>
        /// <param name="ThirdPartyUserId">Third Party User</param>
        /// <returns>FileSave object</returns>
		public FileSave AppendPagesSilentMoodLast(int IntegFileID, string FileToAppendPath, int ThirdPartyUserId)
        {
            // Passes -1 as the position to InsertPagesSilentMood; all checks and the silent save
            // happen there.
            return InsertPagesSilentMood(IntegFileID, FileToAppendPath, ThirdPartyUserId, -1);
        }

        //************************************************************************
        /// <summary>
        ///  Really interesting function to insert pages to the file in the background without user interference through [ArchiveDocument] user interface.
        /// </summary>
        /// <param name="IntegFileID">File File ID</param>
        /// <param name="FileToAppendPath">Path of pages to be attached to the file</param>
        /// <param name="ThirdPartyUserId">Third Party User</param>
        /// <param name="Position">Position</param>
        /// <returns></returns>
        public FileSave InsertPagesSilentMood(int IntegFileID, string FileToAppendPath, int ThirdPartyUserId,int Position)
        {
            // The session check comes first, and the not-logged-in case returns an empty FileSave
            // without checking the path.
            if (!SessionIsOpened) //you must open the session by login first
            {
                ArchiveMessageBox.Show("لم يتم تسجيل الدخول ، الرجاء اعادة محاولة تسجيل الدخول");
                return new FileSave();
            }// end if
            // The mode is fixed to Silent, so this method always takes the silent save branch
            // below and never shows the dialog.
            string _SaveMood = "Silent";
            bool ReturnTrue = true;
            // The file holding the pages must exist on disk; otherwise the call ends with an empty
            // FileSave.
            if (CheckPathExisit(FileToAppendPath))
            {
                ReturnTrue = true;
            }
            else
            {
                ReturnTrue = false;
            }

            // The target file is checked for existence and permission only when IntegFileID is
            // non-zero.
            if (ReturnTrue == true && IntegFileID != 0)
            {
                DataTable dtFile;
                dtFile = Files.GetData(_con, Files.StoreProcedures.StoredProcedure18, Util.Debug, null, Util.UserId, IntegFileID); //is File Excist
                if (dtFile.Rows.Count > 0)
                {

                    dtFile = Files.GetData(_con, Files.StoreProcedures.StoredProcedure35, Util.Debug, null, Util.UserId, Util.UserId, IntegFileID); //Is User1 has permission on it
                    if (dtFile.Rows.Count > 0)
                        ReturnTrue = true;
                    else
                    {
                        ArchiveMessageBox.Show("لا يوجد صلايحات لهذا المستخدم على الملف المطلوب");
                        ReturnTrue = false;
                    }//end if
                }
                else
                {
                    ArchiveMessageBox.Show("لم يتم العثور على ملف يحمل الرقم المطلوب");
                    ReturnTrue = false;

                }//end if
            }



            if (ReturnTrue == true)
            {
                // The position is passed in the first ImportDoc argument, the one ArchiveDocument
                // uses for the task id, with the mode Append, empty keys and no permissions.
                ArchiveDoc = new ImportDoc(Position,IntegFileID, "", "", ThirdPartyUserId, FileToAppendPath, "Append",_SaveMood, false, false, false);
                // The silent save runs with no form shown, so the start-up that the form's Load timer
                // runs (which sets show) runs here first.
                if (_SaveMood == SaveMood.Silent.ToString()) { ArchiveDoc.Init(); ArchiveDoc.loaddd(); }
                FileSave x = new FileSave();
                // A false show flag from the form's start-up leaves the empty FileSave as the
                // result.
                if (ArchiveDoc.show == true)
                {
                    if (_SaveMood.Equals(SaveMood.Silent.ToString()))
                    {
                        // Pages are saved only when the start-up set showNewVersion; the save
                        // handler is called directly with null arguments.
                        if (ArchiveDoc.showNewVersion == true)
                        {
                            ArchiveDoc.tsb_Save_Click(null, null);
                            x.FileID = ArchiveDoc.GetIntegSaveFileID();
                            x.Success = ArchiveDoc.GetIntegSaveSucess();
                        }//end if
                    }
                    else
                    {
                        //shows the import interface
                        if (ArchiveDoc.ShowDialog() == DialogResult.OK)
                        {
                            x.FileID = ArchiveDoc.GetIntegSaveFileID();
                            x.Success = ArchiveDoc.GetIntegSaveSucess();
                        }
                    }//end if     
                }
                // The form is disposed after its save results have been read.
                ArchiveDoc.Dispose();
                return x;
            }//end if
            return new FileSave();
        }
        //************************************************************************
        private void CheckStorageType()
        {
            // Stores the Value of the first returned row in Util.StorageMethod; when no row comes
            // back, the previous value stays.
            DataTable dt = AppSettings.GetData(_con, AppSettings.StoreProcedures.StoredProcedure3, Util.Debug, null, Util.UserId, 1);
            if (dt.Rows.Count > 0)
            {
                //Database or File System
                Util.StorageMethod = dt.Rows[0]["Value"].ToString();
            }
        }
        //************************************************************************

        /// <summary>
        /// It is extremely responsible for accessing the pdf version from different storage methods such as database, hardware storage or web services storage.
        /// </summary>
        /// <param name="FileID">File File ID</param>
        /// <param name="SavePath">Save Path for pdf.</param>
        /// <returns> True if the PDF exists and False if there is no PDF.</returns>
        public bool SavePdf(int FileID, string SavePath)
        {
            // Writes the stored PDF of a file to SavePath after checking the login, that the file
            // exists and that the user has permission. Where the bytes come from depends on
            // Util.StorageMethod, refreshed here on each call.
            if (!SessionIsOpened) //you must open the session by login first
            {
                ArchiveMessageBox.Show("لم يتم تسجيل الدخول ، الرجاء اعادة محاولة تسجيل الدخول");
                return false;
            }// end if
            // This query returns the file's row, including FileName and, for database storage, the
            // PDFVersion bytes.
            DataTable dt = Files.GetData(_con, Files.StoreProcedures.StoredProcedure31, Util.Debug, null, Util.UserId, FileID);
            if (dt.Rows.Count>0)
            {
                DataTable dtPermission = Files.GetData(_con, Files.StoreProcedures.StoredProcedure35, Util.Debug, null, Util.UserId, Util.UserId, FileID); //Is User1 has permission on it
                if (dtPermission.Rows.Count == 0)
                {
                    ArchiveMessageBox.Show("لا يوجد صلايحات لهذا المستخدم على الملف المطلوب");
                    return false;
                }//end if
                // The storage method is re-read on each call, so a change to the setting takes
                // effect without logging in again.
                CheckStorageType();
                string FileName = dt.Rows[0]["FileName"].ToString() + ".pdf";
                // The comparison is exact and case-sensitive: only DataBase, File System-Shared
                // Folder and File System-Web Service are handled.
                if (Util.StorageMethod.Equals("DataBase"))
                {
                   var x = dt.Rows[0]["PDFVersion"];
                    // A DBNull PDFVersion means no PDF is stored; otherwise the bytes are written
                    // to SavePath, replacing any existing file.
                    if (!x.Equals(DBNull.Value))
                        File.WriteAllBytes(SavePath, (byte[])x);
                    else
                    {
                        ArchiveMessageBox.Show("يرجى التاكد من الملف المطلوب من قبل الارشيف");
                        return false;
                    }
                }
                else
                {
                    WSAccessores ws = new WSAccessores();
                    CompressionDecompression cd = new CompressionDecompression();
                    EncryptionDycription encDec = new EncryptionDycription();
                    // The Value from this AppSettings row is the storage root; the stored PDF sits
                    // under it in SmartStorage\Docs, named by FileID.
                    DataTable dtApp = AppSettings.GetData(_con, AppSettings.StoreProcedures.StoredProcedure3, Util.Debug, null, Util.UserId, 4);
                    if (dtApp.Rows.Count > 0)
                    {
                        // For FileID 42 and root R, this gives R\SmartStorage\Docs\42.pdf.
                        string filePath = Path.Combine(dtApp.Rows[0]["Value"].ToString(), "SmartStorage", "Docs", FileID.ToString() + ".pdf");
                        // The temporary file sits in SavePath's folder and is named by the file
                        // id, for example 42.pdf.
                        string TempFilePath = Directory.GetParent(SavePath)+"\\"+ FileID+ ".pdf";


                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                        {
                            try
                            {
                                // In shared-folder mode, errors are shown and the method
                                // returns false.
                                TempFilePath = encDec.Dycription(filePath, SavePath);
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show(e.ToString());
                                return false;
                            }
                        }
                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                        {
                            try
                            {
                                // The value returned by ws.Get for the stored path and temp path
                                // is passed to Dycription as its source, the result is written to
                                // SavePath, and the temporary copy is then deleted.
                                encDec.Dycription(ws.Get(filePath, TempFilePath), SavePath);
                                File.Delete(TempFilePath);
                            }
                            catch (Exception e)
                            {
                                // Web service failures show the message and stack trace, and the
                                // method returns false.
                                MessageBox.Show(e.Message+"* \n "+e.StackTrace);
                                return false;
                            }
                        }
                    }
                }
            }
            else
            {
                // An unknown FileID shows a message and returns false before any permission or
                // storage work.
                ArchiveMessageBox.Show("لم يتم العثور على الملف المطلوب");
                return false;
            }
            return true;
        }
        //************************************************************************

        /// <summary>
        /// Redirect to the Archive portal using a token. Using the user key who has a permission in it.
        /// </summary>
        /// <param name="Param">Parameter getter from the url</param>
        public void OpneArchivePortal(string Param)
        {
            // Opens the archive portal page rather than one file. It saves a random session key
            // with all permissions off, inside a transaction, and opens the browser with the key
            // and Param in the query string.
            if (SessionIsOpened)
            {
                try
                {

                    #region Archived URL
                    DataTable tbconnectionString = new DataTable();
                    // The Value from the first row of this AppSettings query is the portal base
                    // address; empty means the user is told to check the portal address.
                    tbconnectionString = AppSettings.GetData(_con, AppSettings.StoreProcedures.StoredProcedure5, Util.Debug, null, Util.UserId, 16);
                    String SWeburl = "";
                    if ((tbconnectionString.Rows != null) && (tbconnectionString.Rows.Count > 0))
                    {
                        SWeburl = tbconnectionString.Rows[0]["Value"].ToString();
                    }
                    #endregion
                    if (String.IsNullOrEmpty(SWeburl) == false)
                    {
                        // A new 100-character key for each call serves as both the stored session
                        // key and the URL token.
                        string Key = Util.GenerateRandomString(100);
                        ELNONO_Transaction trans = null;
                        //...................Save the session to Database................................
                        trans = _con.BeginTransaction();
                        WebPortalSessions session = new WebPortalSessions(_con, Util.Debug, Util.UserId);
                        // -1 is kept when the Files lookup below returns no row.
                        session.Fileid = -1;
                        // The filter selects the file returned first by a top(1) subquery on
                        // Files, and the lookup runs inside the open transaction.
                        string filter = "FileID = (select top(1) Files.fileID from Files)";
                        DataTable dt = Files.GetData(_con, Files.StoreProcedures.StoredProcedure0,filter,true, trans, 1); //is File Excist
                        if (dt.Rows.Count > 0)
                        {
                            session.Fileid = Convert.ToInt32(dt.Rows[0][0].ToString());
                        }
                            session.trans = trans;
                        session.Sessionkey = Key;
                        session.Isused = false;
                        session.Userid = Util.UserId;

                        // All three permissions are off for the portal session.
                        session.Canemail = false;
                        session.Canprint = false;
                        session.Cansave = false;

                        // Failure rolls back the transaction and shows a message; success commits
                        // before the browser is opened, so the key is stored first.
                        if (session.Save() == false)
                        {
                            ArchiveMessageBox.Show("حدث خطأ أثناء اضافة مفتاح الجلسة");
                            trans.Rollback();
                        }
                        else
                        {
                            trans.Commit();
                            // Param is appended to the query string unchanged after
                            // FieldNamePara=.
                            Process.Start(SWeburl + "/FieldValues/ArchivePortal?token=" + Key + "&FieldNamePara=" + Param);
                        }//end if
                    }
                    else
                    {
                        ArchiveMessageBox.Show("يرجى التحقق من عنوان بوابة الارشفة");
                    }//end if
                }
                catch (Exception e)
                {
                    // Any exception is shown in full in a message box.
                    MessageBox.Show(e.ToString());
                }

            }
            else //you must open the session by login first
            {
                ArchiveMessageBox.Show("لم يتم تسجيل الدخول ، الرجاء اعادة محاولة تسجيل الدخول");
            }// end if
        }

        /// <summary>
        /// Result of the archive and append calls. The field defaults, Success false and FileID 0,
        /// are what callers receive whenever no save took place.
        /// </summary>
        public class FileSave
        {
            public bool Success;
            public int FileID;

        }//end class - object that will be returned from the archiving functions

        /// <summary>
        /// The member names match the mode texts ADD and View that ArchiveDocument compares as
        /// strings; callers can pass IntegMood.ADD.ToString() to get the exact text.
        /// </summary>
        public enum IntegMood
        {
            ADD,
            View
        }

        /// <summary>
        /// SaveMood.Silent.ToString() gives the text Silent that the archive methods compare with;
        /// any other non-empty mode text is handled as interactive and shows the dialog.
        /// </summary>
        public enum SaveMood
        {
            Silent,
            Interactive
        }
    }
}
