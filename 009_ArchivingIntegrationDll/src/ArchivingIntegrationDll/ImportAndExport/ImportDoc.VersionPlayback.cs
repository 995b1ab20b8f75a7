/*
 * Loads a stored version of an archived document by its history ID, hands audio or video content
 * to the form's media player, and sets which save options the form's menu offers. GetHistoryDoc
 * reads the history row and resolves the document type from the linked attachment or file record.
 * It then looks up the file extension and fetches the bytes from the database row, the shared
 * folder or the web service. File-system copies are decrypted before FinalMediaName is set and
 * updateMediaPlayer is called. PlayConvertedMedia decides whether the converted MP4 or the
 * original is tried first, with the other as fallback. CheckOriginalAndPDF shows, hides and
 * relabels the original and PDF save menu items according to the current document's or
 * attachment's extension.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ArchivingIntegrationDll.clacess_filesysem;
using BusinessLayer;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using ELNONO_DB_Classes;
using ElnonoUsbGateServerDLL;
using Telerik.WinControls.UI;
using ArchivingIntegrationDll.ImportAndExport;

namespace ArchivingIntegrationDll.ImportAndExport
{
  internal partial class ImportDoc : Form
  {
    #region ForEncryption

    /// <summary>
    /// Returns false only when no history row matches ID; when the row exists it returns true
    /// whether or not media was found or played. The doctype argument drives the database branch,
    /// while the type read from the records (doctypes) drives the file-system branches.
    /// </summary>
    private bool GetHistoryDoc(int ID, string doctype)
    {
      DataTable dt = HistoryFiles.GetData(_con, HistoryFiles.StoreProcedures.GetByID,
        Util.Debug, null, Util.UserId, ID);

      if (dt.Rows.Count > 0)
      {
        // LogID names the stored version file on disk in the file-system branches, as LogID plus
        // extension under SmartStorage\Versions.
        int LogID = Convert.ToInt32(dt.Rows[0]["ID"].ToString());
        string doctypes = dt.Rows[0]["DocType"].ToString();
        // An attachment history row takes its type from the attachment record; any other row takes
        // it from the file's view data. If that lookup returns no row, the history row's own
        // DocType stays.
        if (doctypes == ArchiveObject.FileAttType.Attachment.ToString())
        {

          int fkAttachID = Convert.ToInt32(dt.Rows[0]["AttachID"].ToString());
          DataTable dt1 = FilesAttachments.GetData(_con, FilesAttachments.StoreProcedures.GetByID, Util.Debug, null, Util.UserId, fkAttachID);
          if (dt1.Rows.Count > 0)
          {
            doctypes = dt1.Rows[0]["DocType"].ToString();
          }
        }
        else
        {
          int fkFileId = Convert.ToInt32(dt.Rows[0]["FileID"].ToString());
          DataTable dt1 = BusinessLayer.Files.GetData(_con, BusinessLayer.Files.StoreProcedures.GetFileDataForView, Util.Debug, null, Util.UserId, fkFileId);
          if (dt1.Rows.Count > 0)
          {
            doctypes = dt1.Rows[0]["DocType"].ToString();
          }
        }
        // FileExt holds an id into the extensions table, not the extension text.
        int extType = Convert.ToInt32(dt.Rows[0]["FileExt"].ToString());

        DataTable dt1_Ext = FilesExtentions.GetData(_con, FilesExtentions.StoreProcedures.GetByID, Util.Debug, null, Util.UserId, extType);
        string MediaExt = "";
        if (dt1_Ext.Rows.Count > 0)
        {
          // The shared extension field is set only when the id resolves; otherwise it keeps
          // whatever value it held before. MediaExt keeps the resolved extension as the last
          // fallback in the file-system search.
          extension = dt1_Ext.Rows[0]["Extention"].ToString();
          MediaExt = extension;
        }

        // This is the default playback target; the branches below overwrite it once the real file
        // is written or decrypted.
        FinalMediaName = OldPDFPath + @"\" + Util.UserId + extension;

        // StorageMethod picks the source: "DataBase" reads bytes from the history row, while "File
        // System-Shared Folder" and "File System-Web Service" read an encrypted file. Any other
        // value sets only FinalMediaName.
        if (Util.StorageMethod.Equals("DataBase"))
        {
          object obj = null;
          // Only audio and video are read from the database here; other types return true with
          // nothing written.
          if (doctype == ArchiveObject.FileAttType.Audio.ToString() || doctype == ArchiveObject.FileAttType.Video.ToString())
          {
            // With converted playback off, the OriginalVersion column is tried first and
            // PDFVersion (treated as .mp4) is the fallback. With it on, the order is reversed and
            // the fallback uses BeforeConvertingExtension. If both columns are null, a processing
            // message is shown.
            if (!PlayConvertedMedia())
            {
              obj = dt.Rows[0]["OriginalVersion"];
              if (obj.Equals(System.DBNull.Value))
              {
                obj = dt.Rows[0]["PDFVersion"];
                extension = ".mp4";
                if (obj.Equals(System.DBNull.Value))
                {
                  ArchiveMessageBox.Show("الملف قيد المعالجة");
                }
              }
            }
            else
            {
              obj = dt.Rows[0]["PDFVersion"];
              extension = ".mp4";
              if (obj.Equals(System.DBNull.Value))
              {

                obj = dt.Rows[0]["OriginalVersion"];
                extension = BeforeConvertingExtension;
                if (obj.Equals(System.DBNull.Value))
                {
                  ArchiveMessageBox.Show("الملف قيد المعالجة");
                }
              }
            }
            // obj is still DBNull when both columns were empty, so nothing is written.
            if (!obj.Equals(System.DBNull.Value))
            {
              CreatViewFolder();
              try
              {
                // The blob is written as UserId plus extension inside the view folder; for
                // example, user 7 with ".mp4" gives "...//7.mp4". Exceptions from the write or the
                // player update are caught and ignored.
                OldPDFPath = OldPDFPath + @"//" + Util.UserId + extension;
                File.WriteAllBytes(OldPDFPath, (byte[])obj);
                if (doctype == ArchiveObject.FileAttType.Audio.ToString() || doctype == ArchiveObject.FileAttType.Video.ToString())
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

        }
        else
        {
          // The web-service accessor is used only in the web-service branch; the decryptor is used
          // in both file-system branches.
          WSAccessores ws = new WSAccessores();
          CompressionDecompression CompOrDecomp = new CompressionDecompression();
          EncryptionDycription EncryptOrDecryption = new EncryptionDycription();

          // The shared storage root comes from the FilesAddressDataBase app setting; without that
          // row nothing is loaded, but the method still returns true.
          DataTable dtData = AppSettings.GetData(_con, AppSettings.StoreProcedures.GetByID, Util.Debug, null, Util.UserId, AppSettingsType.FilesAddressDataBase);
          if (dtData.Rows.Count > 0)
          {
            CreatViewFolder();
            string ShareFolderFileAddress = dtData.Rows[0]["Value"].ToString();
            // Versions are stored as SmartStorage\Versions\{LogID}{extension}; for example, LogID
            // 42 with ".wav" gives ...\SmartStorage\Versions\42.wav.
            string filedir = System.IO.Path.Combine(ShareFolderFileAddress, "SmartStorage",
              "Versions", LogID.ToString() + extension);
            try
            {
              string destFile = "";
              if (Util.StorageMethod.Equals("File System-Shared Folder"))
              {
                bool res = true;
                if (doctypes.Equals("Audio") || doctypes.Equals("Video"))
                {
                  // With converted playback off, the search order is {LogID}{extension}, then
                  // {LogID}.mp4, then {LogID}_.mp4. With it on, the order is {LogID}_.mp4, then
                  // {LogID}.mp4, then {LogID}{MediaExt}. The first path that exists wins and stays
                  // in filedir.
                  if (!PlayConvertedMedia())
                  {
                    if (File.Exists(filedir))
                      res = true;
                    else
                    {
                      res = false;
                      extension = ".mp4";
                      filedir = Path.Combine(ShareFolderFileAddress, "SmartStorage",
                      "Versions", LogID.ToString() + ".mp4");
                      if (System.IO.File.Exists(filedir))
                        res = true;
                      else
                      {
                        res = false;
                        filedir = Path.Combine(ShareFolderFileAddress, "SmartStorage",
                        "Versions", LogID.ToString() + "_.mp4");
                        if (File.Exists(filedir))
                          res = true;
                        else
                          res = false;
                      }
                    }
                  }
                  else
                  {
                    extension = ".mp4";
                    filedir = Path.Combine(ShareFolderFileAddress, "SmartStorage",
                    "Versions", LogID.ToString() + "_.mp4");
                    if (File.Exists(filedir))
                      res = true;
                    else
                    {
                      res = false;
                      filedir = Path.Combine(ShareFolderFileAddress, "SmartStorage",
                      "Versions", LogID.ToString() + ".mp4");
                      if (File.Exists(filedir))
                        res = true;
                      else
                      {
                        extension = MediaExt;
                        res = false;
                        filedir = Path.Combine(ShareFolderFileAddress, "SmartStorage",
                          "Versions", LogID.ToString() + extension);
                        if (File.Exists(filedir))
                          res = true;
                        else
                          res = false;
                      }
                    }
                  }

                  if (res)
                  {
                    // The found file is decrypted into the view folder as UserId plus extension,
                    // and the path Dycription returns becomes the player source.
                    FinalMediaName = OldPDFPath + @"\" + Util.UserId + extension;
                    FinalMediaName = EncryptOrDecryption.Dycription(filedir, FinalMediaName);
                    updateMediaPlayer();
                  }
                  else
                  {
                    ArchiveMessageBox.Show("الملف قيد المعالجة");
                  }

                }
              }
              else if (Util.StorageMethod.Equals("File System-Web Service"))
              {

                bool res = true;
                // This is the same three-step search as the shared-folder branch, but each
                // existence check goes through the web service.
                if (doctypes.Equals("Audio") || doctypes.Equals("Video"))
                {
                  if (!PlayConvertedMedia())
                  {
                    if (ws.IfExist(filedir).Equals(true))
                      res = true;
                    else
                    {
                      res = false;
                      filedir = Path.Combine(ShareFolderFileAddress, "SmartStorage",
                      "Versions", LogID.ToString() + ".mp4");

                      extension = ".mp4";
                      if (ws.IfExist(filedir).Equals(true))
                        res = true;
                      else
                      {
                        res = false;
                        filedir = Path.Combine(ShareFolderFileAddress, "SmartStorage",
                        "Versions", LogID.ToString() + "_.mp4");

                        if (ws.IfExist(filedir).Equals(true))
                          res = true;
                        else
                          res = false;
                      }
                    }
                  }
                  else
                  {
                    extension = ".mp4";
                    filedir = Path.Combine(ShareFolderFileAddress, "SmartStorage",
                    "Versions", LogID.ToString() + "_.mp4");
                    if (ws.IfExist(filedir).Equals(true))
                      res = true;
                    else
                    {
                      res = false;
                      filedir = Path.Combine(ShareFolderFileAddress, "SmartStorage",
                      "Versions", LogID.ToString() + ".mp4");
                      if (ws.IfExist(filedir).Equals(true))
                        res = true;
                      else
                      {
                        extension = MediaExt;
                        res = false;
                        filedir = Path.Combine(ShareFolderFileAddress, "SmartStorage",
                          "Versions", LogID.ToString() + extension);
                        if (ws.IfExist(filedir).Equals(true))
                          res = true;
                        else
                          res = false;
                      }
                    }
                  }
                  if (res)
                  {
                    // The file is first downloaded to ProcessFolder as
                    // "WS_"+UserId+LogID+extension, then decrypted to
                    // "Ext__"+UserId+"_"+LogID+extension. For example, user 7, LogID 42 and ".mp4"
                    // give WS_742.mp4 and Ext__7_42.mp4.
                    destFile = EncryptOrDecryption.Dycription(ws.Get(filedir, System.IO.Path.Combine(ProcessFolder, "WS_" + Util.UserId.ToString() + LogID.ToString() + extension)), System.IO.Path.Combine(ProcessFolder, "Ext__" + Util.UserId.ToString() + "_" + LogID.ToString() + extension));
                    FinalMediaName = destFile;
                    updateMediaPlayer();
                  }
                  else
                  {
                    ArchiveMessageBox.Show("الملف قيد المعالجة");
                  }

                }
              }
            }

            catch (Exception ex)
            {

              // Any failure in the file-system branches is shown as the full exception text.
              MessageBox.Show(ex.ToString());
            }

          }
        }
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Each call first resets both save items to visible with their PDF-copy and original-copy
    /// captions, then adjusts them for the extension of what is being viewed.
    /// </summary>
    void CheckOriginalAndPDF()
    {
      string extension = "";

      tsmi_SaveOriginal.Visible = true;
      tsmi_SavePDF.Visible = true;
      tsmi_SavePDF.Text = "نسخة PDF";
      tsmi_SaveOriginal.Text = "نسخة اصلية";
      // The main document uses its pre-conversion extension. An attachment takes the
      // extension from the attachment row under the grid's current row.
      if (InsertMode == insertMode.scan)
      {
        extension = this.BeforeConvertingExtension;
      }
      else
      {
        // This needs a current grid row; the attachment is looked up by the grid row index in
        // dt_Attaches, so table rows and grid rows must line up.
        extension = this.dt_Attaches.Rows[this.rgv_addField.CurrentRow.Index]["Extention"].ToString();
      }
      // Order matters. Custom non-media types offer only the original, while media offers both,
      // relabelled low quality (converted) and high quality (original). A PDF offers only the PDF
      // copy, types CheckIfFIle accepts offer both, and anything else offers the PDF copy only. A
      // media extension that is also custom falls to the media case.
      if (Util.CheckIfCustom(extension) && !Util.CheckIfMedia(extension))
      {
        this.tsmi_SavePDF.Visible = false;
        this.tsmi_SaveOriginal.Visible = true;
      }
      else if (Util.CheckIfMedia(extension))
      {
        this.tsmi_SaveOriginal.Visible = true;
        this.tsmi_SavePDF.Visible = true;
        this.tsmi_SavePDF.Text = "جودة منخفضة";
        this.tsmi_SaveOriginal.Text = "جودة عالية";
      }
      else if (extension.Equals(".pdf"))
        this.tsmi_SaveOriginal.Visible = false;
      else if (this.CheckIfFIle(extension))
      {
        this.tsmi_SaveOriginal.Visible = true;
        this.tsmi_SavePDF.Visible = true;
        this.tsmi_SavePDF.Text = "نسخة PDF";
      }
      else
      {
        this.tsmi_SaveOriginal.Visible = false;
        this.tsmi_SavePDF.Visible = true;
        this.tsmi_SavePDF.Text = "نسخة PDF";
      }


    }


    #endregion
  }
}
