using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace ArchivingIntegrationDll.ImportAndExport
{
    partial class ImportDoc
    {
        private void GetFileClassNaming(int classID)
        {
            dt_FileCLassNaming.Clear();
            InitializeNamingTable();
            string condition = "ClassID= " + classID;

            DataTable FileNamingTabl = BusinessLayer.FileClassNaming.GetData(_con, BusinessLayer.FileClassNaming.StoreProcedures.SelectFileClassNamingPartsByCond, condition, Util.Debug, null, Util.UserId);


            if (FileNamingTabl.Rows.Count > 0)
            {
                for (int i = 0; i < FileNamingTabl.Rows.Count; i++)
                {
                    string FileNamePart = FileNamingTabl.Rows[i]["PartType"].ToString();
                    string constValue = FileNamingTabl.Rows[i]["PartValue"].ToString();
                    string fillNamingID = FileNamingTabl.Rows[i]["ID"].ToString();
                    if (FileNamePart.Equals("FieldValue"))
                    {
                        int fieldId = int.Parse(constValue);
                        DataTable FieldInformationTable = BusinessLayer.ClassFields.GetData(_con, BusinessLayer.ClassFields.StoreProcedures.SelectFiled, Util.Debug, null, Util.UserId, fieldId);
                        if (FieldInformationTable.Rows.Count > 0)
                        {
                            FileNamePart = FieldInformationTable.Rows[0][0].ToString();
                            constValue = "";
                        }
                    }
                    dt_FileCLassNaming.Rows.Add(new object[] { FileNamingTabl.Rows[i]["Order"].ToString(), FileNamePart, constValue });
                }
            }
        }

        private void InitializeNamingTable()
        {
            dt_FileCLassNaming.Clear();
            dt_FileCLassNaming.Columns.Clear();
            dt_FileCLassNaming.Columns.Add("Index");
            dt_FileCLassNaming.Columns.Add("PartType");
            dt_FileCLassNaming.Columns.Add("PartValue");

        }

        private void CheckIfFieldisUsedInNaming(string FieldName, string FieldValue)
        {
            if (mood == 1 || mood == 2)
            {
                ArrayList DocNaming = new ArrayList();

                foreach (DataRow dr in dt_FileCLassNaming.Rows)
                {

                    if (dr["PartType"].ToString().Equals(FieldName))
                    {
                        dr["PartValue"] = FieldValue;
                        if (dt_FileCLassNaming.Rows.Count > 0)
                        {
                            txt_docName.Text = "";
                            for (int i = 0; i < dt_FileCLassNaming.Rows.Count; i++)
                            {
                                if (!string.IsNullOrEmpty(dt_FileCLassNaming.Rows[i]["PartValue"].ToString()))
                                {
                                    DocNaming.Add(dt_FileCLassNaming.Rows[i]["PartValue"].ToString());
                                }

                            }
                        }
                    }




                }

                if (Util.SelectedLang == Util.Arabic)
                {

                    txt_docName.TextAlign = HorizontalAlignment.Left;


                    String Sep = "";
                    for (int i = 0; i < DocNaming.Count; i++)
                    {
                        txt_docName.Text += Sep + DocNaming[i].ToString();
                        Sep = " ";
                    }
                }
                else
                {
                    txt_docName.TextAlign = HorizontalAlignment.Left;
                    txt_docName.RightToLeft = System.Windows.Forms.RightToLeft.No;


                    String Sep = "";
                    for (int i = DocNaming.Count - 1; i >= 0; i--)
                    {
                        txt_docName.Text += Sep + DocNaming[i].ToString();
                        Sep = " ";
                    }
                }

            }
            else
            {
                txt_docName.Text = EditedFileName;
            }
        }

        private void tsmi_ScannerSetings_Click(object sender, EventArgs e)
        {
            bool showSetting = Util.ShowScannerSettings;
            if (!Util.ShowScannerSettings)
            {
                SubLogin subLoginWindow = new SubLogin();
                if (subLoginWindow.ShowDialog() == DialogResult.OK)
                {
                    showSetting = true;
                }
                else
                {
                    showSetting = false;
                }
            }
            if (showSetting)
            {
                ScannerSettings ss = new ScannerSettings();
                ss.Show();
            }
        }

        private void tsmi_ViewCustom_Click(object sender, EventArgs e)
        {
            int fileId = 0;
            if (InsertMode == insertMode.Attachment)
            {
                if (rgv_addField.RowCount > 0)
                {
                    GridViewRowInfo currentRow = rgv_addField.CurrentRow;
                    fileId = Convert.ToInt32(currentRow.Cells["RowID"].Value);
                    int rowIndex = currentRow.Index;
                    if (currentRow.Cells["DocType"].Value.ToString() != FileAttType.Custom.ToString())
                    {
                        ViewSelectedDoc_preview();
                    }
                    else
                    {
                        Util.PreviewAttachments(fileId, _con);
                       
                    }

                }
            }
            else
            {
                if (FileType == FileAttType.Custom)
                {
                    Util.PreviewDoc(DocID, _con);
                }
                else
                {
                    ViewSelectedDoc_preview();
                }
            }
        }

        private string GetFileSize(string FileName)
        {
            if (!string.IsNullOrEmpty(FileName) && System.IO.File.Exists(FileName))
            {
                System.IO.FileInfo FI = new System.IO.FileInfo(FileName);
                long Num = FI.Length / 1024;
                long Mega = Num / 1024;
                if (mood == 4)
                {
                    tbx_DocSize.Text = Num + " KB";
                }
                return Num + " KB";
            }
            else
            {
                if (mood == 4)
                {
                    tbx_DocSize.Text = "0" + " KB";
                }
                return "0" + " KB";
            }
        }

        private void _DataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _WorkerCon = Util.OpenConnection();
            GetTaskInfo(integTaskID, integMasterKey);
        }

        private void _DataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            AddIntegrationFieldsToGrid();
            _WorkerCon.Close();
        }

        private void tsmi_OdbcSettings_Click(object sender, EventArgs e)
        {
            Process.Start("ODBC Settings", ConnectionString);
        }

        private void tsb_Flat_MouseEnter(object sender, EventArgs e)
        {
            (sender as ToolStripButton).ForeColor = Color.White;
        }

        private void tsb_Flat_MouseLeave(object sender, EventArgs e)
        {
            (sender as ToolStripButton).BackColor = Color.FromArgb(255, 250, 245);
            (sender as ToolStripButton).ForeColor = Color.Black;
        }

        private bool CheckIfImage(string FileExt)
        {
            if (!Util.CheckIfMedia(FileExt) && !Util.CheckIfCustom(FileExt) && !CheckIfFIle(FileExt))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void tsmi_EmailSettings_Click(object sender, EventArgs e)
        {
            bool showSetting = false;
            TPSubLogin subLoginWindow = new TPSubLogin();
            if (subLoginWindow.ShowDialog() == DialogResult.OK)
            {
                showSetting = true;
            }
            else
            {
                showSetting = false;
            }
            if (showSetting)
            {
                EmailSettings ems = new EmailSettings();
                ems.Show();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
