/*
 * Handles page editing and control state on the document import form. SetAddDeleteButtons enables
 * the new-version options according to the stored file's extension and type. The delete-page
 * handler asks for a page number and removes that page into a PDF under outputFolder. It then
 * reloads the viewer from that PDF and enables saving. Repeated deletions chain through
 * Temp_PDFFile: the first reads OldPDFPath and later ones read the previous output.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxDPVActiveXLib;
using ELNONO_DB_Classes;
using ISCO_Search;
using ArchivingIntegrationDll;
using ArchivingIntegrationDll.ServiceReference1;
using Telerik.WinControls.UI;
namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {
        /// <summary>
        /// Enables Save only while saveflag is 0 and mood is 2; in any other state the button is
        /// left as it is.
        /// </summary>
        private void rgv_addField_CellValueChanged(object sender, GridViewCellEventArgs e)
        {
            if (saveflag == 0 && mood == 2)
            {
                tsmi_Save.Enabled = true;
            }
        }

        private void DisableForDetails()
        {
            rgv_addField.ReadOnly = true;
            radGridView1.ReadOnly = true;
            radGridView1.AllowAddNewRow = false;
            radGridView1.AllowDeleteRow = false;
            txt_docName.Enabled = false;
            txt_folderName.Enabled = false;
            tbx_className.Enabled = false;
            btn_className.Visible = false;
            btn_folderName.Visible = false;
        }

        private void DisableForEdit()
        {
            txt_folderName.Enabled = false;
            tbx_className.Enabled = false;
            btn_className.Visible = false;
            // Widens the class box to the document-name box width and aligns its X with it,
            // filling the space of the hidden button; the folder box gets the same treatment
            // below.
            tbx_className.Width = txt_docName.Width;
            tbx_className.Location = new Point(txt_docName.Location.X, tbx_className.Location.Y);
            btn_folderName.Visible = false;
            txt_folderName.Width = txt_docName.Width;
            txt_folderName.Location = new Point(txt_docName.Location.X, txt_folderName.Location.Y);
        }

        private void DisableCustMedButtons()
        {
            tsmi_Media.Enabled = false;
            tsmi_CustomDoc.Enabled = false;
        }

        /// <summary>
        /// Starts from the state DisableInsertControls sets, then opens the new-version group and
        /// picks which options apply; every branch returns, so one set of settings is applied per
        /// call.
        /// </summary>
        private void SetAddDeleteButtons()
        {
            DisableInsertControls();
            gbx_NewVersion.Enabled = true;
            if (Util.CheckIfCustom(extension))
            {
                rbtn_ChangeDoc.Enabled = true;
                rbtn_ChangeDoc.Checked = true;
                // Audio and video stop at the media menu, so the custom-document menu is not
                // enabled for them.
                if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
                {
                    tsmi_Media.Enabled = true;
                    return;
                }
                tsmi_CustomDoc.Enabled = true;
                // This comparison lowercases the extension, so .ZIP or .Rar also show the custom
                // folders item.
                if (extension.ToLower().Equals(".zip") || extension.ToLower().Equals(".rar"))
                {
                    tsmi_CustomFolders.Visible = true;
                    return;
                }
                tsmi_CustomFolders.Visible = false;
                return;
            }
            else
            {
                if (CheckIfFIle(extension))
                {
                    // This comparison is case-sensitive: an extension of .PDF takes the non-PDF
                    // branch, where page add and delete are disabled.
                    if (extension != ".pdf")
                    {
                        rbtn_AddPages.Enabled = false;
                        rbtn_DeletePage.Enabled = false;
                        rbtn_ChangeDoc.Checked = true;
                        return;
                    }
                    rbtn_AddPages.Enabled = true;
                    rbtn_DeletePage.Enabled = true;
                    return;
                }
                else
                {
                    // Any non-file extension other than the empty string allows page add and
                    // delete; an empty extension disables both.
                    if (!(extension == ""))
                    {
                        rbtn_AddPages.Enabled = true;
                        rbtn_DeletePage.Enabled = true;
                        return;
                    }
                    rbtn_AddPages.Enabled = false;
                    rbtn_DeletePage.Enabled = false;
                    return;
                }
            }
        }

        private void tsmi_AddPages_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes only the files directly in inputFolder, not subfolders; a missing folder makes
        /// this a no-op.
        /// </summary>
        private void DeleteInputFiles()
        {
            if (!Directory.Exists(inputFolder))
            {
                return;
            }
            string[] files = Directory.GetFiles(inputFolder);
            foreach (var t in files)
            {
                File.Delete(t);
            }
        }

        private void tsmi_DeletePage_Click(object sender, EventArgs e)
        {
            DisableInsertControls();
            ExchangeMood = false;
            // Deletion needs at least two pages in the viewer so that one remains; with a single
            // page a message box is shown instead.
            if (debenuPDFViewer.DQPLPageCount() > 1)
            {
                ExchangeType = NewVersionMode.Delete;
                var feederScanDialog = new FeederScanDialog("الرجاء ادخال رقم الصفحة التي تريد حذفها ")
                {
                    Text = "رقم الصفحة"
                };
                if (feederScanDialog.ShowDialog() == DialogResult.OK && feederScanDialog.GetStatus())
                {
                    // The upper bound comes from the lbl_PageCount text, which int.Parse must read
                    // as a number. For example, with 5 pages, 5 passes and 6 shows the range
                    // message.
                    if (feederScanDialog.GetNumberValue() <= int.Parse(lbl_PageCount.Text))
                    {
                        // Zero or a negative number falls through with no message, and nothing
                        // changes.
                        if (feederScanDialog.GetNumberValue() > 0)
                        {
                            CreateFolder();
                            // First_TIme_Append selects the source: at 0 the page is taken from
                            // OldPDFPath, then the flag becomes 1 so later deletions read
                            // Temp_PDFFile, the previous result.
                            if (First_TIme_Append == 0)
                            {
                                Util.Delete_page(OldPDFPath, inputFolder, outputFolder, feederScanDialog.GetNumberValue());
                                Append_Flag_Ready = 1;
                                // The output path is Final plus Util.UserId under outputFolder,
                                // the same path on every deletion, and both the viewer and
                                // Temp_PDFFile point to it.
                                debenuPDFViewer.OpenFile(outputFolder + "\\" + "Final" + Util.UserId + ".pdf");
                                Temp_PDFFile = outputFolder + "\\" + "Final" + Util.UserId + ".pdf";
                                First_TIme_Append = 1;
                            }
                            else
                            {
                                Util.Delete_page(Temp_PDFFile, inputFolder, outputFolder, feederScanDialog.GetNumberValue());
                                Append_Flag_Ready = 1;
                                debenuPDFViewer.OpenFile(outputFolder + "\\" + "Final" + Util.UserId + ".pdf");
                                Temp_PDFFile = outputFolder + "\\" + "Final" + Util.UserId + ".pdf";
                            }
                            FinalPDFName = outputFolder + "\\" + "Final" + Util.UserId + ".pdf";
                            UpdateControls();
                            // Input files are cleared after the viewer is reloaded, leaving
                            // inputFolder empty for the next operation.
                            DeleteInputFiles();
                            tsmi_Save.Enabled = true;
                            return;
                        }
                    }
                    else {
                        ArchiveMessageBox.Show("الرجاء ادخال رقم يتوافق مع عدد صفحات الوثيقة");
                        return;
                    }
                }
            }
            else
            {
                ArchiveMessageBox.Show("لا يمكن حذف الصفحة ، يجب ان تحتوي الوثيقة على صفحة واحدة على الاقل");
            }
        }
    }
}
