/*
 * Stages user-picked documents or images for import by preparing timestamped working folders and
 * turning the selection into a PDF. The two menu handlers show the file or image dialog, record
 * which one was used in isFile, and call StartBrowsingProcess. BrowsFile and BrowsImage read the
 * dialog selection into shared form fields (File_name, extension, FilePath, pathes, File_Count),
 * call CreateFolder, then move and convert the files and report progress through worker. In
 * attachment mode, CreateFolder points inputFolder and outputFolder at subfolders of AttachFolder,
 * and the current grid row's version flags are updated; in other modes the result is kept as
 * TempMainFileName.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using ElnonoUsbGateServerDLL;
using Telerik.WinControls.UI;
using System.Collections;
using Point = System.Drawing.Point;
using ICSharpCode.SharpZipLib.Zip;
using ELNONO_DB_Classes;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {
        /// <summary>
        /// Builds only the attachment folder, named "MainAttachements" plus the timestamp token
        /// plus the user id. Unlike CreateFolder, it adds no count prefix, so two calls in the same
        /// displayed second reuse one folder.
        /// </summary>
        private void CreateAttachFolder()
        {
            try
            {
                String FolderId = "";
                string mdate = Convert.ToString(DateTime.Now);
                // The current time is formatted in the current culture and split on separators,
                // and the pieces are joined again. The token therefore keeps only digits and any
                // other text, such as an AM/PM marker.
                ArrayList st = new ArrayList(mdate.Split(new char[] { ':', '.', '\\', ' ', '-', '/' }));

                foreach (string r in st)
                {

                    FolderId = FolderId + r;
                }
                string path = MainFolder;
                AttachFolder = Path.Combine(path, "MainAttachements" + FolderId + Util.UserId.ToString());
                // AttachFolder is assigned before this check, so if creation fails it still names
                // a folder that may not exist.
                if (!Directory.Exists(AttachFolder))
                {
                    Directory.CreateDirectory(AttachFolder);
                }
            }
            catch (Exception ee)
            {

                // No exception leaves this method: any failure is shown to the user and logged,
                // and the caller carries on.
                ArchiveMessageBox.Show("ليس لديك صلاحية الوصول لمجلد الحفظ المؤقت");
                Util.LogException(ee, _con);
            }


        }
        /// <summary>
        /// Creates the input, output, scan and attachment working folders under MainFolder, plus
        /// input and output subfolders for attachments, and stores their paths in form fields.
        /// </summary>
        private void CreateFolder()
        {
            try
            {
                String FolderId = "";
                string mdate = Convert.ToString(DateTime.Now);
                ArrayList st = new ArrayList(mdate.Split(new char[] { ':', '.', '\\', ' ', '-', '/' }));

                foreach (string r in st)
                {

                    FolderId = FolderId + r;
                }
                string path = MainFolder;
                // The prefix is the number of subfolders at that moment, recounted before each
                // folder. For example, with 4 existing folders the new folders get the prefixes 4,
                // 5, 6 and 7. If a folder already exists, the count does not rise for the next
                // one.
                int folderId = Directory.GetDirectories(path).Length;
                inputFolder = Path.Combine(path, folderId + "input" + FolderId + Util.UserId);
                if (!Directory.Exists(inputFolder))
                {
                    Directory.CreateDirectory(inputFolder);
                }
                folderId = Directory.GetDirectories(path).Length;
                outputFolder = Path.Combine(path, folderId + "output" + FolderId + Util.UserId);
                if (!Directory.Exists(outputFolder))
                {
                    Directory.CreateDirectory(outputFolder);
                }
                folderId = Directory.GetDirectories(path).Length;
                scanFolder = Path.Combine(path, folderId + "docscaned" + FolderId + Util.UserId);
                if (!Directory.Exists(scanFolder))
                {
                    Directory.CreateDirectory(scanFolder);
                }

                folderId = Directory.GetDirectories(path).Length;
                AttachFolder = Path.Combine(path, folderId + "MainAttachements" + FolderId + Util.UserId.ToString());
                if (!Directory.Exists(AttachFolder))
                {
                    Directory.CreateDirectory(AttachFolder);
                }
                // These names put the timestamp token before the last count, the reverse of the
                // top-level folders, which start with the count.
                InputFolder_Attach = Path.Combine(path, AttachFolder, "input" + FolderId + folderId + Util.UserId.ToString());
                OutPutFolder_Attach = Path.Combine(path, AttachFolder, "output" + FolderId + folderId + Util.UserId.ToString());

                if (!Directory.Exists(InputFolder_Attach))
                {
                    Directory.CreateDirectory(InputFolder_Attach);
                }
                if (!Directory.Exists(OutPutFolder_Attach))
                {
                    Directory.CreateDirectory(OutPutFolder_Attach);
                }
                // Attachment mode redirects the working paths to the attachment subfolders. Later
                // move and convert steps then write there, though the top-level input and output
                // folders were still created.
                if (InsertMode == insertMode.Attachment)
                {
                    outputFolder = OutPutFolder_Attach;
                    inputFolder = InputFolder_Attach;
                }
            }
            catch (Exception ee)
            {

                // Failures are reported and logged here rather than thrown, so callers go on with
                // whatever folder paths were set before the error.
                ArchiveMessageBox.Show("ليس لديك صلاحية الوصول لمجلد الحفظ المؤقت");

                Util.LogException(ee, _con);



            }

        }
        /// <summary>
        /// Resets the per-selection state from the file dialog, prepares folders, and converts one
        /// office or text file to PDF (other types are moved as they are). It then records
        /// FinalPDFName as the attachment or main file name.
        /// </summary>
        private void BrowsFile()
        {
            File_name = "";
            extension = "";
            File_Count = 0;
            pathes.Clear();
            rgv_addField.ClearSelection();
            File_name = Dialog_Files.FileName;
            extension = Path.GetExtension(File_name);
            // FilePath ends up holding the last selected name, and File_Count is then fixed at 1,
            // so only one file is handled per pass.
            foreach (string s in Dialog_Files.FileNames)
            {
                FilePath = s;
            }
            File_Count = 1;
            OriginalFilePath = Dialog_Files.FileNames[0].ToString();
            // The test for 1 comes before the test for 0. A pass starting at 0 runs only the
            // second block, which then sets the flag to 1. Any other value skips conversion
            // altogether.
            if (Attach_Flag == 1)
            {
                CreateFolder();
                // Extensions are compared case-insensitively: Excel files go to the Excel
                // converter, Word and .txt files to the Word converter, and PowerPoint files to
                // the PowerPoint converter.
                if (string.Equals(extension, ".xls", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    MoveFileToFolder();
                    ConvertExcelFileToPDF();
                    worker.ReportProgress(20);
                }
                else if (string.Equals(extension, ".doc", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".docx", StringComparison.OrdinalIgnoreCase))
                {
                    MoveFileToFolder();
                    ConvertWordFileToPDF();
                    worker.ReportProgress(20);

                }
                else if (string.Equals(extension, ".ppt", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".pptx", StringComparison.OrdinalIgnoreCase))
                {
                    MoveFileToFolder();
                    ConvertPwoerPointToPDF();
                    worker.ReportProgress(20);
                }


                else if (string.Equals(extension, ".txt", StringComparison.OrdinalIgnoreCase))
                {
                    MoveFileToFolder();
                    ConvertWordFileToPDF();
                    worker.ReportProgress(20);
                }
                else
                {
                    // Any other extension is taken to be a PDF already and is only moved to the
                    // output folder.
                    MovePDfTpOutPutFolder();
                    worker.ReportProgress(20);
                }
                worker.ReportProgress(50);
            }
            // Does the same work as the block above. Its only difference is that it sets
            // Attach_Flag to 1 when done, so the next pass takes the first block.
            if (Attach_Flag == 0)
            {
                CreateFolder();
                if (string.Equals(extension, ".xls", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    MoveFileToFolder();
                    ConvertExcelFileToPDF();
                    worker.ReportProgress(20);
                }
                else if (string.Equals(extension, ".doc", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".docx", StringComparison.OrdinalIgnoreCase))
                {
                    MoveFileToFolder();
                    ConvertWordFileToPDF();
                    worker.ReportProgress(20);
                }
                else if (string.Equals(extension, ".ppt", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".pptx", StringComparison.OrdinalIgnoreCase))
                {
                    MoveFileToFolder();
                    ConvertPwoerPointToPDF();
                    worker.ReportProgress(20);
                }

                else if (string.Equals(extension, ".txt", StringComparison.OrdinalIgnoreCase))
                {
                    MoveFileToFolder();
                    ConvertWordFileToPDF();
                    worker.ReportProgress(20);
                }
                else
                {
                    MovePDfTpOutPutFolder();
                    worker.ReportProgress(20);
                }
                worker.ReportProgress(50);
                Attach_Flag = 1;
            }
            if (InsertMode == insertMode.Attachment)
            {
                // FinalPDFName is read here after conversion, so the converter or mover must have
                // set it.
                AttachPDFName = FinalPDFName;
                // In mode 3, a row whose attachment is not new is marked as a new version. This
                // relies on rgv_addField having a current row, whose index is used in both lists.
                if (mood == 3)
                {

                    if (!Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                    {
                        IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                        return;
                    }
                }
            }
            else
            {
                TempMainFileName = FinalPDFName;
            }
        }
        private void tsmi_file_Click(object sender, EventArgs e)
        {
            // Closing the dialog with anything other than OK changes no state.
            SetFileDialogPro("");
            resultFiles = Dialog_Files.ShowDialog();
            if (resultFiles == DialogResult.OK)
            {
                // Set after the dialog closes, so the startup folder only applies the next time
                // the dialog opens.
                Dialog_Files.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";
                isFile = 1;
                StartBrowsingProcess();
            }
        }


        /// <summary>
        /// Like BrowsFile, but it collects every selected image into pathes and counts them in
        /// File_Count before moving and converting them.
        /// </summary>
        private void BrowsImage()
        {

            FilePath = "";
            File_name = "";
            extension = "";
            File_Count = 0;
            pathes.Clear();
            counter = 1;
            rgv_addField.ClearSelection();
            File_name = Dialog_Images.FileName;
            extension = Path.GetExtension(File_name);
            // Each selected path is added, so selecting three images gives File_Count 3 and three
            // entries in pathes.
            foreach (string s in Dialog_Images.FileNames)
            {
                File_Count++;
                pathes.Add(s);
            }
            // Attachment mode is checked first, regardless of Attach_Flag. It uses the attachment
            // move and convert steps and tags the current grid row as an image attachment.
            if (InsertMode == insertMode.Attachment)
            {
                CreateFolder();
                Util.WriteLog("import-folderId Created");
                MoveAttachImageToFolder();
                Util.WriteLog("import-images moved");
                ConvertAttachImageToPDF();
                Util.WriteLog("import-image converted");
                worker.ReportProgress(20);
                if (mood == 3)
                {
                    // Unlike BrowsFile, there is no early return here, so progress and the DocType
                    // cell are still updated after the version flag is set.
                    if (!Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                    {
                        IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                    }
                }
                Util.WriteLog("import-pdf merged");
                worker.ReportProgress(70);
                rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Image;
            }
            else if (Attach_Flag == 0)
            {
                // Reached when not in attachment mode and Attach_Flag is 0. The steps match the
                // final branch, which only leaves out the log lines.
                CreateFolder();
                Util.WriteLog("import-folderId Created");
                MoveImageToFolder();
                Util.WriteLog("import-images moved");
                ConvertImageToPDF();
                Util.WriteLog("import-image converted");
                worker.ReportProgress(20);
                Util.WriteLog("import-pdf merged");
                worker.ReportProgress(70);
            }

            else
            {
                CreateFolder();
                MoveImageToFolder();
                ConvertImageToPDF();
                worker.ReportProgress(20);
                worker.ReportProgress(70);
            }
            // Set on every path, so later passes without attachment mode take the branch that
            // writes no log lines.
            Attach_Flag = 1;
        }
        private void tsmi_image_Click(object sender, EventArgs e)
        {
            SetImagesDialogPro();
            resultImages = Dialog_Images.ShowDialog();
            if (resultImages == DialogResult.OK)
            {
                // isFile is 0 here and 1 in tsmi_file_Click, recording which dialog supplied the
                // selection.
                Dialog_Images.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\";
                isFile = 0;
                StartBrowsingProcess();
            }
        }

        public void ClearAllFields()
        {
            // Only the description box is cleared; no other field changes.
            rtbx_docDesc.Clear();
        }
    }
}
