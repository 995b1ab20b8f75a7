/*
 * Copies the stored original of an item to a folder the user picks: in edit mode the document
 * loaded in dt, otherwise the attachment in the current row of rgv_addField. When
 * Util.StorageMethod is "DataBase", the bytes in the OriginalVersion column are written out
 * unchanged. Any other method builds a path under SmartStorage\Docs or SmartStorage\Attachments
 * from an AppSettings root and checks that the file exists. Non-Audio/Video files then go through
 * cd.Extract, and every file goes through ed.Dycription into the target. "File System-Shared
 * Folder" reads that path directly, while every other method goes through WSAccessores.IfExist and
 * Get. When a name clashes, the user chooses between replacing and a numbered copy, and every
 * write ends with a success or a generic failure message.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using Telerik.WinControls;
using System.Windows.Forms;
using ArchivingIntegrationDll.clacess_filesysem;
using BusinessLayer;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {
        /// <summary>
        /// Click handler with no return value; every outcome reaches the user through
        /// ArchiveMessageBox. The document half takes its output name from txt_docName and its
        /// extension from BeforeConvertingExtension. The attachment half takes both from the
        /// current row of dt_Attaches. The same save sequence is repeated in each storage branch,
        /// so a change to naming, temporary files or messages has to be made in every copy.
        /// </summary>
        private void tsmi_saveOrigin_Click(object sender, EventArgs e)
        {
            // Both sides are cast to int, so the test holds whatever enum type InsertMode is
            // declared as. Edit mode exports the document held in dt. Any other mode falls to the
            // final else, which exports the attachment selected in the grid.
            if ((int)InsertMode == (int)BusinessLayer.AppSettings.enInsertModeType.Edit)
            {
                // String.Equals with a string argument is ordinal and case-sensitive, so only the
                // exact text DataBase selects this branch; any other value, including a different
                // casing, goes to the file-based branch. No decompression or Dycription step runs
                // here: the column bytes are the output.
                if (Util.StorageMethod.Equals("DataBase"))
                {
                    // Requires dt to hold at least one row, or Rows[0] throws before any dialog
                    // opens. The value stays an object so it can be compared with DBNull before
                    // the cast to byte[].
                    object original = dt.Rows[0]["OriginalVersion"];
                    // A database null arrives as DBNull.Value rather than null. In that case only
                    // the not-found message appears and nothing is written.
                    if (original != DBNull.Value)
                    {
                        // If the user cancels this dialog, nothing is written and no message is
                        // shown; the handler just ends.
                        FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                        {
                            string FolderPath = folderBrowserDialog.SelectedPath;
                            // The name is checked without the extension that is appended when
                            // writing. A reported clash leads to the prompt; otherwise the outer
                            // else writes under the plain name with no question asked.
                            if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                            {
                                // The prompt offers no cancel. Yes writes over the existing name,
                                // and any other answer still writes, under a name with the counter
                                // in parentheses.
                                if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                {

                                    // File.WriteAllBytes creates the file or truncates and
                                    // replaces an existing one, so Yes really overwrites. Any
                                    // exception in the try, from an invalid path to a locked file,
                                    // is swallowed, and only the generic failure message appears;
                                    // its details are lost.
                                    try
                                    {
                                        // The extension is appended after Path.Combine, to the
                                        // whole path. With FolderPath D:\Exports, name Report and
                                        // BeforeConvertingExtension .pdf, the target is
                                        // D:\Exports\Report.pdf. A name with characters invalid in
                                        // a path makes Path.Combine throw inside the try, ending
                                        // in the failure message.
                                        File.WriteAllBytes(Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension, (byte[])original);
                                        // Reached only when WriteAllBytes returned without
                                        // throwing.
                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                    }
                                    catch
                                    {
                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                    }


                                }

                                else
                                {

                                    // The user declined replacing, so a second file is written
                                    // beside the existing one instead of aborting.
                                    try
                                    {
                                        // The counter goes inside the name before the extension:
                                        // with Util.FileNameCountInFolder at 2, name Report and
                                        // extension .pdf, the file is D:\Exports\Report(2).pdf.
                                        // This method reads the counter but never assigns it.
                                        File.WriteAllBytes(Path.Combine(FolderPath, txt_docName.Text + "(" + Util.FileNameCountInFolder + ")") + BeforeConvertingExtension, (byte[])original);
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

                                // No clash was reported, so no prompt appears.
                                try
                                {
                                    // Same target as the Yes answer above; WriteAllBytes would
                                    // still replace a file that appeared after the check.
                                    File.WriteAllBytes(Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension, (byte[])original);
                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                }
                                catch
                                {
                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                }

                            }


                        }
                    }
                    else
                    {
                        // The message embeds the menu item's own text, so its wording follows
                        // tsmi_SaveOriginal.Text. Nothing below this point in the method would run
                        // anyway; the return only makes the end explicit.
                        ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                        return;
                    }

                }


                else
                {
                    // Both helpers run before the root lookup. They therefore execute on every
                    // file-based export, even when the lookup returns no rows or the user later
                    // cancels the folder dialog. ProcessFolder, which holds the temporary files
                    // below, is read only after these calls.
                    pathtosave();
                    CreatViewFolder();
                    // A new instance of each helper is created per click. cd supplies Extract and
                    // ed supplies Dycription, the two stages a stored file passes through before
                    // it reaches the chosen folder.
                    CompressionDecompression cd = new CompressionDecompression();
                    EncryptionDycription ed = new EncryptionDycription();
                    // Looks up the setting of type UnifiedDocumentsFolderAddress. The Value column
                    // of its first row becomes the storage root searched below.
                    System.Data.DataTable dtName = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.AppSettings_SelectByAppSettingTyprID, Util.Debug, null, Util.UserId, new object[] { (int)BusinessLayer.AppSettings.enAppSettingTypesIDs.UnifiedDocumentsFolderAddress });

                    // Created on every file-based export, but only the branch for storage methods
                    // other than the shared folder uses it, for IfExist and Get.
                    WSAccessores webAccessoresObj = new WSAccessores();

                    // With no settings row there is no root to search, so the handler ends with no
                    // message and nothing written.
                    if (dtName.Rows.Count > 0)
                    {
                        // here we will loop the string of datetime now in order to remove : / \ .
                        String randomString = "";
                        // DateTime.Now.ToString() follows the current culture, so the separators
                        // and any AM/PM marker depend on the machine's regional settings.
                        String currentTime = (DateTime.Now).ToString();
                        // Splitting on these separators and rejoining removes them: a time part of
                        // 10:05:07 AM becomes 100507AM, and the date part loses its slashes,
                        // dashes or dots the same way. A separator outside this set stays in the
                        // string and ends up in the temporary file names.
                        ArrayList strings = new ArrayList(currentTime.Split(':', '.', '\\', ' ', '-', '/'));

                        // Pieces are joined in split order, and empty pieces from adjacent
                        // separators add nothing. Two exports of the same item by the same user
                        // within one second produce the same string and so the same temporary
                        // names.
                        foreach (string s in strings)
                            randomString = randomString + s;

                        //to get the full doc path in temprory folder path 
                        String pathOfFileExist = "";
                        // Root for every stored path below; all probes and reads start from it.
                        String StringLocation1 = dtName.Rows[0]["Value"].ToString();

                        // Stored non-media documents carry an extra .gz after their own extension,
                        // and Audio and Video files do not. For DocID 42, a .pdf is sought as
                        // SmartStorage\Docs\42.pdf.gz under the root, while an Audio or Video .mp4
                        // is sought as 42.mp4. FileType.ToString() is compared exactly and
                        // case-sensitively.
                        if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                            pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");

                        else
                            pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension);

                        // Exact, case-sensitive match. This branch checks and reads stored paths
                        // directly with File.Exists. Every storage method other than this one and
                        // DataBase goes to the WSAccessores branch further down.
                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                        {

                            // if is video audio
                            if (BeforeConvertingExtension.Equals(".mp4"))
                            {

                                // Only .mp4 documents reach this test. When media conversion is on
                                // and ConvertVideoOnlyNWFlag(null) is false, two stored files per
                                // item are probed in turn. Otherwise the single path chosen above
                                // is used.
                                if (Util.IsConvertMediaFiles(_con, null) && !ConvertVideoOnlyNWFlag(null))
                                {
                                    // First probe: the copy with a trailing underscore, 42_.mp4
                                    // for DocID 42.
                                    pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + "_.mp4");

                                    // If the underscore copy is missing, the matching else shows
                                    // the not-found message. The underscore copy itself is never
                                    // exported.
                                    if (File.Exists(pathOfFileExist))
                                    {
                                        // Second probe: the plain 42.mp4. Both files must exist
                                        // before a folder is requested, and this plain one is the
                                        // source unless the type test below switches to the .gz
                                        // name.
                                        pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + ".mp4");

                                        if (File.Exists(pathOfFileExist))
                                        {
                                            // The dialog opens only after both probes passed;
                                            // cancelling it ends the handler silently.
                                            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                            {
                                                string FolderPath = folderBrowserDialog1.SelectedPath;
                                                // The clash check gets the typed name without
                                                // extension, the same text used to build the target
                                                // below.
                                                if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                                {
                                                    // Yes replaces and No writes a numbered copy; both
                                                    // answers run the same read pipeline.
                                                    if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                    {



                                                        // The catch covers reading, extracting and writing
                                                        // alike. A missing temporary folder, an unreadable
                                                        // source and a locked target all end in the same
                                                        // failure message.
                                                        try
                                                        {
                                                            // FileType is tested again inside the .mp4 branch. A
                                                            // type other than Audio or Video switches the source
                                                            // to the .gz name and goes through Extract first.
                                                            // Audio and Video hand the stored .mp4 straight to
                                                            // Dycription.
                                                            if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                            {
                                                                // Rebuilt from the same parts as the initial
                                                                // non-media path, so for DocID 42 it points at
                                                                // 42.mp4.gz under SmartStorage\Docs.
                                                                pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                                // Calls run inside out: cd.Extract gets the stored
                                                                // path and a temporary path in ProcessFolder, and
                                                                // its return value is the source ed.Dycription turns
                                                                // into the final file. With UserId 7, DocID 42,
                                                                // randomString 100507AM and .mp4, the temporary name
                                                                // is TempForExt_742100507AM.mp4; the pieces are
                                                                // joined without separators.
                                                                ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);

                                                            }
                                                            else
                                                                ed.Dycription(pathOfFileExist, FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);
                                                            // Reached only after Dycription returns without
                                                            // throwing.
                                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                        }


                                                        catch
                                                        {
                                                            // Any failure in Extract or Dycription ends here,
                                                            // with no retry.
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                                        }

                                                    }
                                                    else
                                                    {

                                                        // Declined replacement: the pipeline is the same,
                                                        // and only the target name changes.
                                                        try
                                                        {
                                                            if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                            {
                                                                pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                                // Target for the numbered copy: with name Report,
                                                                // Util.FileNameCountInFolder at 3 and .mp4, it is
                                                                // Report(3).mp4 in FolderPath. This branch joins
                                                                // folder and name with a literal backslash, while
                                                                // the web branch below uses Path.Combine.
                                                                ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), FolderPath + "\\" + txt_docName.Text + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);

                                                            }
                                                            else
                                                                ed.Dycription(pathOfFileExist, FolderPath + "\\" + txt_docName.Text + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);
                                                            // The success message does not name the file, so a
                                                            // numbered copy is reported in the same words as a
                                                            // replacement.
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

                                                    // No clash reported: the plain name is written with
                                                    // no prompt.
                                                    try
                                                    {
                                                        // Same type split as above: only Audio and Video
                                                        // skip the Extract stage.
                                                        if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                        {
                                                            pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                            // Each stage's temporary name embeds randomString,
                                                            // so exports made in different seconds extract to
                                                            // different files in ProcessFolder.
                                                            ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);

                                                        }
                                                        else
                                                            ed.Dycription(pathOfFileExist, FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);
                                                        // Shown only when the whole chain completed.
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");

                                                    }
                                                    catch
                                                    {
                                                        // The source stays in storage whatever fails here;
                                                        // only the target and temporary files are affected.
                                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Reached when the underscore copy exists but the
                                            // plain .mp4 does not.
                                            ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                            return;

                                        }
                                    }
                                    else
                                    {
                                        // Reached when even the underscore copy is missing, so the
                                        // plain copy is never probed.
                                        ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                        return;

                                    }
                                }




                                else
                                {

                                    // Conversion off, or ConvertVideoOnlyNWFlag(null) true: the
                                    // single path chosen at the top is checked. For DocID 42 that
                                    // is 42.mp4 for an Audio or Video item and 42.mp4.gz for any
                                    // other type.
                                    if (File.Exists(pathOfFileExist))
                                    {
                                        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                        // Only an existing source leads to the dialog, so the user
                                        // is never asked for a folder when nothing can be
                                        // exported.
                                        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                        {
                                            string FolderPath = folderBrowserDialog1.SelectedPath;
                                            // Clash handling identical to the conversion branch;
                                            // only the existence checks leading here differ.
                                            if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                            {
                                                if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                {




                                                    try
                                                    {
                                                        // For non-media types, the reassignment below yields
                                                        // the same .gz path already chosen at the top, so
                                                        // the source is unchanged in this branch.
                                                        if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                        {
                                                            pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                            // Extract and then Dycription; for the name Report
                                                            // the result is Report.mp4 in the chosen folder.
                                                            ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);
                                                        }


                                                        else
                                                            ed.Dycription(pathOfFileExist, FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);
                                                        // Reported only after the whole chain returned.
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
                                                        // Same type split for the numbered copy.
                                                        if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                        {
                                                            pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                            // Numbered target, for example Report(3).mp4 when
                                                            // Util.FileNameCountInFolder is 3.
                                                            ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), FolderPath + "\\" + txt_docName.Text + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);

                                                        }
                                                        else
                                                            ed.Dycription(pathOfFileExist, FolderPath + "\\" + txt_docName.Text + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);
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
                                                    // Plain-name write after no clash; the stages match
                                                    // the Yes branch.
                                                    if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                    {
                                                        pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                        // Same temporary name pattern as the other branches,
                                                        // built from UserId, DocID, randomString and the
                                                        // extension.
                                                        ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);

                                                    }
                                                    else
                                                        ed.Dycription(pathOfFileExist, FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The single expected file is absent: not-found message,
                                        // nothing written.
                                        ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                        return;

                                    }
                                }
                            }
                            else
                            {
                                #region document
                                // Every document that is not .mp4, media or not, lands here, using
                                // the path chosen at the top: 42.txt.gz for a text document with
                                // DocID 42, or 42.wav without .gz for an Audio item with that
                                // extension.
                                if (File.Exists(pathOfFileExist))
                                {
                                    FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                    {
                                        string FolderPath = folderBrowserDialog1.SelectedPath;
                                        // The clash check again gets the bare typed name; its
                                        // result decides between the prompt and a direct write.
                                        if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                        {
                                            if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                            {



                                                try
                                                {
                                                    // Reassigning to the .gz name repeats what the top
                                                    // of the block already chose for non-media types.
                                                    if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                    {
                                                        pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                        // With UserId 7, DocID 42, randomString 100507AM and
                                                        // .txt, Extract gets TempForExt_742100507AM.txt in
                                                        // ProcessFolder as its temporary path, and
                                                        // Dycription writes FolderPath\Report.txt for the
                                                        // name Report.
                                                        ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);

                                                    }

                                                    else
                                                        ed.Dycription(pathOfFileExist, FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);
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
                                                    // Numbered copy with the same type split; Audio and
                                                    // Video skip Extract.
                                                    if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                    {
                                                        pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                        // The numbered name puts the counter in parentheses
                                                        // before the extension, for example Report(2).txt.
                                                        ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), FolderPath + "\\" + txt_docName.Text + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);

                                                    }
                                                    else
                                                        ed.Dycription(pathOfFileExist, FolderPath + "\\" + txt_docName.Text + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);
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
                                                // No clash: plain name, no prompt.
                                                if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                {
                                                    pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                    // Same chain as the Yes branch, since the target
                                                    // name is the same.
                                                    ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);

                                                }
                                                else
                                                    ed.Dycription(pathOfFileExist, FolderPath + "\\" + txt_docName.Text + BeforeConvertingExtension);
                                                ArchiveMessageBox.Show("تم الحفظ بنجاح");

                                            }
                                            catch
                                            {
                                                ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                            }

                                        }

                                    }
                                }
                                else
                                {
                                    // The stored document is absent under the root: not-found
                                    // message, nothing written.
                                    ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                    return;
                                }
                                #endregion

                            }

                        }

                        //end shared


                        else
                        {
                            //if is video audio
                            if (BeforeConvertingExtension.Equals(".mp4"))
                            {
                                // The web-backed branch mirrors the shared-folder logic line for
                                // line. Each existence check is webAccessoresObj.IfExist instead
                                // of File.Exists, and each read first fetches the file with
                                // webAccessoresObj.Get into ProcessFolder.
                                if (Util.IsConvertMediaFiles(_con, null) && !ConvertVideoOnlyNWFlag(null))
                                {
                                    // First probe, 42_.mp4 for DocID 42, asked of the web
                                    // accessor.
                                    pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + "_.mp4");

                                    // Missing underscore copy leads to the not-found message at
                                    // the matching else.
                                    if (webAccessoresObj.IfExist(pathOfFileExist))
                                    {
                                        // Second probe; the plain 42.mp4 is the source for Audio
                                        // and Video items.
                                        pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + ".mp4");

                                        // Only when both probes succeed is a folder requested.
                                        if (webAccessoresObj.IfExist(pathOfFileExist))
                                        {
                                            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                            {
                                                string FolderPath = folderBrowserDialog1.SelectedPath;

                                                // Targets in this branch are built with
                                                // Path.Combine, and the extension is appended
                                                // afterwards.
                                                if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                                {
                                                    // Yes replaces and any other answer writes a
                                                    // numbered copy, as in the shared branch.
                                                    if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                    {



                                                        try
                                                        {
                                                            // Non-media types take three stages here: download,
                                                            // extract, Dycription. Audio and Video take two:
                                                            // download and Dycription.
                                                            if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                            {
                                                                pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                                // Get's destination is TempForExt_ plus UserId,
                                                                // DocID, randomString, extension and .gz in
                                                                // ProcessFolder, and its return value feeds Extract.
                                                                // Extract's second path starts TempForExtract, with
                                                                // no underscore and no .gz. With UserId 7, DocID 42,
                                                                // 100507AM and .mp4, the names are
                                                                // TempForExt_742100507AM.mp4.gz and
                                                                // TempForExtract742100507AM.mp4.
                                                                ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);

                                                            }
                                                            else
                                                                ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);
                                                            // Reached only when the download and every later
                                                            // stage returned.
                                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");

                                                        }


                                                        catch
                                                        {
                                                            // A failure at any stage, including the download,
                                                            // lands here with the same message.
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                                        }

                                                    }
                                                    else
                                                    {



                                                        try
                                                        {
                                                            // Numbered copy, same stages as the Yes branch.
                                                            if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                            {
                                                                pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                                // Path.Combine(FolderPath, name) gets the counter
                                                                // and extension appended, for example
                                                                // D:\Exports\Report(3).mp4.
                                                                ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);

                                                            }
                                                            else
                                                                ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);
                                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                        }


                                                        catch
                                                        {
                                                            // Errors from the web accessor are not told apart
                                                            // from local write errors.
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                                        }


                                                    }

                                                }
                                                else
                                                {


                                                    try
                                                    {
                                                        // No clash reported: plain name, no prompt.
                                                        if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                        {
                                                            pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                            // Same download, extract and Dycription chain as the
                                                            // replacing branch, since the target name is the
                                                            // same.
                                                            ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);
                                                        }

                                                        else
                                                            ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");

                                                    }
                                                    catch
                                                    {
                                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The underscore copy exists remotely but the plain
                                            // .mp4 does not.
                                            ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                            return;

                                        }
                                    }
                                    else
                                    {
                                        // Not even the underscore copy exists remotely.
                                        ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                        return;

                                    }
                                }



                                else
                                {

                                    // Conversion off, or ConvertVideoOnlyNWFlag(null) true: one
                                    // IfExist probe on the path chosen at the top of the block.
                                    if (webAccessoresObj.IfExist(pathOfFileExist))
                                    {
                                        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                        {
                                            string FolderPath = folderBrowserDialog1.SelectedPath;

                                            // The same clash handling decides the target name.
                                            if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                            {
                                                if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                {




                                                    try
                                                    {
                                                        // A non-media type takes the three-stage path; for
                                                        // Audio or Video, Get's result goes straight to
                                                        // Dycription.
                                                        if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                        {
                                                            pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                            // For non-media types the reassignment repeats the
                                                            // top-of-block .gz path, so the download source is
                                                            // unchanged.
                                                            ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);
                                                        }

                                                        else
                                                            ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);
                                                        // Confirms the whole chain completed.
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
                                                        // Numbered copy on web storage; the stages are the
                                                        // same.
                                                        if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                        {
                                                            pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                            // The counter comes from Util.FileNameCountInFolder,
                                                            // the same source as the shared branch.
                                                            ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);

                                                        }
                                                        else
                                                            ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);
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
                                                    // No clash: plain name, no prompt.
                                                    if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                    {
                                                        pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                        // Temporary names embed UserId, DocID and
                                                        // randomString, so two users exporting the same
                                                        // document in the same second write different
                                                        // temporary files, unless the joined digits happen
                                                        // to coincide.
                                                        ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);
                                                    }

                                                    else
                                                        ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                                }


                                            }


                                        }
                                    }
                                    else
                                    {
                                        // The single expected remote file is absent: not-found
                                        // message, nothing written.
                                        ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                        return;
                                    }
                                }
                            }

                            //end audio video
                            else
                            {




                                // Non-.mp4 documents on web storage: one IfExist probe on the .gz
                                // path for ordinary types, or the bare path for Audio and Video.
                                if (webAccessoresObj.IfExist(pathOfFileExist))
                                {
                                    FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                    // Cancelling ends the handler with no message.
                                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                    {
                                        string FolderPath = folderBrowserDialog1.SelectedPath;
                                        // The bare typed name decides between the prompt and a
                                        // direct write.
                                        if (Util.CheckIfSavingFileNameIsExist(FolderPath, txt_docName.Text))
                                        {
                                            if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                            {




                                                try
                                                {
                                                    // Audio and Video skip Extract and decrypt the
                                                    // downloaded copy directly.
                                                    if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                    {
                                                        pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                        // For a .txt document with DocID 42, Get fetches
                                                        // 42.txt.gz to TempForExt_742100507AM.txt.gz,
                                                        // Extract writes through
                                                        // TempForExtract742100507AM.txt, and Dycription
                                                        // produces Report.txt in the chosen folder; this
                                                        // assumes UserId 7 and randomString 100507AM.
                                                        ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);
                                                    }

                                                    else
                                                        ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);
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
                                                    // Numbered copy; same stages as the Yes branch.
                                                    if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                    {
                                                        pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                        // The counter sits in parentheses before the
                                                        // extension, for example Report(2).txt.
                                                        ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);

                                                    }
                                                    else
                                                        ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + "(" + Util.FileNameCountInFolder + ")" + BeforeConvertingExtension);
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
                                                // No clash: plain-name write with no prompt.
                                                if (!FileType.ToString().Equals("Audio") && !FileType.ToString().Equals("Video"))
                                                {
                                                    pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Docs", DocID + BeforeConvertingExtension + ".gz");
                                                    // Same chain and temporary names as the replacing
                                                    // branch.
                                                    ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);

                                                }
                                                else
                                                    ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + DocID + randomString + BeforeConvertingExtension)), Path.Combine(FolderPath, txt_docName.Text) + BeforeConvertingExtension);
                                                ArchiveMessageBox.Show("تم الحفظ بنجاح");

                                            }
                                            catch
                                            {
                                                ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                            }



                                        }


                                    }
                                }

                                else
                                {
                                    // Missing remote document: not-found message, nothing written.
                                    ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                    return;
                                }




                            }
                        }
                    }
                }

            }


            else
            {

                // Attachment export, used whenever InsertMode is not Edit. rgv_addField must have
                // a current row, or CurrentRow is null and the access throws. Its Index is used as
                // a row number in dt_Attaches, so grid and table must list rows in the same order.
                // An empty AttachName ends the handler with no message.
                if (!dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["AttachName"].ToString().Equals(""))
                {


                    // The stored attachment name becomes the output file name without extension;
                    // the extension comes from the Extention column.
                    String filesaveName = dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["AttachName"].ToString();
                    // DocType decides below whether a stored attachment goes through Extract
                    // (anything but Audio and Video) or straight to Dycription.
                    String type = dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["DocType"].ToString();
                    // RowID is converted outside any try, so a non-numeric value throws out of the
                    // handler. It also names the stored file: RowID 15 with .jpg is sought as
                    // 15.jpg.gz.
                    int AttachID = (Convert.ToInt32(dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["RowID"].ToString()));
                    String extention = dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["Extention"].ToString();

                    // Fetches the attachment record by RowID. The query runs for every storage
                    // method, but only the DataBase branch reads its OriginalVersion column.
                    DataTable dt_Attachment = BusinessLayer.FilesAttachments.GetData(_con, BusinessLayer.FilesAttachments.StoreProcedures.FilesAttachments_SelectByRowID, Util.Debug, null, Util.UserId, new object[] { AttachID });

                    if (Util.StorageMethod.Equals("DataBase"))
                    {
                        // Rows[0] requires the query to return a row for AttachID. The value stays
                        // an object so DBNull can be caught before the byte[] cast.
                        object bJson = dt_Attachment.Rows[0]["OriginalVersion"];
                        if (bJson != DBNull.Value)
                        {
                            // Cancelling the dialog ends the handler silently.
                            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                            {
                                string FolderPath = folderBrowserDialog1.SelectedPath;
                                // The attachment name is checked without its extension.
                                if (Util.CheckIfSavingFileNameIsExist(FolderPath, filesaveName))
                                {
                                    // Yes overwrites; any other answer writes a copy named with
                                    // Util.GetFileCounter().
                                    if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                    {


                                        // Any exception, including from the cast or the path, is
                                        // caught and reported generically.
                                        try
                                        {
                                            // With FolderPath D:\Exports, AttachName Scan and
                                            // .jpg, the target is D:\Exports\Scan.jpg.
                                            File.WriteAllBytes(Path.Combine(FolderPath, filesaveName) + extention, (byte[])bJson);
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
                                            // Unlike the document branch, no parentheses are
                                            // added: the text of Util.GetFileCounter() sits
                                            // directly between name and extension, so a return
                                            // value of 2 gives Scan2.jpg. It is fetched inside the
                                            // try, so a throw from it also ends in the failure
                                            // message.
                                            File.WriteAllBytes(Path.Combine(FolderPath, filesaveName) + Util.GetFileCounter() + extention, (byte[])bJson);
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
                                        // No clash: written under the plain name without a prompt.
                                        File.WriteAllBytes(Path.Combine(FolderPath, filesaveName) + extention, (byte[])bJson);
                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");

                                    }
                                    catch
                                    {
                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                    }







                                }

                            }
                        }
                        else
                        {
                            // Missing OriginalVersion: the not-found message, worded for an
                            // attachment, and nothing written.
                            ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا المرفق");
                            return;
                        }

                    }


                    else
                    {

                        // Same preparation as the document branch: both helpers run before the
                        // root lookup, whatever its outcome.
                        pathtosave();
                        CreatViewFolder();
                        CompressionDecompression cd = new CompressionDecompression();
                        EncryptionDycription ed = new EncryptionDycription();
                        // Same storage root setting as for documents. Attachments are sought under
                        // SmartStorage\Attachments below it.
                        System.Data.DataTable dtName = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.AppSettings_SelectByAppSettingTyprID, Util.Debug, null, Util.UserId, new object[] { (int)BusinessLayer.AppSettings.enAppSettingTypesIDs.UnifiedDocumentsFolderAddress });

                        WSAccessores webAccessoresObj = new WSAccessores();

                        // No setting row: the handler ends silently.
                        if (dtName.Rows.Count > 0)
                        {
                            // here we will loop the string of datetime now in order to remove : / \ .
                            String randomString = "";
                            // Culture-dependent text, as in the document branch.
                            String currentTime = (DateTime.Now).ToString();
                            // Same stripping as for documents, for example 10:05:07 AM becomes
                            // 100507AM.
                            ArrayList strings = new ArrayList(currentTime.Split(':', '.', '\\', ' ', '-', '/'));

                            foreach (string s in strings)
                                randomString = randomString + s;

                            //to get the full doc path in temprory folder path 
                            String pathOfFileExist = "";
                            // Root for all attachment paths below.
                            String StringLocation1 = dtName.Rows[0]["Value"].ToString();

                            // Attachments are named like documents but keyed by RowID: AttachID 15
                            // with .jpg gives SmartStorage\Attachments\15.jpg.gz, and an Audio
                            // item 15.mp3 has no .gz. The type test uses the DocType text.
                            if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Attachments", AttachID + extention + ".gz");

                            else
                                pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Attachments", AttachID + extention);

                            // An exact match selects direct file access. Other non-DataBase
                            // methods fall through to the WSAccessores branch.
                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                            {

                                // if is video audio
                                if (extention.Equals(".mp4"))
                                {

                                    // Same two-file rule as for documents: with conversion on and
                                    // the flag false, both the underscore copy and the plain copy
                                    // must exist.
                                    if (Util.IsConvertMediaFiles(_con, null) && !ConvertVideoOnlyNWFlag(null))
                                    {
                                        // First probe, 15_.mp4 for AttachID 15.
                                        pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Attachments", AttachID + "_.mp4");

                                        // A missing underscore copy ends at the not-found message.
                                        if (File.Exists(pathOfFileExist))
                                        {
                                            // Second probe, 15.mp4, which becomes the export
                                            // source.
                                            pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Attachments", AttachID + ".mp4");

                                            if (File.Exists(pathOfFileExist))
                                            {
                                                // Shown only after both probes passed; cancelling
                                                // ends silently.
                                                FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                                {
                                                    string FolderPath = folderBrowserDialog1.SelectedPath;
                                                    // The attachment name is checked without extension.
                                                    if (Util.CheckIfSavingFileNameIsExist(FolderPath, filesaveName))
                                                    {
                                                        if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                        {

                                                            try
                                                            {
                                                                // The pipeline matches the document version; the
                                                                // temporary name uses AttachID where the document
                                                                // used DocID.
                                                                if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                                    ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), FolderPath + "\\" + filesaveName + extention);

                                                                else
                                                                    ed.Dycription(pathOfFileExist, FolderPath + "\\" + filesaveName + extention);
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
                                                                // Numbered copy: Util.GetFileCounter() goes straight
                                                                // after the name with no parentheses.
                                                                if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                                    ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), FolderPath + "\\" + filesaveName + Util.GetFileCounter() + extention);

                                                                else
                                                                    ed.Dycription(pathOfFileExist, FolderPath + "\\" + filesaveName + Util.GetFileCounter() + extention);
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
                                                            // No clash: plain name, no prompt.
                                                            if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                                ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), FolderPath + "\\" + filesaveName + extention);

                                                            else
                                                                ed.Dycription(pathOfFileExist, FolderPath + "\\" + filesaveName + extention);
                                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                        }
                                                        catch
                                                        {
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                                        }

                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // The underscore copy exists but the plain .mp4 does
                                                // not.
                                                ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                                return;

                                            }
                                        }
                                        else
                                        {
                                            // Not even the underscore copy exists.
                                            ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                            return;

                                        }
                                    }




                                    else
                                    {

                                        // Conversion off, or ConvertVideoOnlyNWFlag(null) true:
                                        // one File.Exists probe on the path chosen above. That is
                                        // 15.mp4 for Audio or Video and 15.mp4.gz for other types.
                                        if (File.Exists(pathOfFileExist))
                                        {
                                            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                            {
                                                string FolderPath = folderBrowserDialog1.SelectedPath;
                                                // Clash handling identical to the conversion branch.
                                                if (Util.CheckIfSavingFileNameIsExist(FolderPath, filesaveName))
                                                {
                                                    if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                    {




                                                        try
                                                        {
                                                            // Audio and Video go straight to Dycription; other
                                                            // types are extracted first.
                                                            if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                                ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), FolderPath + "\\" + filesaveName + extention);

                                                            else
                                                                ed.Dycription(pathOfFileExist, FolderPath + "\\" + filesaveName + extention);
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
                                                            // Numbered copy; the counter text is placed directly
                                                            // before the extension.
                                                            if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                                ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), FolderPath + "\\" + filesaveName + Util.GetFileCounter() + extention);

                                                            else
                                                                ed.Dycription(pathOfFileExist, FolderPath + "\\" + filesaveName + Util.GetFileCounter() + extention);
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
                                                        // No clash: plain-name write.
                                                        if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                            ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), FolderPath + "\\" + filesaveName + extention);

                                                        else
                                                            ed.Dycription(pathOfFileExist, FolderPath + "\\" + filesaveName + extention);
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");

                                                    }
                                                    catch
                                                    {
                                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                    }


                                                }


                                            }
                                        }
                                        else
                                        {
                                            // The single expected file is absent: not-found
                                            // message for an attachment.
                                            ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا المرفق");
                                            return;

                                        }
                                    }
                                }
                                else
                                {
                                    #region document
                                    // Every non-.mp4 attachment on the shared folder, media or
                                    // not, is handled here from the path chosen at the top.
                                    if (File.Exists(pathOfFileExist))
                                    {

                                        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                        {
                                            string FolderPath = folderBrowserDialog1.SelectedPath;
                                            // The result of the clash check picks between the
                                            // prompt and a direct write.
                                            if (Util.CheckIfSavingFileNameIsExist(FolderPath, filesaveName))
                                            {
                                                if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                {



                                                    try
                                                    {
                                                        // With UserId 7, AttachID 15, randomString 100507AM
                                                        // and .jpg, Extract gets TempForExt_715100507AM.jpg
                                                        // in ProcessFolder as its temporary path, and
                                                        // Dycription writes FolderPath\Scan.jpg for
                                                        // AttachName Scan.
                                                        if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                            ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), FolderPath + "\\" + filesaveName + extention);

                                                        else
                                                            ed.Dycription(pathOfFileExist, FolderPath + "\\" + filesaveName + extention);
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
                                                        // Numbered copy; with GetFileCounter() returning 2,
                                                        // the file is Scan2.jpg.
                                                        if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                            ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), FolderPath + "\\" + filesaveName + Util.GetFileCounter() + extention);

                                                        else
                                                            ed.Dycription(pathOfFileExist, FolderPath + "\\" + filesaveName + Util.GetFileCounter() + extention);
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
                                                    // No clash: same chain, plain name.
                                                    if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                        ed.Dycription(cd.Extract(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), FolderPath + "\\" + filesaveName + extention);

                                                    else
                                                        ed.Dycription(pathOfFileExist, FolderPath + "\\" + filesaveName + extention);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");

                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");
                                                }

                                            }

                                        }
                                    }
                                    else
                                    {
                                        // Stored attachment absent: not-found message, nothing
                                        // written.
                                        ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا المرفق");
                                        return;
                                    }
                                    #endregion

                                }

                            }

                            //end shared


                            else
                            {
                                //if is video audio
                                if (extention.Equals(".mp4"))
                                {
                                    // Web storage for .mp4 attachments: the same two-probe rule,
                                    // checked through webAccessoresObj.IfExist.
                                    if (Util.IsConvertMediaFiles(_con, null) && !ConvertVideoOnlyNWFlag(null))
                                    {
                                        // First remote probe, 15_.mp4.
                                        pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Attachments", AttachID + "_.mp4");

                                        if (webAccessoresObj.IfExist(pathOfFileExist))
                                        {
                                            // Second remote probe; the plain 15.mp4 is the source
                                            // for Audio and Video.
                                            pathOfFileExist = Path.Combine(StringLocation1, "SmartStorage", "Attachments", AttachID + ".mp4");

                                            if (webAccessoresObj.IfExist(pathOfFileExist))
                                            {
                                                FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                                // The folder is requested only after both probes
                                                // passed.
                                                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                                {
                                                    string FolderPath = folderBrowserDialog1.SelectedPath;

                                                    if (Util.CheckIfSavingFileNameIsExist(FolderPath, filesaveName))
                                                    {
                                                        // Yes replaces and any other answer writes a
                                                        // numbered copy.
                                                        if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                        {




                                                            try
                                                            {
                                                                // Temporary names follow the document pattern with
                                                                // AttachID in place of DocID.
                                                                if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                                    ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + AttachID + randomString + extention + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);

                                                                else
                                                                    ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);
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
                                                                // Numbered copy; Path.Combine(FolderPath, name) gets
                                                                // the counter and extension appended.
                                                                if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                                    ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + AttachID + randomString + extention + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + Util.GetFileCounter() + extention);

                                                                else
                                                                    ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + Util.GetFileCounter() + extention);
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
                                                            // No clash: plain-name write.
                                                            if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                                ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + AttachID + randomString + extention + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);

                                                            else
                                                                ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);
                                                            ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                        }
                                                        catch
                                                        {
                                                            ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // The underscore copy exists remotely but the plain
                                                // .mp4 does not.
                                                ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                                return;

                                            }
                                        }
                                        else
                                        {
                                            // Not even the underscore copy exists remotely.
                                            ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا الملف");
                                            return;

                                        }
                                    }



                                    else
                                    {

                                        // Conversion off, or ConvertVideoOnlyNWFlag(null) true:
                                        // one IfExist probe on the path chosen at the top.
                                        if (webAccessoresObj.IfExist(pathOfFileExist))
                                        {
                                            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                            {
                                                string FolderPath = folderBrowserDialog1.SelectedPath;

                                                // Same clash handling decides the target name.
                                                if (Util.CheckIfSavingFileNameIsExist(FolderPath, filesaveName))
                                                {
                                                    if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                    {




                                                        try
                                                        {
                                                            // Non-media types are downloaded, extracted and
                                                            // passed to Dycription; Audio and Video skip
                                                            // Extract.
                                                            if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                                ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + AttachID + randomString + extention + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);

                                                            else
                                                                ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);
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
                                                            // Numbered copy with the counter text directly
                                                            // before the extension.
                                                            if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                                ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + AttachID + randomString + extention + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + Util.GetFileCounter() + extention);

                                                            else
                                                                ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + Util.GetFileCounter() + extention);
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
                                                        // No clash: plain name, no prompt.
                                                        if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                            ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + AttachID + randomString + extention + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);

                                                        else
                                                            ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);
                                                        ArchiveMessageBox.Show("تم الحفظ بنجاح");
                                                    }
                                                    catch
                                                    {
                                                        ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                                    }
                                                }


                                            }
                                        }
                                        else
                                        {
                                            // The single expected remote file is absent.
                                            ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا المرفق");
                                            return;
                                        }
                                    }
                                }

                                //end audio video
                                else
                                {




                                    // Non-.mp4 attachments on web storage: one IfExist probe on
                                    // the .gz path for ordinary types, or the bare path for Audio
                                    // and Video.
                                    if (webAccessoresObj.IfExist(pathOfFileExist))
                                    {
                                        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                                        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                                        {
                                            string FolderPath = folderBrowserDialog1.SelectedPath;
                                            // The bare attachment name decides between the prompt
                                            // and a direct write.
                                            if (Util.CheckIfSavingFileNameIsExist(FolderPath, filesaveName))
                                            {
                                                if (ArchiveMessageBox.Show("اسم الملف موجود مسبقا ، هل تريد الاستبدال ؟", "نعم", "لا") == DialogResult.Yes)
                                                {




                                                    try
                                                    {
                                                        // For AttachID 15 with .jpg, Get fetches 15.jpg.gz
                                                        // to TempForExt_715100507AM.jpg.gz, Extract goes
                                                        // through TempForExtract715100507AM.jpg, and
                                                        // Dycription writes Scan.jpg in the chosen folder;
                                                        // this assumes UserId 7 and randomString 100507AM.
                                                        if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                            ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + AttachID + randomString + extention + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);

                                                        else
                                                            ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);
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
                                                        // Numbered copy; same three stages.
                                                        if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                            ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + AttachID + randomString + extention + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + Util.GetFileCounter() + extention);

                                                        else
                                                            ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + Util.GetFileCounter() + extention);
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
                                                    // No clash: same chain under the plain name.
                                                    if (!type.ToString().Equals("Audio") && !type.ToString().Equals("Video"))
                                                        ed.Dycription(cd.Extract(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, @"TempForExt_" + Util.UserId + AttachID + randomString + extention + ".gz")), Path.Combine(ProcessFolder, @"TempForExtract" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);

                                                    else
                                                        ed.Dycription(webAccessoresObj.Get(pathOfFileExist, Path.Combine(ProcessFolder, "TempForExt_" + Util.UserId + AttachID + randomString + extention)), Path.Combine(FolderPath, filesaveName) + extention);
                                                    ArchiveMessageBox.Show("تم الحفظ بنجاح");

                                                }
                                                catch
                                                {
                                                    ArchiveMessageBox.Show("حدث خطأ اثناء عملية الحفظ");

                                                }



                                            }


                                        }
                                    }

                                    else
                                    {
                                        // Final not-found case. It is the last statement the
                                        // handler can reach, so no return follows it.
                                        ArchiveMessageBox.Show("لم يتم العثور على " + tsmi_SaveOriginal.Text + " لهذا المرفق");
                                    }




                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
