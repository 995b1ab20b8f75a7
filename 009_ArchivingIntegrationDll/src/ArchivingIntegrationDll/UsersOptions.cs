/*
 * Loads, edits, tests and saves the database connection settings kept in two files under a
 * Connection folder next to the working directory. The constructor calls GetConnectionSettings,
 * which fills the text boxes from ConnectionString1.txt (server, instance, database) and from
 * ConnectionString2.txt (user and password, passed through Util.Decrypt). The test button builds a
 * SqlConnection string straight from the text boxes and only opens and closes it. The save button
 * copies the boxes into the fields, then AddServerIPToFile and SaveCon2 overwrite the two files
 * and mark them read-only. FormClosing works with the test button's DialogResult of OK to keep the
 * form open after a test.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Data.SqlTypes;
using Telerik.WinControls;

namespace ArchivingIntegrationDll
{
    internal partial class UsersOptions : Form
    {
        #region Variables
        /// <summary>
        /// Hold the trimmed values taken from the text boxes on save; AddServerIPToFile and
        /// SaveCon2 read these fields rather than the controls.
        /// </summary>
        private string serverIP;
        string InstanceName = "";
        string DataBaseName = "";
        string UserName = "";
        string Password = "";
        #endregion

        #region GetConnectionSettings

        /// <summary>
        /// get connection srtring from files
        /// </summary>
        private void GetConnectionSettings()
        {
            // Any failure while reading or parsing, such as a missing backslash or a line with too
            // few fields, ends in the catch and its single message box.
            try
            {
                if (Directory.Exists(Directory.GetCurrentDirectory() + "\\Connection"))
                {
                    // Relative paths resolve against the current directory, the same base as the
                    // Directory.Exists check above.
                    FileInfo EncryptedFile_3 = new FileInfo("Connection/ConnectionString1.txt");
                    if (EncryptedFile_3.Exists)
                    {

                        // Clears the read-only flag that the save methods set after writing.
                        EncryptedFile_3.IsReadOnly = false;

                        StringBuilder EncryptsBUI_3 = new StringBuilder();
                        string RowEncryptContentInFile_3;
                        using (System.IO.StreamReader objstreamreader =
                            new System.IO.StreamReader("Connection/ConnectionString1.txt"))
                        {
                            string AddnewRecordEncrypt_3;
                            // Lines are joined without separators, so a setting split across lines
                            // is read as one string.
                            while ((AddnewRecordEncrypt_3 = objstreamreader.ReadLine()) != null)
                            {
                                EncryptsBUI_3.Append(AddnewRecordEncrypt_3);
                            }
                        }
                        RowEncryptContentInFile_3 = EncryptsBUI_3.ToString();
                        if (RowEncryptContentInFile_3.Length > 0)
                        {
                            // For a file saved as "Server=HOST\INST;DataBase=DB;" this yields
                            // ["Server","HOST\INST","DataBase","DB",""], so index 1 is server with
                            // instance and index 3 is the database.
                            string[] strStringParameters = RowEncryptContentInFile_3.Split(new char[] { '=', ';' });


                            string[] textArr = strStringParameters[1].Split(new char[] { '\\' });
                            RowEncryptContentInFile_3 = strStringParameters[0] + "=" + textArr[0] + @"\" + InstanceName + ";" + strStringParameters[2] + "=" + DataBaseName + ";";

                            txb_serverIP.Text = textArr[0];
                            tbx_InstanceNAme.Text = textArr[1];
                            tbx_DataBaseName.Text = strStringParameters[3];

                            StringBuilder EncryptsBUI_4 = new StringBuilder();
                            using (System.IO.StreamReader objstreamreader_2 =
                                new System.IO.StreamReader("Connection/ConnectionString2.txt"))
                            {
                                string AddnewRecordEncrypt_4;
                                while ((AddnewRecordEncrypt_4 = objstreamreader_2.ReadLine()) != null)
                                {
                                    // AppendLine keeps the line breaks, so the encrypted text
                                    // reaches Util.Decrypt in its stored form.
                                    EncryptsBUI_4.AppendLine(AddnewRecordEncrypt_4);
                                }
                            }
                            // The decrypted text has the form "UID=user;Password=pw;" written by
                            // SaveCon2, putting the user at index 1 and the password at index 3;
                            // neither value may contain '=' or ';' or the indices shift.
                            string[] textArr_2 = Util.Decrypt(EncryptsBUI_4.ToString(), true).Split(new char[] { '=', ';' });
                            tbx_UserName.Text = textArr_2[1];
                            // Double quotes become spaces and the Trim below removes any at the
                            // ends, so "\"pw\"" becomes "pw".
                            tbx_Password.Text = (textArr_2[3].Replace('"', ' '));
                            tbx_Password.Text = tbx_Password.Text.Trim();
                            // Masking is applied after the text is set; the TextChanged handlers
                            // only remove the mask when a box becomes empty.
                            tbx_Password.PasswordChar = '*';
                            tbx_UserName.PasswordChar = '*';
                        }
                    }
                }
                else
                {

                    // First run: creates the folder and two empty files, which leaves the text
                    // boxes blank.
                    System.IO.Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\Connection");

                    // Append mode creates the file if missing without touching existing content;
                    // the empty using block only creates and closes it.
                    using (StreamWriter EncryptStreamWriter_3 =
                      new StreamWriter(Directory.GetCurrentDirectory() + "\\Connection\\ConnectionString1.txt", true))
                    {

                    }

                    using (StreamWriter EncryptStreamWriter_4 =
                     new StreamWriter(Directory.GetCurrentDirectory() + "\\Connection\\ConnectionString2.txt", true))
                    {

                    }
                }

            }
            catch (Exception ex)
            {
                ArchiveMessageBox.Show("يرجى التاكد من ملف اعدادات الاتصال في مجلد (Connection)");
            }
        }
        #endregion

        #region Constructor
        public UsersOptions()
        {
            // Must run first, since GetConnectionSettings writes into controls created here.
            InitializeComponent();
            serverIP = "";
            InstanceName = "";
            DataBaseName = "";
            UserName = "";
            Password = "";
            // Fills the text boxes from disk, or creates the empty files when the folder is
            // missing.
            GetConnectionSettings();


        }
        #endregion

        #region btn_sendToAdmin_Click

        /// <summary>
        /// the mothod that called when the user click on the save button,
        /// the method validates the entered settings and writes them to the connection file.
        /// </summary>
        /// <param name="sender">control that action performed on</param>
        /// <param name="e">arguments of event handler</param>
        private void btn_sendToAdmin_Click(object sender, EventArgs e)
        {
            // Whitespace-only input is rejected here, unlike the test check which accepts it.
            if (String.IsNullOrEmpty(txb_serverIP.Text) || String.IsNullOrWhiteSpace(txb_serverIP.Text))
            {
                ArchiveMessageBox.Show("يرجى التاكد من ادخال اسم السيرفر");

                return;
            }
            if (String.IsNullOrEmpty(tbx_DataBaseName.Text) || String.IsNullOrWhiteSpace(tbx_DataBaseName.Text))
            {
                ArchiveMessageBox.Show("يرجى التاكد من ادخال اسم قاعدة البيانات");

                return;
            }
            if (String.IsNullOrEmpty(tbx_InstanceNAme.Text) || String.IsNullOrWhiteSpace(tbx_InstanceNAme.Text))
            {
                ArchiveMessageBox.Show("يرجى التاكد من ادخال اسم الانستانس");

                return;
            }
            // The fields must be set before the two save calls, which read them instead of the
            // text boxes; user name and password are kept untrimmed.
            serverIP = txb_serverIP.Text.Trim();
            InstanceName = tbx_InstanceNAme.Text.Trim();
            DataBaseName = tbx_DataBaseName.Text.Trim();
            UserName = tbx_UserName.Text;
            Password = tbx_Password.Text;

            AddServerIPToFile(serverIP);
            SaveCon2();
            // Yes, not OK, so UsersOptions_FormClosing does not cancel this Close.
            DialogResult = DialogResult.Yes;

            Close();
        }

        /// <summary>
        /// write server, instance and database name to the connection file
        /// </summary>
        /// <param name="srvIP">server address</param>
        private void AddServerIPToFile(string srvIP)
        {
            try
            {



                // Setting IsReadOnly and opening the reader both throw if the file is missing,
                // which the outer catch reports.
                FileInfo ff = new FileInfo("Connection/ConnectionString1.txt");

                ff.IsReadOnly = false;

                StringBuilder objstringbuilder = new StringBuilder();
                string str;
                using (System.IO.StreamReader objstreamreader =
                    new System.IO.StreamReader("Connection/ConnectionString1.txt"))
                {
                    string textrow;
                    while ((textrow = objstreamreader.ReadLine()) != null)
                    {
                        objstringbuilder.Append(textrow);
                    }
                }

                str = "";

                // With server "HOST", instance "INST" and database "DB" this writes
                // "Server=HOST\INST;DataBase=DB;", the format GetConnectionSettings parses.
                str = "Server=" + serverIP + @"\" + InstanceName + ";DataBase=" + DataBaseName + ";";

                try
                {

                    // Without the append flag the writer truncates, so the file holds only the new
                    // line.
                    using (StreamWriter sw = new StreamWriter("Connection/ConnectionString1.txt"))
                    {


                        sw.Write(str);

                    }
                    // Marked read-only again after writing; each reader and writer here clears the
                    // flag before use.
                    ff.IsReadOnly = true;


                    ArchiveMessageBox.Show("تم حفظ الاعدادات بنجاح");




                }
                catch (Exception ex)
                {
                    ArchiveMessageBox.Show("لم يتمكن البرنامج من الكتابة على ملف الاتصال بقاعدة البيانات");
                }
            }
            catch (Exception ex)
            {
                ArchiveMessageBox.Show("لم يتمكن البرنامج من الكتابة على ملف الاتصال بقاعدة البيانات");
            }

        }
        private void SaveCon2()
        {
            FileInfo ff = new FileInfo("Connection/ConnectionString2.txt");

            ff.IsReadOnly = false;
            StringBuilder objstringbuilder = new StringBuilder();
            string str;

            str = ("UID=" + UserName + ";Password=" + Password + ";");

            // The stored file holds only the output of Util.Encrypt; GetConnectionSettings
            // reverses it with Util.Decrypt using the same true argument.
            str = Util.Encrypt(str, true); // "conneciton string"

            try
            {

                using (StreamWriter sw = new StreamWriter("Connection/ConnectionString2.txt"))
                {


                    sw.Write(str);

                }
                ff.IsReadOnly = true;

            }
            catch (Exception ex)
            {
                ArchiveMessageBox.Show("لم يتمكن البرنامج من الكتابة على ملف الاتصال بقاعدة البيانات");
            }
        }
        #endregion

        #region btn_close_Click
        /// <summary>
        /// the mothod that called when the user click on the button of closing the form.
        /// the method closes the form.
        /// </summary>
        /// <param name="sender">control that action performed publihser</param>
        /// <param name="e">arguments of event handler</param>
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region btn_sendAdmin_MouseHover

        /// <summary>
        /// hand the styles of (send to admin) on mouse hovering
        /// </summary>
        /// <param name="sender">control that action performed on</param>
        /// <param name="e">arguments of event handler</param>
        private void btn_sendToAdmin_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).BackColor = Color.FromArgb(252, 157, 36);
            ((Button)sender).ForeColor = Color.White;
            ((Button)sender).FlatAppearance.BorderColor = Color.FromArgb(252, 157, 36);
        }
        #endregion

        #region btn_sendAdmin_MouseLeave

        /// <summary>
        /// hand the styles of (send to admin) on mouse leaveing
        /// </summary>
        /// <param name="sender">control that action performed on</param>
        /// <param name="e">arguments of event handler</param>
        private void btn_sendToAdmin_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackColor = Color.FromArgb(244, 178, 95);
            ((Button)sender).ForeColor = Color.FromArgb(75, 74, 74);
            ((Button)sender).FlatAppearance.BorderColor = Color.FromArgb(244, 178, 95);
        }
        #endregion

        #region UsersOptions_Load

        /// <summary>
        /// initial settings for the form
        /// </summary>
        /// <param name="sender">control that action performed on</param>
        /// <param name="e">arguments of event handler</param>
        private void UsersOptions_Load(object sender, EventArgs e)
        {
            //focuse on text box of server address.
            txb_serverIP.Focus();
        }
        #endregion

        /// <summary>
        /// The Cancel button; it carries DialogResult.Cancel, so FormClosing does not block this
        /// Close.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tbx_UserName_TextChanged(object sender, EventArgs e)
        {
            // Once the box is cleared the mask is dropped, so newly typed text is shown in plain
            // form.
            if (String.IsNullOrEmpty(tbx_UserName.Text))
            {
                tbx_UserName.PasswordChar = '\0';

            }
        }

        private void tbx_Password_TextChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(tbx_Password.Text))
            {
                tbx_Password.PasswordChar = '\0';

            }
        }
        /// <summary>
        /// Checks fields in a fixed order and reports only the first empty one; unlike the save
        /// handler it also requires user name and password.
        /// </summary>
        bool CheckIfNotEmptyTextBoxesForTest()
        {
            bool retVal = true;
            if (String.IsNullOrEmpty(txb_serverIP.Text))
            {
                ArchiveMessageBox.Show("يرجى التأكد من ادخال اسم السيرفر");
                retVal = false;
            }
            else if (String.IsNullOrEmpty(tbx_DataBaseName.Text))
            {
                ArchiveMessageBox.Show("يرجى التأكد من ادخال اسم قاعدة البيانات");
                retVal = false ;
            }
            else if (String.IsNullOrEmpty(tbx_InstanceNAme.Text))
            {
                ArchiveMessageBox.Show("يرجى التأكد من ادخال Instane Name");
                retVal = false ;
            }
            else if (String.IsNullOrEmpty(tbx_UserName.Text))
            {
                ArchiveMessageBox.Show("يرجى التأكد من ادخال اسم مستخدم قاعدة البيانات");
                retVal = false ;
            }
            else if (String.IsNullOrEmpty(tbx_Password.Text))
            {
                ArchiveMessageBox.Show("يرجى التأكد من ادخال كلمة مرور قاعدة البيانات");
                retVal = false ;
            }
            return retVal;
        }
        private void tsmi_TestConnection_Click(object sender, EventArgs e)
        {
            // tsmi_TestConnection carries DialogResult.OK, and UsersOptions_FormClosing cancels
            // the close that result would cause, so the form stays open after a test.
            if (CheckIfNotEmptyTextBoxesForTest())
            {
                SqlConnection cn = new SqlConnection();
                // Values are used as typed, untrimmed, so the test may differ from what the save
                // handler writes after trimming.
                string _serverDataSource = "Server= " + txb_serverIP.Text + @"\" + tbx_InstanceNAme.Text;

                string _database = "; Database= " + tbx_DataBaseName.Text;
                string _security = "; Persist Security Info=True";
                string _userID = "; User ID=" + tbx_UserName.Text;
                string _password = "; Password= " + tbx_Password.Text;




                if (cn.State == ConnectionState.Closed)
                {
                    // For HOST, INST, DB, u and p this gives "Server= HOST\INST; Database= DB;
                    // Persist Security Info=True; User ID=u; Password= p".
                    cn.ConnectionString = _serverDataSource + _database + _security + _userID + _password;
                    try
                    {
                        cn.Open();
                        ArchiveMessageBox.Show("تم الاتصال بنجاح");


                    }
                    catch (Exception myException)
                    {
                        // Errors are told apart by message text; an exception whose message
                        // matches none of these three strings shows no message.
                        if (myException.Message.Contains("server was not found"))
                        {
                            ArchiveMessageBox.Show("تعذر الاتصال ، عنوان الخادم غير موجود او لا يمكن الوصول اليه");
                        }
                        else if (myException.Message.Contains("Cannot open database"))
                        {
                            ArchiveMessageBox.Show("تعذر لاتصال ، قاعدة البيانات غير موجودة");
                        }


                        else if (myException.Message.Contains("Login failed for user"))
                        {
                            ArchiveMessageBox.Show("تعذر الاتصال ، يرجى مراجعة اسم المستخدم وكلمة المرور");
                        }
                    }
                    finally
                    {
                        // The connection is only opened to test it and is closed again whether or
                        // not the open succeeded.
                        if (cn.State == ConnectionState.Open) cn.Close();
                    }
                }
            }



        }

        private void UsersOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the form open when DialogResult is OK, the result set by the test button, so a
            // test does not close the dialog.
            if (DialogResult == DialogResult.OK)
            {
                e.Cancel = true;
            }
        }

    }
}
