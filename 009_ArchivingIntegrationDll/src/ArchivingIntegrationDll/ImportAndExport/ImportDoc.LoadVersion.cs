/*
 * Loads a stored document version into the import form and builds the list of attachments its
 * class expects. GetHistoryFilePro reads the version's history row and fills the name, folder,
 * class and description boxes. It then shows the PDF in the viewer: the PDF is written out from a
 * database column, or decrypted from the file-system store reached through a shared folder or a
 * web service. GetClassAttach rebuilds dt_Attaches from classId and enables the attachments menu
 * item when any rows exist. Both methods read and set form fields such as _con, DocID, FolderID,
 * extension, counter and dt_Attaches.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using ELNONO_DB_Classes;
using BusinessLayer;
using ArchivingIntegrationDll.ImportAndExport;
using ArchivingIntegrationDll.clacess_filesysem;
using System.IO;
using AxDPVActiveXLib;
using ArchivingIntegrationDll;
using System.Runtime.InteropServices;
#endregion
namespace ArchivingIntegrationDll.ImportAndExport
{
    #region ImportDoc

    internal partial class ImportDoc : Form
    {
        #region Functions
        #region Get History File Programme
        /// <summary>
        /// If the version has no history row, nothing on the form changes.
        /// </summary>
        private void GetHistoryFilePro(int versionID)
        {
            DataTable data1 = HistoryFiles.GetData(_con, HistoryFiles.StoreProcedures.HistoryFile_Select, Util.Debug, null,
                                                              Util.UserId
                                                       , versionID);

            if (data1.Rows.Count > 0)
            {
                txt_docName.Text = data1.Rows[0]["FileName"].ToString();
                EditedFileName = txt_docName.Text;
                DocID = int.Parse(data1.Rows[0]["FileID"].ToString());

                // The extension is looked up only for a positive FileExt id; otherwise extension
                // keeps whatever value it had before.
                int FileExt1 = Convert.ToInt32(data1.Rows[0]["FileExt"]);
                if (FileExt1 > 0)
                {
                    DataTable Dt6 = FilesExtentions.GetData(_con, FilesExtentions.StoreProcedures.FilesExtention_Select,
                                                            Util.Debug, null, Util.UserId
                                                           , FileExt1);
                    extension = Dt6.Rows[0]["Extention"].ToString();
                }

                FolderID = Convert.ToInt32(data1.Rows[0]["ParentFolderID"]);
                DataTable Dtt = Folders.GetData(_con, Folders.StoreProcedures.Folder_Select, Util.Debug, null,
                                                           Util.UserId, FolderID);
                if (Dtt.Rows.Count > 0)
                {
                    txt_folderName.Text = Dtt.Rows[0]["FolderName"].ToString();
                }
                int classid = Convert.ToInt32(data1.Rows[0]["ClassID"]);
                DataTable dwa = Classes.GetData(_con, Classes.StoreProcedures.Class_SelectByID, Util.Debug, null,
                                                              Util.UserId, classid);
                if (dwa.Rows.Count > 0)
                {
                    ClassName = dwa.Rows[0]["ClassName"].ToString();
                    tbx_className.Text = ClassName;
                }
                rtbx_docDesc.Text = data1.Rows[0]["Description"].ToString();
                // The StorageMethod string picks the branch: "DataBase" reads the PDF bytes from
                // the row, and any other value goes to the file-system branch.
                if (Util.StorageMethod.Equals("DataBase"))
                {
                    // If PDFVersion is DBNull, no PDF is shown, and the method ends once this
                    // branch is left.
                    if (!data1.Rows[0]["PDFVersion"].Equals(DBNull.Value))
                    {
                        CreatViewFolder();
                     
                        // The file name is the document name with the user id appended, then
                        // ".pdf", so "Report" for user 7 becomes "Report7.pdf" inside AVDFile.
                        File.WriteAllBytes(Path.Combine(AVDFile, Path.GetFileName(txt_docName.Text + Util.UserId.ToString())) + ".pdf", (Byte[])data1.Rows[0]["PDFVersion"]);
                        // The viewer opens the first path that Directory.GetFiles returns for
                        // AVDFile, not the path just written.
                        string[] DYfiles = Directory.GetFiles(AVDFile);
                        debenuPDFViewer.OpenFile(DYfiles[0]);
                        UpdateControls();
                        return;
                    }
                }
                else
                {
                    CreatViewFolder();

                    #region Create Extract File
                    CompressionDecompression comp = new CompressionDecompression();
                    EncryptionDycription EncD = new EncryptionDycription();
                    // The AppSettings row with key 4 supplies the root folder of the file store.
                    DataTable DT_Config = AppSettings.GetData(_con, AppSettings.StoreProcedures.AppSettings_Select1, Util.Debug, null,
                                                           Util.UserId, 4);
                    WSAccessores WSA = new WSAccessores();
                    if (DT_Config.Rows.Count > 0)
                    {
                        // For root "D:\Store" and version 15, this gives
                        // "D:\Store\SmartStorage\Versions\15.pdf".
                        string srcf = Path.Combine(DT_Config.Rows[0]["Value"].ToString(), "SmartStorage", "Versions", versionID.ToString() + ".pdf");
                        try
                        {
                            string Mydatetime = "";
                            DateTime now = DateTime.Now;
                            // The current time is turned into text, and the separators ':', '.',
                            // '\', space, '-' and '/' are removed. The result makes the extracted
                            // file name unique per call; for example, "10:22:07 AM" becomes
                            // "102207AM". The exact text depends on the current culture.
                            ArrayList Result6 = new ArrayList(now.ToString().Split(new char[] { ':', '.', '\\', ' ', '-', '/' }));
                            foreach (string s in Result6)
                            {
                                Mydatetime += s;
                            }
                            string dest = "";
                            if (Util.StorageMethod.Equals("File System-Shared Folder"))
                            {
                                dest = EncD.Dycription(srcf, Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + versionID.ToString() + Mydatetime + ".pdf"));
                            }
                            else if (Util.StorageMethod.Equals("File System-Web Service"))
                            {
                                // The web service first copies the encrypted file to a
                                // TempfileForExt file in ProcessFolder. That copy is then
                                // decrypted into the same Ext_ file name the shared-folder branch
                                // uses.
                                dest = EncD.Dycription(WSA.Get(srcf, Path.Combine(ProcessFolder, "TempfileForExt" + Util.UserId.ToString() + versionID.ToString() + Mydatetime + ".pdf")),
                                                                       Path.Combine(ProcessFolder, "Ext_" + Util.UserId.ToString() + "_" + versionID.ToString() + Mydatetime + ".pdf"));
                            }
                            debenuPDFViewer.OpenFile(dest);
                            UpdateControls();
                        }
                        catch (Exception ex)
                        {
                            // Any failure while fetching, decrypting or opening shows the full
                            // exception text, and the controls are not updated.
                            MessageBox.Show(ex.ToString());
                        }
                    }
                    else
                    {
                        // Without a storage-root setting, nothing is opened and counter is set to
                        // 1.
                        counter = 1;
                    }
                    #endregion
                }

            }
        }
        #endregion
        #region Get Class Attachments
        /// <summary>
        /// Clears dt_Attaches and refills it with one row per attachment defined for the class in
        /// classId. The attachment tools and their folder are then enabled or disabled to match.
        /// </summary>
        public void GetClassAttach()
        {
            dt_Attaches.Rows.Clear();
            DataTable dt_classattachments = ClassAttachments.GetData(_con, ClassAttachments.StoreProcedures.ClassAttachment_SelectByClassID,
                                                  Util.Debug, null, Util.UserId, classId);
            // This flag stays false and fills the second boolean column of every row. The per-row
            // Required value goes into required2 instead.
            bool required = false;


            if (dt_classattachments.Rows.Count > 0)
            {
                int Attachid = 0;
                string Attachname = "";

                bool required2 = true;
                for (int j = 0; j < dt_classattachments.Rows.Count; j++)
                {
                    Attachid = Convert.ToInt32(dt_classattachments.Rows[j]["ID"]);
                    required2 = Convert.ToBoolean(dt_classattachments.Rows[j]["Required"]);
                    int attachtypeid = Convert.ToInt32(dt_classattachments.Rows[j]["TypeID"]);

                    DataTable dt_attachtype = AttachmentsTypes.GetData(_con, AttachmentsTypes.StoreProcedures.AttachmentsType_SelectByID,
                                                           Util.Debug, null, Util.UserId, attachtypeid);
                    // If the type lookup returns no row, Attachname keeps the previous row's name,
                    // or "" for the first row.
                    if (dt_attachtype.Rows.Count > 0)
                    {
                        Attachname = dt_attachtype.Rows[0]["TypeName"].ToString();
                    }
                    // Row layout: 0, the class-attachment ID, the type name and its Required flag,
                    // eleven empty strings split around the fixed false flag, and one final empty
                    // string.
                    dt_Attaches.Rows.Add(0, Attachid, Attachname, required2, "", "", "", "", "",
                                        "", "", "", "", "", required, "");
                }


            }
            // CreateFolder is called only when at least one attachment row exists.
            if (dt_Attaches.Rows.Count > 0)
            {
                tsmi_attaches.Enabled = true;
                CreateFolder();
            }
            else
            {
                tsmi_attaches.Enabled = false;
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
