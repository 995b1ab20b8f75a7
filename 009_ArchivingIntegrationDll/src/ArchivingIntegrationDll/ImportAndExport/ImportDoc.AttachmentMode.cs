/*
 * Switches the document import form between its field-entry view and an attachment view, and
 * handles selecting, hiding and restoring attachments while in that view. InitializeAtachMode
 * saves the field grid's layout and non-empty values, rebuilds rgv_addField with one grid row per
 * row of dt_Attaches, swaps the grid's event handlers for the attachment handlers and opens the
 * first row's file. BackToMainDocMode reverses the handler swap, reloads the saved layout and
 * reopens the main document from the Temp* fields. In between, AttachGridSelectionVhanged copies
 * the selected row's paths into shared form fields (InputFolder_Attach, PdfPath, OrgPath,
 * extension, FileType) and shows the file in the PDF viewer, the media player or neither, while
 * AttachGridCellClick hides or restores an attachment through the RecycleBin column. The two mode
 * methods must be called alternately, because each one adds the handlers that the other removes.
 */
using DebenuPDFLibraryDLL1111;
using ELNONO_DB_Classes;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : Form
    {
        /// <summary>
        /// Clears the shared fieldValue string back to empty.
        /// </summary>
        private void FreeVariables()
        {
            fieldValue = "";
        }

        /// <summary>
        /// Turns the field grid into the attachment list. The order matters: the layout and the
        /// field values are captured first, because the columns and rows are wiped afterwards. Once
        /// the grid is rebuilt, the first attachment row supplies the paths that are opened in the
        /// viewer.
        /// </summary>
        private void InitializeAtachMode()
        {
            // Hides the document-info group and panel1 and disables the new-version group, so that
            // only the attachment panel stays active; BackToMainDocMode makes them visible again.
            gbx_docInfo.Visible = false;
            gbx_NewVersion.Enabled = false;
            panel1.Visible = false;

            // Docks the attachment panel into toolWindow2 so that it fills the window and sits
            // above the other controls.
            toolWindow2.Controls.Add(this.pnl_Attachmets);
            this.pnl_Attachmets.Dock = DockStyle.Fill;
            this.pnl_Attachmets.BringToFront();

            // TempGrid is the same control as rgv_addField, not a copy. Adding it to
            // pnl_Attachmets re-parents the grid, and BackToMainDocMode moves it back to panel3.
            TempGrid = this.rgv_addField;
            pnl_Attachmets.Controls.Add(TempGrid);

            // The path is relative, so GridStyle.xml is written to the process's current
            // directory. The saved layout describes the field columns, and BackToMainDocMode
            // reloads it to rebuild them.
            TempGrid.SaveLayout("GridStyle.xml");

            // Both collections are emptied so that values from an earlier switch into attachment
            // mode do not remain.
            FieldsValues.Clear();
            AddedFieldID.Clear();

            // Keeps the main document's Attach_Flag, because the attachment handlers overwrite it;
            // BackToMainDocMode restores it.
            tempAttachFlag = Attach_Flag;

            // Records each non-empty Value cell under its row index, before the loop below removes
            // every column. For example, if only row 2 has "abc", FieldsValues holds {2: "abc"}.
            for (int i = 0; i < TempGrid.Rows.Count; i++)
            {
                string ss = TempGrid.Rows[i].Cells["Value"].Value.ToString();
                if (ss != "")
                {
                    this.FieldsValues.Add(i, ss);
                }
            }
            // Removes the columns from the last one down to the first, so each RemoveAt index
            // stays valid as the collection shrinks.
            for (int j = this.rgv_addField.Columns.Count; j > 0; j--)
            {
                this.rgv_addField.Columns.RemoveAt(j - 1);
            }
            rgv_addField.Rows.Clear();
            // "#" holds the one-based position of the row in dt_Attaches. The click handler later
            // sorts on this column to restore the original order.
            this.rgv_addField.Columns.Add("#");
            // The three icons are loaded from paths relative to the working directory, and
            // Image.FromFile throws if a file is missing. The icon placed in a row's RecycleBin
            // cell shows whether that row can be hidden, restored or neither.
            System.Drawing.Image ima = System.Drawing.Image.FromFile("Integration\\Icons\\toolbox\\selected\\enb_hide.png");//valid delete
            System.Drawing.Image imaNotValid = System.Drawing.Image.FromFile("Integration\\Icons\\toolbox\\gray not selected\\des_hide.png");//notvalid delete
            System.Drawing.Image imaOpen = System.Drawing.Image.FromFile("Integration\\Icons\\toolbox\\selected\\enb_view.png");//valid open

            // Mood 4 gets no RecycleBin column. The values passed to Rows.Add further down
            // therefore start with RowID in mood 4 and with an image in every other mood.
            if (this.mood != 4)
            {
                GridViewImageColumn GridViewImageColumnrecycleBin = new GridViewImageColumn();
                GridViewImageColumnrecycleBin.Name = "RecycleBin";
                GridViewImageColumnrecycleBin.HeaderText = "اخفاء المرفق";
                this.rgv_addField.Columns.Add(GridViewImageColumnrecycleBin);
            }

            // Adds one grid column for each column of dt_Attaches, in the table's order. Every
            // Rows.Add call below passes its values by position in that same order.
            foreach (DataColumn item in dt_Attaches.Columns)
                this.rgv_addField.Columns.Add(item.ColumnName);

            // Only #, AttachName, Type and Extention stay visible. All other data columns are
            // hidden and read-only, but they still carry the paths and flags that the selection
            // handler reads. AttachName is the only visible column left editable.
            foreach (var item in this.rgv_addField.Columns)
            {
                if (item.Name != "AttachName" && item.Name != "Type" && item.Name != "Extention" && item.Name != "#")
                {
                    item.IsVisible = false;
                    item.ReadOnly = true;
                }

                if (item.Name == "AttachName")
                {
                    item.HeaderText = "اسم المرفق";
                }
                else if (item.Name == "Type")
                {
                    item.HeaderText = "نوع المرفق";
                    item.ReadOnly = true;
                }
                else if (item.Name == "Extention")
                {
                    item.HeaderText = "امتداد المرفق";
                    item.ReadOnly = true;
                }
                else if (item.Name == "#")
                {
                    item.ReadOnly = true;
                }
            }

            // Unhooks the field-mode handlers and hooks the attachment handlers in their place.
            // BackToMainDocMode does the reverse. Calling this method twice without switching back
            // would add the attachment handlers a second time.
            rgv_addField.SelectionChanged -= new EventHandler(rgv_addField_SelectionChanged);
            rgv_addField.CellValueChanged -= new GridViewCellEventHandler(rgv_addField_CellValueChanged);
            rgv_addField.CellValidated -= new CellValidatedEventHandler(rgv_addField_CellValidated);
            rgv_addField.CellValidating -= new CellValidatingEventHandler(rgv_addField_CellValidating);

            rgv_addField.CurrentCellChanged += new CurrentCellChangedEventHandler(AttachGridCurrentCellChanged);
            rgv_addField.CellValueChanged += new GridViewCellEventHandler(AttachGridCellValueChanged);
            rgv_addField.SelectionChanged += new EventHandler(AttachGridSelectionVhanged);

            // In moods other than 4, every row of dt_Attaches gets a grid row, so a grid row index
            // equals its dt_Attaches index. AttachGridCellClick depends on this when it indexes
            // dt_Attaches with e.RowIndex.
            if (this.mood != 4)
            {
                rgv_addField.Columns["RecycleBin"].IsVisible = true;
                if (mood == 1)
                    rgv_addField.Columns["RecycleBin"].HeaderText = "الغاء المرفق";
                for (int i = 0; i < dt_Attaches.Rows.Count; i++)
                {
                    // Chooses the RecycleBin icon and the data to copy. A live row with a name
                    // gets the full data and the "valid" icon. A deleted row in mood 2 gets the
                    // restore icon and blank paths. Anything else, including a live row whose
                    // AttachName is empty, gets the grey icon and blanks.
                    if (bool.Parse(dt_Attaches.Rows[i]["Deleted"].ToString()) == false && dt_Attaches.Rows[i]["AttachName"].ToString() != "")
                    {
                        rgv_addField.Rows.Add(i + 1, ima, dt_Attaches.Rows[i]["RowID"], dt_Attaches.Rows[i]["AttachID"], dt_Attaches.Rows[i]["Type"],
                             dt_Attaches.Rows[i]["Requried"], dt_Attaches.Rows[i]["AttachName"], dt_Attaches.Rows[i]["ExtentionID"],
                        dt_Attaches.Rows[i]["Extention"],
                        dt_Attaches.Rows[i]["CreationUser"], dt_Attaches.Rows[i]["ModificationUser"],
                        dt_Attaches.Rows[i]["AvdPath"], dt_Attaches.Rows[i]["PdfPath"], dt_Attaches.Rows[i]["OrgPath"], dt_Attaches.Rows[i]["InputPath"],
                        dt_Attaches.Rows[i]["OutputPath"], dt_Attaches.Rows[i]["Deleted"].ToString(), dt_Attaches.Rows[i]["DocType"]);
                    }
                    else if (bool.Parse(dt_Attaches.Rows[i]["Deleted"].ToString()) == true && this.mood == 2)
                    {
                        rgv_addField.Rows.Add(i + 1, imaOpen, dt_Attaches.Rows[i]["RowID"], dt_Attaches.Rows[i]["AttachID"], dt_Attaches.Rows[i]["Type"],
                            dt_Attaches.Rows[i]["Requried"], "", "", "", "", "", "", "", "", "", "", dt_Attaches.Rows[i]["Deleted"].ToString(), dt_Attaches.Rows[i]["DocType"]);
                    }
                    else
                    {
                        rgv_addField.Rows.Add(i + 1, imaNotValid, dt_Attaches.Rows[i]["RowID"], dt_Attaches.Rows[i]["AttachID"], dt_Attaches.Rows[i]["Type"],
                            dt_Attaches.Rows[i]["Requried"], "", "", "", "", "", "", "", "", "", "", dt_Attaches.Rows[i]["Deleted"].ToString(), dt_Attaches.Rows[i]["DocType"]);
                    }

                    // The name and the dt index are recorded for every table row, including
                    // deleted ones, so both lists stay aligned with the grid rows.
                    AttachFileNames.Add(dt_Attaches.Rows[i]["AttachName"]);
                    FileNameGridIndex.Add(i);
                }
                // Clicking a cell can hide or restore an attachment only when the RecycleBin
                // column exists, which is why this handler is attached only here.
                // BackToMainDocMode removes it without checking, and removing a delegate that was
                // never added does nothing.
                rgv_addField.CellClick += new GridViewCellEventHandler(AttachGridCellClick);
                if (mood == 3)
                {
                    tsmi_SaveAS.Visible = false;
                }
            }
            else
            {
                // In mood 4 there is no icon column. A deleted row keeps only its identifiers and
                // Requried, and all later cells, including Deleted and DocType, are set to empty
                // strings.
                for (int j = 0; j < dt_Attaches.Rows.Count; j++)
                {
                    if (bool.Parse(dt_Attaches.Rows[j]["Deleted"].ToString()) == false)
                    {
                        rgv_addField.Rows.Add(j + 1, dt_Attaches.Rows[j]["RowID"], dt_Attaches.Rows[j]["AttachID"], dt_Attaches.Rows[j]["Type"],
                       dt_Attaches.Rows[j]["Requried"], dt_Attaches.Rows[j]["AttachName"], dt_Attaches.Rows[j]["ExtentionID"], dt_Attaches.Rows[j]["Extention"],
                       dt_Attaches.Rows[j]["CreationUser"], dt_Attaches.Rows[j]["ModificationUser"],
                       dt_Attaches.Rows[j]["AvdPath"], dt_Attaches.Rows[j]["PdfPath"], dt_Attaches.Rows[j]["OrgPath"], dt_Attaches.Rows[j]["InputPath"],
                       dt_Attaches.Rows[j]["OutputPath"], "", dt_Attaches.Rows[j]["DocType"]);
                    }
                    else
                    {
                        rgv_addField.Rows.Add(j + 1, dt_Attaches.Rows[j]["RowID"], dt_Attaches.Rows[j]["AttachID"], dt_Attaches.Rows[j]["Type"],
                      dt_Attaches.Rows[j]["Requried"], "", "", "", "", "", "", "", "", "", "", "", "");
                    }

                    AttachFileNames.Add(dt_Attaches.Rows[j]["AttachName"]);
                    FileNameGridIndex.Add(j);
                }
            }

            rgv_addField.Columns["#"].BestFit();

            // Nothing is opened when the table has no rows. Otherwise, the first row's folders and
            // its AvdPath, PdfPath and OrgPath become the current attachment.
            if (rgv_addField.Rows.Count > 0)
            {
                InputFolder_Attach = rgv_addField.Rows[0].Cells["Inputpath"].Value.ToString();
                OutPutFolder_Attach = rgv_addField.Rows[0].Cells["OutputPath"].Value.ToString();
                AvdPath = rgv_addField.Rows[0].Cells["AvdPath"].Value.ToString();
                PdfPath = rgv_addField.Rows[0].Cells["PdfPath"].Value.ToString();
                OrgPath = rgv_addField.Rows[0].Cells["OrgPath"].Value.ToString();

                // The PDF is loaded into the separate PDFDoc object only to read its page count.
                // The viewer itself opens the file further down, and only if the file exists on
                // disk.
                PDFDoc.LoadFromFile(PdfPath, String.Empty);
                PDFDoc.SelectedDocument();
                int d = PDFDoc.PageCount();

                tbx_pageIndex.Text = Convert.ToString(debenuPDFViewer.GetCurrentPage());
                lbl_PageCount.Text = d.ToString();

                // The page labels are reset to "0" here. They get real values again only if the
                // PDF branch below opens the file.
                tbx_pageIndex.Text = "0";
                lbl_PageCount.Text = "0";

                ResetControls();

                // Both folders must be non-empty before anything is opened. The PDF is tried
                // first. If it is missing, the original file is used, and only audio or video can
                // be shown, through the media player. For other types the tab strip is hidden.
                if (InputFolder_Attach != "" && OutPutFolder_Attach != "")
                {
                    if (System.IO.File.Exists(PdfPath))
                    {
                        debenuPDFViewer.OpenFile(PdfPath);

                        tbx_pageIndex.Text = Convert.ToString(debenuPDFViewer.GetCurrentPage());
                        lbl_PageCount.Text = d.ToString();

                        // A flag value of 1 marks that an attachment file is open;
                        // BackToMainDocMode puts back the value saved in tempAttachFlag.
                        Attach_Flag = 1;

                        UpdateControls();
                    }
                    else if (System.IO.File.Exists(OrgPath))
                    {
                        ResetControls();

                        string v = rgv_addField.Rows[0].Cells["DocType"].Value.ToString();

                        if (v == FileAttType.Audio.ToString() || v == FileAttType.Video.ToString())
                        {
                            FinalMediaName = OrgPath;
                            updateMediaPlayer();
                        }
                        else
                        {
                            toolTabStrip1.Hide();
                        }
                    }
                }
                else
                {
                    ResetControls();
                }

                // Makes row 0 selected, current and scrolled into view, so that the grid matches
                // the file that was just opened.
                rgv_addField.Rows[0].IsSelected = true;
                rgv_addField.Rows[0].IsCurrent = true;
                rgv_addField.Rows[0].EnsureVisible();

                // Records each row's Type under its grid index. A row whose Requried cell parses
                // as true gets a star label on its Type cell. bool.Parse throws on any text other
                // than true or false.
                foreach (GridViewDataRowInfo RowInfo in rgv_addField.Rows)
                {
                    string type = RowInfo.Cells["Type"].Value.ToString();
                    AttachesTypes[RowInfo.Index] = type;
                    if (bool.Parse(RowInfo.Cells["Requried"].Value.ToString()) == true)
                    {
                        AddStaredLabel(RowInfo.Cells["Type"]);
                    }
                }
            }
            SetGridTextAlignment(rgv_addField);
        }

        /// <summary>
        /// Undoes InitializeAtachMode. It swaps the handlers back, restores the layout saved in
        /// GridStyle.xml, returns the grid to panel3 and reopens the main document from the
        /// TempMainFileName, TempFileType, tempMainExtension and tempMainFilePath fields.
        /// </summary>
        private void BackToMainDocMode()
        {
            tsmi_SaveAS.Visible = Util.ShowSaveAsButton;
            tsmi_SaveAS.Enabled = true;
            Attach_Flag = tempAttachFlag;
            // Removes exactly the four handlers that InitializeAtachMode added, and adds back the
            // four field-mode handlers it had removed.
            rgv_addField.SelectionChanged -= AttachGridSelectionVhanged;
            rgv_addField.CellValueChanged -= AttachGridCellValueChanged;
            rgv_addField.CurrentCellChanged -= AttachGridCurrentCellChanged;
            rgv_addField.CellClick -= AttachGridCellClick;

            rgv_addField.CellValidating += new CellValidatingEventHandler(rgv_addField_CellValidating);
            rgv_addField.CellValidated += new CellValidatedEventHandler(rgv_addField_CellValidated);

            rgv_addField.CellValueChanged += new GridViewCellEventHandler(rgv_addField_CellValueChanged);
            rgv_addField.SelectionChanged += new EventHandler(rgv_addField_SelectionChanged);

            // Loads the layout before ReturnFiledsToGrid runs, so the field columns exist again
            // when the values are put back.
            rgv_addField.LoadLayout("GridStyle.xml");
            panel3.Controls.Add(rgv_addField);
            gbx_docInfo.Visible = true;
            panel1.Visible = true;
            panel1.BringToFront();

            ReturnFiledsToGrid();
            ResetControls();
            // Restores the main document's name, type, extension and path, which the attachment
            // selection handler overwrites as rows are selected.
            FinalPDFName = TempMainFileName;
            FileType = TempFileType;
            extension = tempMainExtension;
            if (mood == 3)
            {
                SetAddDeleteButtons();
                SetENabledButtons();
                tsmi_SaveAS.Visible = false;
            }
            FilePath = tempMainFilePath;
            rbtn_ChangeDoc.Text = "استبدال وثيقة";

            // In mood 1 the view and Save As entries are hidden. In every other mood the
            // custom-view entry is shown and enabled.
            if (mood == 1)
            {
                tsb_view.Visible = false;
                tsmi_ViewCustom.Visible = false;
                tsmi_SaveAS.Visible = false;
            }

            else
            {
                tsmi_ViewCustom.Visible = true;
                tsmi_ViewCustom.Enabled = true;
            }

            if (Files.Contains(FileType.ToString()))//pdf and (office or image)
            {
                if (TempMainFileName != "")
                {
                    debenuPDFViewer.OpenFile(TempMainFileName);
                    toolWindow1.Show();
                    toolTabStrip1.Show();
                    // Narrows the tab strip to the width of toolWindow1, so the PDF viewer and the
                    // strip share the dock.
                    toolTabStrip3.SizeInfo.AbsoluteSize = new System.Drawing.Size(toolWindow1.Width, radDock1.Height);
                    UpdateControls();
                }
            }

            else if (FileType == FileAttType.Custom)
            {
                if (mood != 1)
                {
                    tsmi_ViewCustom.Visible = true;
                    if (mood != 3)
                    {
                        tsmi_SaveAS.Visible = Util.ShowSaveAsButton;
                    }
                }

                toolWindow1.Hide();
                toolTabStrip3.SizeInfo.AbsoluteSize = new System.Drawing.Size(radDock1.Width, radDock1.Height);
            }
            else if (FileType == FileAttType.Audio || FileType == FileAttType.Video)
            {
                FinalMediaName = TempMainFileName;
                updateMediaPlayer();
            }

            // The new-version group is enabled only when there is a main file. In that case the
            // old-file paths point at it, and the change-document option is checked and its click
            // handler run directly with null arguments.
            gbx_NewVersion.Enabled = false;
            if (TempMainFileName != "")
            {
                gbx_NewVersion.Enabled = true;
                OldPDFPath = TempMainFileName;
                Temp_PDFFile = TempMainFileName;
                SetAddDeleteButtons();
                SetENabledButtons();
                rbtn_ChangeDoc.Checked = true;
                rbtn_ChangeDoc_Click(null, null);
            }
            SetGridTextAlignment(rgv_addField);

        }

        /// <summary>
        /// Shows the attachment chosen in the grid. When FirstFill is 0, each selected row sends
        /// the file to one of three places by its DocType: audio or video to the media player,
        /// custom to no preview, and anything else (including empty) to the PDF viewer. Each branch
        /// sets the shared path, extension and FileType fields that other methods read. Any
        /// exception is shown in a message box.
        /// </summary>
        private void AttachGridSelectionVhanged(object sender, EventArgs e)
        {
            // Any FirstFill value other than 0 skips all of this and only re-shows toolWindow1 at
            // its normal width.
            if (FirstFill == 0)
            {
                tsmi_SavePDF.Visible = false;
                tsmi_SaveOriginal.Visible = false;
                if (mood == 1)//للقراءة فقط
                    tsmi_SaveAS.Visible = false;
                else
                if (mood != 3)
                {
                    tsmi_SaveAS.Visible = Util.ShowSaveAsButton;
                    tsmi_SaveAS.Enabled = true;
                }
                else
                    tsmi_SaveAS.Visible = false;
                tsmi_ViewCustom.Enabled = true;
                // Closes the document that PDFDoc currently holds, so it does not stay loaded
                // after another row is chosen.
                PDFDoc.RemoveDocument(PDFDoc.SelectedDocument());

                try
                {
                    string docExtension = "";
                    foreach (GridViewRowInfo RowInfo in rgv_addField.SelectedRows)
                    {
                        OldPDFPath = "";
                        Temp_PDFFile = "";
                        // A missing DocType is treated as an empty string, which falls into the
                        // PDF branch below.
                        docExtension = RowInfo.Cells["DocType"].Value == null ? "" : RowInfo.Cells["DocType"].Value.ToString();

                        // Audio or video: the original file goes to the media player, and the PDF
                        // and AVD paths are cleared because these files have none.
                        if (docExtension == FileAttType.Audio.ToString() || docExtension == FileAttType.Video.ToString())
                        {
                            tsmi_SavePDF.Visible = false;
                            tsmi_SaveOriginal.Visible = true;
                            string OrgFileNameWithoutExtension = Path.GetFileNameWithoutExtension(RowInfo.Cells["OrgPath"].Value.ToString());
                            rowIndex = RowInfo.Index;
                            InputFolder_Attach = RowInfo.Cells["Inputpath"].Value.ToString();
                            OutPutFolder_Attach = RowInfo.Cells["OutputPath"].Value.ToString();
                            OrgPath = RowInfo.Cells["OrgPath"].Value.ToString();
                            PdfPath = "";
                            AvdPath = "";
                            extension = RowInfo.Cells["Extention"].Value.ToString();
                            FinalMediaName = OrgPath;

                            // In mood 3 the original file becomes the old file, and FileType
                            // becomes Audio or Video according to what Util.CHeckIsAudio returns
                            // for the extension.
                            if (mood == 3)
                            {
                                OldPDFPath = OrgPath;
                                if (Util.CHeckIsAudio(extension))
                                    FileType = FileAttType.Audio;
                                else
                                    FileType = FileAttType.Video;

                                rbtn_ChangeDoc.Text = "استبدال مرفق";
                                extension = RowInfo.Cells["Extention"].Value.ToString();
                                SetAddDeleteButtons();
                                SetENabledButtons();
                            }

                            // A pending attachment is checked in two cases. In the first,
                            // ConvertVideoOnlyNWFlag returns false. In the second, it returns true
                            // and the extension is not web-supported. In both, GetHistoryDoc is
                            // tried, and if it fails the player gets an empty FinalMediaName.
                            if (mood != 1)
                            {
                                int fileAttachmRowId = Convert.ToInt32(RowInfo.Cells["RowID"].Value.ToString());
                                if (Util.CheckIfAttachIsPending(fileAttachmRowId, _con, null)
                                    && !ConvertVideoOnlyNWFlag(null))
                                {
                                    if (!GetHistoryDoc(fileAttachmRowId, docExtension))
                                    {
                                        // The "in processing" message is suppressed only on the
                                        // first call while more than one attachment exists. For
                                        // example, with 3 attachments the first pending row stays
                                        // silent and later ones show the message. With 1
                                        // attachment it is always shown.
                                        if (!firstTime || (dt_Attaches.Rows.Count == 1))
                                        {
                                            ArchiveMessageBox.Show("المرفق قيد المعالجة");
                                            tsmi_SaveAS.Enabled = false;
                                        }
                                        firstTime = false;
                                        FinalMediaName = "";
                                    }
                                }
                                else if (Util.CheckIfAttachIsPending(fileAttachmRowId, _con, null)
                                      && ConvertVideoOnlyNWFlag(null)
                                    && !CheckIfwebSupportExtension(extension))

                                    if (!GetHistoryDoc(fileAttachmRowId, docExtension))
                                    {
                                        if (!firstTime || (dt_Attaches.Rows.Count == 1))
                                        {
                                            ArchiveMessageBox.Show("المرفق قيد المعالجة");
                                            tsmi_SaveAS.Enabled = false;
                                        }
                                        firstTime = false;
                                        FinalMediaName = "";
                                    }
                            }
                            updateMediaPlayer();
                            Attach_Flag = 1;
                            CheckOriginalAndPDF();
                        }
                        else if (!docExtension.Equals(DocTypes.Custom.ToString()) || docExtension.Equals(""))
                        {
                            tsmi_SavePDF.Visible = true;
                            if (docExtension.Equals("Office"))
                            {
                                tsmi_SaveOriginal.Visible = true;
                            }
                            toolWindow1.Show();
                            toolTabStrip1.Show();
                            toolTabStrip3.SizeInfo.AbsoluteSize = new System.Drawing.Size(toolWindow1.Width, radDock1.Height);
                            // The row counts as missing when both folders are empty or when its
                            // PdfPath is empty. All paths are then cleared and Attach_Flag is set
                            // to 0. In moods 3 and 1 the change option is switched to adding or
                            // replacing the attachment.
                            if ((RowInfo.Cells["Inputpath"].Value.ToString().Equals("") && RowInfo.Cells["OutputPath"].Value.ToString().Equals("")) || RowInfo.Cells["PdfPath"].Value.ToString().Equals(""))//المرفق غير موجود على الاجهزة
                            {
                                InputFolder_Attach = "";
                                OutPutFolder_Attach = "";
                                AvdPath = "";
                                PdfPath = "";
                                OrgPath = "";
                                extension = "";
                                tsmi_ViewCustom.Enabled = false;
                                tsmi_SaveAS.Visible = false;

                                if (mood == 3)
                                {
                                    OldPDFPath = "";
                                    Temp_PDFFile = "";
                                    rbtn_ChangeDoc.Text = "اضافة مرفق";
                                    ExchangeMood = false;
                                    rbtn_ChangeDoc.Checked = true;
                                    rbtn_ChangeDoc_Click(null, null);
                                    SetAddDeleteButtons();
                                    SetENabledButtons();
                                    FileType = FileAttType.PDF;
                                }
                                else if (mood == 1)
                                {
                                    OldPDFPath = "";
                                    Temp_PDFFile = "";
                                    rbtn_ChangeDoc.Text = "استبدال مرفق";
                                    ExchangeMood = false;
                                    rbtn_ChangeDoc.Checked = true;
                                    rbtn_ChangeDoc_Click(null, null);
                                    SetAddDeleteButtons();
                                    SetENabledButtons();
                                    FileType = FileAttType.PDF;
                                    gbx_NewVersion.Enabled = false;
                                }
                                Attach_Flag = 0;
                                // In mood 2, a row without a name has its AttachName cell made
                                // read-only.
                                if (mood == 2 && RowInfo.Cells["AttachName"].Value.ToString() == "")
                                {
                                    RowInfo.Cells["AttachName"].ReadOnly = true;
                                }
                                tsb_view.Enabled = false;
                                tsb_view.Visible = false;
                                btn_Back.Enabled = false;
                                btn_Next.Enabled = false;
                                ResetControls();

                            }
                            else  		//الحالة الاعتيادية بحيث يكون المرفق موجود على الاجهزة
                            {
                                // The file exists, so the previous viewer document is removed
                                // before this row's paths are copied and its PDF is opened.
                                string PdfFileNameWithoutExtension = Path.GetFileNameWithoutExtension(RowInfo.Cells["PdfPath"].Value.ToString());
                                rowIndex = RowInfo.Index;
                                toolWindow1.Show();
                                toolTabStrip1.Show();
                                toolTabStrip3.SizeInfo.AbsoluteSize = new System.Drawing.Size(toolWindow1.Width, radDock1.Height);

                                debenuPDFViewer.DQPLRemoveDocument(debenuPDFViewer.DQPLSelectedDocument());
                                InputFolder_Attach = RowInfo.Cells["Inputpath"].Value.ToString();
                                OutPutFolder_Attach = RowInfo.Cells["OutputPath"].Value.ToString();
                                AvdPath = RowInfo.Cells["AvdPath"].Value.ToString();
                                PdfPath = RowInfo.Cells["PdfPath"].Value.ToString();
                                CheckOriginalAndPDF();
                                extension = RowInfo.Cells["Extention"].Value.ToString();

                                if (mood == 3)
                                {
                                    OldPDFPath = PdfPath;
                                    Temp_PDFFile = PdfPath;
                                    rbtn_ChangeDoc.Text = "استبدال مرفق";
                                    extension = RowInfo.Cells["Extention"].Value.ToString();
                                    SetAddDeleteButtons();
                                    SetENabledButtons();

                                }
                                else if (mood == 1)
                                {
                                    rbtn_ChangeDoc.Text = "استبدال مرفق";
                                    OldPDFPath = PdfPath;
                                    Temp_PDFFile = PdfPath;
                                    SetAddDeleteButtons();
                                    SetENabledButtons();
                                    rbtn_ChangeDoc.Checked = true;
                                    rbtn_ChangeDoc_Click(null, null);
                                }

                                // The viewer opens the file only when PdfPath is not empty, and
                                // UpdateControls then refreshes the page controls.
                                if (PdfPath != string.Empty)
                                {
                                    debenuPDFViewer.OpenFile(PdfPath);
                                    UpdateControls();
                                }

                                Attach_Flag = 1;

                            }
                            CheckOriginalAndPDF();
                        }
                        else
                        {

                            // Custom DocType: only the original file exists. The tab strip is
                            // hidden and both PdfPath and AvdPath are cleared, so the viewer-open
                            // step below is skipped.
                            string OrgFileNameWithoutExtension = Path.GetFileNameWithoutExtension(RowInfo.Cells["OrgPath"].Value.ToString());
                            tsmi_SaveOriginal.Visible = true;
                            tsmi_SavePDF.Visible = false;
                            rowIndex = RowInfo.Index;
                            toolTabStrip1.Hide();

                            debenuPDFViewer.DQPLRemoveDocument(debenuPDFViewer.DQPLSelectedDocument());
                            InputFolder_Attach = RowInfo.Cells["Inputpath"].Value.ToString();
                            OutPutFolder_Attach = RowInfo.Cells["OutputPath"].Value.ToString();
                            OrgPath = RowInfo.Cells["OrgPath"].Value.ToString();
                            PdfPath = "";
                            AvdPath = "";
                            extension = RowInfo.Cells["Extention"].Value.ToString();

                            if (mood == 3)
                            {
                                OldPDFPath = OrgPath;
                                FileType = FileAttType.Custom;
                                rbtn_ChangeDoc.Text = "استبدال مرفق";
                                extension = RowInfo.Cells["Extention"].Value.ToString();
                                SetAddDeleteButtons();
                                SetENabledButtons();
                            }
                            else if (mood == 1)
                            {
                                rbtn_ChangeDoc.Text = "استبدال مرفق";
                                // PdfPath was set to empty a few lines above, so in mood 1 both
                                // old-file paths become empty here.
                                OldPDFPath = PdfPath;
                                Temp_PDFFile = PdfPath;
                                SetAddDeleteButtons();
                                SetENabledButtons();
                                rbtn_ChangeDoc.Checked = true;
                                rbtn_ChangeDoc_Click(null, null);
                            }
                            // The custom-view entry appears only when there is an original file
                            // and the mood is not 1.
                            if (OrgPath != "" && mood != 1)//اذا كان المرفق من النوع قالب  ولوجد ملف اصلي نعرض المرفق
                            {
                                tsmi_ViewCustom.Visible = true;
                            }
                            if (PdfPath != string.Empty)
                            {
                                debenuPDFViewer.OpenFile(PdfPath);
                                UpdateControls();
                            }
                            // Save As is shown according to Util.ShowSaveAsButton only in moods 2
                            // and 4.
                            if (mood == 2 || mood == 4)
                            {
                                tsmi_SaveAS.Visible = Util.ShowSaveAsButton;
                            }
                            Attach_Flag = 1;
                            CheckOriginalAndPDF();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            else
            {
                toolWindow1.Show();
                toolTabStrip3.SizeInfo.AbsoluteSize = new System.Drawing.Size(toolWindow1.Width, radDock1.Height);
            }


        }//end method 

        /// <summary>
        /// Acts only on clicks in the RecycleBin column. A row with a name is hidden through
        /// DeleteAttachment. A nameless row whose dt_Attaches entry is marked Deleted is restored,
        /// but only in mood 2. In mood 2 the table is then cleared and reloaded so the grid matches
        /// the stored state.
        /// </summary>
        void AttachGridCellClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Column.Name == "RecycleBin")
            {
                if (e.Row.Cells["AttachName"].Value.ToString() != "")
                {
                    DeleteAttachment(e.RowIndex);
                    if (this.mood == 2)
                    {
                        CreatViewFolder();
                        dt_Attaches.Rows.Clear();
                        GetClassAttach_NEW();
                    }
                }
                else
                {
                    // e.RowIndex is used directly as the dt_Attaches index. This relies on
                    // InitializeAtachMode adding exactly one grid row per table row, in table
                    // order.
                    if (bool.Parse(dt_Attaches.Rows[e.RowIndex]["Deleted"].ToString()) == true && this.mood == 2)
                    {
                        RetrieveAttach(e.RowIndex);
                        dt_Attaches.Rows.Clear();
                        CreatViewFolder();
                        GetClassAttach_NEW();
                        // Sorts the reloaded grid by "#" in ascending order, so rows appear in
                        // their table order again.
                        SortDescriptor sortDescriptor = new SortDescriptor("#", ListSortDirection.Ascending);
                        rgv_addField.MasterTemplate.SortDescriptors.Add(sortDescriptor);
                    }
                }
            }
        }

        /// <summary>
        /// Restores one hidden attachment. The grid row is rebuilt with the table's data and the
        /// hide icon and put back at its old position. The record is then loaded and saved with
        /// Deleted set to false inside a transaction, which is rolled back if Save returns false.
        /// The caller reloads the table and grid whatever the result.
        /// </summary>
        private void RetrieveAttach(int RowIndex)
        {
            int z = RowIndex;
            System.Drawing.Image imageOpen = System.Drawing.Image.FromFile("Integration\\Icons\\toolbox\\selected\\enb_hide.png");//hide
            // The row is deleted and re-added because the original row holds blank path cells. The
            // new row is appended at the end and then moved back to RowIndex, so the order of the
            // rows is unchanged.
            rgv_addField.Rows[RowIndex].Delete();
            rgv_addField.Rows.Add(z + 1, imageOpen, dt_Attaches.Rows[z]["RowID"], dt_Attaches.Rows[z]["AttachID"], dt_Attaches.Rows[z]["Type"],
                        dt_Attaches.Rows[z]["Requried"],
                        dt_Attaches.Rows[z]["AttachName"], dt_Attaches.Rows[z]["ExtentionID"], dt_Attaches.Rows[z]["Extention"],
                        dt_Attaches.Rows[z]["CreationUser"], dt_Attaches.Rows[z]["ModificationUser"],
                        dt_Attaches.Rows[z]["AvdPath"], dt_Attaches.Rows[z]["PdfPath"], dt_Attaches.Rows[z]["OrgPath"], dt_Attaches.Rows[z]["InputPath"],
                        dt_Attaches.Rows[z]["OutputPath"], dt_Attaches.Rows[z]["Deleted"].ToString(), dt_Attaches.Rows[z]["DocType"]);

            this.rgv_addField.Rows.Move(this.rgv_addField.RowCount - 1, RowIndex);
            // Reads the record id from the first column of the table row. This must happen before
            // the caller clears dt_Attaches.
            int selRowId = int.Parse(this.dt_Attaches.Rows[RowIndex][0].ToString());
            ELNONO_Transaction transaction = _con.BeginTransaction();
            BusinessLayer.FilesAttachments f = new BusinessLayer.FilesAttachments(selRowId, _con, true, Util.UserId, transaction);
            f.Deleted = false;
            // A failed save shows a message and rolls back, so the record stays deleted. The flag
            // and the success message are set only after the commit.
            if (f.Save() == false)
            {
                ArchiveMessageBox.Show("لم يتم استرجاع المرفق ، الرجاء المحاولة مرة اخرى");
                transaction.Rollback();
                return;
            }
            transaction.Commit();
            deleteattachflage = 1;
            ArchiveMessageBox.Show("تم استرجاع المرفق بنجاح");

            // After the restore, either the viewer controls or the media player is refreshed,
            // depending on the row's DocType.
            if (Files.Contains(dt_Attaches.Rows[z]["DocType"].ToString()))//pdf and (office or image)
            {
                UpdateControls();

            }
            else if ((dt_Attaches.Rows[z]["DocType"].ToString()).Equals("Audio")
                    || (dt_Attaches.Rows[z]["DocType"].ToString()).Equals("Video"))
            {
                updateMediaPlayer();
            }

        }
    }
}
