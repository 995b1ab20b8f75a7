/*
 * Exports the stored PDF or MP4 copy of either the open document or the attachment selected in the
 * grid to a folder the user picks. InsertMode 0 takes the document path and any other value takes
 * the attachment path. Each path then branches on Util.StorageMethod. "DataBase" writes the
 * PDFVersion bytes straight from a data row with File.WriteAllBytes. "File System-Shared Folder"
 * checks the share with File.Exists and hands the stored file to SE.Dycription. Any other value
 * checks with Ws.IfExist and passes the value returned by Ws.Get, which receives a temporary name
 * under ProcessFolder, to SE.Dycription.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;

using System.ServiceModel;
using System.ServiceModel.Channels;

using ELNONO_DB_Classes;
using ArchivingIntegrationDll.clacess_filesysem;
using BusinessLayer;
using ArchivingIntegrationDll.Properties;


namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {

        #region Events
         /// <summary>
         /// Menu handler that picks the source by InsertMode and storage method, then runs the
         /// shared save steps: ask for a folder, ask about a name clash, write, and report. Every
         /// failed lookup shows a not-found message built from tsmi_SavePDF.Text and ends the
         /// handler, so no folder dialog appears unless a source was found. A folder dialog the
         /// user cancels ends the handler without any message.
         /// </summary>
         private void tsmi_PDF_Click(object sender, EventArgs e)
        {
            // Target extension for the exported copy. It starts empty and is always set before it
            // is used: from FileType in document mode, or from the attachment's DocType in edit
            // mode.
            string Exe = "";

            // InsertMode 0 exports the document itself, named by txt_docName.Text and looked up by
            // DocID. Any other value exports the attachment in the grid's current row, named by
            // its AttachName.
            if (InsertMode == 0)
            {
                // Audio and Video file types export as .mp4 and every other type as .pdf. The same
                // rule is repeated inside each save block below, and it always gives the same
                // value because FileType is not changed in between.
                if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                    Exe = ".mp4";
                else
                    Exe = ".pdf";

                // In database storage the exported bytes come from the already loaded dt row. No
                // share path, settings lookup or temporary file is involved.
                if (Util.StorageMethod.Equals("DataBase"))
                {
                    // Reads row 0 unconditionally, so dt must hold at least one row by the time
                    // the menu is used. An empty table throws here, outside any try block.
                    object filebyte = dt.Rows[0]["PDFVersion"];
                    // A DBNull PDFVersion means no exported version was stored for this document.
                    // That leads to the not-found message rather than an empty file.
                    if (filebyte != DBNull.Value)
                    {
                        // The folder dialog is shown only after the bytes are known to exist, so
                        // the user is never asked for a folder when there is nothing to save.
                        FolderBrowserDialog FoPath = new FolderBrowserDialog();
                        if (FoPath.ShowDialog() == DialogResult.OK)
                        {

                            #region save
                            string FolderPath;
                            FolderPath = FoPath.SelectedPath;
                            // The clash check receives the bare document name without Exe. What
                            // counts as a match is decided inside
                            // Util.CheckIfSavingFileNameIsExist.
                            if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                            {
                                // A Yes answer overwrites under the same name, and any other
                                // result saves under a name with a counter suffix, so an existing
                                // file is never silently replaced.
                                if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                {
                                    try
                                    {
                                        // Path.Combine joins the folder and name and Exe is
                                        // appended afterwards. For example, folder D:\Out, name
                                        // Report and a .pdf type give D:\Out\Report.pdf. The cast
                                        // assumes the column holds a byte array, and a failed cast
                                        // is caught below like a write error.
                                        File.WriteAllBytes(Path.Combine(FolderPath, txt_docName.Text) + Exe, (byte[])filebyte);
                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                    }
                                    catch
                                    {
                                        // Any exception from the cast or the write, such as a
                                        // locked file or a missing permission, is reduced to the
                                        // generic save-failed message and is not rethrown.
                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // Util.GetFileCounter() is inserted between the name and
                                        // the extension. A counter value of 3 would turn Report
                                        // into Report3.pdf, which keeps the existing file.
                                        File.WriteAllBytes(Path.Combine(FolderPath, txt_docName.Text) + Util.GetFileCounter() + Exe, (byte[])filebyte);
                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                    }
                                    catch
                                    {
                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                    }
                                }
                            }
                            else
                            {
                                try
                                {
                                    // With no clash reported, the file is written directly under
                                    // the document name with no prompt.
                                    File.WriteAllBytes(Path.Combine(FolderPath, txt_docName.Text) + Exe, (byte[])filebyte);
                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                }
                                catch
                                {
                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                }
                            }
                            #endregion save

                        }
                    }
                    else
                    {
                        // Shown when PDFVersion is DBNull. The return ends the handler before any
                        // other storage branch could run.
                        ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الملف");
                        return;
                    }

                }
                else
                {
                    // pathtosave and CreatViewFolder run before the settings query and before
                    // ProcessFolder is read for the temporary names used in the later branches, so
                    // this order must be kept.
                    pathtosave();
                    CreatViewFolder();
                    #region CreatViewFolder
                    // Decompress, SE and Ws are created before the storage mode is known. SE is
                    // used by both the shared-folder and the Ws branches, and Ws only by the
                    // latter.
                    CompressionDecompression Decompress = new CompressionDecompression();
                    EncryptionDycription SE = new EncryptionDycription();
                    // Fetches the shared folder setting for the current user. The final argument
                    // is passed through unchanged, and only the Value column of row 0 is read.
                    DataTable dtSetting = AppSettings.GetData(_con, AppSettings.StoreProcedures.spGetShearedFolderPathSetting, Util.Debug, null, Util.UserId, 4);
                    WSAccessores Ws = new WSAccessores();

                    // When the setting query returns no rows the whole export is skipped without a
                    // message, because no share path can be built.
                    if (dtSetting.Rows.Count > 0)
                    {
                        string ss = "";
                        // Builds a compact time stamp by splitting DateTime.Now.ToString() on
                        // colons, dots, slashes, backslashes, spaces and dashes, and concatenating
                        // the pieces. For example, a time part of 10:05:30 contributes 100530. The
                        // exact digits depend on the current culture's date format.
                        foreach (string item in new ArrayList(DateTime.Now.ToString().Split(new char[] { ':', '.', '\\', ' ', '-', '/' }))) { ss += item; }

                        // Starts empty and is set on every path below before it is checked.
                        string fullPAth = "";
                        // Root of the stored files. Documents live under
                        // sharePath\SmartStorage\Docs and attachments under
                        // sharePath\SmartStorage\Attachments.
                        string sharePath = dtSetting.Rows[0]["Value"].ToString();

                        // Chooses the stored name for the document. An .mp4 original without
                        // DeleteVideoAlways uses an underscore before the extension. Every other
                        // case uses DocID followed directly by Exe, and that plain name is what
                        // the non-video branches below check.
                        if (BeforeConvertingExtension.Equals(".mp4") && !DeleteVideoAlways())
                        {
                            // With DocID 42 and Exe .mp4 this gives
                            // sharePath\SmartStorage\Docs\42_.mp4. The underscore name is checked
                            // first for videos, and the plain 42.mp4 name is a fallback.
                            fullPAth = Path.Combine(sharePath, "SmartStorage", "Docs", DocID.ToString() + "_" + Exe); // Doc Video File

                        }
                        else
                            fullPAth = Path.Combine(sharePath, "SmartStorage", "Docs", DocID.ToString() + Exe);// Doc Image or other

                        // Shared-folder mode reads the share directly through File.Exists. Any
                        // other non-database mode reaches the share only through Ws.IfExist and
                        // Ws.Get in the else branch.
                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                        {
                            // Only the extension the document had before conversion decides the
                            // video route. FileType still decides Exe.
                            if (BeforeConvertingExtension.Equals(".mp4"))//video file
                            {
                                // When Util.IsConvertMediaFiles is false, a video has no exported
                                // version at all, and the handler shows the not-found message for
                                // this version.
                                if (Util.IsConvertMediaFiles(_con, null))
                                {

                                    // A true result from ConvertVideoOnlyNWFlag ends the export
                                    // for this video with the not-found message, before any file
                                    // check is made.
                                    if (ConvertVideoOnlyNWFlag(null))
                                    {
                                        ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الاصدار");
                                        return;
                                    }
                                    // Resets the path to the underscore name, whatever the earlier
                                    // choice was. With DocID 42 this is Docs\42_.mp4.
                                    fullPAth = Path.Combine(sharePath, "SmartStorage", "Docs", DocID.ToString() + "_" + Exe); // Doc Video File

                                    // The underscore file is preferred. Only when it is missing
                                    // are the DeleteVideo checks used to try the plain name.
                                    if (File.Exists(fullPAth))
                                    {
                                        // The dialog is created only after the source file is
                                        // confirmed, so a cancel here leaves nothing half done.
                                        FolderBrowserDialog FoPath = new FolderBrowserDialog();
                                        if (FoPath.ShowDialog() == DialogResult.OK)
                                        {

                                            #region save
                                            string FolderPath;
                                            FolderPath = FoPath.SelectedPath;
                                            // The same clash check as the database branch, against
                                            // the bare document name.
                                            if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                            {
                                                if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                {
                                                    try
                                                    {
                                                        // Recomputes Exe with the same FileType rule, so the
                                                        // target extension matches the one used to build
                                                        // fullPAth.
                                                        if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                            Exe = ".mp4";
                                                        else
                                                            Exe = ".pdf";
                                                        // The shared file is passed as the source, and the
                                                        // chosen folder, a backslash, the document name and
                                                        // Exe form the target. For example, D:\Out and
                                                        // Report give D:\Out\Report.mp4 for a video.
                                                        SE.Dycription(fullPAth, FolderPath + "\\" + txt_docName.Text + Exe);
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                    }
                                                    catch
                                                    {
                                                        // Errors from SE.Dycription or the target path end
                                                        // up in the generic failure message, and the handler
                                                        // then finishes normally.
                                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                    }
                                                }
                                                else
                                                {
                                                    try
                                                    {

                                                        if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                            Exe = ".mp4";
                                                        else
                                                            Exe = ".pdf";
                                                        // Keeps the existing file by inserting the counter
                                                        // before the extension, as in the database branch.
                                                        SE.Dycription(fullPAth, FolderPath + "\\" + txt_docName.Text + Util.GetFileCounter() + Exe);
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                    }
                                                    catch
                                                    {
                                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                        Exe = ".mp4";
                                                    else
                                                        Exe = ".pdf";
                                                    // No clash was reported, so the target is written
                                                    // under the plain document name without asking.
                                                    SE.Dycription(fullPAth, FolderPath + "\\" + txt_docName.Text + Exe);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }
                                            }
                                            #endregion save

                                        }
                                    }
                                    else if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                    {
                                        // Fallback when the underscore file is missing and
                                        // DeleteVideoAlways or DeleteVideoDependsOnpercentage is
                                        // true. It looks for DocID plus Exe, such as Docs\42.mp4.
                                        fullPAth = Path.Combine(sharePath, "SmartStorage", "Docs", DocID.ToString() + Exe); // Doc Video File
                                        // When the fallback file is missing too, the handler
                                        // reports that the export was not found for this file.
                                        if (File.Exists(fullPAth))
                                        {
                                            FolderBrowserDialog FoPath = new FolderBrowserDialog();
                                            if (FoPath.ShowDialog() == DialogResult.OK)
                                            {

                                                #region save
                                                string FolderPath;
                                                FolderPath = FoPath.SelectedPath;
                                                if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                                {
                                                    if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                    {
                                                        try
                                                        {
                                                            if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                                Exe = ".mp4";
                                                            else
                                                                Exe = ".pdf";
                                                            // Same source and target scheme as the underscore
                                                            // branch, but the source is the plain-named file.
                                                            SE.Dycription(fullPAth, FolderPath + "\\" + txt_docName.Text + Exe);
                                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                        }
                                                        catch
                                                        {
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                                Exe = ".mp4";
                                                            else
                                                                Exe = ".pdf";
                                                            // The counter-suffixed target protects the existing
                                                            // file when the user declined to overwrite.
                                                            SE.Dycription(fullPAth, FolderPath + "\\" + txt_docName.Text + Util.GetFileCounter() + Exe);
                                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                        }
                                                        catch
                                                        {
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                            Exe = ".mp4";
                                                        else
                                                            Exe = ".pdf";
                                                        // Direct save under the document name when no clash
                                                        // was reported.
                                                        SE.Dycription(fullPAth, FolderPath + "\\" + txt_docName.Text + Exe);
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                    }
                                                    catch
                                                    {
                                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                    }
                                                }
                                                #endregion save

                                            }
                                        }
                                        else
                                        {
                                            // Neither the underscore nor the plain video file
                                            // exists on the share.
                                            ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الملف");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // The underscore file is missing and neither DeleteVideo
                                        // check allows the plain name, so no version is offered.
                                        ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الاصدار");
                                        return;
                                    }
                                }
                                else
                                {
                                    // Media conversion is off, so no exported video version exists
                                    // for this document.
                                    ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الاصدار");
                                    return;
                                }
                            }
                            else
                                if (File.Exists(fullPAth))
                                {
                                    // Non-video documents in shared-folder mode check the plain
                                    // name chosen earlier, such as Docs\42.pdf for DocID 42.
                                    FolderBrowserDialog FoPath = new FolderBrowserDialog();
                                    if (FoPath.ShowDialog() == DialogResult.OK)
                                    {

                                        #region save
                                        string FolderPath;
                                        FolderPath = FoPath.SelectedPath;
                                        if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                        {
                                            if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                            {
                                                try
                                                {
                                                    if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                        Exe = ".mp4";
                                                    else
                                                        Exe = ".pdf";
                                                    // Hands the shared file straight to SE.Dycription,
                                                    // targeting the folder the user chose.
                                                    SE.Dycription(fullPAth, FolderPath + "\\" + txt_docName.Text + Exe);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                        Exe = ".mp4";
                                                    else
                                                        Exe = ".pdf";
                                                    // Counter suffix path, taken when a clash was found
                                                    // and the user answered No.
                                                    SE.Dycription(fullPAth, FolderPath + "\\" + txt_docName.Text + Util.GetFileCounter() + Exe);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                    Exe = ".mp4";
                                                else
                                                    Exe = ".pdf";
                                                // No clash, so the target uses the document name and
                                                // Exe.
                                                SE.Dycription(fullPAth, FolderPath + "\\" + txt_docName.Text + Exe);
                                                ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                            }
                                            catch
                                            {
                                                ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                            }
                                        }
                                        #endregion save

                                    }
                                }
                                else
                                {
                                    // The plain-named file is not on the share, so nothing is
                                    // exported.
                                    ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الملف");
                                    return;
                                }
                        }
                        else
                            if (BeforeConvertingExtension.Equals(".mp4"))// video and Convert From consol
                            {
                                // Remote-access mode for video originals. The checks and their
                                // order match the shared-folder video branch, but existence is
                                // tested with Ws.IfExist instead of File.Exists.
                                if (Util.IsConvertMediaFiles(_con, null))
                                {

                                    // Same early exit as the shared-folder branch. A true
                                    // ConvertVideoOnlyNWFlag result means no exported version is
                                    // offered.
                                    if (ConvertVideoOnlyNWFlag(null))
                                    {
                                        ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الاصدار");
                                        return;
                                    }
                                    // The underscore name is tried first here too, for example
                                    // Docs\42_.mp4.
                                    fullPAth = Path.Combine(sharePath, "SmartStorage", "Docs", DocID.ToString() + "_" + Exe); // Doc Video File
                                    // The share is probed through Ws.IfExist instead of the local
                                    // file system. A false result moves on to the DeleteVideo
                                    // fallback.
                                    if (Ws.IfExist(fullPAth))
                                    {
                                        FolderBrowserDialog FoPath = new FolderBrowserDialog();
                                        if (FoPath.ShowDialog() == DialogResult.OK)
                                        {
                                            #region save

                                            string FolderPath;
                                            FolderPath = FoPath.SelectedPath;
                                            if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                            {
                                                if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                {
                                                    try
                                                    {
                                                        if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                            Exe = ".mp4";
                                                        else
                                                            Exe = ".pdf";
                                                        // Ws.Get receives the share path and a temporary
                                                        // name in ProcessFolder, and its return value
                                                        // becomes the source for SE.Dycription. With UserId
                                                        // 7, DocID 42, ss 100530 and .mp4 the temporary name
                                                        // is TempForExt_742100530.mp4. The parts have no
                                                        // separators, and the time stamp keeps repeated
                                                        // exports apart.
                                                        SE.Dycription(Ws.Get(fullPAth, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + DocID.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath, txt_docName.Text) + Exe);
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                    }
                                                    catch
                                                    {
                                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                    }
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                            Exe = ".mp4";
                                                        else
                                                            Exe = ".pdf";
                                                        // A clash answered with No adds the counter suffix
                                                        // to the target. The temporary name is built the
                                                        // same way as in the overwrite case.
                                                        SE.Dycription(Ws.Get(fullPAth, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + DocID.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath, txt_docName.Text) + Util.GetFileCounter() + Exe);
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                    }
                                                    catch
                                                    {
                                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                try
                                                {
                                                    if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                        Exe = ".mp4";
                                                    else
                                                        Exe = ".pdf";
                                                    // No clash, so the target is the folder plus the
                                                    // document name and Exe.
                                                    SE.Dycription(Ws.Get(fullPAth, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + DocID.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath, txt_docName.Text) + Exe);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }
                                            }
                                            #endregion save
                                        }
                                    }
                                    else if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                    {
                                        // Fallback to the plain name, such as Docs\42.mp4, under
                                        // the same DeleteVideo conditions as the shared-folder
                                        // branch.
                                        fullPAth = Path.Combine(sharePath, "SmartStorage", "Docs", DocID.ToString() + Exe); // Doc Video File
                                        // The fallback name is also probed through Ws.IfExist
                                        // before a folder is requested.
                                        if (Ws.IfExist(fullPAth))
                                        {
                                            FolderBrowserDialog FoPath = new FolderBrowserDialog();
                                            if (FoPath.ShowDialog() == DialogResult.OK)
                                            {
                                                #region save

                                                string FolderPath;
                                                FolderPath = FoPath.SelectedPath;
                                                if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                                {
                                                    if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                    {
                                                        try
                                                        {
                                                            if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                                Exe = ".mp4";
                                                            else
                                                                Exe = ".pdf";
                                                            // Retrieves the plain-named file into the same kind
                                                            // of temporary name and passes the result on,
                                                            // overwriting the target as the user agreed.
                                                            SE.Dycription(Ws.Get(fullPAth, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + DocID.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath, txt_docName.Text) + Exe);
                                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                        }
                                                        catch
                                                        {
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                                Exe = ".mp4";
                                                            else
                                                                Exe = ".pdf";
                                                            // Counter-suffixed target for the fallback file when
                                                            // the user declined to overwrite.
                                                            SE.Dycription(Ws.Get(fullPAth, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + DocID.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath, txt_docName.Text) + Util.GetFileCounter() + Exe);
                                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                        }
                                                        catch
                                                        {
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                        }
                                                    }

                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                            Exe = ".mp4";
                                                        else
                                                            Exe = ".pdf";
                                                        // Direct save of the fallback file under the
                                                        // document name.
                                                        SE.Dycription(Ws.Get(fullPAth, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + DocID.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath, txt_docName.Text) + Exe);
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                    }
                                                    catch
                                                    {
                                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                    }
                                                }
                                                #endregion save
                                            }
                                        }
                                        else
                                        {
                                            // Neither video name is available through Ws.IfExist.
                                            ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الملف");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // The underscore file is missing and the DeleteVideo
                                        // checks do not allow the plain name.
                                        ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الاصدار");
                                        return;
                                    }
                                }
                                else
                                {
                                    // Media conversion is off, so no exported video version exists
                                    // for this document.
                                    ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الاصدار");
                                    return;
                                }
                            }

                            else
                        // for other files
                                if (Ws.IfExist(fullPAth))
                                {
                                    // Non-video documents in remote mode are checked under the
                                    // plain name from the start of this branch, then fetched
                                    // through Ws.Get like the videos.
                                    FolderBrowserDialog FoPath = new FolderBrowserDialog();
                                    if (FoPath.ShowDialog() == DialogResult.OK)
                                    {
                                        #region save
                                        string FolderPath;
                                        FolderPath = FoPath.SelectedPath;
                                        if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                        {
                                            if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                            {
                                                try
                                                {
                                                    if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                        Exe = ".mp4";
                                                    else
                                                        Exe = ".pdf";
                                                    // The temporary name combines UserId, DocID, the
                                                    // time stamp and Exe, for example
                                                    // TempForExt_742100530.pdf. The target overwrites
                                                    // the clashing file.
                                                    SE.Dycription(Ws.Get(fullPAth, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + DocID.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath, txt_docName.Text) + Exe);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                        Exe = ".mp4";
                                                    else
                                                        Exe = ".pdf";
                                                    // A clash answered with No keeps both files by
                                                    // adding the counter value before the extension.
                                                    SE.Dycription(Ws.Get(fullPAth, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + DocID.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath, txt_docName.Text) + Util.GetFileCounter() + Exe);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                if (FileType.ToString().Equals("Audio") || FileType.ToString().Equals("Video"))
                                                    Exe = ".mp4";
                                                else
                                                    Exe = ".pdf";
                                                // No clash, so the file is fetched and saved under
                                                // the document name.
                                                SE.Dycription(Ws.Get(fullPAth, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + DocID.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath, txt_docName.Text) + Exe);
                                                ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                            }
                                            catch
                                            {
                                                ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                            }
                                        }
                                        #endregion save

                                    }
                                }
                                else
                                {
                                    // The file is not available through Ws.IfExist, so the handler
                                    // reports that nothing was found for this file.
                                    ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا الملف");
                                    return;
                                }

                    }
                    #endregion CreatViewFolder
                }
            }
            else //لتعديل
            {
                // Edit mode works on the attachment in the grid's current row. The row index from
                // rgv_addField is used directly as a row index into dt_Attaches, so the grid and
                // the table must list rows in the same order. An empty AttachName skips the export
                // without a message.
                if (!dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["AttachName"].ToString().Equals(""))
                {
                    string name = dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["AttachName"].ToString();
                    string docType = dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["DocType"].ToString();
                    // RowID is the attachment identifier. It is used both for the database lookup
                    // and as the stored file name under Attachments.
                    int attFileid = Convert.ToInt32(dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["RowID"].ToString());
                    // The stored extension before export. Only an .mp4 value selects the video
                    // naming and fallback rules below.
                    string attExtension = dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["Extention"].ToString();

                    // Same extension rule as document mode, but driven by the attachment's own
                    // DocType column instead of FileType.
                    if (docType.Equals("Audio") || docType.Equals("Video"))
                        Exe = ".mp4";
                    else
                        Exe = ".pdf";

                    // Loads the attachment record for the current user. Only the database branch
                    // reads this table, and it reads row 0 without checking the row count.
                    DataTable dtT = FilesAttachments.GetData(_con, FilesAttachments.StoreProcedures.spFilesAttachments_GetByFileIDandEmpID, Util.Debug, null, Util.UserId, attFileid);

                    // Database storage writes the attachment's stored PDFVersion bytes with no
                    // share or settings involved.
                    if (Util.StorageMethod.Equals("DataBase"))
                    {
                        // A missing row throws here, while a DBNull value leads to the not-found
                        // message for this attachment.
                        object filebyte = dtT.Rows[0]["PDFVersion"];
                        if (filebyte != DBNull.Value)
                        {
                            // The folder is requested only once bytes are known to exist.
                            FolderBrowserDialog FoPath1 = new FolderBrowserDialog();
                            if (FoPath1.ShowDialog() == DialogResult.OK)
                            {
                                #region save
                                string FolderPath1;
                                FolderPath1 = FoPath1.SelectedPath;
                                // The clash check uses the attachment name without Exe, as the
                                // document path does with txt_docName.Text.
                                if (Util.CheckIfSavingFileNameIsExist(FolderPath1, name))
                                {
                                    if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                    {
                                        try
                                        {
                                            // Overwrite after Yes. For example, folder D:\Out and
                                            // attachment Scan give D:\Out\Scan.pdf for a non-media
                                            // type.
                                            File.WriteAllBytes(Path.Combine(FolderPath1, name) + Exe, (byte[])filebyte);
                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                        }
                                        catch
                                        {
                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // The counter suffix keeps the existing file. A
                                            // counter value of 3 would give Scan3.pdf.
                                            File.WriteAllBytes(Path.Combine(FolderPath1, name) + Util.GetFileCounter() + Exe, (byte[])filebyte);
                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                        }
                                        catch
                                        {
                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                        }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // No clash, so the bytes are written under the attachment
                                        // name.
                                        File.WriteAllBytes(Path.Combine(FolderPath1, name) + Exe, (byte[])filebyte);
                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                    }
                                    catch
                                    {
                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                    }
                                }
                                #endregion save

                            }
                        }
                        else
                        {
                            // The attachment has no stored PDFVersion, so the handler ends here.
                            ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا المرفق");
                            return;
                        }

                    }
                    else
                    {
                        #region CreatViewFolder
                        // The same order as document mode: pathtosave and CreatViewFolder run
                        // before the settings query and before ProcessFolder is used for temporary
                        // names.
                        pathtosave();
                        CreatViewFolder();
                        CompressionDecompression Decompress = new CompressionDecompression();
                        EncryptionDycription SE = new EncryptionDycription();
                        // The same shared folder setting query as document mode. When it returns
                        // no rows the export silently does nothing.
                        DataTable dtSetting = AppSettings.GetData(_con, AppSettings.StoreProcedures.spGetShearedFolderPathSetting, Util.Debug, null, Util.UserId, 4);
                        WSAccessores Ws = new WSAccessores();

                        if (dtSetting.Rows.Count > 0)
                        {
                            string ss = "";
                            // Same time stamp scheme as document mode, with culture-dependent
                            // pieces joined without separators.
                            foreach (string item in new ArrayList(DateTime.Now.ToString().Split(new char[] { ':', '.', '\\', ' ', '-', '/' }))) { ss += item; }

                            string fullPAth1 = "";
                            string sharePath = dtSetting.Rows[0]["Value"].ToString();

                            // Default stored name is the attachment id plus Exe, for example
                            // Attachments\15.pdf for RowID 15.
                            fullPAth1 = Path.Combine(sharePath, "SmartStorage", "Attachments", attFileid.ToString() + Exe);

                            
                            if (attExtension.Equals(".mp4"))
                            {
                                // An .mp4 attachment switches to the underscore form, such as
                                // Attachments\15_.mp4. This becomes the first name tried for both
                                // storage modes below.
                                fullPAth1 = Path.Combine(sharePath, "SmartStorage", "Attachments", attFileid.ToString() + "_" + Exe);
                            }
                            // Shared-folder mode reads the share with File.Exists, while any other
                            // mode uses Ws.IfExist and Ws.Get.
                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                            {

                                // Unlike document mode, existence is checked before media
                                // conversion, so an attachment file that is present is exported
                                // even when Util.IsConvertMediaFiles is false.
                                if (File.Exists(fullPAth1))
                                {
                                    FolderBrowserDialog FoPath1 = new FolderBrowserDialog();
                                    if (FoPath1.ShowDialog() == DialogResult.OK)
                                    {

                                        #region save
                                        string FolderPath1;
                                        FolderPath1 = FoPath1.SelectedPath;
                                        // The clash check is against the attachment name in the
                                        // chosen folder.
                                        if (Util.CheckIfSavingFileNameIsExist(FolderPath1, name))
                                        {
                                            if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                            {
                                                try
                                                {
                                                    // Recomputes Exe from docType with the same rule as
                                                    // above, so the target extension stays consistent
                                                    // with fullPAth1.
                                                    if (docType.Equals("Audio") || docType.Equals("Video"))
                                                        Exe = ".mp4";
                                                    else
                                                        Exe = ".pdf";
                                                    // The shared file is the source, and the folder, a
                                                    // backslash, the attachment name and Exe form the
                                                    // target.
                                                    SE.Dycription(fullPAth1, FolderPath1 + "\\" + name + Exe);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    if (docType.Equals("Audio") || docType.Equals("Video"))
                                                        Exe = ".mp4";
                                                    else
                                                        Exe = ".pdf";
                                                    // A clash answered with No adds the counter before
                                                    // the extension.
                                                    SE.Dycription(fullPAth1, FolderPath1 + "\\" + name + Util.GetFileCounter() + Exe);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                if (docType.Equals("Audio") || docType.Equals("Video"))
                                                    Exe = ".mp4";
                                                else
                                                    Exe = ".pdf";
                                                // No clash, so the attachment is saved under its own
                                                // name.
                                                SE.Dycription(fullPAth1, FolderPath1 + "\\" + name + Exe);
                                                ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                            }
                                            catch
                                            {
                                                ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                            }
                                        }
                                        #endregion save

                                    }
                                }
                                else
                                    if (Util.IsConvertMediaFiles(_con, null))
                                    {
                                        // Only .mp4 attachments have a fallback name. Other
                                        // missing attachments fall through without the not-found
                                        // message in this branch.
                                        if (attExtension.Equals(".mp4"))
                                        {
                                            // A true ConvertVideoOnlyNWFlag result ends the export
                                            // for this attachment before any fallback is tried.
                                            if (ConvertVideoOnlyNWFlag(null))
                                            {
                                                ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا المرفق");
                                                return;
                                            }
                                            // The plain-name fallback is allowed only when
                                            // DeleteVideoAlways or DeleteVideoDependsOnpercentage
                                            // is true.
                                            if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                            {
                                                // The fallback extension is the literal .mp4, not
                                                // Exe. For RowID 15 this is Attachments\15.mp4.
                                                fullPAth1 = Path.Combine(sharePath, "SmartStorage", "Attachments", attFileid.ToString() + ".mp4");
                                                // The fallback file must exist on the share before a
                                                // folder is requested.
                                                if (File.Exists(fullPAth1))
                                                {
                                                    FolderBrowserDialog FoPath1 = new FolderBrowserDialog();
                                                    if (FoPath1.ShowDialog() == DialogResult.OK)
                                                    {

                                                        #region save
                                                        string FolderPath1;
                                                        FolderPath1 = FoPath1.SelectedPath;
                                                        if (Util.CheckIfSavingFileNameIsExist(FolderPath1, name))
                                                        {
                                                            if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                            {
                                                                try
                                                                {
                                                                    if (docType.Equals("Audio") || docType.Equals("Video"))
                                                                        Exe = ".mp4";
                                                                    else
                                                                        Exe = ".pdf";
                                                                    // Passes the plain-named attachment video to
                                                                    // SE.Dycription, overwriting the clashing target.
                                                                    SE.Dycription(fullPAth1, FolderPath1 + "\\" + name + Exe);
                                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                                }
                                                                catch
                                                                {
                                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                                }
                                                            }
                                                            else
                                                            {
                                                                try
                                                                {
                                                                    if (docType.Equals("Audio") || docType.Equals("Video"))
                                                                        Exe = ".mp4";
                                                                    else
                                                                        Exe = ".pdf";
                                                                    // Counter-suffixed target when the user chose not to
                                                                    // overwrite.
                                                                    SE.Dycription(fullPAth1, FolderPath1 + "\\" + name + Util.GetFileCounter() + Exe);
                                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                                }
                                                                catch
                                                                {
                                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                if (docType.Equals("Audio") || docType.Equals("Video"))
                                                                    Exe = ".mp4";
                                                                else
                                                                    Exe = ".pdf";
                                                                // No clash, so the target is the attachment name
                                                                // plus Exe.
                                                                SE.Dycription(fullPAth1, FolderPath1 + "\\" + name + Exe);
                                                                ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                            }
                                                            catch
                                                            {
                                                                ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                            }
                                                        }
                                                        #endregion save

                                                    }
                                                }
                                                else
                                                {
                                                    // The plain-named fallback is also missing from the
                                                    // share.
                                                    ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا المرفق");
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                // The DeleteVideo checks do not allow the plain-name
                                                // fallback.
                                                ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا المرفق");
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // The attachment is not a video and its file is
                                            // missing, so there is no fallback to try.
                                            ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا المرفق");
                                            return;
                                        }

                                    }
                                    else
                                    {
                                        // Media conversion is off and the attachment file is
                                        // missing.
                                        ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا المرفق");
                                        return;
                                    }
                            }
                            else
                                if (Ws.IfExist(fullPAth1))
                                {
                                    // Remote mode checks the chosen name, underscore form for .mp4
                                    // attachments and plain form otherwise, through Ws.IfExist.
                                    FolderBrowserDialog FoPath1 = new FolderBrowserDialog();
                                    if (FoPath1.ShowDialog() == DialogResult.OK)
                                    {

                                        #region save
                                        string FolderPath1;
                                        FolderPath1 = FoPath1.SelectedPath;
                                        if (Util.CheckIfSavingFileNameIsExist(FolderPath1, name))
                                        {
                                            if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                            {
                                                try
                                                {
                                                    if (docType.Equals("Audio") || docType.Equals("Video"))
                                                        Exe = ".mp4";
                                                    else
                                                        Exe = ".pdf";
                                                    // Ws.Get receives the share path and a temporary
                                                    // name in ProcessFolder, and its result is the
                                                    // source for SE.Dycription. With UserId 7, RowID 15,
                                                    // ss 100530 and .pdf this gives
                                                    // TempForExt_715100530.pdf.
                                                    SE.Dycription(Ws.Get(fullPAth1, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + attFileid.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath1, name) + Exe);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    if (docType.Equals("Audio") || docType.Equals("Video"))
                                                        Exe = ".mp4";
                                                    else
                                                        Exe = ".pdf";
                                                    // A clash answered with No adds the counter suffix.
                                                    // The temporary name is built as in the overwrite
                                                    // case.
                                                    SE.Dycription(Ws.Get(fullPAth1, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + attFileid.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath1, name) + Util.GetFileCounter() + Exe);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                if (docType.Equals("Audio") || docType.Equals("Video"))
                                                    Exe = ".mp4";
                                                else
                                                    Exe = ".pdf";
                                                // No clash, so the target is the folder plus the
                                                // attachment name and Exe.
                                                SE.Dycription(Ws.Get(fullPAth1, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + attFileid.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath1, name) + Exe);
                                                ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                            }
                                            catch
                                            {
                                                ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                            }
                                        }
                                        #endregion save

                                    }
                                }
                                else
                                    if (Util.IsConvertMediaFiles(_con, null))
                                    {
                                        // When Ws.IfExist fails and media conversion is on, only
                                        // .mp4 attachments go on to the fallback checks.
                                        if (attExtension.Equals(".mp4"))
                                        {
                                            if (ConvertVideoOnlyNWFlag(null))
                                            {
                                                ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا المرفق");
                                                return;
                                            }
                                            // Same fallback conditions as shared-folder mode: one
                                            // of the DeleteVideo checks must be true.
                                            if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                            {
                                                // Literal .mp4 fallback name, such as
                                                // Attachments\15.mp4, probed next through
                                                // Ws.IfExist.
                                                fullPAth1 = Path.Combine(sharePath, "SmartStorage", "Attachments", attFileid.ToString() + ".mp4");
                                                if (Ws.IfExist(fullPAth1))
                                                {
                                                    FolderBrowserDialog FoPath1 = new FolderBrowserDialog();
                                                    if (FoPath1.ShowDialog() == DialogResult.OK)
                                                    {

                                                        #region save
                                                        string FolderPath1;
                                                        FolderPath1 = FoPath1.SelectedPath;
                                                        if (Util.CheckIfSavingFileNameIsExist(FolderPath1, name))
                                                        {
                                                            if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                            {
                                                                try
                                                                {
                                                                    if (docType.Equals("Audio") || docType.Equals("Video"))
                                                                        Exe = ".mp4";
                                                                    else
                                                                        Exe = ".pdf";
                                                                    // Fetches the plain-named video through Ws.Get into
                                                                    // a temporary name and overwrites the clashing
                                                                    // target.
                                                                    SE.Dycription(Ws.Get(fullPAth1, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + attFileid.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath1, name) + Exe);
                                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                                }
                                                                catch
                                                                {
                                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                                }
                                                            }
                                                            else
                                                            {
                                                                try
                                                                {
                                                                    if (docType.Equals("Audio") || docType.Equals("Video"))
                                                                        Exe = ".mp4";
                                                                    else
                                                                        Exe = ".pdf";
                                                                    // Counter-suffixed target for the fallback video.
                                                                    SE.Dycription(Ws.Get(fullPAth1, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + attFileid.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath1, name) + Util.GetFileCounter() + Exe);
                                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                                }
                                                                catch
                                                                {
                                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                if (docType.Equals("Audio") || docType.Equals("Video"))
                                                                    Exe = ".mp4";
                                                                else
                                                                    Exe = ".pdf";
                                                                // No clash, so the fallback video is saved under the
                                                                // attachment name.
                                                                SE.Dycription(Ws.Get(fullPAth1, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId.ToString() + attFileid.ToString() + ss + Exe)), System.IO.Path.Combine(FolderPath1, name) + Exe);
                                                                ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                            }
                                                            catch
                                                            {
                                                                ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                            }
                                                        }
                                                        #endregion save

                                                    }
                                                }
                                                else
                                                {
                                                    // The fallback name is not available through
                                                    // Ws.IfExist either.
                                                    ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا المرفق");
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                // The DeleteVideo checks do not allow the plain-name
                                                // fallback in remote mode.
                                                ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا المرفق");
                                                return;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Media conversion is off and Ws.IfExist did not find the
                                        // attachment. The message is the last statement, so the
                                        // handler ends after it without an explicit return.
                                        ArchiveMessageBox.Show("لم يتم العثور على " + this.tsmi_SavePDF.Text + " لهذا المرفق");
                                    }

                            #endregion CreatViewFolder
                        }

                    }

                }

            }

        }



        #endregion

    }



}
