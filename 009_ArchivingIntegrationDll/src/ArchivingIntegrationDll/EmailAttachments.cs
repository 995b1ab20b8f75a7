/*
 * Shows a dialog grid with one row per file or attachment, where checkboxes choose which copies to
 * include (Original, PDF, ConvertedMedia) and whether to send each one. Each filling constructor
 * loads the grid, either with default flags based on each file's extension or with flags from an
 * earlier choice. Load then sets text alignment, locks the descriptive cells and opens the shared
 * connection _con. While a box is being checked, rgv_addedFiles_ValueChanging reads app settings,
 * file records and storage, and cancels a choice whose copy can't be found or doesn't apply to
 * that file. Clicking OK copies every grid row into dt_EmailAttachmetns, which the caller reads
 * after the dialog closes.
 */
namespace ArchivingIntegrationDll
{
    using ArchivingIntegrationDll.clacess_filesysem;
    using BusinessLayer;
    using ELNONO_DB_Classes;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    public partial class EmailAttachments : Form
    {
        /// <summary>
        /// Only btn_ok_Click fills this table, so it stays null if the dialog closes any other way.
        /// Its columns take the grid column names, including the hidden ID, and its rows follow the
        /// grid's order at the moment OK is clicked.
        /// </summary>
        public DataTable dt_EmailAttachmetns;
        /// <summary>
        /// Holds the table passed to either filling constructor. The parameterless constructor
        /// leaves it null.
        /// </summary>
        public DataTable dt_TempTable;
        /// <summary>
        /// Opened in EmailAttachments_Load and used by every settings and file lookup below. The
        /// checks in rgv_addedFiles_ValueChanging therefore rely on Load having run first.
        /// </summary>
        private ELNONO_DB_Classes.ELNONO_Connection _con;
        /// <summary>
        /// Storage root, read again from setting key 4 at each stored-media check. If that setting
        /// returns no row, the previous value is kept (initially empty), and paths are then built
        /// relative to it.
        /// </summary>
        private string PathStorage = "";
        /// <summary>
        /// Builds an empty grid. Rows can only come from btn_ImportAttach_Click.
        /// </summary>
        public EmailAttachments()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the grid with a default choice for each file, based on its extension. Each input
        /// row must have FileName, FileType and ID columns.
        /// </summary>
        public EmailAttachments(DataTable dt_TempFilesAndAttaches)
        {
            InitializeComponent();
            dt_TempTable = dt_TempFilesAndAttaches;
            // Row numbers start at 1 and follow input order, so three input rows are numbered 1, 2
            // and 3.
            int i = 1;
            foreach (DataRow item in dt_TempFilesAndAttaches.Rows)
            {
                // Media files start with every box unchecked, so the user has to pick a copy for
                // them.
                if (Util.CheckIfMedia(Path.GetExtension(item["FileName"].ToString())))
                {
                    // Values must follow the designer's column order: Number, FileName, FileType,
                    // Original, PDF, ConvertedMedia, SendFile, ID.
                    rgv_addedFiles.Rows.Add(i, item["FileName"], item["FileType"], false, false, false, false, item["ID"]);
                }
                else if (Util.CheckIfCustom(Path.GetExtension(item["FileName"].ToString())))
                {
                    // Extensions accepted by Util.CheckIfCustom default to the original copy,
                    // because the PDF check below refuses a PDF for those types.
                    rgv_addedFiles.Rows.Add(i, item["FileName"], item["FileType"], true, false, false, false, item["ID"]);
                }
                else
                {
                    // Every other extension defaults to its PDF copy, with SendFile left
                    // unchecked.
                    rgv_addedFiles.Rows.Add(i, item["FileName"], item["FileType"], false, true, false, false, item["ID"]);
                }
                
                i++;
            }

        }
        
        /// <summary>
        /// Rebuilds the grid from a table that already carries the Original, PDF, ConvertedMedia
        /// and SendFile flags, such as one produced by btn_ok_Click, so that an earlier choice can
        /// be shown again. The bool argument is what selects this overload over the previous one.
        /// </summary>
        public EmailAttachments(DataTable dt_ChoosenFileAndAtt, bool Rubish)
        {
            InitializeComponent();
            dt_TempTable = dt_ChoosenFileAndAtt;
            int i = 1;
            foreach (DataRow item in dt_ChoosenFileAndAtt.Rows)
            {

                // Flags are copied as stored, with no extension rules applied. Numbering restarts
                // at 1 whatever the input's Number column holds.
                rgv_addedFiles.Rows.Add(i, item["FileName"], item["FileType"], item["Original"], item["PDF"], item["ConvertedMedia"], item["SendFile"], item["ID"]);
                i++;
            }

        }

        /// <summary>
        /// Sets text alignment on every column: right for Arabic, left for English. Any other
        /// language value leaves the designer's alignment unchanged.
        /// </summary>
        private void SetGridTextAlignment(RadGridView gr)
        {
            foreach (GridViewDataColumn item in gr.Columns)
            {
                if (Util.SelectedLang == Util.Arabic)
                {
                    item.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
                }
                else if (Util.SelectedLang == Util.English)
                {
                    item.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
                }
            }
        }
        

        /// <summary>
        /// Hover colours for OK. btn_ok_MouseLeave restores the same colours the designer sets, so
        /// the two places must be changed together.
        /// </summary>
        private void btn_ok_MouseEnter(object sender, EventArgs e)
        {
            btn_ok.BackColor = Color.FromArgb(252, 157, 36);
            btn_ok.ForeColor = Color.White;
            btn_ok.FlatAppearance.BorderColor = Color.FromArgb(252, 157, 36);
        }

        /// <summary>
        /// Restores the resting colours used by all three buttons in the designer.
        /// </summary>
        private void btn_ok_MouseLeave(object sender, EventArgs e)
        {
            btn_ok.BackColor = Color.FromArgb(244, 178, 95);
            btn_ok.ForeColor = Color.FromArgb(75, 74, 74);
            btn_ok.FlatAppearance.BorderColor = Color.FromArgb(244, 178, 95);
        }

        /// <summary>
        /// Same hover scheme as btn_ok, applied to the cancel button.
        /// </summary>
        private void btn_cancel_MouseEnter(object sender, EventArgs e)
        {
            btn_cancel.BackColor = Color.FromArgb(252, 157, 36);
            btn_cancel.ForeColor = Color.White;
            btn_cancel.FlatAppearance.BorderColor = Color.FromArgb(252, 157, 36);
        }

        /// <summary>
        /// Restores the cancel button's resting colours, matching the designer values.
        /// </summary>
        private void btn_cancel_MouseLeave(object sender, EventArgs e)
        {
            btn_cancel.BackColor = Color.FromArgb(244, 178, 95);
            btn_cancel.ForeColor = Color.FromArgb(75, 74, 74);
            btn_cancel.FlatAppearance.BorderColor = Color.FromArgb(244, 178, 95);
        }

        /// <summary>
        /// Alignment and read-only flags are applied to the rows the constructor added. The
        /// connection is opened here because the edit checks query through it.
        /// </summary>
        private void EmailAttachments_Load(object sender, EventArgs e)
        {
            SetGridTextAlignment(rgv_addedFiles);
            DisableRowsEdit();
            _con = Util.OpenConnection();
        }

        /// <summary>
        /// Locks Number, FileName and FileType on the rows present when this runs, leaving the four
        /// checkbox columns editable.
        /// </summary>
        private void DisableRowsEdit()
        {
            foreach (GridViewRowInfo row in rgv_addedFiles.Rows)
            {
                row.Cells["Number"].ReadOnly = true;
                row.Cells["FileName"].ReadOnly = true;
                row.Cells["FileType"].ReadOnly = true;
            }
        }

        /// <summary>
        /// Hover colours for the import button, matching the OK and cancel buttons.
        /// </summary>
        private void btn_ImportAttach_MouseEnter(object sender, EventArgs e)
        {
            btn_ImportAttach.BackColor = Color.FromArgb(252, 157, 36);
            btn_ImportAttach.ForeColor = Color.White;
            btn_ImportAttach.FlatAppearance.BorderColor = Color.FromArgb(252, 157, 36);
        }

        /// <summary>
        /// Resting colours for the import button, matching the designer values.
        /// </summary>
        private void btn_ImportAttach_MouseLeave(object sender, EventArgs e)
        {
            btn_ImportAttach.BackColor = Color.FromArgb(244, 178, 95);
            btn_ImportAttach.ForeColor = Color.FromArgb(75, 74, 74);
            btn_ImportAttach.FlatAppearance.BorderColor = Color.FromArgb(244, 178, 95);
        }

        /// <summary>
        /// Runs as the dialog closes with OK, since the designer gives btn_ok DialogResult.OK and
        /// makes it the AcceptButton. Each click builds a fresh table, so a second click replaces
        /// the earlier result instead of adding to it.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            dt_EmailAttachmetns = new DataTable();
            // Columns are created by name only, one for each grid column, and that includes the
            // hidden ID column.
            foreach (GridViewDataColumn column in rgv_addedFiles.Columns)
            {
                dt_EmailAttachmetns.Columns.Add(column.Name);
            }

            // Cells are copied by position 0 to 7, so this relies on the grid keeping exactly the
            // eight designer columns in that order. Rows are taken in their current grid order,
            // which the user may have changed by reordering.
            foreach (GridViewRowInfo row in rgv_addedFiles.Rows)
            {
                dt_EmailAttachmetns.Rows.Add(row.Cells[0].Value, row.Cells[1].Value, row.Cells[2].Value, row.Cells[3].Value, row.Cells[4].Value, row.Cells[5].Value, row.Cells[6].Value, row.Cells[7].Value);
            }
        }

        /// <summary>
        /// Collects the names of rows marked SendFile that have neither PDF nor Original checked,
        /// joined into one string so they can be shown in a single message.
        /// </summary>
        private bool ValidateGridRows()
        {
            bool isvalidated = false;

            string filename = "";
            string sep = "";
            foreach (GridViewRowInfo row in rgv_addedFiles.Rows)
            {
                // Each checkbox value goes through ToString and Convert.ToBoolean. Every
                // row-filling path stores booleans in these cells; a null cell would throw here.
                if (Convert.ToBoolean(row.Cells["SendFile"].Value.ToString()) && !Convert.ToBoolean(row.Cells["PDF"].Value.ToString()) && !Convert.ToBoolean(row.Cells["Original"].Value.ToString()))
                {
                    filename += sep + row.Cells["FileName"].Value.ToString();
                    // The separator is set only after the first name is added, so names A and B
                    // give "A" + separator + "B" with no leading separator.
                    sep = " ، ";
                }
            }
            if (isvalidated)
            {
                ArchiveMessageBox.Show("الرجاء تحديد نوع النسخة التي تود ارسالها من : " + filename);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The cancel button also carries DialogResult.Cancel and is the form's CancelButton, so
        /// dt_EmailAttachmetns is left unset on this path.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Adds one file chosen from disk as a new row. If the user cancels the dialog, nothing
        /// changes.
        /// </summary>
        private void btn_ImportAttach_Click(object sender, EventArgs e)
        {
            OpenFileDialog o = new OpenFileDialog();

            if (o.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // SafeFileName is already the bare name and extension; GetFileName keeps only that
                // part.
                string FileName = Path.GetFileName(o.SafeFileName);
                // An imported row gets the FileType label that the edit checks treat as external,
                // has Original and SendFile checked, and stores the full path in the hidden ID
                // column instead of a numeric ID. Its number is RowCount + 1, so it gets 5 when
                // there are four rows. Because ID holds a path here, any code that parses ID must
                // test for the external label first.
                rgv_addedFiles.Rows.Add(rgv_addedFiles.RowCount + 1, FileName, "ملف خارجي", true, false, false, true, o.FileName);
            }
        }

        /// <summary>
        /// Reads setting key 11 for the current user, inside the given transaction when one is
        /// passed. No row gives false. Convert.ToBoolean on the text accepts only True or False, in
        /// any letter case, and throws FormatException for anything else.
        /// </summary>
        private bool ConvertVideoOnlyNWFlag(ELNONO_Transaction trans)
        {
            // The true argument is passed where other lookups here pass Util.Debug.
            DataTable AppSettings_DT = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.Select_ByUserId_ByKeyId, true, trans, Util.UserId, 11);
            if (AppSettings_DT.Rows.Count > 0)
            {
                return Convert.ToBoolean(AppSettings_DT.Rows[0][0].ToString());
            }
            return false;
        }

        /// <summary>
        /// Checks a checkbox change before it is committed, and setting e.Cancel keeps the old
        /// value. Only changes made while the grid is in edit mode, and only changes to true, are
        /// checked, so unchecking a box is always allowed. The current cell's column decides which
        /// rule set runs: ConvertedMedia, PDF or Original.
        /// </summary>
        private void rgv_addedFiles_ValueChanging(object sender, ValueChangingEventArgs e)
        {
            if (rgv_addedFiles.IsInEditMode)
            {
                string filename = "";
                // ConvertedMedia is allowed only for a media file that is not external and whose
                // converted copy can be found in the configured storage.
                if (((GridDataCellElement)rgv_addedFiles.CurrentCell).ColumnInfo.Name.Equals("ConvertedMedia"))
                {
                    if (Convert.ToBoolean(e.NewValue.ToString()))
                    {
                        filename = rgv_addedFiles.CurrentRow.Cells["FileName"].Value.ToString();
                        string ext = System.IO.Path.GetExtension(filename);
                        // External rows are handled in the last else block of this branch. This
                        // test must come before the ID is parsed, because an external row's ID
                        // cell holds a file path.
                        if (!rgv_addedFiles.CurrentRow.Cells["FileType"].Value.ToString().Equals("ملف خارجي"))
                        {
                            if (Util.CheckIfMedia(System.IO.Path.GetExtension(filename)))
                            {
                                // FileType chooses where the record is looked up: the Files lookup
                                // for one label and FilesAttachments for the other. A media row
                                // with any other label passes with no storage check.
                                int FileID = Convert.ToInt32(rgv_addedFiles.CurrentRow.Cells["ID"].Value.ToString());
                                if (rgv_addedFiles.CurrentRow.Cells["FileType"].Value.ToString().Equals("ملف رئيسي"))
                                {
                                    // Only the DataBase branch reads File_DT.Rows[0], and it
                                    // throws if the ID has no record.
                                    DataTable File_DT = BusinessLayer.Files.GetData(_con, Files.StoreProcedures.SelectForMobile, Util.Debug, null, Util.UserId, FileID);

                                    // The storage root is reloaded on every check, so a changed
                                    // setting takes effect without reopening the dialog.
                                    DataTable storagepath = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.GetData, Util.Debug, null, Util.UserId, new object[] { 4 });
                                    if (storagepath.Rows.Count > 0)
                                    {
                                        PathStorage = storagepath.Rows[0]["Value"].ToString();
                                    }
                                    // In DataBase storage, the converted copy counts as present
                                    // when the record's PDFVersion column is not DBNull.
                                    if (Util.StorageMethod.Equals("DataBase"))
                                    {
                                        if (File_DT.Rows[0]["PDFVersion"] == DBNull.Value)
                                        {
                                            ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                            e.Cancel = true;
                                            return;
                                        }
                                    }
                                    else
                                    {

                                        // In file storage the converted copy is expected under
                                        // <root>\SmartStorage\Docs. With ID 42, a .wav maps to
                                        // 42.mp4 and an .mp4 maps to 42_.mp4. 42.mp4 is also the
                                        // name the Original check probes for an mp4 original.
                                        string pdffullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Docs", FileID + ".mp4");
                                        if (ext.Equals(".mp4"))
                                        {
                                            pdffullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Docs", FileID + "_.mp4");
                                        }

                                        // Shared-folder mode tests the path with File.Exists.
                                        // Every other storage method uses WSAccessores.IfExist,
                                        // and the decision tree is the same in both branches.
                                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                        {
                                            if (!System.IO.File.Exists(pdffullPath))
                                            {
                                                // When the converted file is missing, only an .mp4
                                                // with Util.IsConvertMediaFiles true gets a second
                                                // chance; every other case is refused.
                                                if (Util.IsConvertMediaFiles(_con, null) && ext.Equals(".mp4"))
                                                {
                                                    // If setting key 11 is true, the choice is refused
                                                    // immediately.
                                                    if (ConvertVideoOnlyNWFlag(null))
                                                    {
                                                        ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                        e.Cancel = true;
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        // If either key 9 or key 10 is true, the plain
                                                        // 42.mp4 is accepted in place of the missing
                                                        // 42_.mp4. With both false, the choice is refused.
                                                        if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                                        {
                                                            pdffullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Docs", FileID + ".mp4");
                                                            if (!System.IO.File.Exists(pdffullPath))
                                                            {
                                                                ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                                e.Cancel = true;
                                                                return;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                            e.Cancel = true;
                                                            return;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                    e.Cancel = true;
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Same decisions as the shared-folder branch, with
                                            // every existence test going through the proxy.
                                            WSAccessores proxy = new WSAccessores();
                                            if (!proxy.IfExist(pdffullPath))
                                            {
                                                if (Util.IsConvertMediaFiles(_con, null) && ext.Equals(".mp4"))
                                                {
                                                    if (ConvertVideoOnlyNWFlag(null))
                                                    {
                                                        ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                        e.Cancel = true;
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                                        {
                                                            pdffullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Docs", FileID + ".mp4");
                                                            if (!proxy.IfExist(pdffullPath))
                                                            {
                                                                ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                                e.Cancel = true;
                                                                return;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                            e.Cancel = true;
                                                            return;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                    e.Cancel = true;
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (rgv_addedFiles.CurrentRow.Cells["FileType"].Value.ToString().Equals("مرفق"))
                                {
                                    // Attachment rows follow the same rules as main files, but the
                                    // record comes from FilesAttachments and the files live under
                                    // <root>\SmartStorage\Attachments.
                                    DataTable File_DT = BusinessLayer.FilesAttachments.GetData(_con, FilesAttachments.StoreProcedures.Select_ByID, Util.Debug, null, Util.UserId, FileID);

                                    DataTable storagepath = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.GetData, Util.Debug, null, Util.UserId, new object[] { 4 });
                                    if (storagepath.Rows.Count > 0)
                                    {
                                        PathStorage = storagepath.Rows[0]["Value"].ToString();
                                    }
                                    if (Util.StorageMethod.Equals("DataBase"))
                                    {
                                        if (File_DT.Rows[0]["PDFVersion"] == DBNull.Value)
                                        {
                                            ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                            e.Cancel = true;
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // With ID 7, an attachment .mp3 maps to
                                        // Attachments\7.mp3...
                                        string pdffullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Attachments", FileID + ".mp4");
                                        if (ext.Equals(".mp4"))
                                        {
                                            pdffullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Attachments", FileID + "_.mp4");
                                        }
                                        // Same two-way split as for main files: File.Exists for
                                        // the shared folder, WSAccessores.IfExist otherwise.
                                        if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                        {
                                            if (!System.IO.File.Exists(pdffullPath))
                                            {
                                                if (Util.IsConvertMediaFiles(_con, null)&&ext.Equals(".mp4"))
                                                {
                                                    if (ConvertVideoOnlyNWFlag(null))
                                                    {
                                                        ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                        e.Cancel = true;
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        // Same fallback as for main files: keys 9 or 10
                                                        // allow the plain 7.mp4 to stand in for the missing
                                                        // 7_.mp4.
                                                        if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                                        {
                                                            pdffullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Attachments", FileID + ".mp4");
                                                            if (!System.IO.File.Exists(pdffullPath))
                                                            {
                                                                ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                                e.Cancel = true;
                                                                return;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                            e.Cancel = true;
                                                            return;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                    e.Cancel = true;
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Mirrors the shared-folder attachment branch above,
                                            // with existence checked through the proxy.
                                            WSAccessores proxy = new WSAccessores();
                                            if (!proxy.IfExist(pdffullPath))
                                            {
                                                if (Util.IsConvertMediaFiles(_con, null) && ext.Equals(".mp4"))
                                                {
                                                    if (ConvertVideoOnlyNWFlag(null))
                                                    {
                                                        ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                        e.Cancel = true;
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        if (DeleteVideoAlways() || DeleteVideoDependsOnpercentage())
                                                        {
                                                            pdffullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Attachments", FileID + ".mp4");
                                                            if (!proxy.IfExist(pdffullPath))
                                                            {
                                                                ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                                e.Cancel = true;
                                                                return;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                            e.Cancel = true;
                                                            return;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    ArchiveMessageBox.Show("لا يوجد نسخة محولة لهذا الملف");
                                                    e.Cancel = true;
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A stored row that is not media can't take a converted copy.
                                // Util.CheckIfCustom extensions get a longer message than other
                                // types.
                                if (Util.CheckIfCustom(System.IO.Path.GetExtension(filename)))
                                {
                                    ArchiveMessageBox.Show("لا يمكن تحويل هذا النوع من الملفات الى صيغة اخرى ، هذا الخيار متاح فقط لملفات الصوت والفيديو");
                                    e.Cancel = true;
                                    return;
                                }
                                else
                                {
                                    ArchiveMessageBox.Show("هذا الخيار متاح فقط لملفات الصوت والفيديو");
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // External rows are always refused for conversion. The three branches
                            // differ only in the message shown for media, custom and other
                            // extensions.
                            if (Util.CheckIfMedia(System.IO.Path.GetExtension(filename)))
                            {
                                ArchiveMessageBox.Show("لا يمكن تحويل الملفات الخارجية من نوع صوت او فيديو الى صيغة اخرى");
                                e.Cancel = true;
                                return;
                            }
                            else if (Util.CheckIfCustom(System.IO.Path.GetExtension(filename)))
                            {
                                ArchiveMessageBox.Show("لا يمكن تحويل هذا النوع من الملفات الى صيغة اخرى ، هذا الخيار متاح فقط لملفات الصوت والفيديو");
                                e.Cancel = true;
                                return;
                            }
                            else
                            {
                                ArchiveMessageBox.Show("هذا الخيار متاح فقط لملفات الصوت والفيديو");
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                }
                else if (((GridDataCellElement)rgv_addedFiles.CurrentCell).ColumnInfo.Name.Equals("PDF"))
                {
                    // PDF is checked only when the box is turned on. Custom extensions are refused
                    // for both stored and external rows; every other case passes.
                    if (Convert.ToBoolean(e.NewValue.ToString()))
                    {
                        filename = rgv_addedFiles.CurrentRow.Cells["FileName"].Value.ToString();
                        string ext = System.IO.Path.GetExtension(filename);
                        if (!rgv_addedFiles.CurrentRow.Cells["FileType"].Value.ToString().Equals("ملف خارجي"))
                        {
                            if (Util.CheckIfCustom(System.IO.Path.GetExtension(filename)))
                            {
                                ArchiveMessageBox.Show("لا يوجد نسخة PDF من هذا النوع من الملفات");
                                e.Cancel = true;
                                return;
                            }
                            else if (ext.Equals(".pdf") && Convert.ToBoolean(rgv_addedFiles.Rows[rgv_addedFiles.CurrentRow.Index].Cells["Original"].Value.ToString()))
                            {
                                ArchiveMessageBox.Show("النسخة الاصلية من هذا النوع من الملفات هي نسخة PDF ، يمكنك اختيار نسخة واحدة فقط");
                                return;
                            }
                        }
                        else
                        {
                            if (Util.CheckIfCustom(System.IO.Path.GetExtension(filename)))
                            {
                                ArchiveMessageBox.Show("لا يمكن تحويل هذا النوع من الملفات الى صيغة PDF");
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                }
                else if (((GridDataCellElement)rgv_addedFiles.CurrentCell).ColumnInfo.Name.Equals("Original"))
                {
                    // For stored media rows, Original first checks that the original file exists.
                    // Then, for stored images and PDFs, the Original choice is cancelled and moved
                    // to PDF.
                    if (Convert.ToBoolean(e.NewValue.ToString()))
                    {
                        // Set only when Original is redirected to PDF and PDF isn't already
                        // checked.
                        bool CheckPDF = false;
                        filename = rgv_addedFiles.CurrentRow.Cells["FileName"].Value.ToString();
                        string ext = System.IO.Path.GetExtension(filename);
                        // Only non-external media rows are checked against storage. An external
                        // row's ID holds a path and is never parsed here.
                        if (Util.CheckIfMedia(System.IO.Path.GetExtension(filename)) && !rgv_addedFiles.CurrentRow.Cells["FileType"].Value.ToString().Equals("ملف خارجي"))
                        {
                            int FileID = Convert.ToInt32(rgv_addedFiles.CurrentRow.Cells["ID"].Value.ToString());
                            if (rgv_addedFiles.CurrentRow.Cells["FileType"].Value.ToString().Equals("ملف رئيسي"))
                            {
                                DataTable File_DT = BusinessLayer.Files.GetData(_con, Files.StoreProcedures.SelectForMobile, Util.Debug, null, Util.UserId, FileID);

                                DataTable storagepath = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.GetData, Util.Debug, null, Util.UserId, new object[] { 4 });
                                if (storagepath.Rows.Count > 0)
                                {
                                    PathStorage = storagepath.Rows[0]["Value"].ToString();
                                }
                                // In DataBase mode the original is present when OriginalVersion is
                                // not DBNull. Unlike the ConvertedMedia checks, these branches set
                                // e.Cancel without returning, so the image/PDF test below still
                                // runs.
                                if (Util.StorageMethod.Equals("DataBase"))
                                {
                                    if (File_DT.Rows[0]["OriginalVersion"] == DBNull.Value)
                                    {
                                        ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                        e.Cancel = true;
                                    }
                                }
                                else
                                {
                                    // File storage probes <root>\SmartStorage\Docs\<ID><ext>, for
                                    // example Docs\42.wav for a .wav with ID 42.
                                    string fullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Docs", FileID + ext);
                                    if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                    {
                                        // For an .mp4 with media conversion on, the rules are: key
                                        // 9 true refuses; otherwise 42.mp4 must exist, and then
                                        // 42_.mp4 must also exist unless key 11 is true. Any other
                                        // media file only needs 42<ext> to exist.
                                        if (ext.Equals(".mp4") && Util.IsConvertMediaFiles(_con, null))
                                        {
                                            if (DeleteVideoAlways())
                                            {
                                                ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                e.Cancel = true;
                                            }
                                            else if (System.IO.File.Exists(fullPath))
                                            {
                                                fullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Docs", FileID + "_" + ext);
                                                if (!System.IO.File.Exists(fullPath) && !ConvertVideoOnlyNWFlag(null))
                                                {
                                                    ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                    e.Cancel = true;
                                                }
                                            }
                                            else
                                            {
                                                ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                e.Cancel = true;
                                            }
                                        }
                                        else if (!File.Exists(fullPath))
                                        {
                                            ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                            e.Cancel = true;
                                        }
                                    }
                                    else
                                    {
                                        // Same rules as the shared-folder branch, through
                                        // WSAccessores.IfExist. Here the key 9 test is written
                                        // negated, but the outcome is the same.
                                        WSAccessores proxy = new WSAccessores();
                                        if (ext.Equals(".mp4") && Util.IsConvertMediaFiles(_con, null))
                                        {
                                            if (!DeleteVideoAlways())
                                            {
                                                if (proxy.IfExist(fullPath))
                                                {
                                                    fullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Docs", FileID + "_" + ext);
                                                    if (!proxy.IfExist(fullPath) && !ConvertVideoOnlyNWFlag(null))
                                                    {
                                                        ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                        e.Cancel = true;
                                                    }
                                                }
                                                else
                                                {
                                                    ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                    e.Cancel = true;
                                                }
                                            }
                                            else
                                            {
                                                ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                e.Cancel = true;
                                            }
                                        }
                                        else if (!proxy.IfExist(fullPath))
                                        {
                                            ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                            e.Cancel = true;
                                        }
                                    }
                                }
                            }
                            else if (rgv_addedFiles.CurrentRow.Cells["FileType"].Value.ToString().Equals("مرفق"))
                            {
                                // Attachment originals follow the main-file rules, with the record
                                // read from FilesAttachments.
                                DataTable File_DT = BusinessLayer.FilesAttachments.GetData(_con, FilesAttachments.StoreProcedures.Select_ByID, Util.Debug, null, Util.UserId, FileID);

                                DataTable storagepath = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.GetData, Util.Debug, null, Util.UserId, new object[] { 4 });
                                if (storagepath.Rows.Count > 0)
                                {
                                    PathStorage = storagepath.Rows[0]["Value"].ToString();
                                }
                                if (Util.StorageMethod.Equals("DataBase"))
                                {
                                    if (File_DT.Rows[0]["OriginalVersion"] == DBNull.Value)
                                    {
                                        ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                        e.Cancel = true;
                                    }
                                }
                                else
                                {
                                    // With ID 7, a .wav attachment is looked for at
                                    // <root>\SmartStorage\Attachments\7.wav.
                                    string fullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Attachments", FileID + ext);
                                    if (Util.StorageMethod.Equals("File System-Shared Folder"))
                                    {
                                        // Same .mp4 rules as for main files: key 9 refuses,
                                        // otherwise 7.mp4 and then 7_.mp4 are required, unless key
                                        // 11 is true.
                                        if (ext.Equals(".mp4") && Util.IsConvertMediaFiles(_con, null))
                                        {
                                            if (!DeleteVideoAlways())
                                            {
                                                if (File.Exists(fullPath))
                                                {
                                                    fullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Attachments", FileID + "_" + ext);
                                                    if (!File.Exists(fullPath) && !ConvertVideoOnlyNWFlag(null))
                                                    {
                                                        ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                        e.Cancel = true;
                                                    }
                                                }
                                                else
                                                {
                                                    ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                    e.Cancel = true;
                                                }
                                            }
                                            else
                                            {
                                                ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                e.Cancel = true;
                                            }
                                        }
                                        else if (!File.Exists(fullPath))
                                        {
                                            ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                            e.Cancel = true;
                                        }
                                    }
                                    else
                                    {
                                        // Same decisions as the shared-folder attachment branch,
                                        // with every test going through the proxy.
                                        WSAccessores proxy = new WSAccessores();
                                        if (ext.Equals(".mp4") && Util.IsConvertMediaFiles(_con, null))
                                        {
                                            if (!DeleteVideoAlways())
                                            {
                                                if (proxy.IfExist(fullPath))
                                                {
                                                    fullPath = System.IO.Path.Combine(PathStorage, "SmartStorage", "Attachments", FileID + "_" + ext);
                                                    if (!proxy.IfExist(fullPath) && !ConvertVideoOnlyNWFlag(null))
                                                    {
                                                        ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                        e.Cancel = true;
                                                    }
                                                }
                                                else
                                                {
                                                    ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                    e.Cancel = true;
                                                }
                                            }
                                            else
                                            {
                                                ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                                e.Cancel = true;
                                            }
                                        }
                                        else if (!proxy.IfExist(fullPath))
                                        {
                                            ArchiveMessageBox.Show("لا يوجد نسخة اصلية لهذا الملف");
                                            e.Cancel = true;
                                        }
                                    }
                                }
                            }
                            
                        }
                        // Runs for every row being set to Original, media or not. For a stored
                        // image or .pdf row, the Original choice is always cancelled after a
                        // message. The .pdf test is case-sensitive, while CheckIfImage ignores
                        // case.
                        if (CheckIfImage(ext) || ext.Equals(".pdf"))
                        {
                            if (!rgv_addedFiles.CurrentRow.Cells["FileType"].Value.ToString().Equals("ملف خارجي"))
                            { 
                                ArchiveMessageBox.Show("النسخة الاصلية لهذا النوع من الملفات هي نسخة PDF");
                                if (!Convert.ToBoolean(rgv_addedFiles.Rows[rgv_addedFiles.CurrentRow.Index].Cells["PDF"].Value.ToString()))
                                {
                                    CheckPDF = true;
                                }
                                e.Cancel = true;
                            }
                        }
                        // Moves the current column to PDF so the grid applies the change, sets PDF
                        // true, commits it with EndEdit, and then returns the current column to
                        // Original, whose own change was cancelled above.
                        if (CheckPDF)
                        {
                            rgv_addedFiles.Columns["PDF"].IsCurrent = true;
                            rgv_addedFiles.Rows[rgv_addedFiles.CurrentRow.Index].Cells["PDF"].Value = true;
                            rgv_addedFiles.EndEdit();
                            rgv_addedFiles.Columns["Original"].IsCurrent= true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads setting key 14 for the current user, passing Util.Debug and no transaction. No row
        /// gives false, and any text other than True or False throws in Convert.ToBoolean.
        /// </summary>
        private bool PlayConvertedMedia()
        {
            bool flag = false;
            DataTable storagepath = BusinessLayer.AppSettings.GetData(_con, BusinessLayer.AppSettings.StoreProcedures.Select_ByUserId_ByKeyId, Util.Debug, null, Util.UserId, 14);

            if (storagepath.Rows.Count > 0)
            {
                flag = Convert.ToBoolean(storagepath.Rows[0][0].ToString());
            }
            return flag;
        }

        /// <summary>
        /// Reads setting key 8 for the current user. No row gives false.
        /// </summary>
        private bool DeleteAudioALways()
        {
            DataTable appsettings = BusinessLayer.AppSettings.GetData(_con, AppSettings.StoreProcedures.Select_ByUserId_ByKeyId, true, null, Util.UserId, 8);
            if (appsettings.Rows.Count > 0)
            {
                return Convert.ToBoolean(appsettings.Rows[0][0].ToString());
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads setting key 9. Above, true lets a plain &lt;ID&gt;.mp4 count as the converted
        /// copy, and it refuses the Original of a stored .mp4 when media conversion is on.
        /// </summary>
        private bool DeleteVideoAlways()
        {
            DataTable appsettings = BusinessLayer.AppSettings.GetData(_con, AppSettings.StoreProcedures.Select_ByUserId_ByKeyId, true, null, Util.UserId, 9);
            if (appsettings.Rows.Count > 0)
            {
                return Convert.ToBoolean(appsettings.Rows[0][0].ToString());
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads setting key 10. It is used only as an alternative to key 9 in the ConvertedMedia
        /// fallback.
        /// </summary>
        private bool DeleteVideoDependsOnpercentage()
        {
            DataTable appsettings = BusinessLayer.AppSettings.GetData(_con, AppSettings.StoreProcedures.Select_ByUserId_ByKeyId, true, null, Util.UserId, 10);
            if (appsettings.Rows.Count > 0)
            {
                return Convert.ToBoolean(appsettings.Rows[0][0].ToString());
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Case-insensitive match against eleven image extensions. Callers pass Path.GetExtension
        /// results, so the leading dot is needed: ".JPG" returns true, and "jpg" or an empty
        /// extension returns false.
        /// </summary>
        private bool CheckIfImage(string extention)
        {
            if (string.Equals(extention, ".jpg", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".jpeg", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(extention, ".png", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".gif", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(extention, ".bmp", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".dib", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(extention, ".rle", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".jpe", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(extention, ".jfif", StringComparison.OrdinalIgnoreCase)
            || string.Equals(extention, ".tiff", StringComparison.OrdinalIgnoreCase) || string.Equals(extention, ".tif", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
