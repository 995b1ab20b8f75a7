/*
 * Runs an email-compose form that gathers recipients, a subject, a body and a table of archived
 * documents, turns each checked document version into a local file, sends the message over SMTP
 * and records what was sent in the database. Loading the form opens the shared connection, fills
 * the sender address and signature, and loads address auto-completion. The Send menu item copies
 * the text fields into fields and starts a background worker that runs SendEmails. SendEmails
 * calls PrepareAttachesPathes, which clears and refills the path and ID lists from
 * dt_FileAndAttaches. It pulls bytes from the database, a shared folder or a web service, or
 * converts outside files to PDF through Office, then checks size and missing-file limits. Only
 * after a successful send does LogEmailData write the message, its attachments and its receivers
 * in one transaction, reading the same ID lists and recipient arrays.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Windows.Forms;
using BusinessLayer;
using ELNONO_DB_Classes;
using ISCO_Search;
using Telerik.WinControls.UI;
using ArchivingIntegrationDll.clacess_filesysem;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace ArchivingIntegrationDll
{
    public partial class SendEmail : Form
    {
        //-------------------------------------------------------------------------------------------------
        DataTable dt_FileAndAttaches = new DataTable();
        /// <summary>
        /// OriginalTable refers to the same DataTable object passed to the constructor, not a copy.
        /// It stays on that table when btn_Attachments_Click later assigns a different table to
        /// dt_FileAndAttaches, and ClearAllFields assigns it back.
        /// </summary>
        DataTable OriginalTable = new DataTable();
        EncryptionPassword EncDecPas = new EncryptionPassword();
        /// <summary>
        /// Dlg_Emails starts as a parameterless dialog and is replaced by a new dialog on each To,
        /// CC or BCC button click, so no dialog state carries over from one click to the next.
        /// </summary>
        EmailAdressesDilaog Dlg_Emails = new EmailAdressesDilaog();
        /// <summary>
        /// Subject and Body are copied from the controls on the UI thread when Send is clicked, and
        /// the worker thread reads these copies.
        /// </summary>
        string Subject = "";
        string Body = "";
        /// <summary>
        /// AttachesPathes holds the local file paths that SendEmails attaches to the message;
        /// PrepareAttachesPathes clears and rebuilds it on every send attempt.
        /// </summary>
        ArrayList AttachesPathes = new ArrayList();
        /// <summary>
        /// MainFilesIDWithTypes and AttachFilesIDWithTypes collect the archive IDs of the main
        /// documents and stored attachments that were sent, so LogEmailData can record them after
        /// the message has gone out.
        /// </summary>
        ArrayList MainFilesIDWithTypes = new ArrayList();
        ArrayList AttachFilesIDWithTypes = new ArrayList();
        /// <summary>
        /// OutFilesIDWithTypes holds strings, not IDs: the name without extension of each file from
        /// outside the archive, which LogEmailData stores with a file ID of -1.
        /// </summary>
        ArrayList OutFilesIDWithTypes = new ArrayList();
        /// <summary>
        /// Files is matched with string.Contains against a record's DocType. A DocType of "PDF",
        /// "Image" or "Office" (or any substring of this text) makes the PDF branches write the
        /// file with a .pdf extension.
        /// </summary>
        string Files = "PDF Image Office";
        /// <summary>
        /// convert_time is created in SendEmail_Load and used by LogEmailData to convert the
        /// last-login time before it is stored as the sent date.
        /// </summary>
        TimeConverter convert_time;
        /// <summary>
        /// _con is opened once in SendEmail_Load and shared by every query, the sender search
        /// control and the LogEmailData transaction. None of the database methods here can run
        /// before the form has loaded.
        /// </summary>
        ELNONO_Connection _con;
        /// <summary>
        /// Arr_ToEmails, Arr_CCEmails and Arr_BCCEmails are passed by ref to the address dialog,
        /// seeded from the current box text, and replaced by the dialog's list when it returns OK.
        /// </summary>
        ArrayList Arr_ToEmails = new ArrayList();
        ArrayList Arr_CCEmails = new ArrayList();
        ArrayList Arr_BCCEmails = new ArrayList();
        DataTable dt_ToEmails;
        DataTable dt_CcEmails;
        DataTable dt_BccEmails;
        /// <summary>
        /// ToEmails, CcEmails and BccEmails are reassigned by tsmi_SendEmail_Click just before each
        /// send and are read by both SendEmails and LogEmailData. The To, CC and BCC buttons also
        /// overwrite them, using a split that drops empty entries.
        /// </summary>
        string[] ToEmails;
        string[] CcEmails;
        string[] BccEmails;
        /// <summary>
        /// MainFolder starts as TEMP\ArchivingTemp from pathtosave, and CreateMainFolder replaces
        /// it with a per-user subfolder. CreatViewFolder and CreateAttachFolder create their
        /// folders inside whatever MainFolder holds when they run.
        /// </summary>
        string MainFolder;
        string ProcessFolder;
        /// <summary>
        /// AVDFile is the folder that receives blobs written from the database and files decrypted
        /// from the shared folder. ProcessFolder receives decrypted web-service downloads and
        /// extracted .gz content.
        /// </summary>
        string AVDFile;
        /// <summary>
        /// OldPDFPath has two uses. CreatViewFolder sets it to the AVDFile folder, and the storage
        /// branches then overwrite it with the full path of the file just produced, which is what
        /// goes into AttachesPathes.
        /// </summary>
        string OldPDFPath;
        string AttachFolder;
        string pathToSave;
        /// <summary>
        /// FinalPDFName is set by each converter to the path of the PDF it writes;
        /// PrepareAttachesPathes reads it right after the call returns.
        /// </summary>
        string FinalPDFName = "";
        /// <summary>
        /// OldSignature keeps the exact text last appended to the body, four newlines plus the
        /// signature. isco_SenderEmail_MemberValue_Changed uses it to find and replace that block
        /// when the sender changes.
        /// </summary>
        string OldSignature = "";
        //--------------------------------------------------------------------------------------------------

        public SendEmail()
        {
            // With this constructor dt_FileAndAttaches stays an empty table with no columns.
            // PrepareAttachesPathes then skips its row loop because there is no SendFile column,
            // and the message is sent without attachments.
            InitializeComponent();
        }
        public SendEmail(DataTable MainDocumentAndAttachmeents,int FileID)
        {
            InitializeComponent();
            // Both fields are set to the same table instance, so OriginalTable keeps the table the
            // form was opened with for ClearAllFields to restore.
            dt_FileAndAttaches = MainDocumentAndAttachmeents;
            OriginalTable= MainDocumentAndAttachmeents;
        }

        #region ToolStrip Code
        /// <summary>
        /// Opens the attachment picker and keeps its edited table only when the user confirms a
        /// valid selection. The column count picks the constructor: a table with more than three
        /// columns gets the overload with the extra true flag.
        /// </summary>
        private void btn_Attachments_Click(object sender, EventArgs e)
        {
            EmailAttachments attachments = null;
            if (dt_FileAndAttaches.Columns.Count > 3)
            {
                attachments = new EmailAttachments(dt_FileAndAttaches, true);
            }
            else
            {
                attachments = new EmailAttachments(dt_FileAndAttaches);
            }
            // Each OK reads the edited table and validates it. If some sent row has no version
            // chosen, the loop shows the same dialog again, so an invalid selection cannot be
            // confirmed. Closing with any other result ends the loop.
            while (attachments.ShowDialog() == DialogResult.OK)
            {
                dt_FileAndAttaches = attachments.dt_EmailAttachmetns;
                if (ValidateGridRows())
                {
                    AddNamesToAttachBox();
                    // Returning here skips the assignment below, so the validated table stays in
                    // dt_FileAndAttaches.
                    return;
                }
            }
            // Reached only when the dialog is closed without OK; the dialog's dt_TempTable becomes
            // the working table.
            dt_FileAndAttaches = attachments.dt_TempTable;


        }

        /// <summary>
        /// Rebuilds the read-only attachment box from the rows marked SendFile, one name per
        /// checked version. The PDF version shows as name.pdf, the original with its stored name,
        /// and converted media as name.mp4. For a row "report.docx" with PDF and Original checked,
        /// the box reads "report.pdf; report.docx".
        /// </summary>
        private void AddNamesToAttachBox()
        {
            tbx_AttachesNames.Text = "";
            string Semicolon = "";
            foreach (DataRow row in dt_FileAndAttaches.Rows)
            {
                // Convert.ToBoolean on the cell text accepts only "True" or "False" in any case. A
                // DBNull cell gives an empty string, which throws FormatException.
                if (Convert.ToBoolean(row["SendFile"].ToString()))
                {
                    if (Convert.ToBoolean(row["PDF"].ToString()))
                    {

                        tbx_AttachesNames.Text = tbx_AttachesNames.Text + Semicolon + Path.GetFileNameWithoutExtension(row["FileName"].ToString()) + ".pdf";
                        Semicolon = "; ";
                    }
                    if (Convert.ToBoolean(row["Original"].ToString()))
                    {
                        tbx_AttachesNames.Text = tbx_AttachesNames.Text + Semicolon + row["FileName"].ToString();
                        Semicolon = "; ";
                    }
                    if (Convert.ToBoolean(row["ConvertedMedia"].ToString()))
                    {
                        tbx_AttachesNames.Text = tbx_AttachesNames.Text + Semicolon + Path.GetFileNameWithoutExtension(row["FileName"].ToString()) + ".mp4";
                        Semicolon = "; ";
                    }
                    // The separator is set for every sent row even if that row added no name, so
                    // any later name is preceded by "; ".
                    Semicolon = "; ";
                }
            }
          
        }
        #endregion

        #region Form Code
        /// <summary>
        /// Points the sender lookup control at a stored procedure filtered by the current user.
        /// Util.SelectedLang picks the Arabic or English procedure, and the English choice also
        /// turns right-to-left off.
        /// </summary>
        private void SearchFromEmailsValues()
        {
            isco_SenderEmail.RightToLeft = RightToLeft.Yes;
            isco_SenderEmail.ISCO_RightToLeft = true;
            isco_SenderEmail.ISCO__SqlConnection = _con;
            isco_SenderEmail.isco_additionalConditions = " ";
            // When SelectedLang matches neither value, ISCO_TableName keeps its designer value of
            // null and the control stays right-to-left.
            if (Util.SelectedLang == Util.Arabic)
            {
                isco_SenderEmail.ISCO_TableName = "sp_FTSSenderEmailAddresses";
            }
            else if (Util.SelectedLang == Util.English)
            {
                isco_SenderEmail.ISCO_TableName = "sp_FTSSenderEmailAddresses_Eng";
                isco_SenderEmail.RightToLeft = RightToLeft.No;
                isco_SenderEmail.ISCO_RightToLeft = false;
            }
            isco_SenderEmail.ISCO_UseStoredProcedure = true;
            // Both procedures use the same column list and display column, so the English
            // procedure is read through these same column names.
            isco_SenderEmail.ISCO_ColumnsName = "id_DynSearch,عنوان بريد الكتروني";
            isco_SenderEmail.ISCO_ValueColumnName = "id_DynSearch";
            isco_SenderEmail.ISCO_DisplayColumnName = "عنوان بريد الكتروني";
            isco_SenderEmail.ISCO_UserID = Util.UserId;
            isco_SenderEmail.ISCO_ISCustomerSearch = true;
            isco_SenderEmail.AllowAddNew = false;
        }
        /// <summary>
        /// Load does the setup that needs the database. It opens _con, which everything else here
        /// depends on, configures the sender search, hooks hover effects on the menu, fills the
        /// sender address and signature from the user's first email account row, and loads address
        /// suggestions.
        /// </summary>
        private void SendEmail_Load(object sender, EventArgs e)
        {
            _con = Util.OpenConnection();
            convert_time = new TimeConverter();
            SearchFromEmailsValues();
            MouseEvents(msrp_toolBox);
            string EmailAddress = "";
            DataTable dt_Email = UserEmailAccounts.GetData(_con, UserEmailAccounts.StoreProcedures.sp_GetEmailAddress, Util.Debug, null, Util.UserId, new object[] { Util.UserId });
            // With no email account row, the sender field stays empty and no signature is appended
            // to the body.
            if (dt_Email.Rows.Count > 0)
            {
                EmailAddress = dt_Email.Rows[0][0].ToString();
                // Four newlines separate the body from the signature. The same prefix is stored in
                // OldSignature so that a later sender change can replace the whole block.
                rtbx_MessageText.Text = rtbx_MessageText.Text + "\n\n\n\n" + dt_Email.Rows[0]["Signature"].ToString();
                OldSignature = "\n\n\n\n" + dt_Email.Rows[0]["Signature"].ToString();
            }

            // The internal code and the display value both get the address. SendEmails later reads
            // ISCO_DisplayValue to choose the account settings and build the From address.
            isco_SenderEmail._code = EmailAddress;
            isco_SenderEmail.ISCO_DisplayValue = EmailAddress;
            isco_SenderEmail.TabStop = false;
            // Auto-completion is filled last, after _con is open, from the stored email addresses.
            AutoCompleteInitializer();


        }
        /// <summary>
        /// Walks up to three levels of menu items (top items, their drop-downs and one level below)
        /// and attaches the shared Util hover handlers to each. Separators are skipped only at the
        /// top level.
        /// </summary>
        private void MouseEvents(object sender)
        {
            if (sender is MenuStrip)
            {
                foreach (var ToolStripDropDonMenu in (sender as MenuStrip).Items)
                {
                    if (!(ToolStripDropDonMenu is ToolStripSeparator))
                    {
                        (ToolStripDropDonMenu as ToolStripMenuItem).MouseEnter += new EventHandler(Bar_MouseEnter);
                        (ToolStripDropDonMenu as ToolStripMenuItem).MouseLeave += new EventHandler(Bar_MouseLeave);
                        foreach (var ToolStripMenu in (ToolStripDropDonMenu as ToolStripMenuItem).DropDownItems)
                        {

                            (ToolStripMenu as ToolStripMenuItem).MouseEnter += new EventHandler(Bar_MouseEnter);
                            (ToolStripMenu as ToolStripMenuItem).MouseLeave += new EventHandler(Bar_MouseLeave);
                            foreach (var selectedTSMenu in (ToolStripMenu as ToolStripMenuItem).DropDownItems)
                            {
                                (selectedTSMenu as ToolStripMenuItem).MouseEnter += new EventHandler(Bar_MouseEnter);
                                (selectedTSMenu as ToolStripMenuItem).MouseLeave += new EventHandler(Bar_MouseLeave);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hover handling is delegated to Util, so this menu uses the same hover look as other
        /// menus that call these helpers.
        /// </summary>
        private void Bar_MouseEnter(object sender, EventArgs e)
        {
            Util.Bar_MouseEnter(sender);
        }

        private void Bar_MouseLeave(object sender, EventArgs e)
        {
            Util.Bar_MouseLeave(sender);
        }
        #endregion


        /// <summary>
        /// Returns false and shows one message when any row marked SendFile has none of PDF,
        /// Original or ConvertedMedia checked; the message lists those file names joined with an
        /// Arabic comma. Rows not marked SendFile are not checked. With row A set to PDF and row B
        /// set to nothing, the result is false and only B is listed.
        /// </summary>
        private bool ValidateGridRows()
        {
            bool NoType = false;
            string files = "";
            string plus = "";
            foreach (DataRow row in dt_FileAndAttaches.Rows)
            {
                if (Convert.ToBoolean(row["SendFile"].ToString()))
                {
                    if (!Convert.ToBoolean(row["PDF"].ToString()) && !Convert.ToBoolean(row["Original"].ToString()) && !Convert.ToBoolean(row["ConvertedMedia"].ToString()))
                    {
                        files = files + plus + row["FileName"].ToString();
                        plus = " ، ";
                        NoType = true;
                    }
                }
            }
            if (NoType)
            {
                ArchiveMessageBox.Show("الرجاء تحديد نوع النسخة التي تود ارسالها من " + files);
                return false;
            }
            return true;

        }
        /// <summary>
        /// Runs on the UI thread. It ignores the click while a send is still running, copies the
        /// control values into fields and starts the worker, so the worker uses these copies for
        /// recipients, subject and body.
        /// </summary>
        private void tsmi_SendEmail_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            char Semicolon = ';';
            // Splitting on ';' alone keeps empty and space-padded parts: "a@x; b@y; " becomes
            // ["a@x", " b@y", " "]. SendEmails and LogEmailData both trim each part and skip empty
            // ones.
            ToEmails = ractbx_To.Text.Split(Semicolon);
            CcEmails = ractbx_CC.Text.Split(Semicolon);
            BccEmails = ractbx_Bcc.Text.Split(Semicolon);
            Subject = tbx_Subject.Text;
            Body = rtbx_MessageText.Text;
            // The IsBusy check above keeps RunWorkerAsync from being called on a busy worker. The
            // wait cursor set here is reset in RunWorkerCompleted.
            backgroundWorker1.RunWorkerAsync();
            
        }
        /// <summary>
        /// Runs on the worker thread. It checks that a To address exists, asks about an empty
        /// subject, builds the attachment list, loads the sender's SMTP settings, sends one
        /// MailMessage and, on success, logs it. Failures are shown in message boxes and written to
        /// the email log instead of being rethrown.
        /// </summary>
        private void SendEmails()
        {
            try
            {
                // The emptiness check rejoins the ToEmails array split earlier, which gives back
                // the To box text as it was when send was pressed.
                if (!string.IsNullOrEmpty(string.Join(";", ToEmails)))
                {
                    // notify becomes false only when the subject is empty and the user answers No,
                    // which ends the method without a message.
                    bool notify = true;
                    // The question is shown through Invoke so the dialog runs on the UI thread.
                    // Because && short-circuits, no question is asked when a subject exists.
                    if (string.IsNullOrEmpty(Subject) && (DialogResult)Invoke(new Func<DialogResult>(() => ArchiveMessageBox.Show("هل تود الارسال بدون ادخال موضوع الايميل", "نعم", "لا"))) == DialogResult.No)
                    {
                        notify = false;
                    }
                    if (notify)
                    {
                        // A false result means PrepareAttachesPathes has already shown why, so
                        // nothing is sent and nothing is logged.
                        if (PrepareAttachesPathes())
                        {
                            bool sent = true;
                            try
                            {
                                // These defaults stay in use unless an account row matches the
                                // sender address below. A sender typed by hand that is not among
                                // the user's accounts keeps these values and an empty password.
                                string MailServerAddress = "smtp.gmail.com";

                                bool EnableSSL = true;

                                int PortNumber = 587;


                                string Password = "";
                                string EmailAddress = "";
                                // MailAddress throws FormatException for an empty or malformed
                                // display value. The general catch below handles it, sets sent to
                                // false and shows the error.
                                MailAddress from = new MailAddress(isco_SenderEmail.ISCO_DisplayValue);
                                EmailAddress = isco_SenderEmail.ISCO_DisplayValue;
                                // Only the current user's accounts are returned; the loop below
                                // picks the one whose address matches the chosen sender.
                                DataTable dt_EmailSettings = UserEmailAccounts.GetData(_con, UserEmailAccounts.StoreProcedures.sp_GetEmailData, Util.Debug, null, Util.UserId, new object[] { Util.UserId });
                                if (dt_EmailSettings.Rows.Count > 0)
                                {
                                    foreach (DataRow row in dt_EmailSettings.Rows)
                                    {
                                        // The cell is compared with Object.Equals, so a text
                                        // column matches only when its value equals the sender
                                        // exactly, case included. The first matching row supplies
                                        // the decrypted password, server, port and SSL flag, and
                                        // later rows are not read.
                                        if (row["EmailAddress"].Equals(EmailAddress))
                                        {
                                            Password = Util.AESDecrypt(row["EmailPassword"].ToString(), "YOUR_EMAIL_PASSWORD_KEY");
                                            MailServerAddress = row["MailServer"].ToString();
                                            // Port and SSL flag are parsed from text. A
                                            // non-numeric port or a flag other than True/False
                                            // throws and is handled by the general catch.
                                            PortNumber = Convert.ToInt32(row["PortNumber"].ToString());
                                            EnableSSL = Convert.ToBoolean(row["EnableSSL"].ToString());
                                            break;
                                        }
                                    }
                                }               
                                // The using block disposes the message after sending, which also
                                // disposes its attachments and releases the files they opened.
                                using (MailMessage email = new MailMessage())
                                {
                                    email.From = from;
                                    email.Body = Body;
                                    email.Subject = Subject;
                                    // OnFailure asks the server for a delivery status notice only
                                    // when delivery fails, for servers that support such notices.
                                    email.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                                    foreach (var Path in AttachesPathes)
                                    {
                                        // Every file is attached as application/octet-stream
                                        // whatever its real type, because that media type is
                                        // passed here.
                                        Attachment attachment = new Attachment(Path.ToString(), MediaTypeNames.Application.Octet);
                                        email.Attachments.Add(attachment);
                                    }
                                    // Trimming and skipping blanks keeps the trailing "; " added
                                    // by the address buttons from producing an empty recipient. An
                                    // address that fails MailAddress parsing makes Add throw
                                    // FormatException, which the general catch handles.
                                    foreach (string ToEmail in ToEmails)
                                    {
                                        string To_Email = ToEmail.Trim();
                                        if (!string.IsNullOrEmpty(To_Email))
                                        {
                                            email.To.Add(To_Email);
                                        }

                                    }
                                    foreach (string CCEmail in CcEmails)
                                    {
                                        string CC_Email = CCEmail.Trim();
                                        if (!string.IsNullOrEmpty(CC_Email))
                                        {
                                            email.CC.Add(CC_Email);
                                        }
                                    }
                                    foreach (string BCCEmail in BccEmails)
                                    {
                                        string BCC_Email = BCCEmail.Trim();
                                        if (!string.IsNullOrEmpty(BCC_Email))
                                        {
                                            email.Bcc.Add(BCC_Email);
                                        }
                                    }
                                    // Timeout is in milliseconds, so 1000000 gives Send about 16.7
                                    // minutes before it fails with an SmtpException.
                                    using (SmtpClient smtp = new SmtpClient(MailServerAddress, PortNumber))
                                    {
                                        smtp.Timeout = 1000000;
                                        smtp.Port = PortNumber;
                                        // The account address and the decrypted password are used
                                        // as the SMTP login. With no matching account row, the
                                        // password is empty.
                                        smtp.Credentials = new NetworkCredential(EmailAddress, Password);
                                        smtp.EnableSsl = EnableSSL;
                                        smtp.Send(email);

                                    }
                                }
                            }
                            catch (SmtpFailedRecipientsException ex)
                            {
                                // SmtpFailedRecipientsException derives from SmtpException, and C#
                                // rejects a catch for a derived type after a catch for its base,
                                // so this clause must stay first. It shows one message per failed
                                // recipient, chosen by that recipient's status code.
                                sent = false;
                                Util.AddToEmailLogFile(ex);
                                for (int i = 0; i < ex.InnerExceptions.Length; i++)
                                {
                                    SmtpStatusCode status = ex.InnerExceptions[i].StatusCode;
                                    // ExceededStorageAllocation is reported as an attachment-size
                                    // problem, MailboxBusy or MailboxUnavailable as a busy server,
                                    // and any other status names the recipient that failed.
                                    if (status == SmtpStatusCode.ExceededStorageAllocation)
                                    {
                                        ArchiveMessageBox.Show("حجم المرفقات تجاوز الحد المسموح به من خادم الايميل");
                                    }
                                    else if (status == SmtpStatusCode.MailboxBusy || status == SmtpStatusCode.MailboxUnavailable)
                                    {
                                        ArchiveMessageBox.Show("فشلت عملية الارسال لان خادم الايميل مشغول ، حاول مرة اخرى");
                                    }
                                    else
                                    {
                                        ArchiveMessageBox.Show("فشلت عملية ارسال الايميل الى " + ex.InnerExceptions[i].FailedRecipient);
                                    }
                                }
                            }
                            catch (SmtpException ex)
                            {
                                sent = false;
                                Util.AddToEmailLogFile(ex);
                                // Two status codes, ExceededStorageAllocation and
                                // InsufficientStorage, are reported as attachment-size failures.
                                // Other SmtpExceptions are sorted by the text of the exception or
                                // its inner exception.
                                if (ex.StatusCode == SmtpStatusCode.ExceededStorageAllocation)
                                {
                                    ArchiveMessageBox.Show("حجم المرفقات تجاوز الحد المسموح به من خادم الايميل ");
                                    sent = false;
                                }
                                else if (ex.StatusCode == SmtpStatusCode.InsufficientStorage)
                                {
                                    sent = false;
                                    ArchiveMessageBox.Show("حجم المرفقات تجاوز الحد المسموح به من خادم الايميل ");
                                }
                                else
                                {
                                    // These checks compare English message text. When the
                                    // framework's messages are worded differently, they fall
                                    // through to the last, generic message about the mail server
                                    // or the SSL option.
                                    if (ex.InnerException != null && ex.InnerException.Message.Contains("Unable to connect to the remote server"))
                                    {
                                        ArchiveMessageBox.Show("تعذر الاتصال بخادم البريد الالكتروني");
                                    }
                                    else if (ex.Message.Contains("Index was outside the bounds of the array") ||
                                        (ex.InnerException != null && ex.InnerException.Message.Contains("Index was outside the bounds of the array")))
                                    {
                                        ArchiveMessageBox.Show("حجم المرفقات تجاوز الحد المسموح به من خادم البريد الالكتروني ");
                                    }
                                    else if (ex.Message.Equals("The operation has timed out."))
                                    {
                                        // Only an exact match on this message is treated as a
                                        // timeout, and the user is pointed to the settings of the
                                        // sending account.
                                        ArchiveMessageBox.Show("تعذر الارسال ، يرجى التاكد من اعدادات البريد الالكتروني الذي يتم استخدامه");
                                    }
                                    else
                                    {
                                        ArchiveMessageBox.Show("تعذر الارسال ، يرجى التاكد من خادم البريد الالكتروني او من خيار تمكين (SSL) في اعدادات البريد الالكتروني للبريد الالكتروني المرسِل");
                                    }
                                    sent = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any other exception, such as an unparsable setting or an invalid
                                // address, is shown in full with its stack trace.
                                sent = false;
                                MessageBox.Show(ex.ToString()+"\n"+ex.StackTrace);
                                Util.AddToEmailLogFile(ex);
                            }
                            finally
                            {
                                // finally runs after whichever catch ran, so sent alone decides
                                // whether the success message and logging happen. An exception
                                // while logging is shown and written to the email log, but the
                                // mail has already been sent.
                                if (sent)
                                {
                                    ArchiveMessageBox.Show("تم الارسال بنجاح");
                                    try
                                    {
                                        LogEmailData();
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.ToString());
                                        Util.AddToEmailLogFile(ex);
                                    }
                                    
                                }


                            }
                        }

                    }

                }
                else
                {
                    // Reached when the To box was empty at the moment Send was pressed.
                    ArchiveMessageBox.Show("الرجاء ادخال عنوان البريد الالكتروني للمرسل اليه");
                }
            }
            catch (Exception ex)
            {

                // Handles exceptions thrown outside the inner send block, such as from the subject
                // question raised through Invoke.
                MessageBox.Show(ex.ToString()+"\n"+ex.StackTrace);
                Util.AddToEmailLogFile(ex);
            }

        }

        /// <summary>
        /// Resets the form to a blank message and the table it was opened with. The recipient
        /// arrays become null, and a later Send click splits them again before SendEmails or
        /// LogEmailData reads them.
        /// </summary>
        private void ClearAllFields()
        {
            tbx_AttachesNames.Clear();
            ractbx_Bcc.Clear();
            ractbx_CC.Clear();
            tbx_Subject.Clear();
            ractbx_To.Clear();
            ToEmails = null;
            CcEmails = null;
            BccEmails = null;
            MainFilesIDWithTypes.Clear();
            AttachesPathes.Clear();
            AttachFilesIDWithTypes.Clear();
            OutFilesIDWithTypes.Clear();
            dt_FileAndAttaches = OriginalTable;
            rtbx_MessageText.Clear();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal in the
        /// conditions built below: "a'b" becomes "a''b", and null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes one sent-email record, one record per attachment entry and one record per
        /// recipient in a single transaction. Any failed Save or caught exception rolls all of it
        /// back, so the log is all-or-nothing even though the mail has already gone.
        /// </summary>
        private void LogEmailData()
        {
            bool save = true;
            ELNONO_Transaction _trans = _con.BeginTransaction();
            try
            {
                SentEmails sentemail = new SentEmails(_con, Util.Debug, Util.UserId);
                sentemail.trans = _trans;
                BusinessLayer.EmailAttachments emailAttachments = new BusinessLayer.EmailAttachments(_con, Util.Debug, Util.UserId);
                emailAttachments.trans = _trans;

                sentemail.Subject = tbx_Subject.Text;
                sentemail.Content = rtbx_MessageText.Text;
                sentemail.Userid = Util.UserId;
                // The sent date is taken from the last row the last-login query returns, not from
                // the clock, and passed through convert_time. With no rows, Rows[count - 1]
                // becomes Rows[-1] and throws, and the catch rolls back.
                DataTable dt_LastLogIn = Messages.GetData(_con, Messages.StoreProcedures.sp_GetLastLogIn, Util.Debug, _trans, Util.UserId);
                int count = dt_LastLogIn.Rows.Count;
                DateTime LastLoginDate = Convert.ToDateTime(dt_LastLogIn.Rows[count - 1][0].ToString());
                LastLoginDate = convert_time.Converter(LastLoginDate);
                sentemail.Sentdate = LastLoginDate;
                // A sender picked from the search list has ISCO_MemberValue set and is used
                // directly. A sender present only as display text is looked up by address, and
                // when no account matches, Senderemailid keeps whatever the new object holds.
                if (isco_SenderEmail.ISCO_MemberValue == null)
                {
                    if (!string.IsNullOrEmpty(isco_SenderEmail.ISCO_DisplayValue))
                    {
                        string EmailAddress = isco_SenderEmail.ISCO_DisplayValue;
                        string cond = "EmailAddress = '" + EscapeSqlValue(EmailAddress) + "'";
                        DataTable dt_EmailAccounts = UserEmailAccounts.GetData(_con, UserEmailAccounts.StoreProcedures.sp_GetData, cond, Util.Debug, _trans, Util.UserId);
                        if (dt_EmailAccounts.Rows.Count > 0)
                        {
                            sentemail.Senderemailid = Convert.ToInt32(dt_EmailAccounts.Rows[0][0].ToString());
                        }

                    }
                }
                else
                {
                    sentemail.Senderemailid = Convert.ToInt32(isco_SenderEmail.ISCO_MemberValue);
                }
                // The sent email is saved before anything else so that sentemail.Id exists for the
                // attachment and receiver rows that reference it.
                if (!sentemail.Save())
                {
                    save = false;
                }
                // One emailAttachments object is reused for every row, and each loop sets the
                // fields that differ before each Save. A row with both PDF and Original checked
                // put its ID in the list twice, so it is recorded twice.
                foreach (int FileID in MainFilesIDWithTypes)
                {
                    emailAttachments.Sentemailid = sentemail.Id;
                    emailAttachments.Type = "MainFile";
                    emailAttachments.Fileid = FileID;
                    if (!emailAttachments.Save())
                    {
                        save = false;
                    }
                }
                // Outfilename is set to null for each attachment row before saving.
                foreach (int FileID in AttachFilesIDWithTypes)
                {
                    emailAttachments.Sentemailid = sentemail.Id;
                    emailAttachments.Type = "Attachment";
                    emailAttachments.Fileid = FileID;
                    emailAttachments.Outfilename = null;
                    if (!emailAttachments.Save())
                    {
                        save = false;
                    }
                }
                // Outside files have no archive ID, so each is stored by its name stem with Fileid
                // -1.
                foreach (string OutFile in OutFilesIDWithTypes)
                {
                    emailAttachments.Sentemailid = sentemail.Id;
                    emailAttachments.Type = "OutFile";
                    emailAttachments.Outfilename = OutFile;
                    emailAttachments.Fileid = -1;
                    if (!emailAttachments.Save())
                    {
                        save = false;
                    }
                }

                // The same two objects are reused for every recipient in the three lists that
                // follow; only Type changes, as "TO", "CC" or "BCC".
                EmailAddresses emailaddress = new EmailAddresses(_con, Util.Debug, Util.UserId);
                emailaddress.trans = _trans;
                EmailsReceivers emailReceivers = new EmailsReceivers(_con, Util.Debug, Util.UserId);
                emailReceivers.trans = _trans;
                foreach (string ToEmail in ToEmails)
                {
                    if (!string.IsNullOrEmpty(ToEmail.Trim()))
                    {
                        string To_Email = ToEmail.Trim();
                        emailReceivers.Sentemailid = sentemail.Id;
                        emailReceivers.Type = "TO";
                        // Each address is first looked up in the address book with an exact-match
                        // condition. An unknown address is saved as a new EmailAddresses row and
                        // its new Id is used, so later sends to the same address reuse that row.
                        string condition = "EmailAddress = '" + EscapeSqlValue(To_Email) + "'";
                        DataTable dt_EmailAddress = EmailAddresses.GetData(_con, EmailAddresses.StoreProcedures.sp_GetData, condition, Util.Debug, _trans, Util.UserId);
                        if (dt_EmailAddress.Rows.Count > 0)
                        {
                            emailReceivers.Receiversaddresses = Convert.ToInt32(dt_EmailAddress.Rows[0][0].ToString());
                        }
                        else
                        {
                            emailaddress.Emailaddress = To_Email;
                            // If saving a new address fails, save becomes false and the whole
                            // transaction is rolled back at the end, whatever later saves return.
                            if (!emailaddress.Save())
                            {
                                save = false;
                            }
                            else
                            {
                                emailReceivers.Receiversaddresses = emailaddress.Id;
                            }
                        }

                        if (!emailReceivers.Save())
                        {
                            save = false;
                        }
                    }
                }
                // CC recipients go through the same lookup-or-insert steps as To, with Type "CC".
                foreach (string CcEmail in CcEmails)
                {
                    if (!string.IsNullOrEmpty(CcEmail.Trim()))
                    {
                        string Cc_Email = CcEmail.Trim();
                        emailReceivers.Sentemailid = sentemail.Id;
                        emailReceivers.Type = "CC";
                        string condition = "EmailAddress = '" + EscapeSqlValue(Cc_Email) + "'";
                        DataTable dt_EmailAddress = EmailAddresses.GetData(_con, EmailAddresses.StoreProcedures.sp_GetData, condition, Util.Debug, _trans, Util.UserId);
                        if (dt_EmailAddress.Rows.Count > 0)
                        {
                            emailReceivers.Receiversaddresses = Convert.ToInt32(dt_EmailAddress.Rows[0][0].ToString());
                        }
                        else
                        {
                            emailaddress.Emailaddress = Cc_Email;
                            if (!emailaddress.Save())
                            {
                                save = false;
                            }
                            else
                            {
                                emailReceivers.Receiversaddresses = emailaddress.Id;
                            }
                        }

                        if (!emailReceivers.Save())
                        {
                            save = false;
                        }
                    }
                }
                // BCC recipients go through the same lookup-or-insert steps, with Type "BCC".
                foreach (string BccEmail in BccEmails)
                {
                    if (!string.IsNullOrEmpty(BccEmail.Trim()))
                    {
                        string Bcc_Email = BccEmail.Trim();
                        emailReceivers.Sentemailid = sentemail.Id;
                        emailReceivers.Type = "BCC";
                        string condition = "EmailAddress = '" + EscapeSqlValue(Bcc_Email) + "'";
                        DataTable dt_EmailAddress = EmailAddresses.GetData(_con, EmailAddresses.StoreProcedures.sp_GetData, condition, Util.Debug, _trans, Util.UserId);
                        if (dt_EmailAddress.Rows.Count > 0)
                        {
                            emailReceivers.Receiversaddresses = Convert.ToInt32(dt_EmailAddress.Rows[0][0].ToString());
                        }
                        else
                        {
                            emailaddress.Emailaddress = Bcc_Email;
                            if (!emailaddress.Save())
                            {
                                save = false;
                            }
                            else
                            {
                                emailReceivers.Receiversaddresses = emailaddress.Id;
                            }
                        }
                        if (!emailReceivers.Save())
                        {
                            save = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
                Util.AddToEmailLogFile(ex);
                save = false;
            }
            finally
            {
                // Commit or rollback happens once, after every save has run. A false from any
                // Save, or any caught exception, leads to rollback.
                if (save)
                {
                    _trans.Commit();
                }
                else
                {
                    _trans.Rollback();
                }
            }
        }

        /// <summary>
        /// Creates a folder under MainFolder named "MainAttachements" plus a timestamp plus the
        /// user ID. The timestamp is DateTime.Now.ToString() with ':', '.', '\', ' ', '-' and '/'
        /// removed, so its exact form follows the current culture's date and time format.
        /// </summary>
        private void CreateAttachFolder()
        {
            try
            {

                String str = "";
                var now = DateTime.Now;
                ArrayList n = new ArrayList(now.ToString().Split(new Char[] { ':', '.', '\\', ' ', '-', '/' }));
                foreach (var item in n)
                {
                    str += item;
                }
                string Counter = MainFolder;

                // Two calls within the same second give the same name, and the Exists check then
                // reuses that folder.
                AttachFolder = Path.Combine(Counter, "MainAttachements" + str + Util.UserId.ToString());
                if (!Directory.Exists(AttachFolder))
                {
                    Directory.CreateDirectory(AttachFolder);
                }
            }
            catch (Exception ex)
            {
                // On failure, a permission message is shown, the exception goes to both the email
                // log and the database log, and AttachFolder keeps any earlier value.
                ArchiveMessageBox.Show("ليس لديك صلاحية الوصول لمجلد الحفظ المؤقت");
                Util.AddToEmailLogFile(ex);
                Util.LogException(ex, _con);
            }
        }

        /// <summary>
        /// Resolves the temporary root TEMP\ArchivingTemp, creates it if missing and stores it in
        /// both pathToSave and MainFolder, so later folders are created inside it.
        /// </summary>
        private void pathtosave()
        {
            try
            {
                // If TEMP is not set, Path.Combine receives null and throws ArgumentNullException,
                // and the catch shows an access message.
                pathToSave = Environment.GetEnvironmentVariable("TEMP");
                MainFolder = Path.Combine(pathToSave, "ArchivingTemp");
                if (!Directory.Exists(MainFolder))
                {
                    Directory.CreateDirectory(MainFolder);
                }
                pathToSave = MainFolder;


            }

            catch (Exception ex)
            {
                ArchiveMessageBox.Show("ليس لديك وصول لمجلد الحفظ المؤقت");
                Util.LogException(ex, _con);
                Util.AddToEmailLogFile(ex);
            }
        }

        /// <summary>
        /// Creates the per-user subfolder "MainImport&lt;UserId&gt;" under pathToSave, makes it the
        /// new MainFolder and creates an attachment folder inside it. pathtosave must have run
        /// first so that pathToSave is set.
        /// </summary>
        private void CreateMainFolder()
        {
            try
            {
                string Counter = pathToSave;

                MainFolder = Path.Combine(Counter, "MainImport" + Util.UserId.ToString());
                if (!Directory.Exists(MainFolder))
                {
                    Directory.CreateDirectory(MainFolder);
                }
                CreateAttachFolder();
            }
            catch (Exception ex)
            {
                ArchiveMessageBox.Show("يرجى تفقد مسار حفظ المجلد المؤقت");
                Util.LogException(ex, _con);
            }
        }

        /// <summary>
        /// Creates a fresh pair of working folders for one document version, AVDFile
        /// ("…SendEmail…") and ProcessFolder ("…FileSystemTemp…"), plus an attachment folder, and
        /// points OldPDFPath at AVDFile. PrepareAttachesPathes calls it once per checked version,
        /// so each produced file gets its own folder.
        /// </summary>
        private void CreatViewFolder()
        {
            try
            {
                String str = "";
                var now = DateTime.Now;
                ArrayList n = new ArrayList(now.ToString().Split(new Char[] { ':', '.', '\\', ' ', '-', '/' }));
                foreach (var item in n)
                {
                    str += item;
                }
                string Counter = MainFolder;
                // The number of subfolders already in MainFolder prefixes both names; with 4
                // existing subfolders the names start with "4". Folders created here raise the
                // count, so the next call in the same second still gets different names.
                int currentCounter = Directory.GetDirectories(Counter).Length;

                ProcessFolder = Path.Combine(Counter, currentCounter + "FileSystemTemp" + str + Util.UserId);
                AVDFile = Path.Combine(Counter, currentCounter + "SendEmail" + str + Util.UserId);
                if (!Directory.Exists(AVDFile))
                {
                    Directory.CreateDirectory(AVDFile);
                }

                if (!Directory.Exists(ProcessFolder))
                {
                    Directory.CreateDirectory(ProcessFolder);
                }
                CreateAttachFolder();
                // OldPDFPath now names a folder, not a file; the outside-file converters use it as
                // their output folder.
                OldPDFPath = AVDFile;

            }
            catch (Exception)
            {
                // Any failure shows one access message without logging, and fields set before the
                // failure keep their new values.
                ArchiveMessageBox.Show("ليس لديك صلاحية وصول لمجلد الحفظ المؤقت");
            }
        }
        /// <summary>
        /// Turns every row of dt_FileAndAttaches marked SendFile into local files and fills
        /// AttachesPathes plus the three lists used for logging. A row adds up to three entries,
        /// one each for the PDF, Original and ConvertedMedia flags, fetched by record type and
        /// storage method. It shows messages and returns false when a single file is over 3, the
        /// total is over 25 or a requested version is missing, and it also returns false when an
        /// exception reaches its outer catch.
        /// </summary>
        private bool PrepareAttachesPathes()
        {
            try
            {
                // The lists are cleared first; otherwise a repeated send attempt would keep the
                // entries from the previous one.
                MainFilesIDWithTypes.Clear();
                AttachFilesIDWithTypes.Clear();
                OutFilesIDWithTypes.Clear();
                AttachesPathes.Clear();
                int GetFileID = 0;
                string type = "";
                string Extention = "";
                string FolderPath = "";
                string ContentType = "";
                // Util.StorageMethod chooses where file bytes come from: "DataBase" reads blobs
                // from the query result, "File System-Shared Folder" reads encrypted files under
                // the configured folder, and "File System-Web Service" downloads them through
                // WSAccessores first.
                String storagemethod = Util.StorageMethod;
                string OriginalFilesNotFound = "";
                string PDFFilesNotFound = "";
                string ConvertedFilesNotFound = "";
                string FileName = "";
                string FileNamesWithExt = "";
                bool OriginalExsist = false;
                bool PDFExsist = false;
                bool ConvertedExsist = false;
                // Each *Exsist flag is set when a requested version is missing, and ExceededSize
                // when a single file is over 3. The matching strings collect names for the final
                // messages. All of them share the separator variable plus, so once a name has been
                // added to any list, later names in any list start with the separator.
                bool ExceededSize = false;
                string MoreThanForMBFiles = "";
                string plus = "";
                pathtosave();
                // FinalFilesSize adds up the size of every counted file for the 25 limit checked
                // at the end.
                float FinalFilesSize = 0;
                // The storage root comes from the Value column of the first returned row. With no
                // row, FolderPath stays "" and the file-system paths below are relative.
                DataTable dt_Path = AppSettings.GetData(_con, AppSettings.StoreProcedures.sp_GetPath, Util.Debug, null, Util.UserId, new object[] { 4 });
                if (dt_Path.Rows.Count > 0)
                {
                    FolderPath = dt_Path.Rows[0]["Value"].ToString();
                }
                // A table without a SendFile column, such as the empty table from the
                // parameterless constructor, contributes no attachments.
                if (dt_FileAndAttaches.Columns.Contains("SendFile"))
                {

                    foreach (DataRow row in dt_FileAndAttaches.Rows)
                    {
                         if (Convert.ToBoolean(row["SendFile"].ToString()))
                        {
                            // FileNamesWithExt holds the row's FileName without its extension; the
                            // size and missing-file messages add an extension where they need one.
                            FileNamesWithExt = Path.GetFileNameWithoutExtension(row["FileName"].ToString());
                            if (Convert.ToBoolean(row["PDF"].ToString()))
                            {
                                // A new folder pair is created before each checked version, which
                                // keeps same-named outputs from different rows apart.
                                CreatViewFolder();
                                type = row["FileType"].ToString();
                                // The FileType label chooses the source. This label means an
                                // archived main document read from the Files table and logged as
                                // MainFile. The next label means a stored attachment read from
                                // FilesAttachments. Any other value means row["ID"] holds the path
                                // of a file outside the archive.
                                if (type.Equals("ملف رئيسي"))
                                {
                                    GetFileID = Convert.ToInt32(row["ID"].ToString());
                                    MainFilesIDWithTypes.Add(GetFileID);
                                    DataTable dt_Files = BusinessLayer.Files.GetData(_con, BusinessLayer.Files.StoreProcedures.sp_GetPathFileByID, Util.Debug, null, Util.UserId, new object[] { GetFileID });
                                    if (dt_Files.Rows.Count > 0)
                                    {
                                        FileName = dt_Files.Rows[0]["FileName"].ToString();
                                        // The extension is stored as an ID and resolved to text,
                                        // such as ".docx", through FilesExtentions.
                                        int ExtID = Convert.ToInt32(dt_Files.Rows[0]["FileExt"]);
                                        if (ExtID > 0)
                                        {
                                            Extention = Convert.ToString(FilesExtentions.GetData(_con, FilesExtentions.StoreProcedures.sp_GetData, Util.Debug, null, Util.UserId, new object[] { ExtID }).Rows[0]["Extention"].ToString());
                                        }
                                        ContentType = dt_Files.Rows[0]["DocType"].ToString();
                                        // For main documents the size comes from the record's Size
                                        // column divided once by 1024, while files measured on
                                        // disk below are divided twice from bytes. Both results
                                        // are compared with 3 and added to FinalFilesSize.
                                        float FileSize = (float)float.Parse(dt_Files.Rows[0]["Size"].ToString());
                                        FileSize = FileSize / 1024;
                                        FinalFilesSize += FileSize;
                                        if (FileSize > 3)
                                        {
                                            ExceededSize = true;
                                            MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + ".pdf";
                                            plus = " ، ";
                                        }
                                        // DataBase storage: the PDFVersion blob is written into
                                        // AVDFile under the stored file name.
                                        if (storagemethod.Equals("DataBase"))
                                        {
                                            object PDFVersion = dt_Files.Rows[0]["PDFVersion"];
                                            if (PDFVersion != DBNull.Value)
                                            {
                                                // When DocType is one of the types named in Files,
                                                // the extension becomes .pdf; other types keep the
                                                // stored extension for the PDF blob.
                                                if (Files.Contains(ContentType))
                                                {
                                                    Extention = ".pdf";
                                                }

                                                OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                                File.WriteAllBytes(OldPDFPath, (byte[])PDFVersion);

                                            }
                                            else
                                            {
                                                // A null PDFVersion marks the file as having no PDF.
                                                // The flag makes the method return false at the end,
                                                // so the path added below is never sent.
                                                PDFExsist = true;
                                                PDFFilesNotFound = PDFFilesNotFound + plus + FileNamesWithExt;
                                                plus = " ، ";
                                            }



                                        }
                                        else
                                        {
                                            // On the file system, main documents are kept
                                            // encrypted as "<ID><extension>" under
                                            // SmartStorage\Docs inside the storage root.
                                            if (Files.Contains(ContentType))
                                            {
                                                Extention = ".pdf";
                                            }
                                            WSAccessores wsaccessory = new WSAccessores();
                                            CompressionDecompression decompressor = new CompressionDecompression();
                                            EncryptionDycription enc_dec = new EncryptionDycription();
                                            string FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + Extention);
                                            OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                            // Shared folder: the stored file is decrypted directly
                                            // into AVDFile, and the path Dycription returns
                                            // becomes the attachment path.
                                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                            {
                                                try
                                                {
                                                    if (File.Exists(FilePath))
                                                    {
                                                        OldPDFPath = enc_dec.Dycription(FilePath,OldPDFPath);

                                                    }
                                                    else
                                                    {
                                                        PDFExsist = true;
                                                        PDFFilesNotFound = PDFFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    // An exception here is shown and logged, no missing
                                                    // flag is set, and the loop goes on to add
                                                    // OldPDFPath below.
                                                    MessageBox.Show(ex.ToString());
                                                    Util.AddToEmailLogFile(ex);
                                                }


                                            }
                                            // Web service: the encrypted file is downloaded first,
                                            // with Get returning the local copy's path, and then
                                            // decrypted into ProcessFolder, so the attached file
                                            // ends up in ProcessFolder rather than AVDFile.
                                            if (Util.StorageMethod.Equals("File System-Web Service"))
                                            {
                                                try
                                                {
                                                    if (wsaccessory.IfExist(FilePath))
                                                    {
                                                        FilePath = wsaccessory.Get(FilePath, OldPDFPath);
                                                        OldPDFPath = enc_dec.Dycription(FilePath, ProcessFolder + "\\" + FileName + Extention);
                                                    }
                                                    else
                                                    {
                                                        PDFExsist = true;
                                                        PDFFilesNotFound = PDFFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message + "* \n " + ex.StackTrace);
                                                    Util.AddToEmailLogFile(ex);
                                                }
                                            }

                                        }



                                    }

                                    // The path is added whether or not the file was found; a
                                    // missing file is caught by the flags at the end, which stop
                                    // the send.
                                    AttachesPathes.Add(OldPDFPath);

                                }
                                else if (type.Equals("مرفق"))
                                {
                                    // Stored attachments follow the same steps as main documents,
                                    // but the size is measured on the written or decrypted file in
                                    // megabytes, as bytes / 1024 / 1024.
                                    GetFileID = Convert.ToInt32(row["ID"].ToString());
                                    AttachFilesIDWithTypes.Add(GetFileID);
                                    DataTable dt_Files = FilesAttachments.GetData(_con, FilesAttachments.StoreProcedures.sp_GetByID, Util.Debug, null, Util.UserId, new object[] { GetFileID });
                                    if (dt_Files.Rows.Count > 0)
                                    {
                                        FileName = dt_Files.Rows[0]["AttachName"].ToString();
                                        int ExtID = Convert.ToInt32(dt_Files.Rows[0]["AttachExt"]);
                                        if (ExtID > 0)
                                        {
                                            Extention = Convert.ToString(FilesExtentions.GetData(_con, FilesExtentions.StoreProcedures.sp_GetData, Util.Debug, null, Util.UserId, new object[] { ExtID }).Rows[0]["Extention"].ToString());
                                        }
                                        ContentType = dt_Files.Rows[0]["DocType"].ToString();

                                        if (storagemethod.Equals("DataBase"))
                                        {
                                            object PDFVersion = dt_Files.Rows[0]["PDFVersion"];
                                            if (PDFVersion != DBNull.Value)
                                            {
                                                if (Files.Contains(ContentType))
                                                {
                                                    Extention = ".pdf";
                                                }
                                                OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                                File.WriteAllBytes(OldPDFPath, (byte[])PDFVersion);
                                                FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                float FileSize = (float)fileInfo.Length;
                                                // Two divisions by 1024 turn bytes into megabytes:
                                                // 5,242,880 bytes becomes 5120 and then 5.0, which
                                                // is over 3 and puts the name in the size message.
                                                FileSize = FileSize / 1024; FileSize = FileSize / 1024;
                                                FinalFilesSize += FileSize;
                                                if (FileSize > 3)
                                                {
                                                    ExceededSize = true;
                                                    MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + ".pdf";
                                                    plus = " ، ";
                                                }
                                            }
                                            else
                                            {
                                                PDFExsist = true;
                                                PDFFilesNotFound = PDFFilesNotFound + plus + FileNamesWithExt;
                                                plus = " ، ";
                                            }



                                        }
                                        else
                                        {
                                            if (Files.Contains(ContentType))
                                            {
                                                Extention = ".pdf";
                                            }
                                            WSAccessores wsaccessory = new WSAccessores();
                                            CompressionDecompression decompressor = new CompressionDecompression();
                                            EncryptionDycription enc_dec = new EncryptionDycription();
                                            // Attachment files are kept under
                                            // SmartStorage\Attachments instead of
                                            // SmartStorage\Docs, with the same "<ID><extension>"
                                            // naming.
                                            string FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + Extention);
                                            OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                            {
                                                try
                                                {
                                                    if (File.Exists(FilePath))
                                                    {
                                                        OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath );

                                                        FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                        float FileSize = (float)fileInfo.Length;
                                                        FileSize = FileSize / 1024; FileSize = FileSize / 1024;
                                                        FinalFilesSize += FileSize;
                                                        if (FileSize > 3)
                                                        {
                                                            ExceededSize = true;
                                                            MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + ".pdF";
                                                            plus = " ، ";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        PDFExsist = true;
                                                        PDFFilesNotFound = PDFFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.ToString());
                                                    Util.AddToEmailLogFile(ex);
                                                }


                                            }
                                            if (Util.StorageMethod.Equals("File System-Web Service"))
                                            {
                                                try
                                                {
                                                    if (wsaccessory.IfExist(FilePath ))
                                                    {
                                                        FilePath = wsaccessory.Get(FilePath, OldPDFPath );
                                                        // The decrypted web-service download lands in
                                                        // ProcessFolder, and its size is measured there.
                                                        OldPDFPath = enc_dec.Dycription(FilePath, ProcessFolder + "\\" + FileName + Extention);
                                                        FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                        float FileSize = (float)fileInfo.Length;
                                                        FileSize = FileSize / 1024; FileSize = FileSize / 1024;
                                                        FinalFilesSize += FileSize;
                                                        if (FileSize > 3)
                                                        {
                                                            ExceededSize = true;
                                                            MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + ".pdf";
                                                            plus = " ، ";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        PDFExsist = true;
                                                        PDFFilesNotFound = PDFFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message + "* \n " + ex.StackTrace);
                                                    Util.AddToEmailLogFile(ex);
                                                }
                                            }

                                        }



                                    }
                                    AttachesPathes.Add(OldPDFPath);

                                }
                                else
                                {
                                    // For an outside file, row["ID"] is a full local path. Its
                                    // extension decides whether it is attached as is, converted
                                    // through Office, or treated as an image.
                                    Extention = Path.GetExtension(row["ID"].ToString());
                                    // FileInfo.Length throws FileNotFoundException if the path
                                    // does not exist; the outer catch then shows a loading message
                                    // and returns false.
                                    FileInfo fileInfo = new FileInfo(row["ID"].ToString());
                                    float FileSize = (float)fileInfo.Length;
                                    FileSize = FileSize / 1024; FileSize = FileSize / 1024;
                                    FinalFilesSize += FileSize;
                                    if (FileSize > 3)
                                    {
                                        ExceededSize = true;
                                        MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + ".pdf";
                                        plus = " ، ";
                                    }
                                    // Extensions accepted by Util.CheckIfCustom are attached
                                    // unchanged, and this test runs before the Office and PDF
                                    // checks.
                                    if (Util.CheckIfCustom(Extention))
                                    {
                                        AttachesPathes.Add(row["ID"].ToString());
                                    }
                                    else if (CheckIfFIle(Extention))
                                    {

                                        // Office files are converted to "<UserId>.pdf" inside
                                        // OldPDFPath, which CreatViewFolder has just pointed at a
                                        // new AVDFile folder, so outputs from different rows do
                                        // not collide.
                                        if (string.Equals(Extention, ".xls", StringComparison.OrdinalIgnoreCase) || string.Equals(Extention, ".xlsx", StringComparison.OrdinalIgnoreCase))
                                        {
                                            ConvertExcelFileToPDF(row["ID"].ToString(), OldPDFPath);
                                            AttachesPathes.Add(FinalPDFName);

                                        }
                                        else if (string.Equals(Extention, ".doc", StringComparison.OrdinalIgnoreCase) || string.Equals(Extention, ".docx", StringComparison.OrdinalIgnoreCase))
                                        {
                                            ConvertWordFileToPDF(row["ID"].ToString(), OldPDFPath);
                                            AttachesPathes.Add(FinalPDFName);

                                        }
                                        else if (string.Equals(Extention, ".ppt", StringComparison.OrdinalIgnoreCase) || string.Equals(Extention, ".pptx", StringComparison.OrdinalIgnoreCase))
                                        {
                                            ConvertPwoerPointToPDF(row["ID"].ToString(), OldPDFPath);
                                            AttachesPathes.Add(FinalPDFName);

                                        }
                                        else if (string.Equals(Extention, ".txt", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Text files also go through Word, which opens .txt
                                            // and saves it as PDF.
                                            ConvertWordFileToPDF(row["ID"].ToString(), OldPDFPath);
                                            AttachesPathes.Add(FinalPDFName);
                                        }
                                        else if (Extention.ToLower().Equals(".pdf"))
                                        {
                                            // A PDF is attached from its own location without
                                            // copying.
                                            AttachesPathes.Add(row["ID"].ToString());
                                        }




                                    }
                                    else
                                    {
                                        // Any extension not handled above is treated as an image
                                        // and turned into a PDF through Util.CreatePDF.
                                        ConvertImageToPDF(row["ID"].ToString(), OldPDFPath);
                                        AttachesPathes.Add(FinalPDFName);
                                    }
                                    // For every outside file, whichever branch attached it, the
                                    // name stem rather than the full path is kept for logging as
                                    // an OutFile entry.
                                    OutFilesIDWithTypes.Add(Path.GetFileNameWithoutExtension(row["ID"].ToString()));

                                }





                            }
                            // Original-version block: the same routing by type and storage, but it
                            // fetches the original bytes and handles compressed and video
                            // originals.
                            if (Convert.ToBoolean(row["Original"].ToString()))
                            {
                                CreatViewFolder();

                                type = row["FileType"].ToString();
                                if (type.Equals("ملف رئيسي"))
                                {
                                    GetFileID = Convert.ToInt32(row["ID"].ToString());
                                    MainFilesIDWithTypes.Add(GetFileID);
                                    DataTable dt_Files = BusinessLayer.Files.GetData(_con, BusinessLayer.Files.StoreProcedures.sp_GetPathFileByID, Util.Debug, null, Util.UserId, new object[] { GetFileID });
                                    if (dt_Files.Rows.Count > 0)
                                    {

                                        int ExtID = Convert.ToInt32(dt_Files.Rows[0]["FileExt"]);
                                        if (ExtID > 0)
                                        {
                                            Extention = Convert.ToString(FilesExtentions.GetData(_con, FilesExtentions.StoreProcedures.sp_GetData, Util.Debug, null, Util.UserId, new object[] { ExtID }).Rows[0]["Extention"].ToString());
                                        }
                                        FileName = dt_Files.Rows[0]["FileName"].ToString();
                                        ContentType = dt_Files.Rows[0]["DocType"].ToString();
                                        float FileSize = (float)float.Parse(dt_Files.Rows[0]["Size"].ToString());
                                        FileSize = FileSize / 1024;
                                        FinalFilesSize += FileSize;
                                        if (FileSize > 3)
                                        {
                                            ExceededSize = true;
                                            // For originals, the size message shows the stored
                                            // extension, since the file is sent in its own format.
                                            MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + Extention;
                                            plus = " ، ";
                                        }
                                        if (storagemethod.Equals("DataBase"))
                                        {
                                            // DataBase storage: the OriginalVersion blob is
                                            // written into AVDFile with the stored extension.
                                            object OriginalVersion = dt_Files.Rows[0]["OriginalVersion"];
                                            if (OriginalVersion != DBNull.Value)
                                            {
                                                OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                                File.WriteAllBytes(OldPDFPath, (byte[])OriginalVersion);

                                            }
                                            else
                                            {
                                                OriginalExsist = true;
                                                OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                plus = " ، ";
                                            }



                                        }
                                        else
                                        {
                                            WSAccessores wsaccessory = new WSAccessores();
                                            CompressionDecompression decompressor = new CompressionDecompression();
                                            EncryptionDycription enc_dec = new EncryptionDycription();
                                            string FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + Extention);
                                            // Custom and Office originals are stored compressed as
                                            // "<ID><ext>.gz"; other content types are stored as
                                            // "<ID><ext>".
                                            string gzPath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + Extention + ".gz");
                                            OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                            {
                                                try
                                                {
                                                    if (ContentType.Equals("Custom") || ContentType.Equals("Office"))
                                                    {
                                                        if (File.Exists(gzPath))
                                                        {
                                                             // The .gz file is extracted into ProcessFolder as
                                                             // "Ext_<UserId>_<ID><ext>" and the extracted file is
                                                             // decrypted into AVDFile; user 7 and file 120 with
                                                             // ".docx" extract to "Ext_7_120.docx".
                                                             OldPDFPath = enc_dec.Dycription(decompressor.Extract(gzPath, Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + GetFileID.ToString() + Extention)) , OldPDFPath);

                                                        }
                                                        else
                                                        {
                                                            OriginalExsist = true;
                                                            OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                            plus = " ، ";
                                                        }

                                                    }
                                                    else if(ContentType.Equals("Video") && Extention.Equals(".mp4"))
                                                    {
                                                        // For an .mp4 video, when media conversion is
                                                        // enabled and the setting read by
                                                        // ConvertVideoOnlyNWFlag is off, the original is
                                                        // used only if "<ID>_.mp4" and "<ID>.mp4" both
                                                        // exist. Otherwise "<ID>.mp4" is used directly.
                                                        if (Util.IsConvertMediaFiles(_con, null) && !ConvertVideoOnlyNWFlag())
                                                        {
                                                            // The extension already contains its dot, so file
                                                            // 120 is checked as "120_.mp4".
                                                            FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + "_" + Extention);
                                                            if (File.Exists(FilePath))
                                                            {
                                                                FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + Extention);
                                                                if (File.Exists(FilePath))
                                                                {
                                                                    OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath);

                                                                }
                                                                else
                                                                {
                                                                    OriginalExsist = true;
                                                                    OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                    plus = " ، ";
                                                                }

                                                            }
                                                            else 
                                                            {
                                                                OriginalExsist = true;
                                                                OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            }

                                                        }
                                                        else
                                                        {
                                                            FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + Extention);
                                                            if (File.Exists(FilePath))
                                                            {
                                                                OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath);

                                                            }
                                                            else
                                                            {
                                                                OriginalExsist = true;
                                                                OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            }


                                                        }
                                                    }
                                                    else if (File.Exists(FilePath))
                                                    {
                                                        // Any other content type is decrypted straight from
                                                        // "<ID><ext>".
                                                        OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath);

                                                    }
                                                  
                                                    else
                                                    {
                                                        OriginalExsist = true;
                                                        OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.ToString());
                                                    Util.AddToEmailLogFile(ex);
                                                }


                                            }
                                            if (Util.StorageMethod.Equals("File System-Web Service"))
                                            {
                                                try
                                                {
                                                    if (ContentType.Equals("Custom") || ContentType.Equals("Office"))
                                                    {
                                                        if (wsaccessory.IfExist(gzPath ))
                                                        {
                                                            // Web service with a compressed original: the .gz is
                                                            // downloaded, extracted into ProcessFolder as
                                                            // "<UserId><ID><ext>" with no separators, unlike the
                                                            // shared-folder name, and the result is decrypted
                                                            // into AVDFile.
                                                            OldPDFPath = enc_dec.Dycription(decompressor.Extract(wsaccessory.Get(gzPath , OldPDFPath), ProcessFolder + "\\" + Util.UserId.ToString() + GetFileID.ToString() + Extention), OldPDFPath);
                                                        }
                                                        else
                                                        {
                                                            OriginalExsist = true;
                                                            OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                            plus = " ، ";
                                                        }

                                                    }
                                                    else if (ContentType.Equals("Video") && Extention.Equals(".mp4"))
                                                    {
                                                        if (Util.IsConvertMediaFiles(_con, null) && !ConvertVideoOnlyNWFlag())
                                                        {
                                                            FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + "_" + Extention);
                                                            if (wsaccessory.IfExist(FilePath))
                                                            {
                                                                FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + Extention);
                                                                if (wsaccessory.IfExist(FilePath))
                                                                {
                                                                    // The web-service video steps follow the
                                                                    // shared-folder rules, but existence is checked
                                                                    // through the web service and the decrypted output
                                                                    // goes to ProcessFolder.
                                                                    OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath , OldPDFPath), ProcessFolder + "\\" + FileName + Extention);

                                                                }
                                                                else
                                                                {
                                                                    OriginalExsist = true;
                                                                    OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                    plus = " ، ";
                                                                }

                                                              
                                                            }
                                                            else
                                                            {
                                                                OriginalExsist = true;
                                                                OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            }

                                                        }
                                                        else
                                                        {
                                                            FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + Extention);
                                                            if (wsaccessory.IfExist(FilePath))
                                                            {
                                                                OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath , OldPDFPath) , ProcessFolder + "\\" + FileName + Extention);

                                                            }
                                                            else
                                                            {
                                                                OriginalExsist = true;
                                                                OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            }


                                                        }
                                                    }
                                                    else if (wsaccessory.IfExist(FilePath ))
                                                    {
                                                        OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath, OldPDFPath) , ProcessFolder + "\\" + FileName + Extention);

                                                    }
                                                   
                                                    else
                                                    {
                                                        OriginalExsist = true;
                                                        OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message + "* \n " + ex.StackTrace);
                                                    Util.AddToEmailLogFile(ex);
                                                }
                                            }

                                        }
                                    }
                                    // Added for every main-document original, including a missing
                                    // one, which the flags at the end report before anything is
                                    // sent.
                                    AttachesPathes.Add(OldPDFPath);
                                }
                                else if (type.Equals("مرفق"))
                                {
                                    // Original stored attachments: the file is read from
                                    // FilesAttachments and its size is measured after it has been
                                    // written or decrypted.
                                    GetFileID = Convert.ToInt32(row["ID"].ToString());
                                    AttachFilesIDWithTypes.Add(GetFileID);
                                    DataTable dt_Files = FilesAttachments.GetData(_con, FilesAttachments.StoreProcedures.sp_GetByID, Util.Debug, null, Util.UserId, new object[] { GetFileID });
                                    if (dt_Files.Rows.Count > 0)
                                    {
                                        int ExtID = Convert.ToInt32(dt_Files.Rows[0]["AttachExt"]);
                                        if (ExtID > 0)
                                        {
                                            Extention = Convert.ToString(FilesExtentions.GetData(_con, FilesExtentions.StoreProcedures.sp_GetData, Util.Debug, null, Util.UserId, new object[] { ExtID }).Rows[0]["Extention"].ToString());
                                        }
                                        FileName = dt_Files.Rows[0]["AttachName"].ToString();
                                        ContentType = dt_Files.Rows[0]["DocType"].ToString();

                                        if (storagemethod.Equals("DataBase"))
                                        {
                                            object OriginalVersion = dt_Files.Rows[0]["OriginalVersion"];
                                            if (OriginalVersion != DBNull.Value)
                                            {
                                                OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                                File.WriteAllBytes(OldPDFPath, (byte[])OriginalVersion);
                                                FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                float FileSize = (float)fileInfo.Length;
                                                FileSize = (float)(FileSize / 1024);
                                                FileSize = (float)(FileSize / 1024);
                                                FinalFilesSize += FileSize;
                                                if (FileSize > 3)
                                                {
                                                    ExceededSize = true;
                                                    MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + Extention;
                                                    plus = " ، ";
                                                }


                                            }
                                            else
                                            {
                                                OriginalExsist = true;
                                                OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                plus = " ، ";
                                            }



                                        }
                                        else
                                        {
                                            WSAccessores wsaccessory = new WSAccessores();
                                            CompressionDecompression decompressor = new CompressionDecompression();
                                            EncryptionDycription enc_dec = new EncryptionDycription();
                                            string FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + Extention);
                                            string gzPath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + Extention + ".gz");
                                            OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                            {
                                                try
                                                {
                                                    // Attachments test for video before testing for
                                                    // compression, the reverse of the main-document
                                                    // order. A content type can match only one of the
                                                    // two, so the order does not change the result.
                                                    if (ContentType.Equals("Video") && Extention.Equals(".mp4"))
                                                    {
                                                        if (Util.IsConvertMediaFiles(_con, null) && !ConvertVideoOnlyNWFlag())
                                                        {
                                                            FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + "_" + Extention);
                                                            if (File.Exists(FilePath))
                                                            {
                                                                FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + Extention);
                                                                if (File.Exists(FilePath))
                                                                {
                                                                    OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath);


                                                                    FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                                    float FileSize = (float)fileInfo.Length;
                                                                    FileSize = (float)(FileSize / 1024);
                                                                    FileSize = (float)(FileSize / 1024);
                                                                    FinalFilesSize += FileSize;
                                                                    if (FileSize > 3)
                                                                    {
                                                                        ExceededSize = true;
                                                                        MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + Extention;
                                                                        plus = " ، ";
                                                                    }
                                                                
                                                                }
                                                                else
                                                                {
                                                                    OriginalExsist = true;
                                                                    OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                    plus = " ، ";
                                                                }

                                                            }
                                                        
                                                            else 
                                                            {
                                                                OriginalExsist = true;
                                                                OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            }

                                                        }
                                                        else
                                                        {
                                                            FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + Extention);
                                                            if (File.Exists(FilePath))
                                                            {
                                                                OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath);

                                                                FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                                float FileSize = (float)fileInfo.Length;
                                                                FileSize = (float)(FileSize / 1024);
                                                                FileSize = (float)(FileSize / 1024);
                                                                FinalFilesSize += FileSize;
                                                                if (FileSize > 3)
                                                                {
                                                                    ExceededSize = true;
                                                                    MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + Extention;
                                                                    plus = " ، ";
                                                                }
                                                               
                                                            }
                                                            else
                                                            {
                                                                OriginalExsist = true;
                                                                OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            }


                                                        }
                                                    }
                                                    else if (File.Exists(FilePath))
                                                    {

                                                        // On the shared folder, attachment originals other
                                                        // than video are decrypted directly from
                                                        // "<ID><ext>"; only the web-service branch below
                                                        // reads compressed attachments from a .gz.
                                                        OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath );

                                                        FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                        float FileSize = (float)fileInfo.Length;
                                                        FileSize = (float)(FileSize / 1024);
                                                        FileSize = (float)(FileSize / 1024);
                                                        FinalFilesSize += FileSize;
                                                        if (FileSize > 3)
                                                        {
                                                            ExceededSize = true;
                                                            MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + Extention;
                                                            plus = " ، ";
                                                        }
                                                        
                                                    }
                                                    else
                                                    {
                                                        OriginalExsist = true;
                                                        OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.ToString());
                                                    Util.AddToEmailLogFile(ex);
                                                }


                                            }
                                            if (Util.StorageMethod.Equals("File System-Web Service"))
                                            {
                                                try
                                                {
                                                    if (ContentType.Equals("Video") && Extention.Equals(".mp4"))
                                                    {
                                                        if (Util.IsConvertMediaFiles(_con, null) && !ConvertVideoOnlyNWFlag())
                                                        {
                                                            FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + "_" + Extention);
                                                            if (wsaccessory.IfExist(FilePath))
                                                            {
                                                                FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + Extention);
                                                                if (wsaccessory.IfExist(FilePath))
                                                                {
                                                                    OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath, OldPDFPath) , ProcessFolder + "\\" + FileName + Extention);
                                                                    FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                                    float FileSize = (float)fileInfo.Length;
                                                                    FileSize = (float)(FileSize / 1024);
                                                                    FileSize = (float)(FileSize / 1024);
                                                                    FinalFilesSize += FileSize;
                                                                    if (FileSize > 3)
                                                                    {
                                                                        ExceededSize = true;
                                                                        MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + Extention;
                                                                        plus = " ، ";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    OriginalExsist = true;
                                                                    OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                    plus = " ، ";
                                                                }


                                                            }
                                                            else
                                                            {
                                                                OriginalExsist = true;
                                                                OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            }


                                                        }
                                                        else
                                                        {
                                                            FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + Extention);
                                                            if (wsaccessory.IfExist(FilePath))
                                                            {
                                                                OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath, OldPDFPath) , ProcessFolder + "\\" + FileName + Extention);

                                                                FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                                float FileSize = (float)fileInfo.Length;
                                                                FileSize = (float)(FileSize / 1024);
                                                                FileSize = (float)(FileSize / 1024);
                                                                FinalFilesSize += FileSize;
                                                                if (FileSize > 3)
                                                                {
                                                                    ExceededSize = true;
                                                                    MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + Extention;
                                                                    plus = " ، ";
                                                                }

                                                            }
                                                            else
                                                            {
                                                                OriginalExsist = true;
                                                                OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            }


                                                        }
                                                    }
                                                    else if (ContentType.Equals("Custom") || ContentType.Equals("Office"))
                                                    {
                                                        if (wsaccessory.IfExist(gzPath))
                                                        {
                                                            // Web-service compressed attachment: downloaded,
                                                            // extracted into ProcessFolder as
                                                            // "<UserId><ID><ext>", decrypted into AVDFile, then
                                                            // measured.
                                                            OldPDFPath = enc_dec.Dycription(decompressor.Extract(wsaccessory.Get(gzPath, OldPDFPath), ProcessFolder + "\\" + Util.UserId.ToString() + GetFileID.ToString() + Extention), OldPDFPath);

                                                            FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                            float FileSize = (float)fileInfo.Length;
                                                            FileSize = (float)(FileSize / 1024);
                                                            FileSize = (float)(FileSize / 1024);
                                                            FinalFilesSize += FileSize;
                                                            if (FileSize > 3)
                                                            {
                                                                ExceededSize = true;
                                                                MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + Extention;
                                                                plus = " ، ";
                                                            }

                                                        }
                                                        else
                                                        {
                                                            OriginalExsist = true;
                                                            OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                            plus = " ، ";
                                                        }

                                                    }
                                                    else if (wsaccessory.IfExist(FilePath))
                                                    {

                                                        OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath, OldPDFPath), ProcessFolder + "\\" + FileName + Extention);

                                                        FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                        float FileSize = (float)fileInfo.Length;
                                                        FileSize = (float)(FileSize / 1024);
                                                        FileSize = (float)(FileSize / 1024);
                                                        FinalFilesSize += FileSize;
                                                        if (FileSize > 3)
                                                        {
                                                            ExceededSize = true;
                                                            MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + Extention;
                                                            plus = " ، ";
                                                        }

                                                    }

                                                    else
                                                    {
                                                        OriginalExsist = true;
                                                        OriginalFilesNotFound = OriginalFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message + "* \n " + ex.StackTrace);
                                                    Util.AddToEmailLogFile(ex);
                                                }
                                            }

                                        }



                                    }
                                    AttachesPathes.Add(OldPDFPath);
                                }
                                else
                                {
                                    // An outside file's original is only measured and attached
                                    // from where it is, and its name stem is kept as an OutFile
                                    // entry.
                                    FileInfo fileInfo = new FileInfo(row["ID"].ToString());
                                    float FileSize = (float)fileInfo.Length;
                                    FileSize = FileSize / 1024; FileSize = FileSize / 1024;
                                    FinalFilesSize += FileSize;
                                    if (FileSize > 3)
                                    {
                                        ExceededSize = true;
                                        // The size message uses the outside file's own extension.
                                        MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + Path.GetExtension(row["ID"].ToString());
                                        plus = " ، ";
                                    }
                                    AttachesPathes.Add(row["ID"].ToString());
                                    OutFilesIDWithTypes.Add(Path.GetFileNameWithoutExtension(row["ID"].ToString()));

                                }





                            }
                            // ConvertedMedia block: sends an .mp4 version of audio or video.
                            // convertedExstention records the stored extension because Extention
                            // itself is overwritten with ".mp4".
                            if (Convert.ToBoolean(row["ConvertedMedia"].ToString()))
                            {
                                // Declared inside the block, so it starts empty for each row and
                                // stays empty when the extension ID is not positive.
                                string convertedExstention="";
                                CreatViewFolder();
                                type = row["FileType"].ToString();
                                if (type.Equals("ملف رئيسي"))
                                {
                                    GetFileID = Convert.ToInt32(row["ID"].ToString());
                                    MainFilesIDWithTypes.Add(GetFileID);
                                    DataTable dt_Files = BusinessLayer.Files.GetData(_con, BusinessLayer.Files.StoreProcedures.sp_GetPathFileByID, Util.Debug, null, Util.UserId, new object[] { GetFileID });
                                    if (dt_Files.Rows.Count > 0)
                                    {
                                        int ExtID = Convert.ToInt32(dt_Files.Rows[0]["FileExt"]);
                                        if (ExtID > 0)
                                        {
                                            Extention = Convert.ToString(FilesExtentions.GetData(_con, FilesExtentions.StoreProcedures.sp_GetData, Util.Debug, null, Util.UserId, new object[] { ExtID }).Rows[0]["Extention"].ToString());
                                            convertedExstention = Extention;
                                        }
                                        FileName = dt_Files.Rows[0]["FileName"].ToString();
                                        ContentType = dt_Files.Rows[0]["DocType"].ToString();
                                        float FileSize = (float)float.Parse(dt_Files.Rows[0]["Size"].ToString());
                                        FileSize = FileSize / 1024;
                                        FinalFilesSize += FileSize;
                                        if (FileSize > 3)
                                        {
                                            ExceededSize = true;
                                            MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + ".mp4";
                                            plus = " ، ";
                                        }
                                        if (storagemethod.Equals("DataBase"))
                                        {
                                            object PDFVersion = dt_Files.Rows[0]["PDFVersion"];
                                            if (PDFVersion != DBNull.Value)
                                            {
                                                
                                                // DataBase storage keeps converted media in the
                                                // PDFVersion column, and it is written as
                                                // "<name>.mp4".
                                                Extention = ".mp4";
                                                OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                                File.WriteAllBytes(OldPDFPath, (byte[])PDFVersion);

                                            }
                                            else
                                            {
                                                ConvertedExsist = true;
                                                ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                plus = " ، ";
                                            }



                                        }
                                        else
                                        {
                                            // For Audio or Video records the file name and storage
                                            // path use .mp4; a video stored with ".avi" and ID 120
                                            // is looked for as "120.mp4".
                                            if (ContentType.Equals("Audio") || ContentType.Equals("Video"))
                                            {
                                                Extention = ".mp4";
                                            }
                                            WSAccessores wsaccessory = new WSAccessores();
                                            CompressionDecompression decompressor = new CompressionDecompression();
                                            EncryptionDycription enc_dec = new EncryptionDycription();
                                            string FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + Extention);
                                            OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                            {
                                                try
                                                {
                                                    // When the stored extension is already .mp4, the
                                                    // converted copy is "<ID>_.mp4". If that file is
                                                    // absent and media conversion is on, "<ID>.mp4" is
                                                    // used only when DeleteVideoAlways or
                                                    // DeleteVideoDependsOnpercentage returns true. In
                                                    // every other case the file is reported missing.
                                                    if (convertedExstention.Equals(".mp4"))
                                                    {
                                                        FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + "_" + Extention);
                                                        if (File.Exists(FilePath))
                                                        {
                                                            OldPDFPath = enc_dec.Dycription(FilePath , OldPDFPath);

                                                        }
                                                        else
                                                        {
                                                            if (Util.IsConvertMediaFiles(_con, null))
                                                            {
                                                                // || short-circuits, so the second setting is read
                                                                // only when DeleteVideoAlways returns false.
                                                                if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                                                {
                                                                    FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + Extention);
                                                                    if (File.Exists(FilePath))
                                                                    {
                                                                        OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath);

                                                                    }
                                                                    else
                                                                    {
                                                                        ConvertedExsist = true;
                                                                        ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                        plus = " ، ";
                                                                    }

                                                                }
                                                                else
                                                                {
                                                                    ConvertedExsist = true;
                                                                    ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                    plus = " ، ";
                                                                }
                                                            }
                                                            else 
                                                            {
                                                                ConvertedExsist = true;
                                                                ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            }

                                                        }

                                                    }
                                                    else if (File.Exists(FilePath))
                                                    {

                                                        OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath);

                                                    }
                                                    else
                                                    {
                                                        ConvertedExsist = true;
                                                        ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.ToString());
                                                    Util.AddToEmailLogFile(ex);
                                                }


                                            }
                                            if (Util.StorageMethod.Equals("File System-Web Service"))
                                            {
                                                try
                                                {
                                                    if (convertedExstention.Equals(".mp4"))
                                                    {
                                                        FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + "_" + Extention);
                                                        if (wsaccessory.IfExist(FilePath ))
                                                        {
                                                            // The web-service variant downloads the "<ID>_.mp4"
                                                            // copy and decrypts it into ProcessFolder.
                                                            OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath , OldPDFPath), ProcessFolder + "\\" + FileName + Extention);
                                                        }
                                                        else
                                                        {
                                                            if (Util.IsConvertMediaFiles(_con, null))
                                                            {
                                                                if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                                                {
                                                                    FilePath = Path.Combine(FolderPath, "SmartStorage", "Docs", GetFileID.ToString() + Extention);
                                                                    if (wsaccessory.IfExist(FilePath))
                                                                    {
                                                                        OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath , OldPDFPath) , ProcessFolder + "\\" + FileName + Extention);

                                                                    }
                                                                    else
                                                                    {
                                                                        ConvertedExsist = true;
                                                                        ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                        plus = " ، ";
                                                                    }

                                                                }
                                                                else
                                                                {
                                                                    ConvertedExsist = true;
                                                                    ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                    plus = " ، ";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                ConvertedExsist = true;
                                                                ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            }

                                                            

                                                        }
                                                    }
                                                    else if (wsaccessory.IfExist(FilePath ))
                                                    {

                                                        OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath, OldPDFPath) , ProcessFolder + "\\" + FileName + Extention);

                                                    }
                                                    else
                                                    {
                                                        ConvertedExsist = true;
                                                        ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message + "* \n " + ex.StackTrace);
                                                    Util.AddToEmailLogFile(ex);
                                                }
                                            }

                                        }



                                    }

                                    // Added for every converted main document, found or not; the
                                    // flags at the end stop a send with missing files.
                                    AttachesPathes.Add(OldPDFPath);

                                }
                                else if (type.Equals("مرفق"))
                                {
                                    // Converted media for stored attachments follows the
                                    // main-document rules under SmartStorage\Attachments, and
                                    // sizes are measured on disk.
                                    GetFileID = Convert.ToInt32(row["ID"].ToString());
                                    AttachFilesIDWithTypes.Add(GetFileID);
                                    DataTable dt_Files = FilesAttachments.GetData(_con, FilesAttachments.StoreProcedures.sp_GetByID, Util.Debug, null, Util.UserId, new object[] { GetFileID });
                                    if (dt_Files.Rows.Count > 0)
                                    {
                                        int ExtID = Convert.ToInt32(dt_Files.Rows[0]["AttachExt"]);
                                        if (ExtID > 0)
                                        {
                                            Extention = Convert.ToString(FilesExtentions.GetData(_con, FilesExtentions.StoreProcedures.sp_GetData, Util.Debug, null, Util.UserId, new object[] { ExtID }).Rows[0]["Extention"].ToString());
                                            convertedExstention = Extention;
                                        }
                                        FileName = dt_Files.Rows[0]["AttachName"].ToString();
                                        ContentType = dt_Files.Rows[0]["DocType"].ToString();

                                        if (storagemethod.Equals("DataBase"))
                                        {
                                            object PDFVersion = dt_Files.Rows[0]["PDFVersion"];
                                            if (PDFVersion != DBNull.Value)
                                            {
                                                // For attachments in the database, the .mp4
                                                // extension is applied only after a PDFVersion blob
                                                // is found.
                                                if (ContentType.Equals("Audio") || ContentType.Equals("Video"))
                                                {
                                                    Extention = ".mp4";
                                                }
                                                OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                                File.WriteAllBytes(OldPDFPath, (byte[])PDFVersion);
                                                FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                float FileSize = (float)fileInfo.Length;
                                                FileSize = (float)(FileSize / 1024);
                                                FileSize = (float)(FileSize / 1024);
                                                FinalFilesSize += FileSize;
                                                if (FileSize > 3)
                                                {
                                                    ExceededSize = true;
                                                    MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + ".mp4";
                                                    plus = " ، ";
                                                }


                                            }
                                            else
                                            {
                                                ConvertedExsist = true;
                                                ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                plus = " ، ";
                                            }



                                        }
                                        else
                                        {
                                            if (ContentType.Equals("Audio") || ContentType.Equals("Video"))
                                            {
                                                Extention = ".mp4";
                                            }
                                            WSAccessores wsaccessory = new WSAccessores();
                                            CompressionDecompression decompressor = new CompressionDecompression();
                                            EncryptionDycription enc_dec = new EncryptionDycription();
                                            string FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + Extention);
                                            OldPDFPath = AVDFile + "\\" + FileName + Extention;
                                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                            {
                                                try
                                                {
                                                    // Same .mp4 fallback rules as for main documents,
                                                    // with paths under SmartStorage\Attachments.
                                                    if (convertedExstention.Equals(".mp4"))
                                                    {
                                                        FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + "_" + Extention);
                                                        if (File.Exists(FilePath))
                                                        {
                                                            OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath );
                                                        }
                                                        else
                                                        {
                                                            if (Util.IsConvertMediaFiles(_con, null))
                                                            {
                                                                if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                                                {
                                                                    FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + Extention);
                                                                    if (File.Exists(FilePath))
                                                                    {
                                                                        OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath);

                                                                    }
                                                                    else
                                                                    {
                                                                        ConvertedExsist = true;
                                                                        ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                        plus = " ، ";
                                                                    }

                                                                }
                                                                else
                                                                {
                                                                    ConvertedExsist = true;
                                                                    ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                    plus = " ، ";
                                                                }

                                                            }
                                                            else 
                                                            {
                                                                ConvertedExsist = true;
                                                                ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";
                                                            
                                                                }

                                                        }
                                                    }
                                                    else if (File.Exists(FilePath))
                                                    {
                                                        OldPDFPath = enc_dec.Dycription(FilePath, OldPDFPath );
                                                        FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                        float FileSize = (float)fileInfo.Length;
                                                        FileSize = (float)(FileSize / 1024);
                                                        FileSize = (float)(FileSize / 1024);
                                                        FinalFilesSize += FileSize;
                                                        if (FileSize > 3)
                                                        {
                                                            ExceededSize = true;
                                                            MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + ".mp4";
                                                            plus = " ، ";
                                                        }

                                                    }
                                                    else
                                                    {
                                                        ConvertedExsist = true;
                                                        ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.ToString());
                                                    Util.AddToEmailLogFile(ex);
                                                }


                                            }
                                            if (Util.StorageMethod.Equals("File System-Web Service"))
                                            {
                                                try
                                                {
                                                    if (convertedExstention.Equals(".mp4"))
                                                    {
                                                        FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + "_" + Extention);
                                                        if (wsaccessory.IfExist(FilePath))
                                                        {
                                                            OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath , OldPDFPath) , ProcessFolder + "\\" + FileName + Extention);
                                                        }
                                                        else
                                                        {
                                                            if (Util.IsConvertMediaFiles(_con, null))
                                                            {
                                                                if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                                                {
                                                                    FilePath = Path.Combine(FolderPath, "SmartStorage", "Attachments", GetFileID.ToString() + Extention);
                                                                    if (wsaccessory.IfExist(FilePath))
                                                                    {
                                                                        OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath, OldPDFPath), ProcessFolder + "\\" + FileName + Extention);

                                                                    }
                                                                    else
                                                                    {
                                                                        ConvertedExsist = true;
                                                                        ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                        plus = " ، ";
                                                                    }

                                                                }
                                                                else
                                                                {
                                                                    ConvertedExsist = true;
                                                                    ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                    plus = " ، ";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                ConvertedExsist = true;
                                                                ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                                plus = " ، ";

                                                            }
                                                        }
                                                    }
                                                    else if (wsaccessory.IfExist(FilePath))
                                                    {

                                                        OldPDFPath = enc_dec.Dycription(wsaccessory.Get(FilePath, OldPDFPath) , ProcessFolder + "\\" + FileName + Extention);
                                                        FileInfo fileInfo = new FileInfo(OldPDFPath);
                                                        float FileSize = (float)fileInfo.Length;
                                                        FileSize = (float)(FileSize / 1024);
                                                        FileSize = (float)(FileSize / 1024);
                                                        FinalFilesSize += FileSize;
                                                        if (FileSize > 3)
                                                        {
                                                            ExceededSize = true;
                                                            MoreThanForMBFiles = MoreThanForMBFiles + plus + FileNamesWithExt + ".mp4";
                                                            plus = " ، ";
                                                        }

                                                    }
                                                    else
                                                    {
                                                        ConvertedExsist = true;
                                                        ConvertedFilesNotFound = ConvertedFilesNotFound + plus + FileNamesWithExt;
                                                        plus = " ، ";
                                                    }

                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message + "* \n " + ex.StackTrace);
                                                    Util.AddToEmailLogFile(ex);
                                                }
                                            }

                                        }



                                    }
                                    AttachesPathes.Add(OldPDFPath);

                                }





                            }

                        }
                    }
                }
                // Problems are collected and reported together, one message per kind, and any of
                // them makes the method return false, so SendEmails neither sends nor logs. Files
                // of 2, 2.5 and 2.9 pass the 3 check, but if more files push the total to 26 the
                // 25 message alone stops the send.
                bool show = false;
                // The 25 limit applies to FinalFilesSize, the sum of the sizes counted above,
                // including main-document sizes taken from their Size column.
                if (FinalFilesSize > 25)
                {
                    show = true;
                    ArchiveMessageBox.Show("حجم المرفقات مجتمعة يجب ان لا يتجاوز 25 (MB)");
                }
                if (ExceededSize)
                {
                    show = true;
                    ArchiveMessageBox.Show("حجم المرفق الواحد يجب ان لا يتجاوز 3 (MB) ، يرجى التحقق من المرفقات : " + MoreThanForMBFiles);
                }
                if (OriginalExsist)
                {
                    show = true;
                    ArchiveMessageBox.Show("لا يوجد نسخة اصلية للملفات :" + OriginalFilesNotFound);
                }
                if (PDFExsist)
                {
                    show = true;
                    ArchiveMessageBox.Show("لا يوجد نسخة PDF للملفات : " + PDFFilesNotFound);
                }
                if (ConvertedExsist)
                {
                    show = true;
                    ArchiveMessageBox.Show("لا يوجد نسخة محولة للملفات : " + ConvertedFilesNotFound);
                }
                if (show)
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // An exception not caught inside a storage branch, such as from FileInfo, a
                // database call or a converter, ends preparation with a generic loading message
                // and returns false.
                ArchiveMessageBox.Show("حدث خطأ اثناء تحميل المرفقات");
                Util.AddToEmailLogFile(ex);
                return false;
            }
            // true means AttachesPathes is ready to be attached and no limit or missing-file check
            // failed.
            return true;
            
        }
        
        #region MouseOver
        /// <summary>
        /// Hover swaps the button image by loading a file from a path relative to the working
        /// directory; Image.FromFile throws if that file is not there.
        /// </summary>
        private void btn_Attachments_MouseEnter(object sender, EventArgs e)
        {
            btn_Attachments.Image = Image.FromFile(@"Integration/icons/toolbox/selected/enb_attachment.png");
        }
        private void btn_Attachments_MouseLeave(object sender, EventArgs e)
        {
            btn_Attachments.Image = Image.FromFile(@"Integration/icons/toolbox/gray not selected/des_attachment.png");
        }
        #endregion

        
        
        /// <summary>
        /// Closes the form without calling CancelAsync on the worker.
        /// </summary>
        private void tsmi_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the address dialog in mode 1, seeded with the current To entries, and on OK
        /// rewrites the To box from the dialog's list.
        /// </summary>
        private void btn_To_Click(object sender, EventArgs e)
        {
            // Splitting on both ';' and ' ' with empty entries removed turns "a@x; b@y; " into
            // ["a@x", "b@y"], so the dialog gets bare addresses.
            char[] semicolon = { ';', ' ' };
            ToEmails = ractbx_To.Text.Split(semicolon, StringSplitOptions.RemoveEmptyEntries);
            Arr_ToEmails.Clear();
            Arr_ToEmails.AddRange(ToEmails);
            Dlg_Emails = new EmailAdressesDilaog(1, ref Arr_ToEmails);
            Dlg_Emails.TOEmails = Arr_ToEmails;
            if (Dlg_Emails.ShowDialog() == DialogResult.OK)
            {
                ractbx_To.Clear();

                Arr_ToEmails = Dlg_Emails.TOEmails;
                string plus = "";
                foreach (string ToEmail in Arr_ToEmails)
                {
                    // An address is skipped when the box text already contains it as a substring,
                    // which also drops duplicates within the list.
                    if (!ractbx_To.Text.Contains(ToEmail))
                    {

                        if (!string.IsNullOrEmpty(ractbx_To.Text))
                        {
                            plus = "; ";
                        }
                        ractbx_To.Text = ractbx_To.Text + plus + ToEmail;
                        plus = "; ";

                        // A trailing "; " is added after the last list item. For ["a@x", "b@y"],
                        // the first pass gives "a@x", the second "a@x; b@y", and the last-item
                        // check makes it "a@x; b@y; ".
                        if (Arr_ToEmails.IndexOf(ToEmail) == Arr_ToEmails.Count - 1)
                        {
                            ractbx_To.Text = ractbx_To.Text + plus;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the To button, using dialog mode 2 and the CC box and lists.
        /// </summary>
        private void btn_CC_Click(object sender, EventArgs e)
        {
            char[] semicolon = { ';', ' ' };
            CcEmails = ractbx_CC.Text.Split(semicolon, StringSplitOptions.RemoveEmptyEntries);
            Arr_CCEmails.Clear();
            Arr_CCEmails.AddRange(CcEmails);
            Dlg_Emails = new EmailAdressesDilaog(2, ref Arr_CCEmails);
            Dlg_Emails.CCEmails = Arr_CCEmails;
            if (Dlg_Emails.ShowDialog() == DialogResult.OK)
            {
                ractbx_CC.Clear();
                Arr_CCEmails = Dlg_Emails.CCEmails;
                string plus = "";
                foreach (string CcEmail in Arr_CCEmails)
                {
                    if (!ractbx_CC.Text.Contains(CcEmail))
                    {

                        if (!string.IsNullOrEmpty(ractbx_CC.Text))
                        {
                            plus = "; ";
                        }
                        ractbx_CC.Text = ractbx_CC.Text + plus + CcEmail;
                        plus = "; ";

                        if (Arr_CCEmails.IndexOf(CcEmail) == Arr_CCEmails.Count - 1)
                        {
                            ractbx_CC.Text = ractbx_CC.Text + plus;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the To button, using dialog mode 3 and the BCC box and lists.
        /// </summary>
        private void btn_BCC_Click(object sender, EventArgs e)
        {
            char[] semicolon = { ';', ' ' };
            BccEmails = ractbx_Bcc.Text.Split(semicolon, StringSplitOptions.RemoveEmptyEntries);
            Arr_BCCEmails.Clear();
            Arr_BCCEmails.AddRange(BccEmails);
            Dlg_Emails = new EmailAdressesDilaog(3, ref Arr_BCCEmails);
            Dlg_Emails.BCCEmails = Arr_BCCEmails;
            if (Dlg_Emails.ShowDialog() == DialogResult.OK)
            {
                ractbx_Bcc.Clear();
                Arr_BCCEmails = Dlg_Emails.BCCEmails;
                string plus = "";
                foreach (string BccEmail in Arr_BCCEmails)
                {
                    if (!ractbx_Bcc.Text.Contains(BccEmail))
                    {

                        if (!string.IsNullOrEmpty(ractbx_Bcc.Text))
                        {
                            plus = "; ";
                        }
                        ractbx_Bcc.Text = ractbx_Bcc.Text + plus + BccEmail;
                        plus = "; ";

                        if (Arr_BCCEmails.IndexOf(BccEmail) == Arr_BCCEmails.Count - 1)
                        {
                            ractbx_Bcc.Text = ractbx_Bcc.Text + plus;
                        }
                    }
                }
            }
        }

        

        /// <summary>
        /// Focusing the sender lookup switches the keyboard to the en-US input language for typing
        /// an address, and sets the control right-to-left whatever UI language is selected.
        /// </summary>
        private void isco_SenderEmail_Enter(object sender, EventArgs e)
        {
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new CultureInfo("En-US"));
            isco_SenderEmail.ISCO_RightToLeft = true;
        }

        /// <summary>
        /// Converts a workbook to PDF through Excel automation. Excel is started hidden, the
        /// workbook is opened, exported as "&lt;UserId&gt;.pdf" in outputFolder and closed without
        /// saving, and the finally block quits Excel whether or not the export succeeded.
        /// </summary>
        private void ConvertExcelFileToPDF(string inputFile, string outputFolder)
        {


            Microsoft.Office.Interop.Excel._Application objApp_Excel = new Microsoft.Office.Interop.Excel.Application();
            objApp_Excel.Visible = false;
            Microsoft.Office.Interop.Excel.Workbook objBook_Excel = null;

            try
            {
                string inputFolder = inputFile;

                objBook_Excel = objApp_Excel.Workbooks.Open(inputFolder, Type.Missing, Type.Missing, Type.Missing,
                                                                     Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                                     Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                                     Type.Missing, Type.Missing, Type.Missing);


                // Path.GetFileName returns the user ID string unchanged, so user 7 gets
                // "<folder>\7.pdf". FinalPDFName is set before the export, so it holds that path
                // even if the export then fails.
                var outputFolderPath = Path.Combine(outputFolder, Path.GetFileName(Util.UserId.ToString()) + ".pdf");
                FinalPDFName = outputFolderPath;
                try
                {
                    objBook_Excel.ExportAsFixedFormat(Microsoft.Office.Interop.Excel.XlFixedFormatType.xlTypePDF, outputFolderPath,
                   Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    objBook_Excel.Close(false, Type.Missing, Type.Missing);
                }
                catch (Exception e)
                {
                    // A failed export still closes the workbook without saving before the error is
                    // logged.
                    objBook_Excel.Close(false, Type.Missing, Type.Missing);
                    Util.LogException(e, _con);
                    Util.AddToEmailLogFile(e);


                }

            }
            catch (Exception ex)
            {
                Util.LogException(ex, _con);
                Util.WriteLog(ex.ToString());
                MessageBox.Show(ex.ToString());
                Util.AddToEmailLogFile(ex);
            }
            finally
            {
                objApp_Excel.Quit();
            }

        }
        /// <summary>
        /// Copies the image into outputFolder, calls Util.CreatePDF with that folder as both source
        /// and target, then sets FinalPDFName to "&lt;outputFolder&gt;\&lt;UserId&gt;.pdf".
        /// </summary>
        private void ConvertImageToPDF(string inputFolder, string outputFolder)
        {
            try
            {

                // The copy happens only if outputFolder exists; in PrepareAttachesPathes,
                // CreatViewFolder has just created it.
                MoveImageToFolder(inputFolder, outputFolder);
                Util.WriteLog("inside import-convertimagetopdf");
                Util.CreatePDF(outputFolder, outputFolder);
                FinalPDFName = outputFolder + "\\" + Util.UserId + ".pdf";
            }
            catch (Exception ex)
            {
                Util.WriteLog(ex.ToString());
                Util.LogException(ex, _con);
                Util.AddToEmailLogFile(ex);
            }
        }
        /// <summary>
        /// Copies the file at path into the folder under its last path segment, found by splitting
        /// on '/', '\' and ':', so "C:\in\a.png" gives "a.png". File.Copy without overwrite throws
        /// if that name already exists there.
        /// </summary>
        private void MoveImageToFolder(string path, string inputFolder)
        {

            if (Directory.Exists(inputFolder))
            {
                ArrayList paths = new ArrayList(path.Split(new char[] { '/', '\\', ':' }));
                var count = paths.Count;
                File.Copy(path, inputFolder + "//" + paths[count - 1].ToString());
            }
        }
        /// <summary>
        /// Converts a presentation to PDF through PowerPoint automation. The file is opened
        /// read-only, untitled and without a window, exported as "&lt;UserId&gt;.pdf" in
        /// outputFolder, and in finally the presentation is closed and PowerPoint quit.
        /// </summary>
        private void ConvertPwoerPointToPDF(string inputFile, string outputFolder)
        {


            PowerPoint.Application powerPointApplication = null;
            PowerPoint.Presentation oPres = null;
            try
            {
                string inputFolder = inputFile;
                string outputFolderpath = Path.Combine(outputFolder, Path.GetFileName(Util.UserId.ToString()) + ".pdf");
                FinalPDFName = outputFolderpath;

                object oMissing = System.Reflection.Missing.Value;
                powerPointApplication = new PowerPoint.Application();
                oPres = powerPointApplication.Presentations.Open(inputFolder, MsoTriState.msoTrue, MsoTriState.msoTrue, MsoTriState.msoFalse);

                // Exports all slides as a PDF with print intent; FinalPDFName already names the
                // target path.
                oPres.ExportAsFixedFormat(outputFolderpath, PowerPoint.PpFixedFormatType.ppFixedFormatTypePDF, PowerPoint.PpFixedFormatIntent.ppFixedFormatIntentPrint, MsoTriState.msoFalse, PowerPoint.PpPrintHandoutOrder.ppPrintHandoutVerticalFirst, PowerPoint.PpPrintOutputType.ppPrintOutputSlides, MsoTriState.msoFalse, null, PowerPoint.PpPrintRangeType.ppPrintAll, string.Empty, true, true, true, true, false, oMissing);


            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
                Util.AddToEmailLogFile(ex);

            }
            finally
            {
                if (oPres != null)
                {
                    oPres.Close();
                    oPres = null;
                }

                powerPointApplication.Quit();
                powerPointApplication = null;
            }
        }
        /// <summary>
        /// Converts a file Word can open, .txt included, to PDF. Word runs hidden, the file is
        /// saved as wdFormatPDF to "&lt;UserId&gt;.pdf", the document is closed without saving
        /// changes and Word is quit. Failures are only logged, with no message shown.
        /// </summary>
        private void ConvertWordFileToPDF(string inputFile, string outputFolder)
        {
            try
            {
                object misValue = System.Reflection.Missing.Value;
                try
                {
                    Microsoft.Office.Interop.Word._Application objApp = new Microsoft.Office.Interop.Word.Application();
                    objApp.Visible = false;


                    object inputFolder = inputFile;
                    object outputFolders = Path.Combine(outputFolder, Path.GetFileName(Util.UserId.ToString()) + ".pdf");
                    FinalPDFName = outputFolders.ToString();
                    Microsoft.Office.Interop.Word._Document objBook_word = objApp.Documents.Open(ref inputFolder,
                                      ref misValue, ref misValue, ref misValue,
                                      ref misValue, ref misValue, ref misValue,
                                      ref misValue, ref misValue, ref misValue,
                                      ref misValue, ref misValue, ref misValue,
                                      ref misValue, ref misValue, ref misValue);
                    objBook_word.Activate();

                    object format = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatPDF;

                    objBook_word.SaveAs(ref outputFolders, ref format, ref misValue,
                                            ref misValue, ref misValue, ref misValue,
                                            ref misValue, ref misValue, ref misValue,
                                            ref misValue, ref misValue, ref misValue,
                                            ref misValue, ref misValue, ref misValue,
                                            ref misValue);

                    object doNotSaveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                    objBook_word.Close(ref doNotSaveChanges, ref misValue, ref misValue);
                    // Quit is inside the try, so it runs only when opening and saving succeed.
                    objApp.Quit(ref misValue, ref misValue, ref misValue);
                }
                catch (Exception ex)
                {
                    Util.LogException(ex, _con);
                    Util.AddToEmailLogFile(ex);
                }
            }
            catch (Exception ex)
            {
                Util.LogException(ex, _con);
                Util.WriteLog(ex.ToString());
                Util.AddToEmailLogFile(ex);
            }
        }
        /// <summary>
        /// Returns true for the eight extensions the outside-file branch converts or passes
        /// through, compared case-insensitively with the leading dot: ".DOCX" matches, "docx" does
        /// not.
        /// </summary>
        private bool CheckIfFIle(string ext)
        {
            if (string.Equals(ext, ".xls", StringComparison.OrdinalIgnoreCase) || string.Equals(ext, ".xlsx", StringComparison.OrdinalIgnoreCase)
                || string.Equals(ext, ".doc", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(ext, ".docx", StringComparison.OrdinalIgnoreCase)
                || string.Equals(ext, ".ppt", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(ext, ".pptx", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(ext, ".pdf", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(ext, ".txt", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads application setting 11 for the user; returns true only when a row exists and its
        /// first column converts to true.
        /// </summary>
        private bool ConvertVideoOnlyNWFlag()
        {
            // Convert.ToBoolean on the cell text throws FormatException for text other than
            // True/False, and the exception reaches the caller's catch.
            DataTable dt = AppSettings.GetData(_con, AppSettings.StoreProcedures.sp_GetSettingValueByCode, true, null, Util.UserId, new object[] { 11 });
            if (dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0][0].ToString()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same lookup as ConvertVideoOnlyNWFlag, for setting 9.
        /// </summary>
        private bool DeleteVideoAlways()
        {
            DataTable dt = AppSettings.GetData(_con, AppSettings.StoreProcedures.sp_GetSettingValueByCode, true, null, Util.UserId, new object[] { 9 });
            if (dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0][0].ToString()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same lookup as ConvertVideoOnlyNWFlag, for setting 10.
        /// </summary>
        private bool DeleteVideoDependsOnpercentage()
        {
            DataTable dt = AppSettings.GetData(_con, AppSettings.StoreProcedures.sp_GetSettingValueByCode, true, null, Util.UserId, new object[] { 10 });
            if (dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0][0].ToString()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the stored email addresses once, with the "1=1" condition matching all rows, and
        /// adds each one as a suggestion to the To, CC and BCC boxes. SuggestAppend completes typed
        /// text from these suggestions.
        /// </summary>
        private void AutoCompleteInitializer()
        {

            DataTable dt_EmailAddresses = EmailAddresses.GetData(_con, EmailAddresses.StoreProcedures.sp_GetData, "1=1", Util.Debug, null, Util.UserId);
            RadListDataItemCollection ToAutoCompleteSource = ractbx_To.AutoCompleteItems;
            if (dt_EmailAddresses.Rows.Count > 0)
            {
                string EmailAdress = "";
                foreach (DataRow EmailAddress in dt_EmailAddresses.Rows)
                {
                    EmailAdress = EmailAddress["EmailAddress"].ToString();
                    ToAutoCompleteSource.Add(new RadListDataItem(EmailAdress));

                }

            }
            ractbx_To.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            RadListDataItemCollection CcAutoCompleteSource = ractbx_CC.AutoCompleteItems;
            if (dt_EmailAddresses.Rows.Count > 0)
            {
                string EmailAdress = "";
                foreach (DataRow EmailAddress in dt_EmailAddresses.Rows)
                {
                    EmailAdress = EmailAddress["EmailAddress"].ToString();
                    CcAutoCompleteSource.Add(new RadListDataItem(EmailAdress));

                }

            }
            ractbx_CC.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            RadListDataItemCollection BccAutoCompleteSource = ractbx_Bcc.AutoCompleteItems;
            if (dt_EmailAddresses.Rows.Count > 0)
            {
                string EmailAdress = "";
                foreach (DataRow EmailAddress in dt_EmailAddresses.Rows)
                {
                    EmailAdress = EmailAddress["EmailAddress"].ToString();
                    BccAutoCompleteSource.Add(new RadListDataItem(EmailAdress));

                }

            }
            ractbx_Bcc.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

        }

        /// <summary>
        /// Wired to TextChanged by the designer; typing in the box has no effect here.
        /// </summary>
        private void ractbx_To_TextChanged(object sender, EventArgs e)
        {
          

        }

        private void ractbx_CC_TextChanged(object sender, EventArgs e)
        {
           

        }

        private void ractbx_Bcc_TextChanged(object sender, EventArgs e)
        {
           


        }

        /// <summary>
        /// Runs on the worker thread. SendEmails catches its own exceptions and shows its own
        /// messages.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            SendEmails();
        }

        /// <summary>
        /// Raised on the UI thread once SendEmails returns, whatever the outcome, and restores the
        /// cursor set when Send was clicked.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// When a different sender is chosen, loads that account by ID and swaps the previous
        /// signature block in the body for the new account's signature. If the user has edited the
        /// signature, Replace finds nothing and the body is unchanged, yet OldSignature still moves
        /// to the new block.
        /// </summary>
        private void isco_SenderEmail_MemberValue_Changed(object sender, PropertyChangedEventArgs e)
        {
            string MemberValue = isco_SenderEmail.ISCO_MemberValue;
            // The member value is escaped and quoted into the ID condition, and the signature is
            // read from the first returned row.
            DataTable dt_Email = UserEmailAccounts.GetData(_con, UserEmailAccounts.StoreProcedures.sp_GetData, "ID = '" + EscapeSqlValue(MemberValue) + "'", Util.Debug, null, Util.UserId);
            rtbx_MessageText.Text=rtbx_MessageText.Text.Replace(OldSignature, "\n\n\n\n" + dt_Email.Rows[0]["Signature"].ToString());
            OldSignature = "\n\n\n\n" + dt_Email.Rows[0]["Signature"].ToString();
        }

    }
}
