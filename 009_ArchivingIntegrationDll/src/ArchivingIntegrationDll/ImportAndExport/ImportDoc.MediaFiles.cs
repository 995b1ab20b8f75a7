/*
 * Imports media files and whole folders into the document form, and also exports copies, exports
 * PDFs, edits annotations and reads per-user settings. The folder handler zips the chosen folder
 * into outputFolder. The media handler stages the chosen file through CreateFolder and then
 * MoveMediaToOutputPath. Both handlers fill the shared fields extension, FilePath,
 * OriginalFilePath, FinalCustomName and FileType, then branch on InsertMode and mood to tag either
 * the current attachment grid row or the main document. The save handlers copy the stored original
 * through Util.SaveOriginalcopy and record a log entry in its own transaction. SavePDF picks its
 * source according to Util.StorageMethod, and each settings helper returns false when its query
 * yields no row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using BusinessLayer;
using ELNONO_DB_Classes;
using System.Diagnostics;
using ArchivingIntegrationDll.Scanning;
using ArchivingIntegrationDll.clacess_filesysem;


namespace ArchivingIntegrationDll.ImportAndExport
{
    partial class ImportDoc : Form
    {
        /// <summary>
        /// Lets the user pick a folder, packs it into outputFolder as a zip named after the folder,
        /// and makes that zip the current file. For example, picking C:\Work\Scans gives
        /// CustomFolder "Scans" and FinalCustomName outputFolder\Scans.zip, with extension ".zip".
        /// </summary>
        private void tsmi_CustomFolders_Click(object sender, EventArgs e)
        {




            FolderBrowserDialog fb = new FolderBrowserDialog();

            if (fb.ShowDialog() == DialogResult.OK)
            {

                alert = new AlertForm(3);
                alert.Text = "اضافة مجلد مخصص";
                alert.lbl_status.Text = "جاري اضافة المجلد المخصص ...";
                alert.Show();
                alert.ProgressValue = 10;

     

                // Keeps only the text after the last backslash, so the zip takes the last segment
                // of the chosen path as its name.
                string CustomFolder = fb.SelectedPath.Substring(fb.SelectedPath.LastIndexOf("\\") + 1);


                // Runs before the zip is built, so whatever folder set-up it does is in place
                // before anything is written under outputFolder.
                CreateFolder();

                alert.ProgressValue = 30;

                FinalCustomName = Path.Combine(outputFolder, CustomFolder + ".zip");

                extension = ".zip";

                
                // Both path fields point at the new zip, so later steps treat the zip, not the
                // chosen folder, as the file to store.
                OriginalFilePath = FinalCustomName;
                FilePath = FinalCustomName;


                // creating zip file

                Util.CreateZip(FinalCustomName, null, fb.SelectedPath);

                alert.ProgressValue = 70;
                // Save becomes available only once the zip exists; Attach_Flag is set to 1 at the
                // same point.
                tsmi_Save.Enabled = true;
                Attach_Flag = 1;




                // The attachment branch writes into the grid's current row, so a row must be
                // selected or CurrentRow.Index throws.
                if (InsertMode == insertMode.Attachment)
                {
                    rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Custom;

                    AttachDoctype = DocTypes.Custom;

                    
                    SetFileName(CustomFolder, extension);
                    SetBinaryData(Util.UserId.ToString());

                    

                    toolWindow1.Hide();

                    // IsNewAttach holds objects, so each entry goes through ToString and
                    // Convert.ToBoolean; an existing attachment in mood 3 gets flagged as a new
                    // version at the same row index.
                    if (mood == 3 && !Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                    {
                        IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                    }

                    else if (mood == 1)
                    {
                        SetAddDeleteButtons();  // set add new Field button visilbe 

                        SetENabledButtons(); // Set Edit Doc Enabled

                        // Setting Checked does not raise Click, so the handler is called directly
                        // to run its logic.
                        rbtn_ChangeDoc.Checked = true;

                        rbtn_ChangeDoc_Click(null, null);
                    }
                }
                else if (InsertMode == insertMode.Main)
                {
                    FileType = FileAttType.Custom;


                    toolWindow1.Hide();

                    // After the viewer window is hidden, the remaining tab strip is stretched to
                    // the full size of radDock1.
                    toolTabStrip3.SizeInfo.AbsoluteSize = new Size(this.radDock1.Width, this.radDock1.Height);

                    

                    if (mood == 3)
                    {
                        DocChnagedFlag = true;
                        
                    }
                    else
                    {
                        SetAddDeleteButtons();  // set add new Field button visilbe 

                        SetENabledButtons(); // Set Edit Doc Enabled

                        rbtn_ChangeDoc.Checked = true;

                        rbtn_ChangeDoc_Click(null, null);
                    }
                }


                alert.ProgressValue = 100;
                // The progress form is closed before the success message, so the two are never
                // shown together.
                alert.Close();

            ArchiveMessageBox.Show( "تم تحميل المجلد بنجاح");

     
            }

        }

        /// <summary>
        /// Lets the user pick one audio or video file, copies it into the working output path,
        /// classifies it as Audio or Video and loads it into the player. The steps on the chosen
        /// row or main document mirror those of tsmi_CustomFolders_Click.
        /// </summary>
        private void tsmi_Media_Click(object sender, EventArgs e)
        {
          
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Multiselect = false;




            if (mood == 1)
            {
                // Builds the filter by appending to the previous text. The first call uses an
                // empty separator, giving "Video Files (*.avi;...)|*.avi;...". The next two calls
                // add "|" first, giving three name|pattern pairs in total.
                openFileDialog1.Filter = String.Format("{0}{1}{2} ({3})|{3}", openFileDialog1.Filter, "", "Video Files", "*.avi;*.mp4;*.wmv;*.mov;*.mkv;*.ogv;*.mpg;*.mpeg;*.3gb");
                openFileDialog1.Filter = String.Format("{0}{1}{2} ({3})|{3}", openFileDialog1.Filter, "|", "Audio Files", "*.mp3;*.wav;*.aac;*.m4a;*.ogg;*.wma;*.ac3;*.flac");
                openFileDialog1.Filter = String.Format("{0}{1}{2} ({3})|{3}", openFileDialog1.Filter, "|", "All Media Files", "*.mp3;*.wav;*.aac;*.m4a;*.ogg;*.wma;*.ac3;*.flac;*.avi;*.mp4;*.wmv;*.mov;*.mkv;*.ogv;*.mpg;*.mpeg;*.3gb");

            }
            else if (mood == 3)
            {
                if (InsertMode == insertMode.Attachment)
                {
                    // An empty AttachName means the row has no file yet, so all media types are
                    // offered.
                    if (dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["AttachName"].ToString().Equals(""))
                    {
                        openFileDialog1.Filter = String.Format("{0}{1}{2} ({3})|{3}", openFileDialog1.Filter, "", "Video Files", "*.avi;*.mp4;*.wmv;*.mov;*.mkv;*.ogv;*.mpg;*.mpeg;*.3gb");
                        openFileDialog1.Filter = String.Format("{0}{1}{2} ({3})|{3}", openFileDialog1.Filter, "|", "Audio Files", "*.mp3;*.wav;*.aac;*.m4a;*.ogg;*.wma;*.ac3;*.flac");
                        openFileDialog1.Filter = String.Format("{0}{1}{2} ({3})|{3}", openFileDialog1.Filter, "|", "All Media Files", "*.mp3;*.wav;*.aac;*.m4a;*.ogg;*.wma;*.ac3;*.flac;*.avi;*.mp4;*.wmv;*.mov;*.mkv;*.ogv;*.mpg;*.mpeg;*.3gb");
                    }
                    else
                    {
                        // A row that already has a file is limited to its stored extension, so a
                        // replacement keeps the same format.
                        String  before_extension = dt_Attaches.Rows[rgv_addField.CurrentRow.Index]["Extention"].ToString(); ;

                        // This test reads the form-level FileType even for an attachment. For
                        // audio or video the stored row extension is used; otherwise the current
                        // extension field is used.
                        if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                        {
                            openFileDialog1.Filter = "Media Files (*" + before_extension + ")|*" + before_extension;
                        }
                        else
                        {
                            openFileDialog1.Filter = "Media Files (*" + extension + ")|*" + extension;
                        }


                    }

                }
                else
                {
                    if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                    {
                        // For an audio or video main document, the dialog is limited to the
                        // extension recorded before conversion, not the converted one.
                        openFileDialog1.Filter = "Media Files (*" + BeforeConvertingExtension + ")|*" + BeforeConvertingExtension;
                    }
                    else
                    {
                        openFileDialog1.Filter = "Media Files (*" + extension + ")|*" + extension;
                    }

                }
            }

            // Selects the first name|pattern pair, which is Video Files in the full filter.
            openFileDialog1.FilterIndex = 1;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // A rejected extension returns before any shared field is reset, so the previously
                // loaded file stays current.
                if (!Util.CheckIfCustom(Path.GetExtension(openFileDialog1.FileName)))
                {
                    ArchiveMessageBox.Show( "ليس ملف وسائط ");
                    return;
                }
    

                alert = new AlertForm(3);
                alert.Text = "اضافة ملف الوسائط";
                alert.lbl_status.Text = "جاري اضافة ملف الوسائط ...";
                alert.Show();
                alert.ProgressValue = 10;

     

                // Clears the state from any earlier pick before the new file is recorded.
                File_name = String.Empty;
                extension = String.Empty;
                File_Count = 0;
                pathes.Clear();
                rgv_addField.ClearSelection();

 

    

                File_name = openFileDialog1.FileName;


           
              

                extension = Path.GetExtension(File_name);

                // Multiselect is false, so this loop leaves FilePath set to the single chosen
                // file; File_Count is fixed at 1 to match.
                foreach (String file in openFileDialog1.FileNames)
                {
                    FilePath = file;
                }
                File_Count = 1;

                OriginalFilePath = openFileDialog1.FileNames[0].ToString();

                alert.ProgressValue = 30;

                CreateFolder();


                alert.ProgressValue = 40;


                // FinalMediaName is read just after this call and again by updateMediaPlayer, so
                // this call must run before both.
                MoveMediaToOutputPath();

                alert.ProgressValue = 50;

                FinalCustomName = FinalMediaName;


                if (InsertMode == insertMode.Attachment)
                {
                    // Any extension that CHeckIsAudio rejects is classed as Video; CheckIfCustom
                    // has already passed it.
                    if (Util.CHeckIsAudio(extension))
                    {
                        rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Audio;
                    }
                    else
                    {
                        rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Video;
                    }

                    // AttachDoctype is set to Custom for both audio and video; only the grid's
                    // DocType cell tells them apart.
                    AttachDoctype = DocTypes.Custom;

                    SetFileName(Path.GetFileNameWithoutExtension(File_name), extension);
                    SetBinaryData(Util.UserId.ToString());

                    if (mood == 3 && !Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                    {
                        IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                    }

                    else if (mood == 1)
                    {
                        SetAddDeleteButtons();  // set add new Field button visilbe 

                        SetENabledButtons(); // Set Edit Doc Enabled

                        rbtn_ChangeDoc.Checked = true;

                        rbtn_ChangeDoc_Click(null, null);
                    }
                }

                else if (InsertMode == insertMode.Main)
                {
                    if (Util.CHeckIsAudio(extension))
                    {
                        FileType = FileAttType.Audio;
                    }
                    else
                    {
                        FileType = FileAttType.Video;
                    }


                  

                    if (mood == 3)
                    {
                        DocChnagedFlag = true;
                        FinalCustomName = FinalMediaName;
                        

                    }
                    else
                    {
                        SetAddDeleteButtons();  // set add new Field button visilbe 

                        SetENabledButtons(); // Set Edit Doc Enabled

                        rbtn_ChangeDoc.Checked = true;

                        rbtn_ChangeDoc_Click(null, null);
                    }

                }

                alert.ProgressValue = 100;
          

          


                tsmi_Save.Enabled = true;
                Attach_Flag = 1;

                // Loads the new file into the player while the progress form is still open; the
                // form is closed afterwards.
                updateMediaPlayer();
                alert.Close();
                ArchiveMessageBox.Show( "تم تحميل الملف بنجاح");


            }
        }




        /// <summary>
        /// Switches the viewer area from the document panel to the media player and loads
        /// FinalMediaName. It first stops and closes the current media and removes it from the
        /// playlist, so the previous file does not stay queued. It stops again after setting the
        /// URL, so the new file is loaded but not playing.
        /// </summary>
        private void updateMediaPlayer()
        {

            panel_viewDoc.Visible = false;



            toolWindow1.Show();
            toolTabStrip1.Show();

            WM_Player.Ctlcontrols.stop();

            WM_Player.close();
            // Read after close(); the playlist removal runs only when a media item is still
            // reported.
            WMPLib.IWMPMedia MediaItem = WM_Player.currentMedia;
            if (MediaItem != null)
            {
                WM_Player.currentPlaylist.removeItem(MediaItem);
            }



            this.toolWindow1.Text = "مشغل الملف";

            pnl_MediaViewer.Visible = true;



            // Assigning URL starts loading the file; the stop() that follows keeps it from playing
            // until the user starts it.
            WM_Player.URL = FinalMediaName;
            WM_Player.Ctlcontrols.stop();


        



        }

        private void txt_docName_TextChanged(object sender, EventArgs e)
        {


            // Only in mood 2 does editing the document name enable Save; other moods leave Save as
            // it is.
            if (mood == 2)
            {
                tsmi_Save.Enabled = true;
            }

        }

        /// <summary>
        /// Saves the stored original of the main document, or of the current attachment row, into a
        /// folder the user picks. Nothing happens when extension is null, empty or whitespace.
        /// </summary>
        private void tsmi_SaveAS_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(extension) && !String.IsNullOrWhiteSpace(extension))
            {

                bool Return = false;

                try
                {

                    FolderBrowserDialog dialog = new FolderBrowserDialog();



                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        String directory = dialog.SelectedPath;

                        if (InsertMode == insertMode.Main)
                        {


                            // The main document is saved under the name in txt_docName with DocID,
                            // the FileType text, the value 1 and the original field.
                            Return = Util.SaveOriginalcopy(directory, txt_docName.Text, extension, DocID, FileType.ToString(), 1, _con, false, original);

                            // The log transaction starts after the copy and is written whatever
                            // Return holds. It commits only if AddToLogFile succeeds, using the
                            // server's time, and rolls back otherwise.
                            ELNONO_Transaction trans = _con.BeginTransaction();

                            if (Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans),
                                Util.OperationAr.حفظ_بإسم, Util.TransTypeAr.ملف_رئيسي, DocID, "نسخة اصلية"))
                            {
                                trans.Commit();
                            }
                            else
                            {
                                trans.Rollback();
                            }
                        }
                        else
                        {
                            // The attachment path takes the name, extension, RowID and DocType
                            // from the dt_Attaches row at the grid's current index. That row index
                            // must line up with the table.
                            int RowIndex = rgv_addField.CurrentRow.Index;

                            int photoid = Convert.ToInt32(dt_Attaches.Rows[RowIndex]["RowID"].ToString());

                            Return = Util.SaveOriginalcopy(directory, dt_Attaches.Rows[RowIndex]["AttachName"].ToString(),
                                dt_Attaches.Rows[RowIndex]["Extention"].ToString(), photoid, dt_Attaches.Rows[RowIndex]["DocType"].ToString(), 4, _con, false,AttachmentsOriginal);

                            ELNONO_Transaction trans = _con.BeginTransaction();

                            if (Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans),
                                Util.OperationAr.حفظ_بإسم, Util.TransTypeAr.مرفق, photoid, "نسخة اصلية"))
                            {
                                trans.Commit();
                            }
                            else
                            {
                                trans.Rollback();
                            }
                        }

                        // A false Return shows no message at all; only a true result reports
                        // success.
                        if (Return)
                        {
                            ArchiveMessageBox.Show( "تم حفظ الوثيقة بنجاح");
                        }
                    }


                }
                catch
                {
                    // Any exception from the dialog, the copy or the logging ends here with a
                    // generic error, and the exception is not logged.
                    ArchiveMessageBox.Show( "حدث خطأ اثناء حفظ الملف");
                }
            }

        }

        /// <summary>
        /// Runs the same steps as tsmi_SaveAS_Click: the same copy call, the same log entry under
        /// the save-as operation with the "original copy" note, and the same messages.
        /// </summary>
        private void tsmi_SaveOriginal_Click(object sender, EventArgs e)
        {

            if (!String.IsNullOrEmpty(extension) && !String.IsNullOrWhiteSpace(extension))
            {

                bool Return = false;

                try
                {

                    FolderBrowserDialog dialog = new FolderBrowserDialog();

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        String directory = dialog.SelectedPath;

                        if (InsertMode == insertMode.Main)
                        {
                            Return = Util.SaveOriginalcopy(directory, txt_docName.Text, extension, DocID, FileType.ToString(), 1, _con, false, original);

                            ELNONO_Transaction trans = _con.BeginTransaction();

                            if (Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans),
                                Util.OperationAr.حفظ_بإسم, Util.TransTypeAr.ملف_رئيسي, DocID, "نسخة اصلية"))
                            {
                                trans.Commit();
                            }
                            else
                            {
                                trans.Rollback();
                            }
                        }
                        else
                        {
                            int RowIndex = rgv_addField.CurrentRow.Index;

                            int photoid = Convert.ToInt32(dt_Attaches.Rows[RowIndex]["RowID"].ToString());

                            Return = Util.SaveOriginalcopy(directory, dt_Attaches.Rows[RowIndex]["AttachName"].ToString(),
                                dt_Attaches.Rows[RowIndex]["Extention"].ToString(), photoid, dt_Attaches.Rows[RowIndex]["DocType"].ToString(), 4, _con, false, AttachmentsOriginal);

                            ELNONO_Transaction trans = _con.BeginTransaction();

                            if (Util.AddToLogFile(_con, trans, Util.UserId, Util.GetTimeFromServer(_con, trans),
                                Util.OperationAr.حفظ_بإسم, Util.TransTypeAr.مرفق, photoid, "نسخة اصلية"))
                            {
                                trans.Commit();
                            }
                            else
                            {
                                trans.Rollback();
                            }
                        }

                        if (Return)
                        {
                            ArchiveMessageBox.Show( "تم حفظ الوثيقة بنجاح");
                        }
                    }

       

                }
                catch
                {
                    ArchiveMessageBox.Show( "حدث خطأ اثناء حفظ الملف");

                }
            }
        }

        /// <summary>
        /// Writes the PDF version of the main document or current attachment into directory as
        /// DocName.pdf. "DataBase" storage writes the bytes held in memory. "File System-Shared
        /// Folder" decrypts the stored file in place. "File System-Web Service" downloads it to a
        /// temp file and then decrypts it. Any other StorageMethod value, or a missing source file,
        /// writes nothing and does not throw.
        /// </summary>
        private void SavePDF(String directory)
        {
            if (Directory.Exists(directory))
            {
                String DocName = String.Empty;
                Object DocPDFVersion = null;
                // Rows[0] is read right after this query, so the settings lookup must return at
                // least one row.
                DataTable PathSetting = AppSettings.GetData(_con, AppSettings.StoreProcedures.GetSettingkeyvalues,Util.Debug,
                    null,Util.UserId, 4);
                String DefaultPath = PathSetting.Rows[0]["Value"].ToString();

                String path = "";
                if (InsertMode == insertMode.Main)
                {
                    DocName = EditedFileName;
                    if (Util.StorageMethod.Equals("DataBase"))
                    {
                        DocPDFVersion = dt.Rows[0]["PDFVersion"];
                    }
                    // Builds the stored location from the configured root. For example, a root of
                    // D:\Store and DocID 12 give D:\Store\SmartStorage\Docs\12.pdf; attachments
                    // use the Attachments folder and RowID instead.
                    path = Path.Combine(DefaultPath, "SmartStorage", "Docs", DocID.ToString() + ".pdf");
                }
                else
                {
                    int RowIndex = rgv_addField.CurrentRow.Index;
                    int photoid = Convert.ToInt32(dt_Attaches.Rows[RowIndex]["RowID"].ToString());

                    DocName = dt_Attaches.Rows[RowIndex]["AttachName"].ToString();
                    if (Util.StorageMethod.Equals("DataBase"))
                    {
                        DocPDFVersion = AttachmentsPDF[RowIndex];
                    }
                    path = Path.Combine(DefaultPath, "SmartStorage", "Attachments", photoid.ToString() + ".pdf");
                }
                if (Util.StorageMethod.Equals("DataBase"))
                {
                    // The cast to byte[] needs a real byte array; a DBNull or null entry in the
                    // PDF field throws here.
                    File.WriteAllBytes(Path.Combine(directory, DocName) + ".pdf", (byte[])DocPDFVersion);
                }
                else
                {
                    ArchivingIntegrationDll.clacess_filesysem.CompressionDecompression comdec = new ArchivingIntegrationDll.clacess_filesysem.CompressionDecompression();
                    ArchivingIntegrationDll.clacess_filesysem.EncryptionDycription endc = new ArchivingIntegrationDll.clacess_filesysem.EncryptionDycription();
                    ArchivingIntegrationDll.clacess_filesysem.WSAccessores getfile = new ArchivingIntegrationDll.clacess_filesysem.WSAccessores();
                    
                    if (PathSetting.Rows.Count > 0)
                    {
                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                        {
                            if (File.Exists(path))
                            {
                                // Decrypts straight from the shared-folder path into the target
                                // file, so no temp copy is made.
                                endc.Dycription(path, Path.Combine(directory, DocName) + ".pdf");
                            }
                            
                        }
                        else if (Util.StorageMethod.Equals("File System-Web Service"))
                        {
                         
                                if (getfile.IfExist(path))
                                {
                                    string TimeStirng = "";
                                    DateTime t = DateTime.Now;
                                    // Splits the local time text on the separators ': . \ space -
                                    // /' and joins the pieces again, leaving a stamp without those
                                    // characters. This makes the temp name differ per user,
                                    // document and second; its exact form follows the current
                                    // culture's date format.
                                    ArrayList temp = new ArrayList(t.ToString().Split(':', '.', '\\', ' ', '-', '/'));
                                    foreach (string s in temp)
                                    {
                                        TimeStirng = TimeStirng + s;
                                    }
                                    // The temp file goes into ProcessFolder, and the path Get
                                    // returns is the one passed to decryption.
                                    String TempPath = getfile.Get(path, Path.Combine(ProcessFolder, "Temp_file_saveas" + Util.UserId.ToString() + DocID.ToString() + TimeStirng));
                                    endc.Dycription(TempPath, Path.Combine(directory, DocName) + ".pdf");

                                }
                            
                        }
                    }
                }
            }
        }
        


        private void tsmi_SavePDF_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(extension) && !String.IsNullOrWhiteSpace(extension))
            {
                try
                {
                    FolderBrowserDialog dialog = new FolderBrowserDialog();

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        String directory = dialog.SelectedPath;
                        // The success message follows any normal return from SavePDF, including
                        // the cases where it wrote nothing.
                        SavePDF(directory);
                        ArchiveMessageBox.Show( "تم الحفظ بنجاح");

                    }
                }
                catch(Exception ex)
                {
                    // Unlike the copy handlers, this one logs the exception through
                    // Util.AddExtolog before showing the error.
                    Util.AddExtolog(ex);
                    ArchiveMessageBox.Show( "حدث خطأ اثناء حفظ الملف");
                  
                }
               
            }
        }

        /// <summary>
        /// Clears every field's new-version flag and the list of added field IDs, then rebuilds the
        /// field grid.
        /// </summary>
        private void ResetEditFlag()
        {
            ICollection key = IsNewVersionField.Keys;

            string[] FieldsKey = new string[IsNewVersionField.Count];
            // The keys are copied into an array first, so the loop assigns values without
            // enumerating the live key collection.
            key.CopyTo(FieldsKey, 0);

            for (int i = 0; i < IsNewVersionField.Count; i++)
            {
                IsNewVersionField[FieldsKey[i]] = false;
            }
            AddedFieldID.Clear();

            AddFeildToGrid();
        }

        /// <summary>
        /// In mood 1 the annotation dialog sees only the pending new annotations. In other moods
        /// the saved annotations for DocID are loaded into dt_Annotation first, and the dialog's
        /// edited table replaces it on OK.
        /// </summary>
        private void tsmi_Annotations_Click(object sender, EventArgs e)
        {

            if (mood == 1)
            {
                Annnotations annotation = new Annnotations(newAnnotations);


                if (annotation.ShowDialog() == DialogResult.OK)
                {
                    newAnnotations = annotation.NewlyAddedAnnotation;

                    if (newAnnotations.Count > 0)
                    {
                        tsmi_Save.Enabled = true;
                    }

                }
            }
            else
            {
                
                dt_Annotation.Rows.Clear();
                DataTable ANNOTATION1 = Annotations_New.GetData(_con, Annotations_New.StoreProcedures.GetData,Util.Debug,
                    null, Util.UserId, DocID);

                String text = "";
                int k = 0;

                for (int i = 0; i < ANNOTATION1.Rows.Count; i++)
                {
                    // Only the first two space-separated parts of EntryDate are kept. For a text
                    // like "A B C", such as a 12-hour time with an AM/PM suffix, the row shows "A
                    // B". A value without any space makes datetime[1] throw.
                    String[] datetime = SplitDateTime(ANNOTATION1.Rows[i]["EntryDate"].ToString());
                    GetUserFirstLastName(Convert.ToInt32(ANNOTATION1.Rows[i]["EntryUserID"].ToString()));

                    text = ANNOTATION1.Rows[i]["AnnotaionText"].ToString();
                    ANNOTATION1.Rows[i]["EntryDate"].ToString();
                    dt_Annotation.Rows.Add(new Object[] { k, text, ANNOTATION1.Rows[i]["EntryUserID"].ToString(), datetime[0] + " " + datetime[1] });

                   

                }

                GetUserFirstLastName(Util.UserId);

                Annnotations annotation = new Annnotations(dt_Annotation, newAnnotations);  

                if (annotation.ShowDialog() == DialogResult.OK)
                {
                    dt_Annotation = annotation.dt_AddedAnnotaions;
                    newAnnotations= annotation.NewlyAddedAnnotation; 

                    // Save is enabled and made visible only when at least one new annotation is
                    // pending after the dialog.
                    if (newAnnotations.Count > 0 )
                    {
                        tsmi_Save.Enabled = true;
                        tsmi_Save.Visible = true;
                    }

                }
            }
        }

        /// <summary>
        /// Splits on single spaces only, so two spaces in a row produce an empty entry between
        /// them.
        /// </summary>
        public String[] SplitDateTime(String dateTime)
        {
            String[] splitDateTime = dateTime.Split(' ');
            return splitDateTime;
        }

        /// <summary>
        /// Returns a two-element array with first and last name; both elements stay null when no
        /// user row matches.
        /// </summary>
        private String[] GetUserFirstLastName(int UserID)
        {
            String[] result = new String[2];
            DataTable User2 = Users.GetData(_con, Users.StoreProcedures.GetUserNameFromID_Var,
                                                 Util.Debug,null,Util.UserId, UserID);

            if (User2.Rows.Count > 0)
            {
                result[0] = User2.Rows[0]["FirstName"].ToString();
                result[1] = User2.Rows[0]["LastName"].ToString();
            }

            return result;
        }

        /// <summary>
        /// Saves each pending annotation for FileID inside the caller's transaction, reusing one
        /// Annotations_New object with the current user and the server-formatted current time. It
        /// returns false at the first failed Save, leaving commit or rollback of earlier rows to
        /// the caller. An empty newAnnotations returns true.
        /// </summary>
        private bool SaveAnnotaions(ELNONO_Transaction trans, int FileID)
        {
            Annotations_New annotations = new Annotations_New(_con, Util.Debug, Util.UserId);
            annotations.trans = trans;

            foreach (String annotaion in newAnnotations.Keys)
            {
                annotations.Entryuserid = Util.UserId;
                annotations.Entrydate = ConvertToSeverDateTimeFormate(DateTime.Now);
                annotations.Fileid = FileID;
                annotations.Annotaiontext = newAnnotations[annotaion].ToString();

                

                if (!annotations.Save())
                {
                    return false;
                }
            }

            return true;
        }

        private void tsmi_email_Click(object sender, EventArgs e)
        {
            // The email form opens as a child of this form's MDI parent and gets the prepared
            // attachment table and DocID.
            SendEmail H1 = new SendEmail(Dt_EmailPrepare, DocID);
            H1.MdiParent = this.MdiParent;
            H1.Show();
        }

        /// <summary>
        /// Reads setting 14 for the current user and parses its first cell. This returns false when
        /// no row exists, and throws if the text is not "True" or "False".
        /// </summary>
        private bool PlayConvertedMedia()
        {
            bool Result = false;
            DataTable Settings = AppSettings.GetData(_con, AppSettings.StoreProcedures.GetUIDSettingValue,Util.Debug,
                null,Util.UserId, 14);

            if (Settings.Rows.Count > 0)
            {
                Result = Convert.ToBoolean(Settings.Rows[0][0].ToString());
            }

            return Result;
        }



        /// <summary>
        /// The &amp;&amp; returns false on an empty result before row 0 is read. This query passes
        /// true as its debug argument, not Util.Debug.
        /// </summary>
        private bool DeleteAudioALways()
        {
            DataTable Settings = AppSettings.GetData(_con, AppSettings.StoreProcedures.GetUIDSettingValue, true, null,Util.UserId, 8);

            return Settings.Rows.Count > 0 && Convert.ToBoolean(Settings.Rows[0][0].ToString());



        }

        /// <summary>
        /// Same pattern as DeleteAudioALways, reading setting 9.
        /// </summary>
        private bool DeleteVideoAlways()
        {
            DataTable Settings = AppSettings.GetData(_con, AppSettings.StoreProcedures.GetUIDSettingValue, true, null,Util.UserId, 9);

            return Settings.Rows.Count > 0 && Convert.ToBoolean(Settings.Rows[0][0].ToString());



        }

        private void radDock1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Same pattern, reading setting 10; it returns the flag value and computes no percentage
        /// itself.
        /// </summary>
        private bool DeleteVideoDependsOnpercentage()
        {
            DataTable Settings = AppSettings.GetData(_con, AppSettings.StoreProcedures.GetUIDSettingValue, true, null,Util.UserId, 10);

            return Settings.Rows.Count > 0 && Convert.ToBoolean(Settings.Rows[0][0].ToString());


        }

        private void ConvertingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
                // Runs the converter on the worker's background thread.
                Util.RunTheVideoAudioConverter();
     
           
            
        }

        private void ConvertingWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The completed handler calls the converter again after DoWork has finished.
            Util.RunTheVideoAudioConverter();
        }

        /// <summary>
        /// Resets Dt_EmailPrepare to an empty table with FileName, FileType and ID columns. Rows
        /// are cleared before columns so the column removal starts from an empty table.
        /// </summary>
        private void PrepareEmailAtt()
        {
            Dt_EmailPrepare.Rows.Clear();
            Dt_EmailPrepare.Columns.Clear();


            Dt_EmailPrepare.Columns.Add("FileName", typeof(String));
            Dt_EmailPrepare.Columns.Add("FileType", typeof(String));
            Dt_EmailPrepare.Columns.Add("ID", typeof(int));
 
        }


        private void DeleteDocFolders()
        {
            // The player is stopped, emptied and closed first, so it no longer holds the loaded
            // file when its working folders are deleted below.
            WM_Player.Ctlcontrols.stop();
            WM_Player.currentPlaylist.clear();
            WM_Player.URL = "";
            WM_Player.close();

            Util.DeleteDirectoryandFils(AVDFile);
            Util.DeleteDirectoryandFils(ProcessFolder);
            Util.DeleteDirectoryandFils(AttachFolder);
            Util.DeleteDirectoryandFils(inputFolder);
            Util.DeleteDirectoryandFils(outputFolder);
            Util.DeleteDirectoryandFils(scanFolder);
            Util.DeleteDirectoryandFils(OutPutFolder_Attach);
            Util.DeleteDirectoryandFils(InputFolder_Attach);
        }

        /// <summary>
        /// Returns true when the history query for ID returns at least one row.
        /// </summary>
        private bool GetVersionHistoryDoc(int ID)
        {
            DataTable getVersion = HistoryFiles.GetData(_con, HistoryFiles.StoreProcedures.GetData,Util.Debug,
                null,Util.UserId, ID);
            if (getVersion.Rows.Count > 0)
            {
                return true;
            }
            return false;

        }
        private void tsmi_AddNewVersion_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads setting 11 inside the given transaction, unlike the other settings helpers, which
        /// pass null.
        /// </summary>
        private bool ConvertVideoOnlyNWFlag(ELNONO_Transaction trans)
        {
            DataTable Settings = AppSettings.GetData(_con, AppSettings.StoreProcedures.GetUIDSettingValue, true, trans,Util.UserId, 11);

            return Settings.Rows.Count > 0 && Convert.ToBoolean(Settings.Rows[0][0].ToString());

        }

        /// <summary>
        /// Checks whether ext appears anywhere in the space-separated list. Partial text such as
        /// ".mp" and an empty string also return true. The check is case-sensitive, so ".MP4"
        /// returns false, and a null ext throws.
        /// </summary>
        private bool CheckIfwebSupportExtension(String ext)
        {
            if (".webm .mp4 .ogg .mp3 .wav .ogv ".Contains(ext))
            {
                return true;
            }
            return false;
        }




    }
}
