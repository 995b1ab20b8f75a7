/*
 * Manages the attachment rows of the import form's grid and the radio options that change an open
 * document's pages. Each grid row in rgv_addField lines up by index with a row of dt_Attaches and
 * with per-row lists such as AttachFileNames, IsNewAttach and IsNewVersionAttach. SetFileName and
 * SetBinaryData write names and paths into the current grid row, and FillDt then copies that row
 * into dt_Attaches. deleteattachflage and SelectedName are shared with the cell-changed handler:
 * the flag silences name validation while rows are cleared, and SelectedName holds the last
 * accepted name, which is restored when an edit is rejected. The page options set ExchangeMood and
 * ExchangeType, and page deletion writes its result to Final{UserId}.pdf in outputFolder.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing.Imaging;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Localization;
using ArchivingIntegrationDll.Scanning;
using BusinessLayer;
using AxDPVActiveXLib;
using SizeF = System.Drawing.SizeF;
using Size = System.Drawing.Size;
using Rectangle = System.Drawing.Rectangle;
using System.ServiceModel;
using System.Media;
using AxWMPLib;
using WMPLib;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {

        #region -> ATTACHMENTS EVENTS <-

        /// <summary>
        /// Acts only on a row that holds a file. In insert mood, or in edit mood for a non-required
        /// row that is new or already has a new version, the row is cleared in the grid only. In
        /// view mood, a non-required attachment is marked Deleted in the database and logged inside
        /// one transaction, and then cleared. Edit mood in any other case, a required row in view
        /// mood, and an empty row each end with a message and change nothing.
        /// </summary>
        private void DeleteAttachment(int RowIndex)
        {
            // A row counts as filled when either the converted PDF path or the original file path
            // is non-empty; otherwise the final else shows a message.
            if (!string.IsNullOrEmpty(rgv_addField.Rows[RowIndex].Cells["PdfPath"].Value.ToString()) || !string.IsNullOrEmpty(rgv_addField.Rows[RowIndex].Cells["OrgPath"].Value.ToString()))
            {
                // These icons are loaded from paths relative to the working directory.
                // newimageShow marks a row cleared locally, and newimageHide marks a row hidden in
                // the database.
                Image newimageShow = Image.FromFile(@"Integration\Icons\toolbox\gray not selected\des_hide.png");
                Image newimageHide = Image.FromFile(@"Integration\Icons\toolbox\selected\enb_view.png");

                // Insert mood always clears. Edit mood clears only a non-required row that is
                // flagged as a new attachment or as a new version, so a stored attachment is never
                // removed from here.
                if ((mood == (int)AttachMood.InsertMood) || ((mood == (int)AttachMood.EditMood) && (!bool.Parse(rgv_addField.Rows[RowIndex].Cells["Requried"].Value.ToString())) && ((Convert.ToBoolean(IsNewAttach[rowIndex].ToString())) || (Convert.ToBoolean(IsNewVersionAttach[RowIndex].ToString())))))
                {
                    foreach (GridViewCellInfo c in rgv_addField.Rows[RowIndex].Cells)
                    {
                        // While the flag is 1, AttachGridCellValueChanged skips its checks, so
                        // blanking AttachName here does not trigger the "name required" message
                        // and revert.
                        deleteattachflage = 1;

                        // Columns at index 0 to 3 and the Type column keep their values. Every
                        // later column, such as the name, extension and path cells, is set to an
                        // empty string.
                        if (c.ColumnInfo.Index > 3 && c.ColumnInfo.Name != "Type")
                        {
                            c.Value = "";
                        }

                        deleteattachflage = 0;

                        // Emptying the folder fields makes FillDt write empty InputPath and
                        // OutputPath values into dt_Attaches.
                        InputFolder_Attach = "";
                        OutPutFolder_Attach = "";
                        rgv_addField.Rows[RowIndex].Cells["Inputpath"].Value = "";
                        rgv_addField.Rows[RowIndex].Cells["OutputPath"].Value = "";
                        // FillDt copies the grid's current row, so the table reflects this clear
                        // only when RowIndex is the current row.
                        FillDt();
                    }

                    rgv_addField.Rows[RowIndex].Cells["RecycleBin"].Value = newimageShow;
                    // The viewer is reset because the document it shows now belongs to a cleared
                    // row.
                    ResetControls();
                    return;
                }

                // Edit mood reaching this point means the row is required, or is a stored
                // attachment without a new version. Such a row is left as it is and a message is
                // shown.
                if (mood == (int)AttachMood.EditMood)
                {
                    ArchiveMessageBox.Show("لا يمكنك اخفاء هذا المرفق ، بامكانك اضافة اصدار له");
                    return;
                }
                if (mood == (int)AttachMood.ViewMood)
                {
                    if (!bool.Parse(rgv_addField.Rows[RowIndex].Cells["Requried"].Value.ToString()))
                    {
                        // The attachment key is read from column 0 of the dt_Attaches row at the
                        // same index as the grid row, so both must stay in the same order.
                        int Tag = int.Parse(dt_Attaches.Rows[RowIndex][0].ToString());
                        // The log entry and the Deleted flag share one transaction, so a failed
                        // Save rolls back the log entry as well.
                        ELNONO_DB_Classes.ELNONO_Transaction Transaction = _con.BeginTransaction();
                        BusinessLayer.FilesAttachments attach = new BusinessLayer.FilesAttachments(Tag, _con, true, Util.UserId, Transaction);
                        attach.Deleted = true;
                        // The log row is written before Save. It is kept only if the later Commit
                        // runs.
                        Util.AddToLogFile(_con, Transaction, Util.UserId, Util.GetTimeFromServer(_con, Transaction),
                                Util.OperationAr.اخفاء, Util.TransTypeAr.مرفق, Tag, "");
                        if (!attach.Save())
                        {
                            ArchiveMessageBox.Show("لم يتم اخفاء المرفق ، الرجاء المحاولة مرة اخرى");
                            Transaction.Rollback();
                            return;
                        }
                        // The commit runs only after Save has succeeded. The grid is cleared only
                        // after this point.
                        Transaction.Commit();

                        deleteattachflage = 1;
                        ArchiveMessageBox.Show("تم اخفاء المرفق بنجاح");
                        foreach (GridViewCellInfo c in rgv_addField.Rows[RowIndex].Cells)
                        {
                            deleteattachflage = 1;

                            if (c.ColumnInfo.Index > 3 && c.ColumnInfo.Name != "Type")
                            {
                                c.Value = "";
                            }

                            deleteattachflage = 0;

                            InputFolder_Attach = "";
                            OutPutFolder_Attach = "";
                            rgv_addField.Rows[RowIndex].Cells["Inputpath"].Value = "";
                            rgv_addField.Rows[RowIndex].Cells["OutputPath"].Value = "";
                            FillDt();
                        }

                        // The hide icon here shows that the stored attachment was hidden, not just
                        // emptied locally.
                        rgv_addField.Rows[RowIndex].Cells["RecycleBin"].Value = newimageHide;
                        ResetControls();
                        return;
                    }
                    // Required attachments are never hidden in view mood.
                    ArchiveMessageBox.Show("هذا المرفق اجباري ، لا يمكنك اخفاءه");
                    return;
                }
            }
            else
                ArchiveMessageBox.Show("لا يمكنك اخفاء مرفق فارغ");
        }

        /// <summary>
        /// Returns the viewer pane to an empty state. It opens EmptyPDF.pdf, resolved from the
        /// working directory, sets the page index and count labels to 0, and disables paging,
        /// rotation and zoom.
        /// </summary>
        private void ResetControls()
        {
            toolWindow1.Text = "عرض الوثيقة";
            panel_viewDoc.Visible = true;
            pnl_MediaViewer.Visible = false;
            string emptypdf = Path.GetFullPath("EmptyPDF.pdf");
            debenuPDFViewer.OpenFile(emptypdf);
            debenuPDFViewer.ZoomOut();
            tbx_pageIndex.Text = "0";
            tbx_pageIndex.Enabled = false;
            lbl_PageCount.Text = "0";
            tssb_rotate.Enabled = false;
            zoomin.Enabled = false;
            zoomout.Enabled = false;
            tsb_view.Visible = false;
            Util.ViewerButtons_Disabled(btn_Next); Util.ViewerButtons_Disabled(btn_Back);
        }

        /// <summary>
        /// Validates edits to the AttachName cell. It is skipped while deleteattachflage or
        /// flagrepeated is non-zero. A name that is empty, null or already used is rejected: the
        /// cell is styled and its value is set back to SelectedName. An accepted name becomes the
        /// new SelectedName.
        /// </summary>
        private void AttachGridCellValueChanged(object sender, GridViewCellEventArgs e)
        {
            if (deleteattachflage == 0)
            {

                if (e.RowIndex != -1 && flagrepeated == 0 && e.Column.Name == "AttachName")
                {
                    if (rgv_addField.Rows[e.RowIndex].Cells["AttachName"].Value != null)
                    {
                        if (rgv_addField.Rows[e.RowIndex].Cells["AttachName"].Value != "")
                        {
                            // CheckFieldNameFreq_edit returns true when the name is already used,
                            // which sends control to the rejection branch.
                            if (!(CheckFieldNameFreq_edit(rgv_addField.Rows[e.RowIndex].Cells["AttachName"])))
                            {
                                // The loop looks up the name as it was before this edit
                                // (SelectedName) in AttachFileNames. Example: renaming the entry
                                // at index 2 from "a" to "b" in view mood matches
                                // AttachFileNames[2] == "a", so AttachNameModified[2] becomes true
                                // and Save is enabled.
                                AttachNameModified[e.RowIndex] = false;
                                for (int i = 0; i < AttachFileNames.Count; i++)
                                {
                                    if (SelectedName.Equals(AttachFileNames[i].ToString()))
                                    {
                                        // Only view mood tracks a rename for saving. Insert mood
                                        // only copies the row to dt_Attaches, and other moods stop
                                        // at the first match without changing anything.
                                        if (mood == (int)AttachMood.ViewMood)
                                        {
                                            AttachNameModified[i] = true;
                                            tsmi_Save.Enabled = true;
                                            FillDt();
                                            break;
                                        }
                                        else
                                        {
                                            if (mood == (int)AttachMood.InsertMood)
                                            {
                                                FillDt();
                                                break;
                                            }
                                            break;
                                        }
                                    }
                                }
                                // On success the cell style is reset, and SelectedName becomes the
                                // new name, so a later rejected edit reverts to this name.
                                flagrepeated = 0;
                                DefaultCellStyle(rgv_addField.Rows[e.RowIndex].Cells["AttachName"]);
                                SelectedName = rgv_addField.Rows[e.RowIndex].Cells["AttachName"].Value.ToString();
                            }
                            else
                            {
                                // Duplicate name: the cell is highlighted and the previous
                                // accepted name is written back.
                                ArchiveMessageBox.Show("لم يتم حفظ التعديل,الاسم مستخدم مسبقا ");
                                StyleCell(rgv_addField.Rows[e.RowIndex].Cells["AttachName"]);
                                rgv_addField.Rows[e.RowIndex].Cells["AttachName"].Value = SelectedName;
                            }
                        }
                        else
                        {
                            // An empty name is rejected in the same way as a duplicate and
                            // reverted to SelectedName.
                            ArchiveMessageBox.Show("لم يتم حفظ التعديل,الرجاء ادخال اسم المرفق ");
                            StyleCell(rgv_addField.Rows[e.RowIndex].Cells["AttachName"]);
                            rgv_addField.Rows[e.RowIndex].Cells["AttachName"].Value = SelectedName;
                        }
                    }
                    else
                    {
                        // A null value, such as a cleared editor, is handled like an empty name.
                        ArchiveMessageBox.Show("لم يتم حفظ التعديل,الرجاء ادخال اسم المرفق ");
                        StyleCell(rgv_addField.Rows[e.RowIndex].Cells["AttachName"]);
                        rgv_addField.Rows[e.RowIndex].Cells["AttachName"].Value = SelectedName;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps rowIndex and SelectedName in step with the cell the user moves to, so that
        /// AttachGridCellValueChanged has the pre-edit name to compare and restore. It runs only
        /// while FirstFill is 0. Any exception, such as a missing old or new cell, is swallowed.
        /// </summary>
        private void AttachGridCurrentCellChanged(object sender, CurrentCellChangedEventArgs e)
        {
            try
            {

                if (FirstFill == 0)
                {

                    rowIndex = e.NewCell.RowInfo.Index;
                    if (!e.NewCell.RowInfo.Equals(DBNull.Value))
                    {
                        GridViewRowInfo newinfo;
                        newinfo = e.NewCell.RowInfo;
                        if (newinfo.Index != -1)
                        {
                            // The row's current name is taken first. When the new cell is the
                            // AttachName cell itself, its own value replaces it.
                            SelectedName = newinfo.Cells["AttachName"].Value.ToString();
                            if (e.NewCell.ColumnInfo.Name == "AttachName")
                            {

                                SelectedName = e.NewCell.Value.ToString();
                            }
                            GridViewRowInfo oldinfo;
                            oldinfo = e.CurrentCell.RowInfo;
                            // Leaving the AttachName cell within the same row toggles IsSelected
                            // off and on, which re-applies the row selection. Moving to another
                            // row selects that row.
                            if (e.CurrentCell.ColumnInfo.Name == "AttachName" && newinfo.Index == oldinfo.Index)
                            {
                                rgv_addField.Rows[oldinfo.Index].IsSelected = false;
                                rgv_addField.Rows[oldinfo.Index].IsSelected = true;
                            }
                            else
                            {
                                rgv_addField.Rows[newinfo.Index].IsSelected = true;
                            }

                        }
                    }
                    FirstFill = 0;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region -> NEW DOCUMENT EVENTS <-

        /// <summary>
        /// Rebuilds the grid from parallel field lists indexed by position i, adding a row only for
        /// fields whose FieldStatus is true. Example: FieldStatus [true, false, true] gives rows
        /// numbered 1 and 2 for fields 0 and 2. If fieldName equals FieldName[2], fieldIndex
        /// becomes 1.
        /// </summary>
        private void ReturnFiledsToGrid()
        {
            int count = 0;
            rgv_addField.Rows.Clear();
            for (int i = 0; i < FieldID.Count; i++)
            {
                if (Convert.ToBoolean(FieldStatus[i].ToString()))
                {
                    count++;
                    // FieldsValues is looked up by the field's position i. A field with no entry
                    // gets an empty value cell.
                    if (FieldsValues.Contains(i))
                    {
                        rgv_addField.Rows.Add(new object[] {
                                    count.ToString(),
                                    FieldName[i].ToString(),
                                    FieldsValues[i].ToString(),
                                    "",
                                    "اقتراح"});
                    }
                    else
                    {
                        rgv_addField.Rows.Add(new object[] {
                                    count.ToString(),
                                    FieldName[i].ToString(),
                                    "",
                                    "",
                                    "اقتراح"});
                    }
                    // fieldIndex is the grid row of the field named fieldName, which is count - 1
                    // because count is 1-based.
                    if (fieldName.Equals(FieldName[i].ToString()))
                    {
                        fieldIndex = count - 1;
                    }
                    // AddedFieldID receives the IDs in grid order, one per added row.
                    AddedFieldID.Add(FieldID[i]);
                }
            }
            int counter = 1;
            foreach (GridViewRowInfo row in rgv_addField.Rows)
            {
                row.Cells["Number"].Value = counter.ToString();
                counter++;
            }
            // The first row is selected and scrolled into view only when at least one field was
            // added.
            if (AddedFieldID.Count > 0)
            {
                rgv_addField.Focus();
                rgv_addField.Rows[0].IsSelected = true;
                rgv_addField.Rows[0].IsCurrent = true;
                rgv_addField.Rows[0].EnsureVisible();
            }
            foreach (GridViewDataRowInfo row in rgv_addField.Rows)
            {
                row.MinHeight = 20;
                // Required is indexed by grid row, not by field position i, so it must already be
                // in the grid's order. Required fields get " *" added to their label.
                if (bool.Parse(Required[row.Index].ToString()))
                {
                    AddStaredLabel(row.Cells["Field"]);
                }
            }
        }

        /// <summary>
        /// Writes the display name, extension and hide icon into the current row, and keeps
        /// AttachFileNames at the same index in step with it. FirstFill is set to 0 so current-cell
        /// tracking runs again.
        /// </summary>
        private void SetFileName(string FileName, string Extention)
        {
            Image hideImage = Image.FromFile(@"Integration\Icons\toolbox\selected\enb_hide.png");
            int index = rgv_addField.CurrentRow.Index;
            rgv_addField.Rows[index].Cells["AttachName"].Value = FileName;
            rgv_addField.Rows[index].Cells["Extention"].Value = Extention;
            rgv_addField.Rows[index].Cells["RecycleBin"].Value = hideImage;
            AttachFileNames[index] = rgv_addField.Rows[index].Cells["AttachName"].Value;

            FirstFill = 0;
        }

        /// <summary>
        /// Writes the PDF path and the working folders into the current row and chooses OrgPath,
        /// then copies the row to dt_Attaches. A custom document type, or an extension accepted by
        /// CheckIfFIle, keeps the picked FilePath. Any other type points at Name.pdf in
        /// OutPutFolder_Attach.
        /// </summary>
        private void SetBinaryData(string Name)
        {
            // "Final" gets the user id appended to match the file that page deletion writes. With
            // UserId 7, OrgPath becomes OutPutFolder_Attach\Final7.pdf.
            if (Name.Equals("Final"))
            {
                Name += Util.UserId.ToString();
            }

            int index = rgv_addField.CurrentRow.Index;
            rgv_addField.Rows[index].Cells["PdfPath"].Value = AttachPDFName;
            rgv_addField.Rows[index].Cells["InputPath"].Value = InputFolder_Attach;
            rgv_addField.Rows[index].Cells["OutputPath"].Value = OutPutFolder_Attach;


            if (AttachDoctype == DocTypes.Custom)
            {
                rgv_addField.Rows[index].Cells["OrgPath"].Value = FilePath;
            }
            else if (CheckIfFIle(extension))
            {
                rgv_addField.Rows[index].Cells["OrgPath"].Value = FilePath;
            }
            else
            {
                rgv_addField.Rows[index].Cells["OrgPath"].Value = Path.Combine(OutPutFolder_Attach, Path.GetFileName(Name) + ".pdf");
            }
            FillDt();
        }

        /// <summary>
        /// Copies the current grid row into the dt_Attaches row with the same index. The two folder
        /// columns come from the fields, not from cells. A grid row with no matching table row
        /// cannot be copied.
        /// </summary>
        private void FillDt()
        {
            int Idx = rgv_addField.CurrentRow.Index;

            dt_Attaches.Rows[Idx]["AttachName"] = rgv_addField.Rows[Idx].Cells["AttachName"].Value;
            dt_Attaches.Rows[Idx]["Extention"] = rgv_addField.Rows[Idx].Cells["Extention"].Value;
            dt_Attaches.Rows[Idx]["AvdPath"] = rgv_addField.Rows[Idx].Cells["AvdPath"].Value;
            dt_Attaches.Rows[Idx]["PdfPath"] = rgv_addField.Rows[Idx].Cells["PdfPath"].Value;
            dt_Attaches.Rows[Idx]["OrgPath"] = rgv_addField.Rows[Idx].Cells["OrgPath"].Value;
            dt_Attaches.Rows[Idx]["InputPath"] = InputFolder_Attach;
            dt_Attaches.Rows[Idx]["OutputPath"] = OutPutFolder_Attach;
            dt_Attaches.Rows[Idx]["DocType"] = rgv_addField.Rows[Idx].Cells["DocType"].Value;
        }


        /// <summary>
        /// Copies each selected file into InputFolder_Attach, keeping its file name. Nothing is
        /// copied if the folder does not exist.
        /// </summary>
        private void MoveAttachImageToFolder()
        {
            if (Directory.Exists(InputFolder_Attach))
            {

                foreach (string fileName in pathes)
                {
                    // The last part after splitting on '/', '\\' and ':' is the file name.
                    // Example: "C:\scans\p1.tif" gives "p1.tif". File.Copy without overwrite
                    // throws if that name already exists in the folder.
                    ArrayList temps = new ArrayList(fileName.Split(new char[] { '/', '\\', ':' }));
                    int C = temps.Count;
                    File.Copy(fileName, InputFolder_Attach + "//" + temps[C - 1].ToString());
                }
            }
        }

        /// <summary>
        /// Converts the images in InputFolder_Attach into a PDF in OutPutFolder_Attach.
        /// AttachPDFName is then set to {UserId}.pdf in that folder. Errors are logged and
        /// swallowed.
        /// </summary>
        private void ConvertAttachImageToPDF()
        {
            try
            {
                Util.WriteLog("inside import-convertimagetopdf");
                Util.CreatePDF(InputFolder_Attach, OutPutFolder_Attach);
                // AttachPDFName is set only when CreatePDF returns normally. On an exception it
                // keeps its earlier value.
                AttachPDFName = OutPutFolder_Attach + "\\" + Util.UserId + ".pdf";
                string[] TiffFiles = Directory.GetFiles(inputFolder);
            }
            catch (Exception ex)
            {
                Util.WriteLog(ex.ToString());
                Util.LogException(ex, _con);
            }
        }

        #endregion

        #region -> OTHER EVENTS <-

        /// <summary>
        /// Opens a PreviewDoc window. In attachment mode it shows the current row's RowID in file
        /// view and passes the row index; nothing opens if the grid is empty. Otherwise it shows
        /// the whole document DocID. viewfile is replaced on each call.
        /// </summary>
        private void ViewSelectedDoc_preview()
        {
            int RowID = 0; int CurrentIndex = 0;
            if (InsertMode == insertMode.Attachment)
            {
                if (rgv_addField.RowCount > 0)
                {

                    GridViewRowInfo selectedRow = rgv_addField.CurrentRow;
                    RowID = Convert.ToInt32(selectedRow.Cells["RowID"].Value);
                    CurrentIndex = selectedRow.Index;
                    viewfile = new PreviewDoc(RowID, (int)preview_mode.ViewFile);
                    viewfile.current_Index = CurrentIndex;
                    viewfile.Show();
                    viewfile.Activate();

                }
            }
            else
            {
                viewfile = new PreviewDoc(DocID, (int)preview_mode.ViewDoc);
                viewfile.Show();
                viewfile.Activate();
            }
        }

        /// <summary>
        /// A key typed anywhere in the dock moves to the first row's column 2, which
        /// ReturnFiledsToGrid fills with the field value. It opens the editor there and passes the
        /// key on, so the first character lands in the cell.
        /// </summary>
        private void radDock1_KeyPress(object sender, KeyPressEventArgs e)
        {
            rgv_addField.Focus();
            if (rgv_addField.RowCount > 0)
            {
                rgv_addField.Rows[0].IsSelected = true;
                rgv_addField.Rows[0].IsCurrent = true;
                rgv_addField.Rows[0].EnsureVisible();
                rgv_addField.CurrentColumn = rgv_addField.Columns[2];
                if (!rgv_addField.IsInEditMode)
                {
                    rgv_addField.BeginEdit();
                }
                // These two flags send the forwarded key into the first-letter branch of
                // rgv_addField_KeyPress.
                ValidForPressEvent = true;
                SolvedFirstLetter = false;
                rgv_addField_KeyPress(sender, e);
            }
        }

        /// <summary>
        /// Has two branches. In the first-letter branch the typed character becomes the editor's
        /// whole value, with the caret after it, so a key that starts editing is not lost. Later
        /// keys are checked against the row's FieldMaxSize.
        /// </summary>
        private void rgv_addField_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (!SolvedFirstLetter && ValidForPressEvent)
            {
                if (!rgv_addField.IsInEditMode)
                {
                    rgv_addField.BeginEdit();
                }
                try
                {
                    if (rgv_addField.CurrentColumn.Name == "Value")
                    {
                        if (rgv_addField.ActiveEditor != null)
                        {
                            ((IValueEditor)rgv_addField.ActiveEditor).Value = e.KeyChar.ToString();
                            ((IValueEditor)rgv_addField.CurrentCell.Editor).Value = e.KeyChar.ToString();
                            RadTextBoxEditor radtextboxEditor = rgv_addField.ActiveEditor as RadTextBoxEditor;
                            if (radtextboxEditor != null)
                            {
                                (radtextboxEditor.EditorElement.Children[0] as Telerik.WinControls.UI.RadTextBoxItem).SelectionStart = 1;
                            }
                            // Set only when the character was written into an editor; the line
                            // after the try sets it in every other case too.
                            SolvedFirstLetter = true;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    ArchiveMessageBox.Show(Ex.StackTrace);

                }
                // Set whether or not the column was "Value", so only the first key after
                // radDock1_KeyPress uses the first-letter branch.
                SolvedFirstLetter = true;
            }
            else
            {
                if (ValidForPressEvent)
                {
                    // check max size for input only
                    try
                    {
                        if (rgv_addField.CurrentColumn.Name == "Value")
                        {

                            string m = ((IValueEditor)rgv_addField.ActiveEditor).Value.ToString();
                            //here we break the match case so we must take the value from the cell value
                            m = ((IValueEditor)rgv_addField.CurrentCell.Editor).Value.ToString();
                            int rowIndex = rgv_addField.CurrentRow.Index;
                            // FieldMaxSize is indexed by grid row, in the same order as the field
                            // rows.
                            int maxlength = int.Parse(FieldMaxSize[rowIndex].ToString());
                            RadTextBoxEditor radtextboxEditor = rgv_addField.ActiveEditor as RadTextBoxEditor;
                            // With text selected, the key replaces the selection instead of
                            // extending the value, so the length check applies only when nothing
                            // is selected.
                            if (radtextboxEditor != null && (radtextboxEditor.EditorElement.Children[0] as Telerik.WinControls.UI.RadTextBoxItem).SelectionLength == 0)
                            {
                                // The value plus the incoming key would exceed the limit. Example:
                                // max 5 and value "abcde" gives 6 > 5, so the value is cut to its
                                // first 5 characters, a message is shown and editing ends.
                                // Substring is safe because this branch needs Length ≥ max.
                                if ((m.Length + 1) > maxlength)
                                {
                                    string newItem = m.Substring(0, maxlength);
                                    ArchiveMessageBox.Show("لقد تجاوزت طول قيمة الحقل المدخل والتي تساوي " + maxlength);
                                    ((IValueEditor)rgv_addField.CurrentCell.Editor).Value = newItem;
                                    rgv_addField.EndEdit();
                                }
                            }
                        }                        
                    }
                    catch (Exception Ex)
                    {
                        ArchiveMessageBox.Show(Ex.StackTrace);

                    }
                }
            }
        }

        /// <summary>
        /// Chooses the editor in document mode from the row's ValueType. The date-time type gets a
        /// date editor. Any type outside the six listed names gets a drop-down. The listed non-date
        /// types keep the grid's default editor.
        /// </summary>
        private void rgv_addField_EditorRequired(object sender, EditorRequiredEventArgs e)
        {
            if (InsertMode == insertMode.Doc)
            {
                if (ValueType[rgv_addField.CurrentRow.Index].Equals("تاريخ وقت"))
                {
                    e.EditorType = typeof(RadDateTimeEditor);
                }
                else if (!ValueType[rgv_addField.CurrentRow.Index].Equals("تاريخ وقت")
                      && !ValueType[rgv_addField.CurrentRow.Index].Equals("عدد صحيح")
                      && !ValueType[rgv_addField.CurrentRow.Index].Equals("عدد عشري")
                      && !ValueType[rgv_addField.CurrentRow.Index].Equals("نص")
                      && !ValueType[rgv_addField.CurrentRow.Index].Equals("حقل اوتوماتيكي")
                      && !ValueType[rgv_addField.CurrentRow.Index].Equals("Automatic Field")
                    )
                {
                    e.EditorType = typeof(RadDropDownListEditor);
                }
            }
        }

        /// <summary>
        /// The editor chosen in EditorRequired is set up for its field: a date field's editor
        /// edits the date only.
        /// </summary>
        private void rgv_addField_CellEditorInitialized(object sender, GridViewCellEventArgs e)
        {
            // The as-cast returns null for every other editor type, so only date editors have
            // their format changed.
            RadDateTimeEditor dateEditor = e.ActiveEditor as RadDateTimeEditor;
            if (dateEditor != null)
                ((RadDateTimeEditorElement)dateEditor.EditorElement).Format = DateTimePickerFormat.Short;
        }

        /// <summary>
        /// Appends " *" to the cell's text. Example: "Title" becomes "Title *". ReturnFiledsToGrid
        /// clears the grid first, so a rebuild marks each label only once.
        /// </summary>
        private void AddStaredLabel(GridViewCellInfo cell)
        {

            try
            {
                string cName = cell.Value.ToString();
                cell.Value = cName + " *";
            }
            catch (Exception Er)
            {
                MessageBox.Show(Er.ToString());
            }

        }

        /// <summary>
        /// Clicking a Value cell in document mode marks the first letter as handled. Keys typed
        /// next go to the max-length check instead of replacing the value.
        /// </summary>
        private void rgv_addField_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (InsertMode == insertMode.Doc)
            {
                if (e.Column.Name == "Value")
                {
                    SolvedFirstLetter = true;
                }
            }
        }

        #endregion

        #region -> OPTIONS EVENTS <-

        /// <summary>
        /// When checked, sets exchange mode Change. The button's caption decides whether insert
        /// controls are enabled or SetENabledButtons is called.
        /// </summary>
        private void rbtn_ChangeDoc_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtn_ChangeDoc.Checked)
            {
                if (rbtn_ChangeDoc.Text == "اضافة مرفق")
                {
                    EnableInsertControls();
                    ExchangeMood = true;
                    ExchangeType = NewVersionMode.Change;

                }
                else
                {
                    ExchangeMood = true;
                    ExchangeType = NewVersionMode.Change;
                    SetENabledButtons();
                }
            }
        }

        private void rbtn_AddPages_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbtn_DeletePage_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtn_DeletePage.Checked)
            {
            }
        }

        /// <summary>
        /// Shows the detail labels and their text boxes, and keeps the boxes read-only.
        /// </summary>
        private void ViewNewDetails()
        {
            lbl_UserName.Visible = true;
            lbl_EntryDate.Visible = true;
            lbl_EntryTime.Visible = true;
            lbl_DocType.Visible = true;
            lbl_DocSize.Visible = true;

            tbx_UserName.Visible = true;
            tbx_EntryTime.Visible = true;
            tbx_EntryDate.Visible = true;
            tbx_DocType.Visible = true;
            tbx_DocSize.Visible = true;

            tbx_UserName.Enabled = false;
            tbx_EntryTime.Enabled = false;
            tbx_EntryDate.Enabled = false;
            tbx_DocType.Enabled = false;
            tbx_DocSize.Enabled = false;
        }

        /// <summary>
        /// Same logic as the CheckedChanged handler, so a caption change while the button is
        /// checked applies the matching mode again.
        /// </summary>
        private void rbtn_ChangeDoc_TextChanged(object sender, EventArgs e)
        {
            if (rbtn_ChangeDoc.Checked)
            {
                if (rbtn_ChangeDoc.Text == "اضافة مرفق")
                {
                    EnableInsertControls();
                    ExchangeMood = true;
                    ExchangeType = NewVersionMode.Change;

                }
                else
                {
                    ExchangeMood = true;
                    ExchangeType = NewVersionMode.Change;
                    SetENabledButtons();
                }
            }
        }

        private void ModifyScanControls()
        {
        }

        /// <summary>
        /// Asks for the page number where new pages start. The number is checked against
        /// lbl_PageCount plus one, so a 3-page document accepts up to 4, where 4 appends after the
        /// last page. Only an accepted number sets ExchangeType to AddPages and turns on
        /// Util.AddPagesMode.
        /// </summary>
        private void rbtn_AddPages_Click(object sender, EventArgs e)
        {
            if (rbtn_AddPages.Checked)
            {
                ExchangeMood = false;
                SetENabledButtons();
                ModifyScanControls();
                FeederScanDialog dlg = new FeederScanDialog("الرجاء ادخال رقم الصفحة");
                dlg.Text = "رقم الصفحة";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (dlg.GetStatus())
                    {
                        // After ResetControls the label reads "0", so only numbers up to 1 pass.
                        if (dlg.GetNumberValue() <= (int.Parse(lbl_PageCount.Text) + 1))
                        {
                            ExchangeType = NewVersionMode.AddPages;
                            Util.AddPagesMode = true;
                            AppendStartPage = dlg.GetNumberValue();
                        }
                        else
                        {
                            ArchiveMessageBox.Show("الرجاء ادخال رقم يتوافق مع عدد صفحات الوثيقة");
                            DisableInsertControls();
                            // Unchecking after an invalid number leaves the dialog's earlier
                            // result unused; AppendStartPage keeps its old value.
                            rbtn_AddPages.Checked = false;
                        }
                    }
                    else
                    {
                        rbtn_AddPages.Checked = false;
                        DisableInsertControls();
                        Util.AddPagesMode = false;
                    }
                }
                else
                {
                    DisableInsertControls();
                    rbtn_AddPages.Checked = false;
                    Util.AddPagesMode = false;
                    rbtn_ChangeDoc.Checked = true;
                    // The handler is called directly because setting Checked in code does not
                    // raise Click. It does not use its arguments, so null is passed.
                    rbtn_ChangeDoc_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Deletes one page from the shown PDF and shows the result, a document that needs at least
        /// two pages to begin with. The first deletion reads OldPDFPath. Later ones read
        /// Temp_PDFFile, so deletions add up. Every path ends by returning the options to Change
        /// mode.
        /// </summary>
        private void rbtn_DeletePage_Click(object sender, EventArgs e)
        {
            Util.AddPagesMode = false;
            if (rbtn_DeletePage.Checked)
            {
                DisableInsertControls();
                ExchangeMood = false;
                ModifyScanControls();
                // The page count comes from the viewer here, while the entered number is checked
                // against lbl_PageCount.
                if (debenuPDFViewer.DQPLPageCount() > 1)
                {
                    ExchangeType = NewVersionMode.Delete;

                    FeederScanDialog dlg = new FeederScanDialog("الرجاء ادخال رقم الصفحة التي تريد حذفها ");
                    dlg.Text = "رقم الصفحة";
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (dlg.GetStatus())
                        {
                            if (dlg.GetNumberValue() <= int.Parse(lbl_PageCount.Text))
                            {
                                // Numbers of 0 or less are ignored silently and fall through to
                                // Change mode.
                                if (dlg.GetNumberValue() > 0)
                                {
                                    CreateFolder();

                                    // First_TIme_Append switches the source from the stored
                                    // document to the previous result. Example: deleting page 2 of
                                    // 5 gives Final7.pdf with 4 pages, and the next deletion
                                    // starts from that file.
                                    if (First_TIme_Append == 0)
                                    {
                                        Util.Delete_page(OldPDFPath, inputFolder, outputFolder, dlg.GetNumberValue());
                                        Append_Flag_Ready = 1;
                                        debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                                        Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                                        First_TIme_Append = 1;
                                    }
                                    else
                                    {
                                        Util.Delete_page(Temp_PDFFile, inputFolder, outputFolder, dlg.GetNumberValue());
                                        Append_Flag_Ready = 1;
                                        debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                                        Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                                    }
                                    // In attachment mode the result becomes the row's file through
                                    // SetBinaryData("Final"), which names OrgPath
                                    // Final{UserId}.pdf. It is then named after the user id and
                                    // copied to dt_Attaches.
                                    if (InsertMode == insertMode.Attachment)
                                    {
                                        AttachPDFName = Temp_PDFFile;
                                        SetBinaryData("Final");
                                        SetFileName(Util.UserId.ToString(), extension);
                                        FillDt();
                                        tsmi_Save.Enabled = true;
                                        // Only an attachment that already existed is flagged as a
                                        // new version. A new attachment stays new.
                                        if (mood == (int)AttachMood.EditMood && !Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                                        {
                                            IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                                        }
                                    }
                                    else
                                    {
                                        // In document mode the result becomes the final PDF, the
                                        // document is marked changed, and the scanned input files
                                        // are removed.
                                        FinalPDFName = outputFolder + "\\Final" + Util.UserId + ".pdf";
                                        UpdateControls();
                                        DocChnagedFlag = true;
                                        DeleteInputFiles();
                                        tsmi_Save.Enabled = true;
                                    }

                                }
                            }
                            else
                            {
                                ArchiveMessageBox.Show("الرجاء ادخال رقم يتوافق مع عدد صفحات الوثيقة");
                                rbtn_DeletePage.Checked = false;
                            }
                        }
                    }
                    // Whether the dialog was confirmed or cancelled, the options return to Change
                    // mode.
                    rbtn_ChangeDoc.Checked = true;
                    rbtn_ChangeDoc_Click(null, null);
                }
                else
                {
                    ArchiveMessageBox.Show("لا يمكن حذف الصفحة ، يجب ان تحتوي الوثيقة على صفحة واحدة على الاقل");
                    rbtn_DeletePage.Checked = false;
                    rbtn_ChangeDoc.Checked = true;
                    rbtn_ChangeDoc_Click(null, null);
                }
                UpdateControls();
            }
        }

        /// <summary>
        /// Turns off add-pages mode and applies the Change option. In insert mood, when the caption
        /// is not the add-attachment text, only the insert controls are enabled, and ExchangeMood
        /// and ExchangeType keep their values.
        /// </summary>
        private void rbtn_ChangeDoc_Click(object sender, EventArgs e)
        {
            Util.AddPagesMode = false;
            if (rbtn_ChangeDoc.Checked)
            {
                if (rbtn_ChangeDoc.Text == "اضافة مرفق")
                {
                    EnableInsertControls();
                    ExchangeMood = true;
                    ExchangeType = NewVersionMode.Change;
                }
                else
                {
                    if (mood == (int)AttachMood.InsertMood)
                    {
                        EnableInsertControls();

                    }
                    else
                    {
                        ExchangeMood = true;
                        ExchangeType = NewVersionMode.Change;
                        SetENabledButtons();
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick one custom, non-media file and copies it into outputFolder as
        /// {UserId}{extension}. In attachment mode it fills the current grid row; otherwise it
        /// becomes the document's file. The progress alert moves through 10, 30, 60 and 100 as the
        /// steps finish.
        /// </summary>
        private void tsmi_CustomFiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog MyOpenFileDialog = new OpenFileDialog();
            MyOpenFileDialog.Multiselect = false;

            if (mood == (int)AttachMood.InsertMood)
            {
                MyOpenFileDialog.Filter = "All Files (*.*)|*.*";
            }
            else if (mood == (int)AttachMood.EditMood)
            {
                // In edit mood the filter allows only the current extension, so a replacement
                // keeps the same file type. View mood sets no filter.
                MyOpenFileDialog.Filter = "Custom Files (*" + extension + ")|*" + extension;
            }

            MyOpenFileDialog.FilterIndex = 1;

            bool fileSelected = false;
            // A rejected pick reopens the dialog. Cancel ends the loop with fileSelected still
            // false, and nothing changes.
            while (MyOpenFileDialog.ShowDialog() == DialogResult.OK)
            {

                string ex = Path.GetExtension(MyOpenFileDialog.FileName);
                if (Util.CheckIfCustom(ex) && !Util.CheckIfMedia(ex))
                {
                    fileSelected = true;
                    break;
                }
                else
                {
                    ArchiveMessageBox.Show("ليس ملف مخصص ");
                }
            }

            if (fileSelected)
            {
                alert = new AlertForm(3);
                alert.Text = "اضافة ملف مخصص";
                alert.lbl_status.Text = "جاري اضافة الملف المخصص ...";
                alert.Show();
                alert.ProgressValue = 10;
                File_name = "";
                extension = "";
                File_Count = 0;
                pathes.Clear();
                rgv_addField.ClearSelection();

                File_name = MyOpenFileDialog.FileName;
                extension = Path.GetExtension(File_name);

                // Multiselect is off, so this loop runs once and FilePath is the picked file.
                foreach (string file in MyOpenFileDialog.FileNames)
                {
                    FilePath = file;
                }
                File_Count = 1;

                OriginalFilePath = MyOpenFileDialog.FileNames[0].ToString();
                // CreateFolder runs before the copy because MoveCustomToOutputPath copies only
                // when inputFolder exists.
                CreateFolder();
                alert.ProgressValue = 30;
                MoveCustomToOutputPath();
                alert.ProgressValue = 60;

                if (InsertMode == insertMode.Attachment)
                {
                    // The custom type is set before SetBinaryData, so OrgPath keeps the original
                    // FilePath instead of a PDF path.
                    rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Custom;
                    AttachDoctype = DocTypes.Custom;
                    SetFileName(Path.GetFileNameWithoutExtension(File_name), extension);
                    SetBinaryData(Util.UserId.ToString());
                    toolTabStrip1.Hide();

                    // Edit mood marks an existing attachment as a new version. Insert mood resets
                    // the buttons and switches to Change mode.
                    if ((mood == (int)AttachMood.EditMood && !Convert.ToBoolean(IsNewAttach[rgv_addField.CurrentRow.Index].ToString())))
                    {
                        IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                    }
                    else
                        if (mood == (int)AttachMood.InsertMood)
                        {
                            SetAddDeleteButtons();
                            SetENabledButtons();
                            rbtn_ChangeDoc.Checked = true;
                            rbtn_ChangeDoc_Click(null, null);
                        }
                }
                else if (InsertMode == insertMode.Doc)
                {
                    FileType = FileAttType.Custom;
                    toolWindow1.Hide();
                    // In document mode the viewer tool window is hidden and the tab strip is sized
                    // to the whole dock.
                    toolTabStrip3.SizeInfo.AbsoluteSize = new Size(radDock1.Width, radDock1.Height);
                    if (mood == (int)AttachMood.EditMood)
                    {
                        DocChnagedFlag = true;
                    }
                    else
                    {
                        SetAddDeleteButtons();
                        SetENabledButtons();
                        rbtn_ChangeDoc.Checked = true;
                        rbtn_ChangeDoc_Click(null, null);
                    }
                }
                alert.ProgressValue = 100;
                tsmi_Save.Enabled = true;
                Attach_Flag = 1;
                alert.Close();
                ArchiveMessageBox.Show("تم تحميل الملف بنجاح");
            }
        }


        /// <summary>
        /// Copies OriginalFilePath into outputFolder as {UserId}{extension} and records that path
        /// in FinalCustomName. Example: UserId 7 and ".docx" give outputFolder//7.docx. It runs
        /// only when inputFolder exists, and File.Copy throws if the target already exists.
        /// </summary>
        private void MoveCustomToOutputPath()
        {
            if (Directory.Exists(inputFolder))
            {
                ArrayList temps = new ArrayList(OriginalFilePath.Split(new char[] { '/', '\\', ':' }));
                int C = temps.Count;
                File.Copy(OriginalFilePath, outputFolder + "//" + Util.UserId.ToString() + extension);
                FinalCustomName = outputFolder + "//" + Util.UserId.ToString() + extension;
            }
        }

        /// <summary>
        /// Same copy as MoveCustomToOutputPath for a media file; the target path is stored in
        /// FinalMediaName instead.
        /// </summary>
        private void MoveMediaToOutputPath()
        {
            if (Directory.Exists(inputFolder))
            {
                ArrayList temps = new ArrayList(OriginalFilePath.Split(new char[] { '/', '\\', ':' }));
                int C = temps.Count;
                File.Copy(OriginalFilePath, outputFolder + "//" + Util.UserId.ToString() + extension);
                FinalMediaName = outputFolder + "//" + Util.UserId.ToString() + extension;
            }
        }

        #endregion
    }
}
