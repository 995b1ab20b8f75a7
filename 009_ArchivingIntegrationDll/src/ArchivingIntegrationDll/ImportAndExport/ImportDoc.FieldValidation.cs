/*
 * Validates values typed into the field grid, drives the PDF viewer's paging, rotation and zoom
 * controls, and toggles groups of form controls for the document-import form. When a grid cell is
 * validated, the value is checked against that row's type and maximum size, which are read from
 * lists indexed by grid row. It is then stored in FieldsValues keyed by row and mirrored into
 * SubFieldIDandValue keyed by field ID so auto-fields can refresh, and it is passed to the naming
 * check. Paging and rotation handlers read the viewer's current page and page count to set button
 * states, or save the rotated PDF and point FinalPDFName at it. The Office import handler either
 * converts and appends a file to the working PDF or hands off to the normal browsing process.
 */
using System;
using System.Drawing.Imaging;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using AxDPVActiveXLib;
using Telerik.WinControls.UI;
using System.Runtime.Serialization.Formatters.Binary;



namespace ArchivingIntegrationDll.ImportAndExport
{
    /// <summary>
    /// This class responsible for importing files and convert them to PDF file to show it in the viewer
    /// </summary>
    internal partial class ImportDoc : Form
    {
        //**************************************************************************************
        #region On Events
        private void rgv_addField_CellValidated(object sender, CellValidatedEventArgs e)
        {
            // Reset on every validation so a length failure from an earlier edit does not carry
            // over; only the length checks below set it back to 1.
            saveflag = 0;
            // Mode 2 tracks new versions per field and syncs auto-fields only when
            // Cbx_EditAutofield is checked. Other modes use the branch further down, which also
            // rejects values equal to the suggested value.
            if (mood == 2) {
                try {
                    saveflag = 0;
                    // Only the Value column with a non-empty value is validated here; an empty or
                    // null Value cell is handled by the else-if branch further down.
                    if (rgv_addField.CurrentColumn.Name == "Value" && rgv_addField.CurrentRow.Cells["Value"].Value != null && ((rgv_addField.CurrentRow.Cells["Value"])).Value.ToString() != "") 
                    {
                        fieldValue = (rgv_addField.Rows[e.RowIndex].Cells["Value"].Value).ToString();
                        string newVal = (rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).ToString();
                        // The naming check runs once with the raw entered value and again near the
                        // end with the final value, which may have been reverted by the fixed-list
                        // check.
                        CheckIfFieldisUsedInNaming(FieldName[e.RowIndex].ToString(), newVal);
                        int rowIndex = e.RowIndex;
                        dateTimeValue = convert_time.Converter(dateTimeValue);
                        // FieldMaxSize, ValueType and FieldName are read by the grid row index, so
                        // they must follow the grid's row order; a non-numeric size makes
                        // int.Parse throw into the catch below.
                        int strLength = int.Parse(FieldMaxSize[rowIndex].ToString());
                        // Date-time fields leave this branch at once, so no type, length or
                        // storage step runs for them and FieldsValues is not updated here.
                        if (ValueType[rowIndex].Equals("تاريخ وقت"))
                        {
                            return;
                        }
                        else
                        {
                            // On a type mismatch the cell is styled as an error and cleared, but
                            // FieldsValues is left alone, so the row keeps whatever value was
                            // stored before.
                            if (ValidateValueType(rowIndex, newVal) == false)//Field_Value Validation    
                            {
                                ArchiveMessageBox.Show("الرجاء التاكد من نوع القيمة في هذا الحقل");
                                StyleCell(rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                                this.rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
                            }
                            else
                            {
                                // Length is counted in characters: with a max size of 10, a
                                // 12-character value is rejected, the cell is cleared and saveflag
                                // becomes 1.
                                if (newVal.Length > strLength)//check if the Length of the value greater than max size
                                {
                                    ArchiveMessageBox.Show("الرجاء التاكد من طول القيمة في هذا الحقل");//message error
                                    this.rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
                                    StyleCell(rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                                    saveflag = 1;
                                }
                                else
                                {
                                    // Fields listed in AutoFieldNameANdValues accept only values
                                    // from their list while the grid is editing. Otherwise the
                                    // edit is cancelled and the cell reverts to the row's stored
                                    // value, or to an empty string if nothing is stored. Example:
                                    // list {"A","B"}, stored "A", typed "C" gives a cell showing
                                    // "A" and newVal "A".
                                    if (rgv_addField.IsInEditMode == true && AutoFieldNameANdValues.ContainsKey(FieldName[e.RowIndex].ToString()) && e.Value != null && !((e.Value).ToString()).Equals(""))
                                    {
                                        ArrayList listOfValues = (ArrayList)(AutoFieldNameANdValues[FieldName[e.RowIndex].ToString()]);
                                        if (listOfValues.Contains((e.Value).ToString()) == false)
                                        {
                                            rgv_addField.CancelEdit();
                                            newVal = "";
                                            if (FieldsValues.ContainsKey(rowIndex))
                                            {
                                                newVal = FieldsValues[rowIndex].ToString();
                                            }
                                            e.Row.Cells["Value"].Value = newVal;
                                        }
                                    }
                                    // For a row that already has a value, the new value is
                                    // compared with the row's entry in FiledsOldValues. The
                                    // IsNewVersionField flag for this field ID is cleared when
                                    // they match. When they differ, the flag is set and the stored
                                    // value is overwritten.
                                    if (FieldsValues.ContainsKey(rowIndex))
                                    {
                                        if (FiledsOldValues[e.RowIndex].ToString().Equals(newVal))
                                        {
                                            IsNewVersionField[FieldID[e.RowIndex].ToString()] = false;
                                        }
                                        else
                                        {
                                            IsNewVersionField[FieldID[e.RowIndex].ToString()] = true;
                                            FieldsValues[rowIndex] = newVal;

                                        }

                                    }
                                    else
                                    {

                                        // First value for this row: it is stored, but no
                                        // new-version flag is set in this case.
                                        FieldsValues.Add(rowIndex, newVal);
                                    }
                                    // To get the main field value
                                    #region AutoFields                               
                                    if (Cbx_EditAutofield.Checked)
                                    {
                                        // SubFieldIDandValue is keyed by the numeric field ID and
                                        // holds only the latest value. Remove followed by Add
                                        // replaces an existing entry, so a repeated ID never
                                        // throws.
                                        int id = Convert.ToInt32(FieldID[e.RowIndex].ToString());
                                        if (!SubFieldIDandValue.ContainsKey(id))
                                        {
                                            SubFieldIDandValue.Add(id, newVal);
                                        }
                                        else
                                        {
                                            SubFieldIDandValue.Remove(id);
                                            SubFieldIDandValue.Add(id, newVal);
                                        }
                                        // Must run after SubFieldIDandValue is updated so the
                                        // dependent auto-field cells see the new value.
                                        UpdateAutoFieldsCells();
                                    }

                                    #endregion
                                    // Uses the final value, which may differ from the typed one
                                    // after the fixed-list reversion above.
                                    CheckIfFieldisUsedInNaming(FieldName[e.RowIndex].ToString(), newVal);
                                    // A value that passed every check gets its normal cell style
                                    // back, undoing any earlier error styling.
                                    DefaultCellStyle(rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex]); 
                                    
                                }
                            }
                        }
                    }
                    else if (rgv_addField.CurrentColumn.Name == "Value" && (rgv_addField.CurrentRow.Cells["Value"].Value == null || ((rgv_addField.CurrentRow.Cells["Value"])).Value.ToString() == ""))
                    {
                        // Emptied cell: date-time fields are skipped. For other fields the stored
                        // value is dropped, so the row counts as having no value, and the naming
                        // check receives an empty string because Convert.ToString turns null into
                        // "".
                        int rowIndex = e.RowIndex;
                        if (ValueType[rowIndex].Equals("تاريخ وقت"))
                            return;
                        if (FieldsValues.ContainsKey(rowIndex))
                            FieldsValues.Remove(rowIndex);// remove the value of the field Because the value is empty
                        CheckIfFieldisUsedInNaming(FieldName[rowIndex].ToString(), Convert.ToString(rgv_addField.CurrentRow.Cells["Value"].Value));
                        DefaultCellStyle(rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                    }
                }
                catch (Exception ex)
                {
                    // Errors in this mode are written with Util.WriteLog and also passed to
                    // Util.LogException with the connection _con; nothing is rethrown to the grid.
                    Util.WriteLog(ex.ToString());
                    Util.LogException(ex,_con);
                }
            }
            else if (flageisclearing == 0)
            {

                // Runs for modes other than 2 while flageisclearing is 0; when it is non-zero, the
                // final else resets it, so only that one validation event is skipped.
                try
                {

                    if (rgv_addField.CurrentColumn.Name == "Value")
                    {
                        // A null cell is turned into "" first so the ToString calls below do not
                        // throw, which means empty input in this mode still goes through the
                        // checks.
                        if (rgv_addField.CurrentRow.Cells["Value"].Value == null)
                            rgv_addField.Rows[e.RowIndex].Cells["Value"].Value = "";
                        fieldValue = (rgv_addField.Rows[fieldIndex].Cells["Value"].Value).ToString();

                        string newVal = (rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).ToString();

                        CheckIfFieldisUsedInNaming(FieldName[e.RowIndex].ToString(), newVal);

                        int rowIndex = e.RowIndex;
                        dateTimeValue = convert_time.Converter(dateTimeValue);
                        int strLength = int.Parse(FieldMaxSize[rowIndex].ToString());
                        // Date-time fields only get a check that they differ from the suggested
                        // value when IsSugested at sugestedIndex is true; the cell is styled but
                        // not cleared, and nothing is stored.
                        if (ValueType[rowIndex].Equals("تاريخ وقت"))
                        {
                            // IsSugested is indexed by sugestedIndex, not by the grid row being
                            // validated.
                            if (newVal.Equals(((rgv_addField.CurrentRow.Cells["sugested"])).Value.ToString()) && Convert.ToBoolean(IsSugested[sugestedIndex]))
                            {
                                ArchiveMessageBox.Show("الرجاء ادخال قيمة الحقل بحيث تكون مختلفة عن القيمة المقترحة");
                                StyleCell(rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                            }
                        }
                        else
                        {
                            // A non-date value goes on to validation when it differs from the
                            // row's "sugested" cell or when suggestion is off; a value equal to an
                            // active suggestion falls to the rejection branch below.
                            if (!newVal.Equals(((rgv_addField.CurrentRow.Cells["sugested"])).Value.ToString()) || !Convert.ToBoolean(IsSugested[sugestedIndex]))
                            {
                                // Same type, length and fixed-list checks as in mode 2; a type
                                // failure clears the cell and leaves FieldsValues unchanged.
                                if (ValidateValueType(rowIndex, newVal) == false)//Field_Value Validation    
                                {
                                    ArchiveMessageBox.Show("الرجاء التاكد من نوع القيمة في هذا الحقل");
                                    StyleCell(rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                                    this.rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
                                }
                                else
                                {
                                    if (newVal.Length > strLength)//check if the Length of the value greater than max size
                                    {
                                        ArchiveMessageBox.Show("الرجاء التاكد من طول القيمة في هذا الحقل");//message error
                                        this.rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;

                                        StyleCell(rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                                        saveflag = 1;
                                    }
                                    else
                                    {
                                       
                                        
                                        // Values not in the field's fixed list are reverted to the
                                        // stored row value, or to an empty string, exactly as in
                                        // the mode 2 branch.
                                        if (rgv_addField.IsInEditMode == true && AutoFieldNameANdValues.ContainsKey(FieldName[e.RowIndex].ToString()) && e.Value != null && !((e.Value).ToString()).Equals(""))
                                        {
                                            ArrayList listOfValues = (ArrayList)(AutoFieldNameANdValues[FieldName[e.RowIndex].ToString()]);
                                            if (listOfValues.Contains((e.Value).ToString()) == false)
                                            {
                                                rgv_addField.CancelEdit();
                                                newVal = "";
                                                if (FieldsValues.ContainsKey(rowIndex))
                                                {
                                                    newVal = FieldsValues[rowIndex].ToString();
                                                }
                                                e.Row.Cells["Value"].Value = newVal;
                                            }
                                        }
                                        // Unlike mode 2, the stored value is always overwritten
                                        // and no new-version flag is touched.
                                        if (FieldsValues.ContainsKey(rowIndex))
                                        {
                                            FieldsValues[rowIndex] = newVal;

                                        }
                                        else
                                        {

                                            FieldsValues.Add(rowIndex, newVal);
                                        }
                                        #region AutoFields
                                        // In this mode SubFieldIDandValue is updated and
                                        // auto-fields are refreshed on every accepted value,
                                        // whether or not Cbx_EditAutofield is checked.
                                        int id = Convert.ToInt32(FieldID[e.RowIndex].ToString());
                                        if (!SubFieldIDandValue.ContainsKey(id))
                                        {
                                            SubFieldIDandValue.Add(id, newVal);
                                        }
                                        else
                                        {
                                            SubFieldIDandValue.Remove(id);
                                            SubFieldIDandValue.Add(id, newVal);
                                        }
                                        UpdateAutoFieldsCells();
                                        #endregion
                                        // The naming check and the style reset run only after a
                                        // value is accepted, using the possibly reverted newVal.
                                        CheckIfFieldisUsedInNaming(FieldName[e.RowIndex].ToString(), newVal);
                                        DefaultCellStyle(rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                                        
                                    }
                                }
                            }
                            else if (Convert.ToBoolean(IsSugested[sugestedIndex]))
                            {
                                // Rejection of a value equal to an active suggestion: the cell is
                                // styled and cleared, so the user must type a different value.
                                ArchiveMessageBox.Show("الرجاء ادخال قيمة الحقل بحيث تكون مختلفة عن القيمة المقترحة");
                                StyleCell(rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                                this.rgv_addField.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;

                            }
                        }
                    }

                }
                catch (Exception ex)

                {
                    // Only Util.LogException is called here; this branch does not write through
                    // Util.WriteLog.
                    Util.LogException(ex,_con);
                }
            }
            else
            {
                // One-shot skip: the flag goes back to 0 so the next validation is handled
                // normally.
                flageisclearing = 0;
            }
        }
        private void gbx_docInfo_Enter(object sender, EventArgs e)
        {

        }
        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Page numbers are treated as 1-based. From page 2 the move lands on page 1, so Back
            // (the sender) is disabled and Next is enabled.
            int numOfPage = debenuPDFViewer.GetCurrentPage();
            int pageCount = PDFDoc.PageCount();
            if (numOfPage == 2)
            {
                btn_Next.Enabled = true;
                Util.ViewerButtons_Disabled(sender);
            }
            else
            {
                btn_Back.Enabled = true;
                btn_Next.Enabled = true;
                // Both buttons get the same dark grey text color when they stay enabled.
                btn_Back.ForeColor = Color.FromArgb(60, 60, 60);
                btn_Next.ForeColor = Color.FromArgb(60, 60, 60);
            }
            debenuPDFViewer.PrevPage();
            // The box is set from the page read before the move; for example, page 3 becomes 2. No
            // lower bound is checked in this handler.
            tbx_pageIndex.Text = (numOfPage - 1).ToString();
        }
        private void btn_Next_Click(object sender, EventArgs e)
        {
            int numOfPage = debenuPDFViewer.GetCurrentPage();
            int pageCount = PDFDoc.PageCount();
            // Moving from page pageCount-1 or later lands on the last page, so Next is disabled;
            // for example, with 5 pages and the viewer on page 4, Next is disabled and the box
            // shows 5.
            if (numOfPage >= pageCount - 1)
            {
                Util.ViewerButtons_Disabled(sender);
                btn_Back.Enabled = true;
                btn_Back.ForeColor = Color.FromArgb(60, 60, 60);
            }
            else
            {
                btn_Back.Enabled = true;
                btn_Next.Enabled = true;
                btn_Back.ForeColor = Color.FromArgb(60, 60, 60);
                btn_Next.ForeColor = Color.FromArgb(60, 60, 60);
            }
            // The viewer is moved after the button states are set, and the box shows the old page
            // plus one.
            debenuPDFViewer.NextPage();
            tbx_pageIndex.Text = (numOfPage + 1).ToString();
        }
        private void tbx_pageIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key with a non-empty box triggers navigation; other keys pass through
            // untouched.
            if (e.KeyChar == (char)Keys.Enter && tbx_pageIndex.Text != null && tbx_pageIndex.Text != String.Empty)
            {
                int PageIndex = 0;
                int.TryParse(tbx_pageIndex.Text, out PageIndex);

                int _result = 0;
                int.TryParse(tbx_pageIndex.Text, out _result);
                // Accepted pages run from 1 to the viewer's page count; non-numeric text parses to
                // 0 and fails, and the box is reset to the current page.
                if (_result <= debenuPDFViewer.DQPLPageCount() && _result > 0)
                {
                    debenuPDFViewer.GotoPage(int.Parse(tbx_pageIndex.Text));
                    int.TryParse(tbx_pageIndex.Text, out PageIndex);
                    int Page_Count = PDFDoc.PageCount();
                    lbl_PageCount.Text = (Page_Count).ToString();
                    // Button states are only recalculated for documents with more than one page:
                    // the first page disables Back, the last disables Next, and pages in between
                    // enable both.
                    if (Page_Count > 1)
                    {
                        if (PageIndex < Page_Count)
                        {
                            if (PageIndex > 1)
                            {
                                btn_Next.Enabled = true;
                                btn_Back.Enabled = true;
                            }
                            else
                            {
                                btn_Next.Enabled = true;
                                Util.ViewerButtons_Disabled(btn_Back);
                            }
                        }
                        else
                        {

                            btn_Back.Enabled = true;
                            Util.ViewerButtons_Disabled(btn_Next);
                        }
                        // Explicitly turns Back off on page 1 after the branch above.
                        if (PageIndex == 1)
                        {
                            btn_Back.Enabled = false;
                        }
                    }
                }
                else
                {
                    tbx_pageIndex.Text = debenuPDFViewer.GetCurrentPage().ToString();
                }

            }
        }
        private void debenuPDFViewer_pageChanged(object sender, _DDPVActiveXEvents_pageChangedEvent e)
        {
            // Every page change recalculates the viewer controls through UpdateControls, whatever
            // caused it.
            UpdateControls();
        }
        private void tsmi_currentPage_Click(object sender, EventArgs e)
        {
            // Rotates the current page, then clears the output folder before saving. This makes
            // the saved file the only one there, so filePaths[0] below is that file.
            Util.RotatePage(debenuPDFViewer);
            string[] filePaths = Directory.GetFiles(outputFolder);
            foreach (string s in filePaths)
                File.Delete(s);
            CreateFolder();
            // The saved name is outputFolder, a backslash and space, then Util.UserId with .pdf.
            debenuPDFViewer.DQPLSaveToFile(outputFolder + "\\ " + Util.UserId + ".pdf");

            filePaths = Directory.GetFiles(outputFolder);
            FinalPDFName = filePaths[0];
            // In mode 2 a rotation counts as a change: saving is enabled, and in Append mode
            // Append_Flag_Ready is set to 1.
            if (mood == 2)
            {
                if ((int)InsertMode == (int)ImportAttachment.Attachment_Mode.Append)
                {
                    Append_Flag_Ready = 1;
                }
                tsmi_Save.Enabled = true;
            }
            // In attachment mode the current row's PdfPath cell points at the rotated file and the
            // row is flagged in AttachRotationModified before FillDt runs.
            if (InsertMode == insertMode.Attachment)
            {
                rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["PdfPath"].Value = FinalPDFName;

                AttachRotationModified[rgv_addField.CurrentRow.Index] = true;
                FillDt();
            }
        }
        private void tsmi_all_Click(object sender, EventArgs e)
        {
            // Same save sequence as the single-page rotation, but every page is rotated; clearing
            // the folder first again makes filePaths[0] the newly saved file.
            Util.RotateAllPages(debenuPDFViewer);
            string[] filePaths = Directory.GetFiles(outputFolder);
            foreach (string s in filePaths)
                File.Delete(s);
            CreateFolder();
            debenuPDFViewer.DQPLSaveToFile(outputFolder + "\\ " + Util.UserId + ".pdf");
            filePaths = Directory.GetFiles(outputFolder);
            FinalPDFName = filePaths[0];
            if (mood == 2)
            {
                if ((int)InsertMode == (int)ImportAttachment.Attachment_Mode.Append)
                {
                    Append_Flag_Ready = 1;
                }
                tsmi_Save.Enabled = true;
            }
            // The attachment row update matches the single-page handler: PdfPath is set, the
            // rotation flag is set and FillDt is called.
            if (InsertMode == insertMode.Attachment)
            {
                rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["PdfPath"].Value = FinalPDFName;

                AttachRotationModified[rgv_addField.CurrentRow.Index] = true;
                FillDt();
            }
        }
        #endregion
        //**************************************************************************************
        #region Control Events
        private void ViewerEvents()
        {
            // Subscribes hover handlers to the viewer buttons, the rotate menu and its items two
            // levels deep, the zoom buttons, and the page-changed event; each call adds another
            // set of handlers.
            btn_Back.MouseEnter += new EventHandler(Viewer_MouseEnter);
            btn_Next.MouseEnter += new EventHandler(Viewer_MouseEnter);
            btn_Back.MouseLeave += new EventHandler(Viewer_MouseLeave);
            btn_Next.MouseLeave += new EventHandler(Viewer_MouseLeave);
            tssb_rotate.MouseEnter += new EventHandler(Viewer_MouseEnter);
            tssb_rotate.MouseLeave += new EventHandler(Viewer_MouseLeave);
            // Every rotate drop-down item is cast to ToolStripMenuItem, two levels deep.
            foreach (ToolStripMenuItem tsmi in tssb_rotate.DropDownItems)
            {
                tsmi.MouseEnter += new EventHandler(Viewer_MouseEnter);
                tsmi.MouseLeave += new EventHandler(Viewer_MouseLeave);
                foreach (ToolStripMenuItem tm in tsmi.DropDownItems)
                {
                    tm.MouseEnter += new EventHandler(Viewer_MouseEnter);
                    tm.MouseLeave += new EventHandler(Viewer_MouseLeave);
                }
            }
            zoomin.MouseEnter += new EventHandler(Viewer_MouseEnter);
            zoomin.MouseLeave += new EventHandler(Viewer_MouseLeave);
            zoomout.MouseEnter += new EventHandler(Viewer_MouseEnter);
            zoomout.MouseLeave += new EventHandler(Viewer_MouseLeave);
            debenuPDFViewer.pageChanged += new _DDPVActiveXEvents_pageChangedEventHandler(debenuPDFViewer_pageChanged);
        }
        private void Viewer_MouseEnter(Object sender, EventArgs e)
        {
            Util.Viewer_btn_MouseEnter(sender);
        }
        private void Viewer_MouseLeave(Object sender, EventArgs e)
        {
            Util.Viewer_btn_MouseLeave(sender);
        }
        private void MouseEvents(object sender)
        {
            // Only a MenuStrip sender is handled. Top-level separators are skipped, while deeper
            // drop-down items are iterated as ToolStripMenuItem.
            if (sender is MenuStrip)
            {
                foreach (object o in (sender as MenuStrip).Items)
                {
                    if (!(o is ToolStripSeparator))
                    {
                        (o as ToolStripMenuItem).MouseEnter +=new EventHandler(Bar_MouseEnter);
                        (o as ToolStripMenuItem).MouseLeave += new EventHandler(Bar_MouseLeave);
                        foreach (ToolStripMenuItem tsmi in (o as ToolStripMenuItem).DropDownItems)
                        {
                            tsmi.MouseEnter +=new EventHandler(Bar_MouseEnter);
                            tsmi.MouseLeave +=new EventHandler(Bar_MouseLeave);
                            foreach (ToolStripMenuItem tm in tsmi.DropDownItems)
                            {
                                tm.MouseEnter +=new EventHandler(Bar_MouseEnter);
                                tm.MouseLeave +=new EventHandler(Bar_MouseLeave);
                            }
                        }
                    }
                }
            }
        }
        private void Bar_MouseEnter(Object sender, EventArgs e)
        {
            Util.Bar_MouseEnter(sender);
        }
        private void Bar_MouseLeave(Object sender, EventArgs e)
        {
            Util.Bar_MouseLeave(sender);
        }
        private void zoomin_Click(object sender, EventArgs e)
        {
            debenuPDFViewer.ZoomIn();
        }
        private void zoomout_Click(object sender, EventArgs e)
        {
            debenuPDFViewer.ZoomOut();
        }
        private void RestetControls()
        {
            // Loads EmptyPDF.pdf resolved against the current working directory, then shows 0 of 0
            // pages and disables the rotate and zoom controls.
            string emptyfile = Path.GetFullPath("EmptyPDF.pdf");
            debenuPDFViewer.OpenFile(emptyfile);
            debenuPDFViewer.Refresh();
            UpdateControls();
            debenuPDFViewer.ZoomOut();
            tbx_pageIndex.Text = "0";
            lbl_PageCount.Text = "0";
            tssb_rotate.Enabled = false;
            zoomin.Enabled = false;
            zoomout.Enabled = false;
        }
        private void radDock1_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void rgv_addField_KeyDown(object sender, KeyEventArgs e)
        {

            // When the grid is not editing, any key other than Escape starts an edit. Back or
            // Delete on the Value column first empties the cell, so the edit starts blank.
            if (!rgv_addField.IsInEditMode)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    return;
                }
                if (e.KeyCode == Keys.Back || e.KeyCode==Keys.Delete)
                {
                    if (rgv_addField.CurrentColumn.Name=="Value")
                    {
                        rgv_addField.CurrentCell.Value = "";
                    }
                }
                // SolvedFirstLetter is cleared at the start of each new edit and set again when
                // Enter commits it.
                SolvedFirstLetter = false;


                rgv_addField.BeginEdit();
            }
            // ValidForPressEvent is true for ordinary keys and false for Return, Back and Delete.
            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete)
            {
                ValidForPressEvent = true;
                return;
            }
            ValidForPressEvent = false;
            if (e.KeyCode == Keys.Return)
            {
                // Return commits the edit by calling EndEdit.
                rgv_addField.EndEdit();
                SolvedFirstLetter = true;
            }


        }
        private void ImportDoc_Shown(object sender, EventArgs e)
        {
            // Puts focus on radDock1 once the form is first shown.
            radDock1.Focus();
        }
        private void ShowNewVersionControls()
        {
            
            pnl_NewVersionOptions.Visible = true;

        }
        private void HideNewVersionControls()
        {  
            pnl_NewVersionOptions.Visible = false;

        }
        private void DisableNewVersionControls()
        {
            // Disables the whole new-version options panel, including all its child controls.
            pnl_NewVersionOptions.Enabled = false;
        }
        private void EnableNewVersionControls()
        {
            pnl_NewVersionOptions.Enabled = true;
        }
        private void ShowNextPrev()
        {
            btn_nextclass.Visible = true;
            btn_prevclass.Visible = true;
        }
        private void HideNextPrev()
        {
            btn_nextclass.Visible = false;
            btn_prevclass.Visible = false;
        }
        private void EnableNextPrev()
        {
            btn_nextclass.Enabled = true;
            btn_prevclass.Enabled = true;
        }
        private void DisableNextPrev()
        {
            btn_nextclass.Enabled = false;
            btn_prevclass.Enabled = false;
        }
        /// <summary>
        /// Also disables gbx_docInfo, which EnableInsertControls does not re-enable.
        /// </summary>
        private void DisableInsertControls()
        {
            ts_Scanner.Enabled = false;
            tsmi_Office.Enabled = false;
            tsmi_Images.Enabled = false;
            tsmi_PDFDoc.Enabled = false;
            tsmi_CustomDoc.Enabled = false;
            gbx_docInfo.Enabled = false;
            tsmi_Media.Enabled = false;
        }
        private void EnableInsertControls()
        {
            ts_Scanner.Enabled = true;
            tsmi_Office.Enabled = true;
            tsmi_Images.Enabled = true;
            tsmi_PDFDoc.Enabled = true;
            tsmi_CustomDoc.Enabled = true;
            tsmi_Media.Enabled = true;
        }
        private void HideInsertControls()
        {
            // Hiding includes the tss_AddDoc2 separator, which DisableInsertControls does not
            // touch.
            ts_Scanner.Visible = false;
            tsmi_Office.Visible = false;
            tsmi_Images.Visible = false;
            tsmi_PDFDoc.Visible = false;
            tss_AddDoc2.Visible = false;
            tsmi_CustomDoc.Visible = false;
            tsmi_Media.Visible = false;
        }
        private void HideSaveButton()
        {
            tsmi_Save.Visible = false;
        }
        private void DeleteViewFolder()
        {
            // Only top-level files are deleted; Directory.Delete without the recursive flag then
            // needs the folder to have no remaining entries.
            if (Directory.Exists(AVDFile))
            {
                String[] ViewfilePaths = Directory.GetFiles(AVDFile);
                foreach (string s in ViewfilePaths)
                    File.Delete(s);
                Directory.Delete(AVDFile);
            }
        }
        private void FreeViewMemory()
        {
            // Resets the per-document state: strings are emptied, counter goes back to 1, and the
            // field lists, tables, grids and auto-field maps are cleared.
            selectedNam = "";
            rowIndex = 0;
            dateValue = "";
            EditedFileName = "";
            ClassName = "";
            File_name = "";
            counter = 1;
            AVDFile = "";
            dt_Attaches.Clear();
            dtKeyword.Clear();
            dt.Clear();
            fieldId = 0;
            fieldIndex = 0;
            fieldName = "";
            fieldValue = "";
            DrawnFieldID.Clear();
            PageID.Clear();
            XCoordinate.Clear();
            YCoordinate.Clear();
            FieldWidth.Clear();
            FieldHeight.Clear();
            FieldsValuesIDsFrmDB.Clear();
            dt.Rows.Clear();
            FieldID.Clear();
            FieldName.Clear();
            ValueType.Clear();
            FieldType.Clear();
            Required.Clear();
            FieldLang.Clear();
            FieldMaxSize.Clear();
            FieldStatus.Clear();
            HighligtedFlag.Clear();
            AddedFieldID.Clear();
            FieldsValues.Clear();
            rgv_addField.ClearSelection();
            radGridView1.ClearSelection();
            rgv_addField.Rows.Clear();
            radGridView1.Rows.Clear();

            DeleteViewFolder();
            SubFieldIDandValue.Clear();
            AutoFieldNameAndSubIDs.Clear();
            SubIDAndOrder.Clear();

            
        }       
        private void tsmi_Office_Click(object sender, EventArgs e)
        {
            // In AddPages mode the chosen file is converted to PDF and appended to the working
            // document rather than replacing it.
            if (ExchangeType == NewVersionMode.AddPages)
            {
                SetFileDialogPro(Office);
                resultFiles = Dialog_Files.ShowDialog();
                if (resultFiles == DialogResult.OK)
                {
                    Dialog_Files.InitialDirectory = Application.StartupPath + "\\";
                    isFile = 1;
                    File_name = "";
                    extension = "";
                    File_Count = 0;
                    pathes.Clear();
                    rgv_addField.ClearSelection();
                    File_name = Dialog_Files.FileName;
                    extension = Path.GetExtension(File_name);
                    // Leaves FilePath set to the last selected file; OriginalFilePath takes the
                    // first.
                    foreach (string path in Dialog_Files.FileNames)
                    {
                        FilePath = path;
                    }
                    File_Count = 1;
                    OriginalFilePath = Dialog_Files.FileNames[0].ToString();
                    CreateFolder();
                    // Extensions are compared case-insensitively; .txt goes through the Word
                    // conversion, and any other extension is treated as an existing PDF and moved
                    // into the output folder.
                    if (string.Equals(extension, ".xls", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".xlsx", StringComparison.OrdinalIgnoreCase))
                    {
                        MoveFileToFolder();
                        ConvertExcelFileToPDF();
                    }
                    else if (string.Equals(extension, ".doc", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".docx", StringComparison.OrdinalIgnoreCase))
                    {
                        MoveFileToFolder();
                        ConvertWordFileToPDF();
                    }
                    else if (string.Equals(extension, ".ppt", StringComparison.OrdinalIgnoreCase) || string.Equals(extension, ".pptx", StringComparison.OrdinalIgnoreCase))
                    {
                        MoveFileToFolder();
                        ConvertPwoerPointToPDF();
                    }
                    else if (string.Equals(extension, ".txt", StringComparison.OrdinalIgnoreCase))
                    {
                        MoveFileToFolder();
                        ConvertWordFileToPDF();
                    }
                    else
                    {
                        MovePDfTpOutPutFolder();
                    }
                    // The first append merges into OldPDFPath; later appends merge into
                    // Temp_PDFFile. Both write Final plus Util.UserId into the output folder and
                    // open it in the viewer.
                    if (First_TIme_Append == 0)
                    {
                        Util.Append_File(OldPDFPath, FinalPDFName, outputFolder, AppendStartPage);
                        Append_Flag_Ready = 1;
                        debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                        Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                        First_TIme_Append = 1;
                    }
                    else
                    {
                        Util.Append_File(Temp_PDFFile, FinalPDFName, outputFolder, AppendStartPage);
                        Append_Flag_Ready = 1;
                        debenuPDFViewer.OpenFile(outputFolder + "\\Final" + Util.UserId + ".pdf");
                        Temp_PDFFile = outputFolder + "\\Final" + Util.UserId + ".pdf";
                    }
                    // FinalPDFName and Temp_PDFFile both point at the merged file, so the next
                    // append builds on it.
                    FinalPDFName = outputFolder + "\\Final" + Util.UserId + ".pdf";
                    Temp_PDFFile = FinalPDFName;
                    UpdateControls();
                    if ((int)InsertMode == (int)ImportAttachment.Attachment_Mode.Append)
                    {
                        DocChnagedFlag = true;
                    }


                    // After the merge the input files are removed, saving is enabled and the
                    // insert controls are disabled.
                    DeleteInputFiles();
                    tsmi_Save.Enabled = true;
                    DisableInsertControls();
                    if (InsertMode == insertMode.Attachment)
                    {

                        // In attachment mode the row receives the merged file's name and binary
                        // data. In mode 3 an existing attachment (IsNewAttach false) is flagged as
                        // a new version.
                        AttachPDFName = FinalPDFName;
                        SetFileName(Path.GetFileNameWithoutExtension(File_name), extension);
                        SetBinaryData("Final");
                        if (mood == 3 && !Convert.ToBoolean( IsNewAttach[rgv_addField.CurrentRow.Index].ToString()))
                        {
                            IsNewVersionAttach[rgv_addField.CurrentRow.Index] = true;
                        }

                    }

                }
                // Runs even if the dialog was cancelled, selecting the change-document option and
                // calling its click handler directly with null arguments.
                rbtn_ChangeDoc.Checked = true;
                rbtn_ChangeDoc_Click(null, null);
            }
            else
            {

                SetFileDialogPro(Office);
                resultFiles = Dialog_Files.ShowDialog();
                if (resultFiles == DialogResult.OK)
                {
                    Dialog_Files.InitialDirectory = Application.StartupPath + "\\";
                    isFile = 1;
                    // Outside AddPages mode, the Office type goes into the current row's DocType
                    // cell for attachments or into FileType otherwise, and StartBrowsingProcess
                    // takes over.
                    if (InsertMode == insertMode.Attachment)
                    {
                        rgv_addField.Rows[rgv_addField.CurrentRow.Index].Cells["DocType"].Value = FileAttType.Office;
                        StartBrowsingProcess();
                    }
                    else
                    {
                        FileType = FileAttType.Office;
                        StartBrowsingProcess();
                    }
                }
            }
            
        }
        #endregion

    }
}
