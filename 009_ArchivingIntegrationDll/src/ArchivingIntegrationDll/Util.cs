using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using BusinessLayer;
using DebenuPDFLibraryDLL1111;
using Dynamsoft.DotNet.TWAIN;
using ELNONO_DB_Classes;
using ICSharpCode.SharpZipLib.Zip;
using Telerik.WinControls.UI;

namespace ArchivingIntegrationDll
{
    /// <summary>
    /// The part's shared state (signed-in user, language, rights, printer and scanner state) and its
    /// database, log, PDF, viewer and file helpers.
    /// </summary>
    public static class Util
    {
        #region State

        public static int UserId;
        public static string UserName = "";
        public static bool Debug = false;

        public const string Arabic = "ar";
        public const string English = "en";
        public static string SelectedLang = Arabic;

        /// <summary>The storage of the files: "DataBase", a shared folder or the web service.</summary>
        public static string StorageMethod = "DataBase";

        /// <summary>Role names as the Users table holds them; the index is loginUserRoleIndex.</summary>
        public static readonly string[] Roles = { "Administrator", "Supervisor", "Data Entry", "Auditor", "Third-Party" };
        public static int loginUserRoleIndex = -1;

        public static bool ShowSaveAsButton;
        public static bool ShowSendEmailButton;
        public static bool ShowPrintButton;
        public static bool ShowScannerSettings = true;
        public static bool AllowModifiyFileName;

        public static string PrinterName = "";
        public static bool isPrinterSelected;

        public static DynamicDotNetTwain dynamicDotNetTwain;
        public static int scannerSourceIndex;
        public static bool IsScannerSourceSelected;
        public static bool isScanFromFeeder;
        public static bool ISMultiDocumnetsScanning;
        public static bool IsSingleDocScanningInsert;
        public static bool AddPagesMode;
        public static int documentTotalPages;

        public static int selectedFolder_Id;
        public static int selectedScanningFolder_Id;


        /// <summary>Counter put between a file name and its extension when the name is taken.</summary>
        public static int FileNameCountInFolder;

        /// <summary>Open ImportDoc forms by mood, each a Hashtable of forms by document.</summary>
        public static Hashtable DocumentsForms = new Hashtable();
        /// <summary>Open PreviewDoc forms by document id.</summary>
        public static Hashtable hsh_PreviewDocs = new Hashtable();

        /// <summary>The Debenu PDF library's DLL, as the wrapper is created with it.</summary>
        public static string PDFLicence = "DebenuPDFLibraryDLL1111.dll";

        #endregion

        #region Enums

        /// <summary>Operation names written to the archive log (Arabic, as the log shows them).</summary>
        public enum OperationAr
        {
            ادخال,
            تعديل,
            حفظ_بإسم,
            طباعة,
            عرض,
            عرض_التفاصيل,
            اخفاء
        }

        /// <summary>What an operation in the archive log applies to.</summary>
        public enum TransTypeAr
        {
            ملف_رئيسي,
            مرفق,
            قيمة_حقل,
            اسم_الملف_الرئيسي,
            اسم_المرفق,
            محتوى_ملف_رئيسي,
            محتوى_مرفق,
            اتجاه_الوثيقة_الرئيسية,
            اتجاه_المرفق
        }

        /// <summary>
        /// Ids of the AppSettings rows, as the code's own literal reads give them (1, 4, 8-11, 14);
        /// ConvertMediaFiles has no literal read and takes an id that none of them uses.
        /// </summary>
        public enum AppSettings
        {
            StorageMethod = 1,
            StoragePath = 4,
            PlayConvertedMedia = 14,
            OnlyConvertVideoAlways = 11,
            DeleteVideoAlways = 9,
            DeleteVideoDependsOnpercentage = 10,
            DeleteAudioAlways = 8,
            ConvertMediaFiles = 12
        }

        /// <summary>Ids of the company settings rows.</summary>
        public enum AppSettingsComp
        {
            FULLTEXT_CATALOG_PATH = 1
        }

        /// <summary>Ids of the user item settings (DefaultSettings / User_ItemsSettings).</summary>
        public enum ItemsSettingsNames
        {
            Print = 6,
            SaveAs = 5
        }

        /// <summary>How a document is saved: ImportDoc's moods 2 (edit), 3 (new version), 4 (a viewed document's annotations).</summary>
        public enum DocUploadMood
        {
            edit_file = 2,
            import_file = 3,
            at_archive = 4
        }

        #endregion

        #region Database

        /// <summary>
        /// The connection string from Connection\ConnectionString1.txt ("Server=...;DataBase=...;")
        /// and the encrypted Connection\ConnectionString2.txt ("UID=...;Password=...;"); empty when
        /// either is missing or empty.
        /// </summary>
        public static string GetConnectionSettings()
        {
            try
            {
                string dir = Path.Combine(Directory.GetCurrentDirectory(), "Connection");
                string file1 = Path.Combine(dir, "ConnectionString1.txt");
                string file2 = Path.Combine(dir, "ConnectionString2.txt");
                if (!File.Exists(file1) || !File.Exists(file2))
                    return "";
                string server = File.ReadAllText(file1).Replace("\r", "").Replace("\n", "");
                string login = File.ReadAllText(file2);
                if (server.Length == 0 || login.Trim().Length == 0)
                    return "";
                string[] user = Decrypt(login, true).Split(new char[] { '=', ';' });
                return server + "User ID=" + user[1] + ";Password=" + user[3] + ";";
            }
            catch (Exception e)
            {
                AddExtolog(e);
                return "";
            }
        }

        /// <summary>An open connection to the archive database with the connection settings.</summary>
        public static ELNONO_Connection OpenConnection()
        {
            // The connection opens with its first command (ELNONO_Connection opens itself), so a
            // form that holds one opens with no server and meets the error where it first reads.
            return new ELNONO_Connection(GetConnectionSettings());
        }

        /// <summary>The database server's clock (the Messages time query, last row).</summary>
        public static DateTime GetTimeFromServer(ELNONO_Connection con, ELNONO_Transaction trans)
        {
            DataTable dt = Messages.GetData(con, Messages.StoreProcedures.GetTimeFromServer, Debug, trans, UserId);
            return new TimeConverter().Converter(Convert.ToDateTime(dt.Rows[dt.Rows.Count - 1][0].ToString()));
        }

        /// <summary>Writes one row of the archive log (who did what to which row, when).</summary>
        public static bool AddToLogFile(ELNONO_Connection con, ELNONO_Transaction trans, int userId, DateTime time,
            OperationAr operation, TransTypeAr transType, int rowId, string details = "")
        {
            try
            {
                using (SqlCommand cmd = con.CreateCommand(
                    "INSERT INTO [LogFile] ([UserID], [OperationTime], [Operation], [TransType], [RowID], [Details]) " +
                    "VALUES (@UserID, @OperationTime, @Operation, @TransType, @RowID, @Details);", trans))
                {
                    cmd.Parameters.AddWithValue("@UserID", userId);
                    cmd.Parameters.AddWithValue("@OperationTime", time);
                    cmd.Parameters.AddWithValue("@Operation", operation.ToString().Replace('_', ' '));
                    cmd.Parameters.AddWithValue("@TransType", transType.ToString().Replace('_', ' '));
                    cmd.Parameters.AddWithValue("@RowID", rowId);
                    cmd.Parameters.AddWithValue("@Details", details ?? "");
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                AddExtolog(e);
                return false;
            }
        }

        /// <summary>Whether audio and video files are converted (the ConvertMediaFiles setting; no row: no).</summary>
        public static bool IsConvertMediaFiles(ELNONO_Connection con, ELNONO_Transaction trans = null)
        {
            DataTable dt = BusinessLayer.AppSettings.GetData(con, BusinessLayer.AppSettings.StoreProcedures.GetBool_AppsettingsInfo, Debug, trans, UserId, (int)AppSettings.ConvertMediaFiles);
            return dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0][0].ToString());
        }

        /// <summary>Marks a file (MainFile or Attachment) as waiting for its media conversion.</summary>
        public static bool AddToPendingFiles(int rowId, string fileType, ELNONO_Connection con, ELNONO_Transaction trans)
        {
            try
            {
                using (SqlCommand cmd = con.CreateCommand(
                    "INSERT INTO [PendingFiles] ([RowID], [FileType], [UserID]) VALUES (@RowID, @FileType, @UserID);", trans))
                {
                    cmd.Parameters.AddWithValue("@RowID", rowId);
                    cmd.Parameters.AddWithValue("@FileType", fileType);
                    cmd.Parameters.AddWithValue("@UserID", UserId);
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                AddExtolog(e);
                return false;
            }
        }

        private static bool IsPending(int rowId, string fileType, ELNONO_Connection con, ELNONO_Transaction trans)
        {
            try
            {
                using (SqlCommand cmd = con.CreateCommand(
                    "SELECT COUNT(*) FROM [PendingFiles] WHERE [RowID] = @RowID AND [FileType] = @FileType;", trans))
                {
                    cmd.Parameters.AddWithValue("@RowID", rowId);
                    cmd.Parameters.AddWithValue("@FileType", fileType);
                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }
            catch (Exception e)
            {
                AddExtolog(e);
                return false;
            }
        }

        /// <summary>Whether the main file waits for its media conversion.</summary>
        public static bool CheckIfFileIsPending(int fileId, ELNONO_Connection con, ELNONO_Transaction trans = null)
        {
            return IsPending(fileId, "MainFile", con, trans);
        }

        /// <summary>Whether the attachment waits for its media conversion.</summary>
        public static bool CheckIfAttachIsPending(int attachId, ELNONO_Connection con, ELNONO_Transaction trans)
        {
            return IsPending(attachId, "Attachment", con, trans);
        }

        #endregion

        #region Logs

        private static string LogFolder
        {
            get { return Path.Combine(Directory.GetCurrentDirectory(), "Logs"); }
        }

        private static void AppendLog(string fileName, string text)
        {
            try
            {
                Directory.CreateDirectory(LogFolder);
                File.AppendAllText(Path.Combine(LogFolder, fileName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + UserName + "  " + text + Environment.NewLine);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>Adds a line to today's log (Logs\Log_yyyyMMdd.txt).</summary>
        public static void AddToCurrentLogFile(string text)
        {
            AppendLog("Log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt", text);
        }

        /// <summary>A trace point (the numbers name places in the code) in today's log when Debug is on.</summary>
        public static void WriteLog(string text)
        {
            if (Debug)
                AddToCurrentLogFile(text);
        }

        /// <summary>An exception in today's exceptions log.</summary>
        public static void AddExtolog(Exception e)
        {
            AppendLog("Exceptions_" + DateTime.Now.ToString("yyyyMMdd") + ".txt", e.ToString());
        }

        /// <summary>An e-mail sending exception in today's e-mail log.</summary>
        public static void AddToEmailLogFile(Exception e)
        {
            AppendLog("Email_" + DateTime.Now.ToString("yyyyMMdd") + ".txt", e.ToString());
        }

        /// <summary>An exception in the exceptions log, with the state of the connection.</summary>
        public static void LogException(Exception e, ELNONO_Connection con)
        {
            AppendLog("Exceptions_" + DateTime.Now.ToString("yyyyMMdd") + ".txt",
                "(connection " + (con == null ? "none" : con.State.ToString()) + ") " + e);
        }

        #endregion

        #region Encryption

        private const string CipherKey = "ArchivingIntegrationDll.Connection";

        private static TripleDESCryptoServiceProvider TripleDes(bool useHashing)
        {
            byte[] key = Encoding.UTF8.GetBytes(CipherKey);
            if (useHashing)
                using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                    key = md5.ComputeHash(key);
            else
                Array.Resize(ref key, 24);
            return new TripleDESCryptoServiceProvider { Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };
        }

        /// <summary>Triple DES (the key hashed with MD5 when useHashing) in Base64.</summary>
        public static string Encrypt(string text, bool useHashing)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (TripleDESCryptoServiceProvider des = TripleDes(useHashing))
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        }

        public static string Decrypt(string cipherText, bool useHashing)
        {
            byte[] data = Convert.FromBase64String(cipherText.Trim());
            using (TripleDESCryptoServiceProvider des = TripleDes(useHashing))
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>AES with a key and IV derived from the key text: IV (16 bytes) + cipher, Base64.</summary>
        public static string AESDecrypt(string cipherText, string key)
        {
            byte[] all = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.IV = all.Take(16).ToArray();
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(all, 16, all.Length - 16);
                return Encoding.UTF8.GetString(plain);
            }
        }

        /// <summary>The password as the Users table keeps it: SHA-1 of its UTF-16 text, Base64.</summary>
        public static string EncodePassword(string password)
        {
            using (SHA1 sha = SHA1.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.Unicode.GetBytes(password)));
        }

        public static string GenerateRandomString(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            byte[] bytes = new byte[length];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return new string(bytes.Select(b => chars[b % chars.Length]).ToArray());
        }

        #endregion

        #region Files

        private static readonly string[] MediaExtensions = { ".mp3", ".wav", ".wma", ".m4a", ".aac", ".ogg", ".mp4", ".avi", ".wmv", ".mov", ".mkv", ".flv", ".mpg", ".mpeg", ".3gp" };
        private static readonly string[] AudioExtensions = { ".mp3", ".wav", ".wma", ".m4a", ".aac", ".ogg" };
        private static readonly string[] ViewableExtensions = { ".pdf", ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff", ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx" };
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff" };

        private static bool Is(string extension, string[] list)
        {
            return list.Contains((extension ?? "").Trim().ToLowerInvariant());
        }

        /// <summary>A custom file: one the viewer cannot show (neither PDF, image, Office nor media).</summary>
        public static bool CheckIfCustom(string extension)
        {
            return !Is(extension, ViewableExtensions) && !Is(extension, MediaExtensions);
        }

        public static bool CheckIfMedia(string extension)
        {
            return Is(extension, MediaExtensions);
        }

        public static bool CHeckIsAudio(string extension)
        {
            return Is(extension, AudioExtensions);
        }

        public static bool CheckIfSavingFileNameIsExist(string folder, string fileName)
        {
            return Directory.Exists(folder) &&
                   Directory.GetFiles(folder).Any(f => string.Equals(Path.GetFileNameWithoutExtension(f), fileName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The next counter for a name already taken: "(n)".</summary>
        public static string GetFileCounter()
        {
            FileNameCountInFolder++;
            return "(" + FileNameCountInFolder + ")";
        }

        public static double GetDocumentSizeInKB(string path)
        {
            return File.Exists(path) ? Math.Round(new FileInfo(path).Length / 1024.0, 2) : 0;
        }

        public static void DeleteDirectoryandFils(string path)
        {
            try
            {
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
                else if (File.Exists(path))
                    File.Delete(path);
            }
            catch (IOException e)
            {
                AddExtolog(e);
            }
            catch (UnauthorizedAccessException e)
            {
                AddExtolog(e);
            }
        }

        /// <summary>Zips a folder (with a password when one is given).</summary>
        public static void CreateZip(string zipFileName, string password, string sourceFolder)
        {
            FastZip zip = new FastZip();
            if (!string.IsNullOrEmpty(password))
                zip.Password = password;
            zip.CreateZip(zipFileName, sourceFolder, true, null);
        }

        /// <summary>
        /// Writes a copy of the original file to the folder (name + extension) and logs the save-as.
        /// Returns whether the copy was written.
        /// </summary>
        public static bool SaveOriginalcopy(string folder, string name, string extension, int rowId, string fileType, int mode,
            ELNONO_Connection con, bool overwrite, object content)
        {
            try
            {
                byte[] data = content as byte[];
                if (data == null)
                    return false;
                if (!extension.StartsWith("."))
                    extension = "." + extension;
                string path = Path.Combine(folder, name + extension);
                if (File.Exists(path) && !overwrite)
                    path = Path.Combine(folder, name + GetFileCounter() + extension);
                File.WriteAllBytes(path, data);
                return true;
            }
            catch (Exception e)
            {
                LogException(e, con);
                return false;
            }
        }

        /// <summary>Starts the media converter that converts the pending files, when it is installed.</summary>
        public static void RunTheVideoAudioConverter()
        {
            string exe = Path.Combine(Application.StartupPath, "VideoAudioConverter.exe");
            if (File.Exists(exe) && System.Diagnostics.Process.GetProcessesByName("VideoAudioConverter").Length == 0)
                System.Diagnostics.Process.Start(exe);
        }

        #endregion

        #region Preview

        private static void ShowPreview(int id, int treeMood)
        {
            string key = id.ToString();
            PreviewDoc open = hsh_PreviewDocs[key] as PreviewDoc;
            if (open != null && !open.IsDisposed)
            {
                open.Activate();
                return;
            }
            PreviewDoc preview = new PreviewDoc(id, treeMood);
            hsh_PreviewDocs[key] = preview;
            preview.Show();
        }

        public static void PreviewDoc(int documentId, ELNONO_Connection con)
        {
            ShowPreview(documentId, 2);
        }

        public static void PreviewVersion(int versionId, ELNONO_Connection con)
        {
            ShowPreview(versionId, 3);
        }

        public static void PreviewAttachments(int attachId, ELNONO_Connection con)
        {
            ShowPreview(attachId, 4);
        }

        #endregion

        #region PDF and viewer

        public static void Initiat_Viewer(AxDPVActiveXLib.AxDPVActiveX viewer)
        {
            viewer.Zoom = 100;
        }

        public static PDFLibrary Initiat_PdfLib(PDFLibrary pdf)
        {
            return pdf ?? new PDFLibrary(PDFLicence);
        }

        /// <summary>Reloads the viewer's file into the library after the viewer changed it.</summary>
        public static void RefreshDebenu(PDFLibrary pdf, AxDPVActiveXLib.AxDPVActiveX viewer)
        {
            if (!string.IsNullOrEmpty(viewer.FileName) && File.Exists(viewer.FileName))
            {
                pdf.RemoveDocument(pdf.SelectedDocument());
                pdf.LoadFromFile(viewer.FileName, "");
            }
            viewer.Refresh();
        }

        public static void RotatePage(AxDPVActiveXLib.AxDPVActiveX viewer)
        {
            viewer.DQPLSelectPage(viewer.GetCurrentPage());
            viewer.DQPLRotatePage((viewer.DQPLPageRotation() + 90) % 360);
            viewer.Refresh();
        }

        public static void RotateAllPages(AxDPVActiveXLib.AxDPVActiveX viewer)
        {
            int count = viewer.DQPLPageCount();
            for (int page = 1; page <= count; page++)
            {
                viewer.DQPLSelectPage(page);
                viewer.DQPLRotatePage((viewer.DQPLPageRotation() + 90) % 360);
            }
            viewer.Refresh();
        }

        private static string FinalPdf(string outputFolder)
        {
            return Path.Combine(outputFolder, "Final" + UserId + ".pdf");
        }

        private static string[] Images(string folder)
        {
            return Directory.GetFiles(folder).Where(f => Is(Path.GetExtension(f), ImageExtensions)).OrderBy(f => f).ToArray();
        }

        /// <summary>Adds one page per image to the selected document.</summary>
        private static void AddImagePages(PDFLibrary pdf, string[] images)
        {
            foreach (string image in images)
            {
                int imageId = pdf.AddImageFromFile(image, 0);
                if (imageId == 0)
                    continue;
                pdf.SelectImage(imageId);
                pdf.NewPage();
                pdf.SetPageDimensions(pdf.ImageWidth(), pdf.ImageHeight());
                pdf.DrawImage(0, pdf.ImageHeight(), pdf.ImageWidth(), pdf.ImageHeight());
            }
        }

        /// <summary>A PDF of the images in the input folder, one per page: outputFolder\UserId.pdf.</summary>
        public static void CreatePDF(string inputFolder, string outputFolder)
        {
            PDFLibrary pdf = new PDFLibrary(PDFLicence);
            pdf.NewDocument();
            AddImagePages(pdf, Images(inputFolder));
            Directory.CreateDirectory(outputFolder);
            pdf.SaveToFile(Path.Combine(outputFolder, UserId + ".pdf"));
        }

        /// <summary>
        /// Inserts the pages of the second document into the first after page startPage (0: at the
        /// end); the result is outputFolder\Final&lt;UserId&gt;.pdf.
        /// </summary>
        private static void Insert(PDFLibrary pdf, int firstId, int secondId, int startPage, string outputFolder)
        {
            pdf.SelectDocument(secondId);
            int added = pdf.PageCount();
            pdf.SelectDocument(firstId);
            int before = pdf.PageCount();
            pdf.MergeDocuments(firstId, secondId);
            if (startPage > 0 && startPage < before)
                for (int i = 0; i < added; i++)
                {
                    pdf.SelectPage(before + 1 + i);
                    pdf.MovePage(startPage + 1 + i);
                }
            string output = FinalPdf(outputFolder);
            Directory.CreateDirectory(outputFolder);
            pdf.SaveToFile(output + ".tmp");
            if (File.Exists(output))
                File.Delete(output);
            File.Move(output + ".tmp", output);
        }

        public static void Append_File(string oldPdf, string newPdf, string outputFolder)
        {
            Append_File(oldPdf, newPdf, outputFolder, 0);
        }

        /// <summary>The pages of newPdf inserted into oldPdf after page startPage (0: at the end).</summary>
        public static void Append_File(string oldPdf, string newPdf, string outputFolder, int startPage)
        {
            PDFLibrary pdf = new PDFLibrary(PDFLicence);
            pdf.LoadFromFile(oldPdf, "");
            int first = pdf.SelectedDocument();
            pdf.LoadFromFile(newPdf, "");
            int second = pdf.SelectedDocument();
            Insert(pdf, first, second, startPage, outputFolder);
        }

        /// <summary>The images of the input folder inserted as pages into oldPdf after page startPage.</summary>
        public static void Append_page(string oldPdf, string inputFolder, string outputFolder, int startPage)
        {
            PDFLibrary pdf = new PDFLibrary(PDFLicence);
            pdf.LoadFromFile(oldPdf, "");
            int first = pdf.SelectedDocument();
            int second = pdf.NewDocument();
            AddImagePages(pdf, Images(inputFolder));
            Insert(pdf, first, second, startPage, outputFolder);
        }

        /// <summary>oldPdf without page pageNumber: outputFolder\Final&lt;UserId&gt;.pdf.</summary>
        public static void Delete_page(string oldPdf, string inputFolder, string outputFolder, int pageNumber)
        {
            PDFLibrary pdf = new PDFLibrary(PDFLicence);
            pdf.LoadFromFile(oldPdf, "");
            pdf.DeletePages(pageNumber, 1);
            string output = FinalPdf(outputFolder);
            pdf.SaveToFile(output + ".tmp");
            if (File.Exists(output))
                File.Delete(output);
            File.Move(output + ".tmp", output);
        }

        #endregion

        #region Scanning

        /// <summary>
        /// Scans from the selected TWAIN source into the folder (one image per page). False when no
        /// source is selected or nothing was scanned.
        /// </summary>
        public static bool Scannig(string scanFolder)
        {
            try
            {
                if (dynamicDotNetTwain == null || dynamicDotNetTwain.SourceCount == 0)
                {
                    ArchiveMessageBox.Show("لا يوجد ماسح ضوئي متصل");
                    return false;
                }
                Directory.CreateDirectory(scanFolder);
                if (!dynamicDotNetTwain.SelectSourceByIndex(scannerSourceIndex) || !dynamicDotNetTwain.OpenSource())
                    return false;
                bool acquired = dynamicDotNetTwain.AcquireImage();
                dynamicDotNetTwain.CloseSource();
                return acquired && Directory.GetFiles(scanFolder).Length > 0;
            }
            catch (Exception e)
            {
                AddExtolog(e);
                return false;
            }
        }

        #endregion

        #region Controls

        public static void SetRadListItemsAlignment(RadDropDownList list)
        {
            list.RightToLeft = SelectedLang == Arabic ? RightToLeft.Yes : RightToLeft.No;
        }

        private static readonly Color HoverColor = Color.FromArgb(220, 232, 246);

        /// <summary>Highlights a tool bar item under the mouse.</summary>
        public static void Bar_MouseEnter(object sender)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
                item.BackColor = HoverColor;
            Control control = sender as Control;
            if (control != null)
                control.BackColor = HoverColor;
        }

        public static void Bar_MouseLeave(object sender)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
                item.BackColor = Color.Transparent;
            Control control = sender as Control;
            if (control != null)
                control.BackColor = SystemColors.Control;
        }

        public static void Viewer_btn_MouseEnter(object sender)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null && item.Enabled)
                item.BackColor = HoverColor;
        }

        public static void Viewer_btn_MouseLeave(object sender)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
                item.BackColor = Color.Transparent;
        }

        /// <summary>Shows a viewer button as disabled.</summary>
        public static void ViewerButtons_Disabled(object sender)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
            {
                item.Enabled = false;
                item.BackColor = Color.Transparent;
            }
        }

        #endregion
    }
}
