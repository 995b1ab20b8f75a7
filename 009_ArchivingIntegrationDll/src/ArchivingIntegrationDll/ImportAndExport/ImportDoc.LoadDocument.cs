/*
 * Loads an existing archived document into the form. GetFilePro reads the document row, fills the
 * name, folder, class, description, entry user, date and type boxes, and writes the stored content
 * into a per-user temp folder, then opens it in the PDF viewer or the media player. When
 * Util.StorageMethod is "DataBase" the content comes from byte columns of the row; otherwise it
 * comes from SmartStorage\Docs under the location held in setting 4, read directly or fetched
 * through WSAccessores, then decrypted and, for non-media files, unzipped. CreatViewFolder sets
 * ProcessFolder and AVDFile and resets OldPDFPath to the view folder, and the loaders then append
 * a file name to it. GetFileFields and AddFeildToGrid fill parallel lists indexed by field
 * position and show them in a grid, while GetFileKeyWords fills the keyword grid.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using ArchivingIntegrationDll.clacess_filesysem;
using BusinessLayer;
using System.IO.Compression;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {
        /// <summary>
        /// Fills the header boxes from the row returned for FileID, then picks how to show the
        /// content. If the raw DocType string is in this.Files, the document is a File and its PDF
        /// rendition goes to debenuPDFViewer. Otherwise it is Custom, Audio or Video, and its
        /// original bytes are written to disk, with media sent to the player. The method always
        /// ends by measuring OldPDFPath. If the document lookup returns no row, only DocID (and, in
        /// mood 4, the email setup) is done before that measurement.
        /// </summary>
        private void GetFilePro(int FileID)
        {
            // DocID is set before anything else so that the email row and the pending checks
            // further down use the current document.
            DocID = FileID;
            // Only mood 4 shows the email buttons and prepares the attachment table, so that the
            // main file row can be added to Dt_EmailPrepare further down.
            if (mood == 4)
            {
                tsmi_email.Visible = Util.ShowSendEmailButton;
                tsmi_EmailSettings.Visible = Util.ShowSendEmailButton;
                PrepareEmailAtt();
            }

            // The row is kept in the dt field; every later step in this method reads row 0 of it.
            dt = BusinessLayer.Files.GetData(_con, BusinessLayer.Files.StoreProcedures._SP_Document_Get_DocByID, Util.Debug, null, Util.UserId, FileID);
            if (dt.Rows.Count > 0)
            {
                txt_docName.Text = dt.Rows[0]["FileName"].ToString();
                EditedFileName = txt_docName.Text;
                // FileExt is an id into the extensions table. A value of 0 or less skips the
                // lookup and leaves extension with whatever it held before.
                var extentionID = Convert.ToInt32(dt.Rows[0]["FileExt"]);
                if (extentionID > 0)
                {
                    var ExtentoinsTable = FilesExtentions.GetData(_con, FilesExtentions.StoreProcedures._SP_Extintions_Get_ExtByID, Util.Debug, null, Util.UserId, extentionID);
                    // This assumes the extension id has a row. BeforeConvertingExtension keeps the
                    // stored extension so that the media branches can return to it after extension
                    // has been switched to ".mp4".
                    extension = ExtentoinsTable.Rows[0]["Extention"].ToString();
                    BeforeConvertingExtension = extension;
                    if (mood == 3)
                    {
                        tempExtension = extension;
                    }
                }
                // Every mode except 3 runs CheckOriginalAndPDF and lets Util.ShowSaveAsButton
                // decide the save-as item.
                if (mood != 3)
                {
                    CheckOriginalAndPDF();
                    tsmi_SaveAS.Visible = Util.ShowSaveAsButton;
                }
                if (mood == 4)
                {
                    // The attachment's display name is the edited name plus the extension, so
                    // "Report" with ".pdf" gives "Report.pdf", and DocID is the id column.
                    Dt_EmailPrepare.Rows.Add(new object[] { EditedFileName + extension, "ملف رئيسي", DocID });
                }
                // The folder name is filled only when the folder lookup finds a row; otherwise the
                // box keeps its earlier text.
                FolderID = Convert.ToInt32(dt.Rows[0]["ParentFolderID"]);
                var ParentTable = Folders.GetData(_con, Folders.StoreProcedures._SP_Institution_Folders_GetById, Util.Debug, null, Util.UserId, FolderID);
                if (ParentTable.Rows.Count > 0)
                {
                    txt_folderName.Text = ParentTable.Rows[0]["FolderName"].ToString();
                }
                int Classid = Convert.ToInt32(dt.Rows[0]["ClassID"]);
                // classId is the value GetFileFields later uses to load this class's field
                // definitions.
                classId = Classid;
                var Classtable = BusinessLayer.Classes.GetData(_con, BusinessLayer.Classes.StoreProcedures._SP_Class_GetClassByID, Util.Debug, null, Util.UserId, Classid);
                if (Classtable.Rows.Count > 0)
                {
                    ClassName = Classtable.Rows[0]["ClassName"].ToString();
                    tbx_className.Text = ClassName;
                }
                rtbx_docDesc.Text = dt.Rows[0]["Description"].ToString();

                // EntryUserID is parsed from its text, so the column must hold a number. The user
                // name is "FirstName LastName" joined with one space.
                int userid = int.Parse(dt.Rows[0]["EntryUserID"].ToString());
                var UserNameTable = BusinessLayer.Users.GetData(_con, BusinessLayer.Users.StoreProcedures._SP_Archiving_GetUserNameByID, Util.Debug, null, Util.UserId, userid);
                if (UserNameTable.Rows.Count > 0)
                {
                    tbx_UserName.Text = UserNameTable.Rows[0]["FirstName"].ToString() + " " + UserNameTable.Rows[0]["LastName"].ToString();
                }
                // Date and time are shown in two boxes, using the short formats of the current
                // culture.
                var EntryDate = Convert.ToDateTime(dt.Rows[0]["EntryDate"].ToString());
                tbx_EntryDate.Text = EntryDate.ToShortDateString();
                tbx_EntryTime.Text = EntryDate.ToShortTimeString();
                var type = dt.Rows[0]["DocType"].ToString();
                // DocTypeText must contain the raw DocType key; the same string must also be a
                // FileAttType name, or Enum.Parse below throws.
                tbx_DocType.Text = DocTypeText[type].ToString();
                if (this.Files.Contains(type))
                {
                    DocType = DocTypes.File;
                }
                else
                {
                    DocType = DocTypes.Custom;
                }
                FileType = (FileAttType)Enum.Parse(typeof(FileAttType), type);
                // File documents always offer Save PDF; Save Original is added only when FileType
                // is Office.
                if (DocType == DocTypes.File)
                {
                    tsmi_SavePDF.Visible = true;
                    if (FileType.ToString().Equals("Office"))
                    {
                        tsmi_SaveOriginal.Visible = true;
                    }
                    toolWindow1.Show();
                    toolTabStrip1.Show();
                    // The tab strip is sized to the tool window's width and the dock's full
                    // height, which is the split the viewer uses for File documents.
                    toolTabStrip3.SizeInfo.AbsoluteSize = new Size(toolWindow1.Width, radDock1.Height);
                    // In database storage, the PDFVersion column holds the PDF bytes. If it is
                    // DBNull, counter becomes 1 and nothing is written, so the viewer opens
                    // whatever OldPDFPath held.
                    if (Util.StorageMethod.Equals("DataBase"))
                    {
                        object PDFVeresion = dt.Rows[0]["PDFVersion"];
                        if (!PDFVeresion.Equals(DBNull.Value))
                        {
                            CreatViewFolder();
                            try
                            {
                                original.Add(dt.Rows[0]["OriginalVersion"]);
                                // CreatViewFolder has just reset OldPDFPath to the view folder, so
                                // for user 17 this gives "<view folder>//17.pdf". The raw bytes
                                // are also kept in original and pdfFile, and savepdf reads
                                // pdfFile[0].
                                this.OldPDFPath = OldPDFPath + "//" + Util.UserId + ".pdf";
                                pdfFile.Add(PDFVeresion);
                                File.WriteAllBytes(OldPDFPath, (byte[])PDFVeresion);
                                this.FinalPDFName = OldPDFPath;
                                PDFPathForCopy = FinalPDFName;
                            }
                            catch (Exception)
                            {
                            }
                            // When Append_Flag is 1, the old PDF is also copied into the AVDFile
                            // folder through savepdf.
                            if (Append_Flag == 1)
                            {
                                savepdf(AVDFile);
                            }
                        }
                        else
                        {
                            counter = 1;
                        }
                    }
                    else
                    {
                        CreatViewFolder();
                        WSAccessores web = new WSAccessores();
                        var Zip = new CompressionDecompression();
                        var Dycription = new EncryptionDycription();
                        // Setting 4's Value is the storage root. path4 points to the encrypted PDF
                        // rendition at <root>\SmartStorage\Docs\<FileID>.pdf.
                        var SettingTable = AppSettings.GetData(_con, AppSettings.StoreProcedures._SP_ArchivingSetting_GetSetting, Util.Debug, null, Util.UserId, 4);
                        if (SettingTable.Rows.Count > 0)
                        {
                            var smartStorageLocation = SettingTable.Rows[0]["Value"].ToString();
                            var path2 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + ".avd.gz");
                            var path4 =
                               Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + ".pdf");
                            // The target name again ends in the user id, and PDFPathForCopy takes
                            // it before any decryption changes OldPDFPath.
                            this.OldPDFPath = OldPDFPath + "\\" + Util.UserId + ".pdf";
                            PDFPathForCopy = OldPDFPath;
                            // Shared folder: path4 is decrypted straight into the temp path, and
                            // OldPDFPath takes the path Dycription returns. On an error the
                            // exception text is shown and OldPDFPath keeps the target path.
                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                            {
                                try
                                {
                                    this.OldPDFPath = Dycription.Dycription(path4, OldPDFPath);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.ToString());
                                }
                            }
                            else if (Util.StorageMethod.Equals("File System-Web Service"))
                            {
                                try
                                {
                                    // Web service: web.Get first downloads path4 to OldPDFPath,
                                    // then that file is decrypted into ProcessFolder\<user>.pdf,
                                    // which becomes OldPDFPath.
                                    this.OldPDFPath = Dycription.Dycription(web.Get(path4, OldPDFPath), ProcessFolder + "\\" + Util.UserId + ".pdf");
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message + "* \n " + ex.StackTrace);
                                }
                            }
                        }
                        else
                        {
                            // Without setting 4 no path can be built, so counter becomes 1 and
                            // OldPDFPath stays at the target name, which was never written.
                            counter = 1;
                        }
                    }
                    // Every File document reaches this point, whatever the storage branch did.
                    // TempMainFileName, FinalPDFName and PDFPathForCopy all end up pointing at the
                    // file shown.
                    debenuPDFViewer.OpenFile(OldPDFPath);
                    this.TempMainFileName = OldPDFPath;
                    this.FinalPDFName = OldPDFPath;
                    this.PDFPathForCopy = FinalPDFName;
                    this.UpdateControls();
                }
                else if (DocType == DocTypes.Custom)
                {
                    // For Custom, Audio and Video, Save PDF is hidden at first; the media branches
                    // below make it visible again.
                    tsmi_SavePDF.Visible = false;
                    tsmi_SaveOriginal.Visible = true;
                    // Only plain Custom documents hide the tool window and give the tab strip the
                    // dock's full width. They offer save-as only in modes 4 and 2.
                    if (type == FileAttType.Custom.ToString())
                    {
                        toolWindow1.Hide();
                        toolTabStrip3.SizeInfo.AbsoluteSize = new Size(radDock1.Width, radDock1.Height);
                        FileType = FileAttType.Custom;
                        if (mood == 4 || mood == 2)
                        {
                            tsmi_SaveAS.Visible = Util.ShowSaveAsButton;
                        }
                    }
                    else if (type == FileAttType.Audio.ToString())
                    {
                        FileType = FileAttType.Audio;
                    }
                    else if (type == FileAttType.Video.ToString())
                    {
                        FileType = FileAttType.Video;
                    }
                    // When PlayConvertedMedia returns true, extension becomes ".mp4" and
                    // BeforeConvertingExtension keeps the stored one, so ".avi" is shown as ".mp4"
                    // while ".avi" stays available as a fallback.
                    if (type == FileAttType.Audio.ToString() || type == FileAttType.Video.ToString())
                    {
                        if (PlayConvertedMedia())
                        {
                            BeforeConvertingExtension = extension;
                            extension = ".mp4";
                        }
                    }
                    // A pending file skips the content load below. That happens when
                    // ConvertVideoOnlyNWFlag is false, or when it is true but
                    // CheckIfwebSupportExtension rejects the stored extension. GetHistoryDoc is
                    // tried first, and only when it returns false is the message shown and the
                    // player reset with an empty FinalMediaName.
                    if (Util.CheckIfFileIsPending(DocID, _con, null) && !ConvertVideoOnlyNWFlag(null))
                    {
                        if (!GetHistoryDoc(DocID, type))
                        {
                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                            FinalMediaName = "";
                            updateMediaPlayer();
                        }
                    }
                    else if (Util.CheckIfFileIsPending(DocID, _con, null) && ConvertVideoOnlyNWFlag(null) && !CheckIfwebSupportExtension(BeforeConvertingExtension))
                    {
                        if (!GetHistoryDoc(DocID, type))
                        {
                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                            FinalMediaName = "";
                            updateMediaPlayer();
                        }
                    }
                    else
                    {
                        // Database storage: the bytes come from OriginalVersion or PDFVersion,
                        // depending on the document type and on whether converted media is
                        // preferred.
                        if (Util.StorageMethod.Equals("DataBase"))
                        {
                            object OriginalVeresion = null;
                            if (type == FileAttType.Audio.ToString() || type == FileAttType.Video.ToString())
                            {
                                tsmi_SavePDF.Visible = true;
                                // Without converted playback, OriginalVersion is tried first and
                                // PDFVersion second, with the extension switched to ".mp4". With
                                // converted playback the order is reversed, and falling back to
                                // OriginalVersion restores the stored extension. If both are
                                // DBNull, the message is shown and nothing is written.
                                if (!PlayConvertedMedia())
                                {
                                    OriginalVeresion = dt.Rows[0]["OriginalVersion"];
                                    if (OriginalVeresion.Equals(DBNull.Value))
                                    {
                                        OriginalVeresion = dt.Rows[0]["PDFVersion"];
                                        extension = ".mp4";
                                        if (OriginalVeresion.Equals(DBNull.Value))
                                        {
                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                        }
                                    }
                                }
                                else
                                {
                                    OriginalVeresion = dt.Rows[0]["PDFVersion"];
                                    extension = ".mp4";
                                    if (OriginalVeresion.Equals(DBNull.Value))
                                    {
                                        OriginalVeresion = dt.Rows[0]["OriginalVersion"];
                                        extension = BeforeConvertingExtension;
                                        if (OriginalVeresion.Equals(DBNull.Value))
                                        {
                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Non-media custom documents only ever use OriginalVersion.
                                OriginalVeresion = dt.Rows[0]["OriginalVersion"];
                            }

                            if (!OriginalVeresion.Equals(DBNull.Value))
                            {
                                CreatViewFolder();
                                try
                                {
                                    // The temp name is the user id plus the chosen extension, for
                                    // example "<view folder>//17.mp4". original always receives
                                    // OriginalVersion, even when the bytes written came from
                                    // PDFVersion.
                                    this.OldPDFPath = OldPDFPath + "//" + Util.UserId + extension;
                                    original.Add(dt.Rows[0]["OriginalVersion"]);
                                    File.WriteAllBytes(OldPDFPath, (byte[])OriginalVeresion);
                                    if (type == FileAttType.Audio.ToString() || type == FileAttType.Video.ToString())
                                    {
                                        FinalMediaName = OldPDFPath;
                                        updateMediaPlayer();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        else
                        {
                            // File-system storage for Custom and media documents. By default path3
                            // is the compressed, encrypted original at
                            // <root>\SmartStorage\Docs\<FileID><extension>.gz.
                            CreatViewFolder();
                            var web = new WSAccessores();
                            var Zip = new CompressionDecompression();
                            var Dycription = new EncryptionDycription();
                            var SettingTable = AppSettings.GetData(_con, AppSettings.StoreProcedures._SP_ArchivingSetting_GetSetting, Util.Debug, null, Util.UserId, 4);
                            if (SettingTable.Rows.Count > 0)
                            {
                                var smartStorageLocation = SettingTable.Rows[0]["Value"].ToString();
                                var path3 =
                                Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + extension + ".gz");
                                var path4 =
                                Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + ".pdf");
                                // The temp name uses the current extension, which is already
                                // ".mp4" when converted playback was chosen above.
                                this.OldPDFPath = OldPDFPath + "\\" + Util.UserId + extension;

                                if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                {
                                    try
                                    {
                                        // Shared-folder media files are not zipped. Without
                                        // converted playback the search order is <FileID><stored
                                        // ext>, then <FileID>_.mp4, then <FileID>.mp4. With
                                        // converted playback it is _.mp4, .mp4, then the stored
                                        // extension. The first file that exists is used; if none
                                        // exists, Reslult is false, the message is shown and the
                                        // player is not updated.
                                        if (type == FileAttType.Audio.ToString() || type == FileAttType.Video.ToString())
                                        {
                                            tsmi_SavePDF.Visible = true;
                                            bool Reslult = true;
                                            // extension is reset to the stored one so that the
                                            // search starts from the original file name.
                                            extension = BeforeConvertingExtension;
                                            path3 =
                                               Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + extension);
                                            if (!PlayConvertedMedia())
                                            {
                                                if (File.Exists(path3))
                                                {
                                                    Reslult = true;
                                                }
                                                else
                                                {
                                                    // Replace swaps the extension text anywhere in the
                                                    // temp path, so "...\17.avi" becomes "...\17.mp4",
                                                    // keeping the written file's name in line with the
                                                    // file found.
                                                    OldPDFPath = OldPDFPath.Replace(extension, ".mp4");
                                                    extension = ".mp4";
                                                    path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + "_.mp4");
                                                    if (File.Exists(path3))
                                                    {
                                                        Reslult = true;
                                                    }
                                                    else
                                                    {
                                                        path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + ".mp4");
                                                        if (File.Exists(path3))
                                                        {
                                                            Reslult = true;
                                                        }
                                                        else
                                                        {
                                                            Reslult = false;
                                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        }
                                                    }

                                                }
                                            }
                                            else
                                            {
                                                // The same swap is done before the converted-first
                                                // search, so the temp file is named ".mp4" while
                                                // converted versions are tried.
                                                OldPDFPath = OldPDFPath.Replace(extension, ".mp4");
                                                extension = ".mp4";
                                                path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + "_.mp4");
                                                if (File.Exists(path3))
                                                {
                                                    Reslult = true;
                                                }
                                                else
                                                {
                                                    path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + ".mp4");
                                                    if (File.Exists(path3))
                                                    {
                                                        Reslult = true;
                                                    }
                                                    else
                                                    {
                                                        // No converted file exists, so the temp path and the
                                                        // extension go back to the stored extension before
                                                        // the original is tried.
                                                        OldPDFPath = OldPDFPath.Replace(".mp4", BeforeConvertingExtension);
                                                        extension = BeforeConvertingExtension;
                                                        path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + BeforeConvertingExtension);
                                                        if (File.Exists(path3))
                                                        {
                                                            Reslult = true;
                                                        }
                                                        else
                                                        {
                                                            Reslult = false;
                                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        }
                                                    }
                                                }
                                            }
                                            // Only a file that was found is decrypted, straight
                                            // from path3 into the temp path, and then handed to
                                            // the player through FinalMediaName.
                                            if (Reslult == true)
                                            {
                                                this.OldPDFPath = Dycription.Dycription(path3, OldPDFPath);
                                                FinalMediaName = this.OldPDFPath;
                                                updateMediaPlayer();
                                            }
                                        }
                                        else
                                        {
                                            // Non-media files are first extracted from the .gz
                                            // into ProcessFolder as Ext_<user>_<FileID><ext> and
                                            // then decrypted into OldPDFPath. For user 17, file 42
                                            // and ".docx" the intermediate file is
                                            // "Ext_17_42.docx".
                                            this.OldPDFPath = Dycription.Dycription(
                                              Zip.Extract(path3,
                                                  Path.Combine(ProcessFolder,
                                                      "Ext_" + Util.UserId.ToString() + "_" + FileID + extension)),
                                              OldPDFPath);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.ToString());
                                    }
                                }
                                else if (Util.StorageMethod.Equals("File System-Web Service"))
                                {
                                    try
                                    {
                                        bool Reslult = true;
                                        // extension is reset here before the type check, so the
                                        // non-media branch below also uses the stored extension
                                        // for its extracted file name.
                                        extension = BeforeConvertingExtension;
                                        if (type == FileAttType.Audio.ToString() || type == FileAttType.Video.ToString())
                                        {
                                            tsmi_SavePDF.Visible = true;
                                            path3 =
                                               Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + extension);
                                            // Without converted playback the web search order is
                                            // <FileID><stored ext>, then <FileID>.mp4, then
                                            // <FileID>_.mp4. With converted playback it is _.mp4,
                                            // .mp4, then the stored extension. Each check is one
                                            // web.IfExist call.
                                            if (!PlayConvertedMedia())
                                            {
                                                if (web.IfExist(path3))
                                                {
                                                    Reslult = true;
                                                }
                                                else
                                                {
                                                    Reslult = false;
                                                    path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + ".mp4");
                                                    OldPDFPath = OldPDFPath.Replace(extension, ".mp4");
                                                    extension = ".mp4";
                                                    if (web.IfExist(path3))
                                                    {
                                                        Reslult = true;
                                                    }
                                                    else
                                                    {
                                                        path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + "_.mp4");
                                                        if (web.IfExist(path3))
                                                        {
                                                            Reslult = true;
                                                        }
                                                        else
                                                        {
                                                            Reslult = false;
                                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + "_.mp4");
                                                OldPDFPath = OldPDFPath.Replace(extension, ".mp4");
                                                if (web.IfExist(path3))
                                                {
                                                    Reslult = true;
                                                }
                                                else
                                                {
                                                    path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + ".mp4");
                                                    if (web.IfExist(path3))
                                                    {
                                                        Reslult = true;
                                                    }
                                                    else
                                                    {
                                                        OldPDFPath = OldPDFPath.Replace(".mp4", BeforeConvertingExtension);
                                                        extension = BeforeConvertingExtension;
                                                        path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", FileID + BeforeConvertingExtension);
                                                        if (web.IfExist(path3))
                                                        {
                                                            Reslult = true;
                                                        }
                                                        else
                                                        {
                                                            Reslult = false;
                                                            ArchiveMessageBox.Show("الملف قيد المعالجة");
                                                        }
                                                    }
                                                }
                                            }
                                            if (Reslult == true)
                                            {
                                                // The file found is downloaded to OldPDFPath and
                                                // decrypted into ProcessFolder\<user><extension>.
                                                // OldPDFPath is then set to that path directly,
                                                // whatever value Dycription returned.
                                                this.OldPDFPath = Dycription.Dycription(web.Get(path3, OldPDFPath), ProcessFolder + "\\" + Util.UserId + extension);
                                                this.OldPDFPath = ProcessFolder + "\\" + Util.UserId + extension;
                                                FinalMediaName = OldPDFPath;
                                                updateMediaPlayer();
                                            }
                                        }
                                        else
                                        {
                                            // Non-media files are downloaded, extracted into
                                            // ProcessFolder\<user><ext>, and then decrypted into
                                            // OldPDFPath, so two intermediate copies exist on
                                            // disk.
                                            this.OldPDFPath = Dycription.Dycription(
                                             Zip.Extract(web.Get(path3,
                                                            OldPDFPath),
                                                 ProcessFolder + "\\" + Util.UserId + extension),
                                             OldPDFPath);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message + "* \n " + ex.StackTrace);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            // The size is read from wherever OldPDFPath ended up, including the view folder itself
            // when no branch wrote a file.
            GetFileSize(OldPDFPath);
        }

        /// <summary>
        /// Appends one field's definition to the parallel lists. A FieldMaxSize of "-1" is stored
        /// as int.MaxValue's text, "2147483647", so that -1 acts as no limit. When DefaultClassName
        /// is true, this field becomes the naming field and its id is kept in defaultnamingfield.
        /// </summary>
        private void GetFieldPro(int Field_ID)
        {
            var FieldTable = ClassFields.GetData(_con, ClassFields.StoreProcedures._SP_ClassField_FieldByID, Util.Debug, null, Util.UserId, Field_ID);
            if (FieldTable.Rows.Count > 0)
            {
                FieldName.Add(FieldTable.Rows[0]["FieldName"].ToString());
                ValueType.Add(FieldTable.Rows[0]["ValueType"].ToString());
                FieldType.Add(FieldTable.Rows[0]["FieldType"].ToString());
                Required.Add(FieldTable.Rows[0]["Required"].ToString());
                FieldMaxSize.Add(FieldTable.Rows[0]["FieldMaxSize"].ToString() == "-1" ? int.MaxValue.ToString() : FieldTable.Rows[0]["FieldMaxSize"].ToString());
                FieldStatus.Add(FieldTable.Rows[0]["FieldStatus"].ToString());
                HighligtedFlag.Add(FieldTable.Rows[0]["HighligtedFlag"].ToString());
                if (Convert.ToBoolean(FieldTable.Rows[0]["DefaultClassName"]))
                {
                    defaultfieldname = FieldTable.Rows[0]["FieldName"].ToString();
                    fieldName = defaultfieldname;
                    defaultnamingfield = Field_ID;
                }
            }
        }

        /// <summary>
        /// Loads the class's active field definitions, then the file's stored values, keyed by list
        /// position. Only IsNewField, IsNewVersionField and FieldsValues are cleared here; FieldID,
        /// FieldName and the other lists are appended to, so positions line up only when those
        /// lists start out empty.
        /// </summary>
        private void GetFileFields(int FileID)
        {
            IsNewField.Clear();
            IsNewVersionField.Clear();
            FieldsValues.Clear();
            var FieldsTable = ClassFields.GetData(_con, ClassFields.StoreProcedures._SP_ClassField_Class, Util.Debug, null, Util.UserId, classId);
            for (int i = 0; i < FieldsTable.Rows.Count; i++)
            {
                // FieldStatus must parse as a boolean, and inactive fields are left out of every
                // list.
                if (Convert.ToBoolean(FieldsTable.Rows[i]["FieldStatus"].ToString()))
                {
                    FieldID.Add(FieldsTable.Rows[i]["FieldID"].ToString());
                    IsNewField.Add(false);
                    // IsNewVersionField is keyed by the field id text, so a repeated FieldID in
                    // the result would make Add throw.
                    IsNewVersionField.Add(FieldsTable.Rows[i]["FieldID"].ToString(), false);
                    FieldName.Add(FieldsTable.Rows[i]["FieldName"].ToString());
                    ValueType.Add(FieldsTable.Rows[i]["ValueType"].ToString());
                    FieldType.Add(FieldsTable.Rows[i]["FieldType"].ToString());
                    Required.Add(FieldsTable.Rows[i]["Required"].ToString());
                    FieldMaxSize.Add(FieldsTable.Rows[i]["FieldMaxSize"].ToString() == "-1" ? int.MaxValue.ToString() : FieldsTable.Rows[i]["FieldMaxSize"].ToString());
                    FieldStatus.Add(FieldsTable.Rows[i]["FieldStatus"].ToString());
                    HighligtedFlag.Add(FieldsTable.Rows[i]["HighligtedFlag"].ToString());
                    // ToString on a DBNull cell returns an empty string, so a missing DeafultLang
                    // is stored as "".
                    FieldLang.Add(FieldsTable.Rows[i]["DeafultLang"].ToString() == null ? "" : FieldsTable.Rows[i]["DeafultLang"].ToString());
                    if (Convert.ToBoolean(FieldsTable.Rows[i]["DefaultClassName"]))
                    {
                        defaultfieldname = FieldsTable.Rows[i]["FieldName"].ToString();
                        fieldName = defaultfieldname;
                        defaultnamingfield = Convert.ToInt32(FieldsTable.Rows[i]["FieldID"].ToString());
                    }
                    // Automatic fields are recognised by either of two fixed ValueType labels. In
                    // mood 2 they make Cbx_EditAutofield visible. A new Hashtable maps each
                    // sub-field id to its order index and is stored under the field name only when
                    // sub-items exist; a repeated field name would make that Add throw.
                    if (FieldsTable.Rows[i]["ValueType"].ToString().Equals("حقل اوتوماتيكي") || FieldsTable.Rows[i]["ValueType"].ToString().Equals("Automatic Field"))
                    {
                        if (mood == 2)
                        {
                            Cbx_EditAutofield.Visible = true;
                        }
                        SubIDAndOrder = new Hashtable();
                        var id = Convert.ToInt32(FieldsTable.Rows[i]["FieldID"].ToString());
                        var AutomaticSubFieldsTable = AutomaticFields.GetData(_con, AutomaticFields.StoreProcedures._SP_AutomaticFields_GetSubItems, Util.Debug, null, Util.UserId, id);
                        if (AutomaticSubFieldsTable.Rows.Count > 0)
                        {
                            foreach (DataRow row in AutomaticSubFieldsTable.Rows)
                            {
                                SubIDAndOrder.Add(Convert.ToInt32(row["SubFieldsIDs"].ToString()), Convert.ToInt32(row["OrderIndex"].ToString()));
                            }
                            AutoFieldNameAndSubIDs.Add(FieldsTable.Rows[i]["FieldName"].ToString(), SubIDAndOrder);
                        }
                    }
                }
            }
            // if values
            GetFileClassNaming(classId);
            // The file's stored values arrive as pairs of field id and value id, and each value's
            // text is fetched with its own lookup.
            var FileValuesTable = DocumentFieldsValues.GetData(_con, DocumentFieldsValues.StoreProcedures._SP_Document_Field_Values_GetValuesIDsForFile, Util.Debug, null, Util.UserId, FileID);
            if (FileValuesTable.Rows.Count > 0)
            {
                for (int i = 0; i < FileValuesTable.Rows.Count; i++)
                {
                    var fieldId = Convert.ToInt32(FileValuesTable.Rows[i]["FieldID"]);
                    // The value is placed at the field's position in FieldID. With FieldID
                    // ["5","9"], a value for field 9 goes to FieldsValues[1]. Values for inactive
                    // or unknown fields are skipped.
                    var fieldPos = FieldID.IndexOf(fieldId.ToString());
                    if (fieldPos < 0)
                    {
                        continue;
                    }
                    var ValueId = Convert.ToInt32(FileValuesTable.Rows[i]["ValueID"]);
                    var UniqueValueTable = FieldsUniqueValues.GetData(_con, FieldsUniqueValues.StoreProcedures._SP_FieldsValues_GetByID, Util.Debug, null, Util.UserId, ValueId);
                    // Each value is stored under the list position of its field id and paired with
                    // that field's name. The lookup also assumes each ValueID has a row.
                    FieldsValues.Add(fieldPos, UniqueValueTable.Rows[0]["Value"].ToString());
                    CheckIfFieldisUsedInNaming(FieldName[fieldPos].ToString(), UniqueValueTable.Rows[0]["Value"].ToString());
                }
                // The grid is rebuilt only when the file has at least one stored value; otherwise
                // it keeps its earlier rows.
                AddFeildToGrid();
            }

        }

        /// <summary>
        /// Adds one grid row per active field, in FieldID order, showing the stored value or an
        /// empty cell. FiledsOldValues records the shown values in the same row order, and fields
        /// with no value are marked in IsNewField. fieldIndex is the grid row of the naming field,
        /// so if that is the third active field, j is 3 and fieldIndex is 2.
        /// </summary>
        private void AddFeildToGrid()
        {
            int j = 0;
            FiledsOldValues.Clear();
            rgv_addField.Rows.Clear();
            for (int i = 0; i < FieldID.Count; i++)
            {
                if (Convert.ToBoolean(FieldStatus[i].ToString()))
                {
                    j++;
                    if (FieldsValues.Contains(i))
                    {
                        rgv_addField.Rows.Add(new object[] { j.ToString(), FieldName[i].ToString(), FieldsValues[i].ToString() });

                        FiledsOldValues.Add(FieldsValues[i].ToString());
                    }
                    else
                    {
                        rgv_addField.Rows.Add(new object[] { j.ToString(), FieldName[i].ToString(), "" });
                        FiledsOldValues.Add("");
                        IsNewField[i] = true;
                    }
                    if (fieldName.Equals(FieldName[i].ToString()))
                    {
                        fieldIndex = j - 1;
                    }
                    // AddedFieldID is appended to without being cleared here, so it grows on every
                    // call.
                    AddedFieldID.Add(FieldID[i]);
                }
            }
            // The Number cells are rewritten 1..n over the grid's current rows.
            int ss = 1;
            foreach (GridViewRowInfo ee in rgv_addField.Rows)
            {
                ee.Cells["Number"].Value = ss.ToString();
                ss++;
            }
            // When any field id has been recorded, the first row is selected, made current and
            // scrolled into view.
            if (AddedFieldID.Count > 0)
            {
                // set the focus on the grid view
                rgv_addField.Focus();
                // select the first row
                rgv_addField.Rows[0].IsSelected = true;
                // make sure that the row is visible
                rgv_addField.Rows[0].IsCurrent = true;
                rgv_addField.Rows[0].EnsureVisible();
            }

            // Required is looked up by grid row index, which matches list positions as long as
            // every listed field is active. Required rows get a star label on their Field cell.
            foreach (GridViewDataRowInfo RowInfo in rgv_addField.Rows)
            {
                RowInfo.MinHeight = 20;
                if (Boolean.Parse(Required[RowInfo.Index].ToString()))
                {
                    AddStaredLabel(RowInfo.Cells["Field"]);
                }
            }
        }

        /// <summary>
        /// Fills the keyword grid from the file's keyword ids, with one lookup per id. The Number
        /// column uses the source index plus one, so a skipped keyword leaves a gap such as 1, 3.
        /// Every keyword shown is also added to Keywords.
        /// </summary>
        private void GetFileKeyWords(int FileID)
        {
            var FileKeywordsTable = KeywordFile.GetData(_con, KeywordFile.StoreProcedures._SP_Keyword_Files_Get_All_Keywords_For_File, Util.Debug, null, Util.UserId, FileID);
            if (FileKeywordsTable.Rows.Count > 0)
            {
                // The delete icon is loaded once from a path relative to the working directory and
                // assigned to each built row.
                var image = Image.FromFile("Integration\\Icons\\toolbox\\selected\\delete.png");
                for (int i = 0; i < FileKeywordsTable.Rows.Count; i++)
                {
                    var dygv1 = new GridViewRowInfo(radGridView1.MasterView);
                    dygv1.Cells["Number"].Value = i + 1;
                    dygv1.Cells["RecycleBin"].Value = image;
                    var KeywordID = Convert.ToInt32(FileKeywordsTable.Rows[i]["KeywordID"]);
                    var KeywordTable = BusinessLayer.Keywords.GetData(_con, BusinessLayer.Keywords.StoreProcedures._SP_keword_GetByID, Util.Debug, null, Util.UserId, KeywordID);
                    if (KeywordTable.Rows.Count > 0)
                    {
                        dygv1.Cells["KeyWord"].Value = KeywordTable.Rows[0]["KeyWord"].ToString();
                    }
                    // The row that is added comes from the values array, not from dygv1. A keyword
                    // whose lookup found no row is skipped.
                    if (KeywordTable.Rows.Count == 0)
                    {
                        continue;
                    }
                    radGridView1.Rows.Add(new object[] { i + 1, "", KeywordTable.Rows[0]["KeyWord"].ToString(), KeywordID });
                    Keywords.Add(KeywordTable.Rows[0]["KeyWord"].ToString());
                }
            }
        }

        /// <summary>
        /// Writes the document's previous PDF as "1&lt;name&gt;-old.pdf" into directory, where
        /// &lt;name&gt; is EditedFileName with ':', '.', '\', space, '-' and '/' removed, so
        /// "Q1-Report v2" becomes "Q1Reportv2". Nothing happens if the directory does not exist.
        /// Afterwards the viewer reopens OldPDFPath.
        /// </summary>
        private void savepdf(string directory)
        {
            var FileName = "";
            ArrayList FileTextAndName = new ArrayList(EditedFileName.Split(
                new[] { ':', '.', '\\', ' ', '-', '/' }));
            foreach (String s in FileTextAndName)
            {
                FileName += s;
            }
            if (Directory.Exists(directory))
            {
                if (Util.StorageMethod.Equals("DataBase"))
                {
                    // Database storage relies on pdfFile[0], which GetFilePro fills before it
                    // calls this method.
                    File.WriteAllBytes(Path.Combine(directory, "1" + FileName + "-old") + ".pdf", (byte[])pdfFile[0]);
                }
                else
                {
                    var all = new CompressionDecompression();
                    var Dycryption = new EncryptionDycription();
                    var SettingTable = AppSettings.GetData(_con, AppSettings.StoreProcedures._SP_ArchivingSetting_GetSetting, Util.Debug, null, Util.UserId, 4);
                    var web = new WSAccessores();
                    if (SettingTable.Rows.Count > 0)
                    {
                        var smartStorageLocation = SettingTable.Rows[0]["Value"].ToString();
                        // File storage reads the encrypted PDF rendition at
                        // <root>\SmartStorage\Docs\<DocID>.pdf, and only when it exists.
                        var path3 = Path.Combine(smartStorageLocation, "SmartStorage", "Docs", DocID + ".pdf");
                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                        {
                            if (File.Exists(path3))
                            {
                                Dycryption.Dycription(path3, Path.Combine(directory, "1" + FileName + "-old") + ".pdf");
                            }
                        }
                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                        {
                            // The web-service path includes the same storage location that the
                            // shared-folder branch uses.
                            if (web.IfExist(path3))
                            {
                                // The download goes to a temp file in ProcessFolder named
                                // "Temp_file_saveas" plus user id, DocID and the flattened name.
                                // User 17, document 42 and "Report" give
                                // "Temp_file_saveas1742Report". That file is then decrypted into
                                // the target.
                                var FilenameForTemp = "";
                                foreach (var s in FileTextAndName)
                                {
                                    FilenameForTemp += s;
                                }
                                Dycryption.Dycription(web.Get(path3,
                                    ProcessFolder + "\\" + "Temp_file_saveas" + Util.UserId.ToString() + DocID + FilenameForTemp), Path.Combine(directory, "1" + FileName + "-old") + ".pdf");
                            }
                        }
                    }
                }
                debenuPDFViewer.OpenFile(OldPDFPath);
            }
        }

        /// <summary>
        /// Creates the per-session temp folders under MainFolder. The stamp is DateTime.Now's
        /// culture text with ':', '.', '\', space, '-' and '/' dropped, so the names change every
        /// second. Two calls in the same second reuse the same folders, because existing ones are
        /// kept.
        /// </summary>
        private void CreatViewFolder()
        {
            try
            {
                var FileTextAndDate = "";
                ArrayList dateIncaseFolderNotCreated = new ArrayList(
                          DateTime.Now.ToString().Split(new[] { ':', '.', '\\', ' ', '-', '/' }));
                foreach (String s in dateIncaseFolderNotCreated)
                {
                    FileTextAndDate += s;
                }
                var Dir = MainFolder;
                // ProcessFolder is "FileSystemTemp<stamp><user>" for every mode, and it holds
                // downloads and intermediate files.
                ProcessFolder = System.IO.Path.Combine(Dir, "FileSystemTemp" + FileTextAndDate + Util.UserId);
                // AVDFile's prefix follows the mode: 4 View, 2 EditDoc, 3 ChangeDoc, 5
                // ViewHistory. Any other mode keeps the AVDFile set before.
                if (mood == 4)
                {
                    AVDFile = System.IO.Path.Combine(Dir, "View" + FileTextAndDate + Util.UserId);
                }
                else if (mood == 2)
                {
                    AVDFile = System.IO.Path.Combine(Dir, "EditDoc" + FileTextAndDate + Util.UserId);
                }
                else if (mood == 3)
                {
                    AVDFile = System.IO.Path.Combine(Dir, "ChangeDoc" + FileTextAndDate + Util.UserId);
                }
                else if (mood == 5)
                {
                    AVDFile = System.IO.Path.Combine(Dir, "ViewHistory" + FileTextAndDate + Util.UserId);
                }

                if (!Directory.Exists(AVDFile))
                {
                    Directory.CreateDirectory(AVDFile);
                }
                if (!Directory.Exists(ProcessFolder))
                {
                    Directory.CreateDirectory(ProcessFolder);
                }
                CreateAttachFolder();
                // OldPDFPath is reset to the view folder, and callers append "<user><extension>"
                // to it. If an exception occurs first, a message box is shown and OldPDFPath keeps
                // its previous value.
                OldPDFPath = AVDFile;
            }
            catch (Exception)
            {
                ArchiveMessageBox.Show("ليس لديك صلاحية الوصول لمجلد الحفظ المؤقت");
            }
        }
    }
}
