/*
 * Holds the import form's field and keyword logic: it loads a class's active fields from the
 * database into parallel ArrayLists (FieldID, FieldName, ValueType, FieldType, Required and
 * others) that share one position per field, then builds the field grid with values suggested from
 * the class's last file. GetFieldsCoord turns the highlighted fields into a second set of parallel
 * lists of page and box coordinates. ReadAllOCR walks those lists on a BackgroundWorker and
 * reports progress to an alert form. The call order matters: GetClassFields, then AddFieldsToGrid
 * (which fills AddedFieldID), then GetFieldsCoord, then startOCRProcess. A separate keyword grid
 * is validated on entry, numbered serially and mirrored into the Keywords list.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using ArchivingIntegrationDll.Scanning;
using ELNONO_DB_Classes;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;
using System.IO.Compression;



using System.IO;
using System.Windows.Forms;
using BusinessLayer;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using ELNONO_ProgrammingLib;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using System.Linq;


namespace ArchivingIntegrationDll.ImportAndExport
{
    partial class ImportDoc : Form
    {
      
        /// <summary>
        /// Builds a name by splitting DateTime.Now.ToString() on ':', '.', '\\', space, '-' and '/'
        /// and joining the pieces, so a time part "10:07:09 AM" becomes "100709AM". The result
        /// depends on the current culture's format and repeats within the same second.
        /// </summary>
        private string GetTempName()
        {
            string tempNam = ""; string[] s;
            DateTime dt = DateTime.Now;
            // The separators listed cover the usual culture date and time punctuation, so only
            // letters and digits remain.
            s = dt.ToString().Split(':', '.', '\\', ' ', '-', '/');
            System.Collections.ArrayList mar = new System.Collections.ArrayList(s);

            foreach (string m in mar)
            { tempNam += m.ToString(); }

            return tempNam;
        }
        /// <summary>
        /// Reads the whole file into one byte array sized from FileInfo.Length, which is cast to
        /// int, so the file length must fit in an int.
        /// </summary>
        private byte[] Load_File(String File_path)
        {
            FileInfo FI = new FileInfo(File_path);
            long iLen = FI.Length;
            FileStream fs = new FileStream(File_path, FileMode.Open, FileAccess.Read);
            BinaryReader br;
            br = new BinaryReader(fs);
            byte[] imageData = br.ReadBytes((int)iLen);
            br.Close();
            fs.Close();
            // A full garbage collection is forced here only when myFlag is set.
            if (myFlag == true)
            {
                br.Close();
                br.Dispose();
                fs.Close();
                fs.Dispose();
                GC.Collect(GC.MaxGeneration);
                GC.WaitForFullGCComplete();

            }
            return imageData;
        }
        /// <summary>
        /// Runs the base class's closed handling before closing the form itself.
        /// </summary>
        private void tsmi_cancel_Click(object sender, EventArgs e)
        {
            base.OnClosed(e);
            this.Close();
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread, started from backgroundWorker1_DoWork, and depends
        /// on worker being set there and on the drawn-field lists filled by GetFieldsCoord. The
        /// results in OCRFieldsValues are copied to the grid at the end through Invoke.
        /// </summary>
        public void ReadAllOCR()
        {
            int fieldId = 0;
            int drawId = 0;
            int fieldIndex = 0;
            // drawId equals i, so the coordinate, size and page lists are read at the same
            // position as DrawnFieldID.
            for (int i = 0; i < DrawnFieldID.Count; i++)
            {
                fieldId = Convert.ToInt32(DrawnFieldID[i].ToString());
                drawId = i;

                // The scan does not stop at the first match, so the last matching position wins.
                // When nothing matches, fieldIndex keeps its value from the previous iteration, or
                // 0 on the first one.
                for (int j = 0; j < FieldID.Count; j++)
                {
                    if (FieldID[j].ToString().Equals(fieldId.ToString()))
                    {
                        fieldIndex = j;
                    }
                }

                // Only fields whose type at fieldIndex is the automatic type string take this
                // branch. Their box and page come from the drawn-field lists at drawId.
                if (FieldType[fieldIndex].ToString().Trim().Equals("تلقائي"))
                {
                    int x_coor = Convert.ToInt32(XCoordinate[drawId].ToString());
                    int y_coor = Convert.ToInt32(YCoordinate[drawId].ToString());
                    int width_i = Convert.ToInt32(FieldWidth[drawId].ToString());
                    int height_i = Convert.ToInt32(FieldHeight[drawId].ToString());
                    int pageId = Convert.ToInt32(PageID[drawId].ToString());
                   
                }
                
                // The percentage uses integer division before the last step, so with 4 drawn
                // fields it reports 0, 25, 50 and 75.
                worker.ReportProgress(i * 100 / DrawnFieldID.Count);
            }

            // Each nonzero error code shows its own message. The code is then reset to 0 so that
            // the next run starts without a pending error.
            if (TesserExceptionFlage == 1)
            {
                ArchiveMessageBox.Show("حدث خطأ اثناء القراءة التلقائية ، يرجى التاكد من التصنيف ودقة الصورة");
                TesserExceptionFlage = 0;
            }
            else if (TesserExceptionFlage == 2)
            {
                ArchiveMessageBox.Show("حدث خطأ اثناء القراءة التلقائية نتيجة لعدم تحميل الصورة بشكل صحيح");
                TesserExceptionFlage = 0;
            }
            else if (TesserExceptionFlage == 3)
            {
                ArchiveMessageBox.Show("حدث خطأ اثناء القراءة التلقائية ، يرجى مراجعة طاقم الدعم الفني");
                TesserExceptionFlage = 0;
            }


            // The grid is a UI control and this method runs on the worker thread, so the update is
            // marshalled to the form's thread. OCRFieldsValues is keyed by grid row index, and
            // cell 2 is the value column.
            this.Invoke((MethodInvoker)delegate
            {
            for (int x = 0; x < rgv_addField.Rows.Count; x++)
            {
                if (OCRFieldsValues.ContainsKey(x))
                {
                    rgv_addField.Rows[x].Cells[2].Value = OCRFieldsValues[x].ToString().Trim();
                }
            }
            });
  
        }
        
        /// <summary>
        /// For each added field whose HighligtedFlag at the same position is true, this loads its
        /// visual layout and appends one entry to each of the six drawn-field lists. It relies on
        /// AddedFieldID and HighligtedFlag lining up by position. Fields with no layout row are
        /// skipped, so the six lists stay the same length.
        /// </summary>
        public void GetFieldsCoord()
        {
            int fieldId = 0;
            DataTable dtable = new DataTable();
            for (int i = 0; i < AddedFieldID.Count; i++)
            {
                if (Convert.ToBoolean(HighligtedFlag[i].ToString()))
                {
                  
                    fieldId = Convert.ToInt32(AddedFieldID[i].ToString());
                    // Only the first returned layout row is used, even if the query returns
                    // several.
                    dtable = BusinessLayer.FieldsVisualLayouts.GetData(_con, BusinessLayer.FieldsVisualLayouts.StoreProcedures.GetFieldVisualLayoutByID, Util.Debug, null, Util.UserId, fieldId);
                    if (dtable.Rows.Count > 0)
                    {
                        DrawnFieldID.Add(fieldId);
                        PageID.Add(dtable.Rows[0]["PageNum"]);
                        XCoordinate.Add(dtable.Rows[0]["XCoordinate"]);
                        YCoordinate.Add(dtable.Rows[0]["YCoordinate"]);
                        FieldWidth.Add(dtable.Rows[0]["Width"]);
                        FieldHeight.Add(dtable.Rows[0]["Height"]);
                    }

                }
            }
          
        }

        /// <summary>
        /// Fills the parallel field lists for classId, keeping only rows whose FieldStatus is true,
        /// so every list gets one entry per active field in query order. Any exception, including
        /// Convert.ToBoolean on a null column, is logged and swallowed. The lists can then be left
        /// partly filled, and the attachment and naming loads are skipped.
        /// </summary>
        public void GetClassFields()
        {
            try
            {
                FieldID.Clear();
                this.FreeMemory();
                if (classId > 0)
                {

                    DataTable dt = ClassFields.GetData(_con, ClassFields.StoreProcedures.GetClassFieldsByClassId, Util.Debug, null, Util.UserId, classId);
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (Convert.ToBoolean(dt.Rows[j]["FieldStatus"].ToString()))
                        {
                            FieldID.Add(dt.Rows[j]["FieldID"].ToString());
                            FieldName.Add(dt.Rows[j]["FieldName"].ToString());
                            ValueType.Add(dt.Rows[j]["ValueType"].ToString());
                            FieldType.Add(dt.Rows[j]["FieldType"].ToString());
                            Required.Add(dt.Rows[j]["Required"].ToString());
                            // A stored maximum of -1 is replaced by int.MaxValue as text
                            // ("2147483647"), so length checks treat the field as unlimited.
                            FieldMaxSize.Add(dt.Rows[j]["FieldMaxSize"].ToString() == (-1).ToString() ? int.MaxValue.ToString() : dt.Rows[j]["FieldMaxSize"].ToString());
                            FieldStatus.Add(dt.Rows[j]["FieldStatus"].ToString());
                            HighligtedFlag.Add(dt.Rows[j]["HighligtedFlag"].ToString());
                            FieldLang.Add(dt.Rows[j]["DeafultLang"].ToString() == null ? "" : dt.Rows[j]["DeafultLang"].ToString());

                            // The row flagged DefaultClassName becomes the naming field. If
                            // several rows are flagged, the last one wins.
                            if (Convert.ToBoolean(dt.Rows[j]["DefaultClassName"]))
                            {
                                this.defaultfieldname = dt.Rows[j]["FieldName"].ToString();
                                fieldName = defaultfieldname;
                                defaultnamingfield = Convert.ToInt32(dt.Rows[j]["FieldID"].ToString());
                            }

                            // Automatic fields are recognised by either the Arabic or the English
                            // type name. Each one gets a fresh Hashtable mapping sub-field ID to
                            // order index.
                            if (dt.Rows[j]["ValueType"].ToString().Equals("حقل اوتوماتيكي") || dt.Rows[j]["ValueType"].ToString().Equals("Automatic Field"))
                            {
                              
                                    this.SubIDAndOrder = new Hashtable();
                                    int key = Convert.ToInt32(dt.Rows[j]["FieldID"].ToString());

                                    DataTable data = BusinessLayer.AutomaticFields.GetData(_con, AutomaticFields.StoreProcedures.GetSubFieldsIdsByFieldId, Util.Debug, null, Util.UserId, key);

                                    if (data.Rows.Count > 0)
                                    {

                                        foreach (DataRow r in data.Rows)
                                        {
                                            // Hashtable.Add throws on a repeated sub-field ID,
                                            // which ends the whole load in the catch below.
                                            SubIDAndOrder.Add(Convert.ToInt32(r["SubFieldsIDs"].ToString()), Convert.ToInt32(r["OrderIndex"].ToString()));
                                        }
                                        
                                        // The map is stored under the field's name only when
                                        // sub-fields exist, so automatic fields without sub-fields
                                        // have no entry.
                                        AutoFieldNameAndSubIDs.Add(dt.Rows[j]["FieldName"].ToString(), this.SubIDAndOrder);
                                        
                                    }

                            }

                        }
                    }
                    // These run only after the field lists are loaded, and only for a positive
                    // classId.
                    GetClassAttach();
                    GetFileClassNaming(classId);
                }
            }
            catch (Exception ex)
            {
                Util.AddExtolog(ex);
            }
        }

        /// <summary>
        /// Clears the name box and fieldName, then rebuilds the name. With mood 1 it joins the
        /// non-empty PartValue entries of dt_FileCLassNaming with single spaces, so parts "A", ""
        /// and "B" give "A B". Any other mood uses EditedFileName. A classId of 0 or less leaves
        /// the box empty. AddFieldsToGrid compares against fieldName, so calling this before it
        /// stops fieldIndex from being set.
        /// </summary>
        public void GetDocumentName()
        {
            txt_docName.Text = "";
            fieldName = "";
            if (classId > 0)
            {
                if (mood == 1)
                {
                    if (dt_FileCLassNaming.Rows.Count > 0)
                    {
                        string space = "";
                        for (int i = 0; i < dt_FileCLassNaming.Rows.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(dt_FileCLassNaming.Rows[i]["PartValue"].ToString()))
                            {
                                txt_docName.Text += space + dt_FileCLassNaming.Rows[i]["PartValue"].ToString();
                                space = " ";
                            }
                        }
                    }
                   
                }
                else
                    txt_docName.Text = EditedFileName;
            }
        }

        /// <summary>
        /// Uses the FileID of the last row returned. 0 means the class has no file, and
        /// GetSugestedValue treats it that way.
        /// </summary>
        public int GetLastFileID()
        {
            DataTable dt = BusinessLayer.Files.GetData(_con, BusinessLayer.Files.StoreProcedures.GetLastInsertedFileInClass, Util.Debug, null, Util.UserId, classId);
            if (dt.Rows.Count > 0)
            {
                return Convert.ToInt32(dt.Rows[dt.Rows.Count - 1]["FileID"]);
            }
            else
                return 0;
        }

        /// <summary>
        /// Resolves the suggestion in two lookups: the value ID this field had in the class's last
        /// file, then that ID's text. It returns "" when there is no file, no stored value or no
        /// matching text.
        /// </summary>
        public string GetSugestedValue(int FieldID)
        {
            int LstFileID = GetLastFileID();
            if (LstFileID != 0)
            {
                DataTable dtValid = BusinessLayer.DocumentFieldsValues.GetData(_con, BusinessLayer.DocumentFieldsValues.StoreProcedures.GetFieldUniqueValueByLastFileInClass, Util.Debug, null, Util.UserId, FieldID, LstFileID);
                if (dtValid.Rows.Count > 0)
                {
                    int lstCodeValue = Convert.ToInt32(dtValid.Rows[0]["ValueID"]);

                    DataTable dt = BusinessLayer.FieldsUniqueValues.GetData(_con, BusinessLayer.FieldsUniqueValues.StoreProcedures.GelFieldsValueById, Util.Debug, null, Util.UserId, lstCodeValue);
                    if (dt.Rows.Count > 0)
                    {
                        return dt.Rows[0]["Value"].ToString();
                    }
                    else return "";

                }
                else
                    return "";

            }
            else return "";


        }
        /// <summary>
        /// Rebuilds the suggestion state and adds one grid row per active field: a 1-based number,
        /// the name, an empty value, an empty suggestion and the button caption. AddedFieldID is
        /// appended to, not cleared, here.
        /// </summary>
        public void AddFieldsToGrid()
        {
            flageisclearing = 0;
            DataTable dtable = new DataTable();
            var col1 = dtable.Columns.Add("الحقل");
            var col2 = dtable.Columns.Add("القيمة");
            int n = 0;
            IsSugested.Clear();
            SugestedValues.Clear();
            IsNewField.Clear();
            IsNewVersionField.Clear();
                // Each field issues its own database queries through GetSugestedValue, and
                // GetLastFileID is called again for every field.
                for (int i = 0; i < FieldID.Count; i++)
                {
                    IsNewField.Add(false);
                        IsNewVersionField.Add(FieldID[i].ToString(), false);
                    if (Convert.ToBoolean(FieldStatus[i].ToString()))
                    {
                        n = n + 1;

                        rgv_addField.Rows.Add(n.ToString(), FieldName[i].ToString(), "", "", "اقتراح");
                        // fieldIndex is the 0-based grid row of the naming field. For example, the
                        // third active field gives n = 3 and fieldIndex = 2.
                        if (fieldName.Equals(FieldName[i].ToString()))
                        {
                            fieldIndex = n - 1;
                        }
                        AddedFieldID.Add(FieldID[i]);
                        IsSugested.Add(false);
                        string sugValue = GetSugestedValue(Convert.ToInt32(FieldID[i]));
                        // "None" marks a field with no suggestion. rgv_addField_CommandCellClick
                        // checks for this exact text and shows an empty cell instead.
                        if (sugValue.Equals(""))
                        {
                            SugestedValues.Add("None");
                        }
                        else
                            SugestedValues.Add(sugValue);

                    }

                    // Once at least one field is added, the first row is made current and scrolled
                    // into view.
                    if (AddedFieldID.Count > 0)
                    {
                        rgv_addField.Rows[0].IsSelected = true;
                        rgv_addField.Rows[0].IsCurrent = true;
                        rgv_addField.Rows[0].EnsureVisible();
                    }
                }
            // Required is indexed by grid row position. This lines up only because every loaded
            // field is active and gets exactly one row.
            foreach (GridViewDataRowInfo rowInfo in rgv_addField.Rows)
            {
                rowInfo.MinHeight = 20;
                if (Boolean.Parse(Required[rowInfo.Index].ToString()))
                    this.AddStaredLabel(rowInfo.Cells["Field"]);
            }

    }


        /// <summary>
        /// Builds the open dialog's filter by appending entries of the form "label
        /// (pattern)|pattern". The separator is empty for the first entry and "|" after that,
        /// giving for example "Word Documents (*.doc;*.docx)|*.doc;*.docx|Excel Worksheets
        /// (*.xlsx;*.xls)|*.xlsx;*.xls". Sources other than Office and PdfFiles leave the filter
        /// empty.
        /// </summary>
        private void SetFileDialogPro(string source)
        {
            Dialog_Files.Filter = "";
            Dialog_Files.Multiselect = false;

            ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();
            string name = string.Empty;
            if (source.Equals(Office))
            {
                // Unless mood is 3 with a known extension, all Office types are offered, plus one
                // combined entry.
                if (mood != 3 || extension == "")
                {
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "Word Documents", "*.doc;*.docx");
                    name = "|";
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "Excel Worksheets", "*.xlsx;*.xls");
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "PowerPoint Presentations", "*.ppt;*.pptx");
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "Text Files", "*.txt");
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "Office Files", "*.doc;*.docx;*.xlsx;*.xls;*.ppt;*.pptx;*.txt");
                }
                else if (extension.Equals(".doc") || extension.Equals(".docx"))
                {
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "Word Documents", "*.doc;*.docx");
                }
                else if (extension.Equals(".ppt") || extension.Equals(".pptx"))
                {
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "PowerPoint Presentations", "*.ppt;*.pptx");
                }
                else if (extension.Equals(".xls") || extension.Equals(".xlsx"))
                {
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "Excel Worksheets", "*.xlsx;*.xls");
                }
                else if (extension.Equals(".txt"))
                {
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "Text Files", "*.txt");
                }
                else if (ExchangeType == NewVersionMode.AddPages)
                {
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "Word Documents", "*.doc;*.docx");
                    name = "|";
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "Excel Worksheets", "*.xlsx;*.xls");
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "PowerPoint Presentations", "*.ppt;*.pptx");
                    Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "Text Files", "*.txt");
                }
            }
            else if (source.Equals(PdfFiles))
            {
                Dialog_Files.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Files.Filter, name, "PDF Files", "*.pdf");
            }
            Dialog_Files.DefaultExt = ".png";
            Dialog_Files.InitialDirectory = "";
            Dialog_Files.RestoreDirectory = true;
        }

        /// <summary>
        /// Adds one filter entry per installed GDI+ encoder and allows multiple selection.
        /// Substring(8) drops the first eight characters of the codec name, so "Built-in PNG Codec"
        /// becomes "PNG Files". A codec name shorter than eight characters would make Substring
        /// throw.
        /// </summary>
        private void SetImagesDialogPro()
        {
            int i = 0;
            Dialog_Images.Filter = "";
            Dialog_Images.Multiselect = true;
            ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();
            string name = string.Empty;
            foreach (ImageCodecInfo ici in info)
            {
                i = i + 1;
                string s = ici.CodecName.Substring(8).Replace("Codec", "Files").Trim();
                Dialog_Images.Filter = string.Format("{0}{1}{2} ({3})|{3}", Dialog_Images.Filter, name, s, ici.FilenameExtension);
                name = "|";
            }
            Dialog_Images.DefaultExt = ".png";
            Dialog_Images.InitialDirectory = "";
            Dialog_Images.RestoreDirectory = true;
        }
        
        /// <summary>
        /// methods for validation
        /// </summary>

        private bool CheckIfKeyWordSingle(GridViewCellInfo cell)
        {
            // Splits on spaces and rejects the keyword when the second piece is non-empty, so "abc
            // def" and " abc" fail. For "abc " the second piece is empty, so it passes, and the
            // trailing spaces are trimmed from the cell.
            string[] Value = cell.Value.ToString().Split(' ');
            if (Value.Length > 1 && Value[1].ToString() != string.Empty)
            {
                return false;
            }
            
            cell.Value = cell.Value.ToString().TrimEnd(' ');
            return true;
            
        }
        private bool CheckIfEmptyOrWhiteSpace(GridViewCellInfo cell)
        {
           
            // cell.Value must be non-null here. radGridView1_UserAddingRow checks this before
            // calling.
            if (string.IsNullOrWhiteSpace(cell.Value.ToString()) )
            {
                return true;
            }
            else
                return false;

        }
        private bool CheckIfContainSymbols(GridViewCellInfo cell)
        {
   
            // Returns true when the value contains any of these thirteen characters.
            if (cell.Value.ToString().IndexOfAny(new char[] { '\\', '-', '/', ':', '*', '?', '"', '<', '>', '|', '#', ')', '(' }) != -1)
            {
                return true;
            }
            else
                return false;

        }
        private void StyleCell(GridViewCellInfo cell)
        {
            // The yellow fill marks the invalid cell. DefaultCellStyle resets it once the entry
            // passes.
            cell.Style.CustomizeFill = true;
            cell.Style.BackColor = Color.FromArgb(251, 228, 44);
            cell.Style.GradientStyle = GradientStyles.Solid;
        }
        private bool CheclIfNull(GridViewCellInfo cell)
        {
            // Returns true when the cell has a value, and false when it is null.
            if (cell.Value != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Makes a case-insensitive comparison against every existing KeyWord cell, so "Alpha"
        /// counts as a repeat of "alpha". Each existing KeyWord value must be non-null.
        /// </summary>
        private bool CheckFieldNameFreq(GridViewCellInfo cell)
        {
            string fieldName = cell.Value.ToString();
            foreach (GridViewRowInfo row in radGridView1.Rows)
            {
                if (string.Equals(row.Cells["KeyWord"].Value.ToString(), fieldName, StringComparison.OrdinalIgnoreCase))
                  
                {
                    return true;
                }
                
            }
            return false;
        }
        private void DefaultCellStyle(GridViewCellInfo cell)
        {
            cell.Style.Reset();
        }

        /// <summary>
        /// events for the grid
        /// </summary>

        private void radGridView1_UserAddingRow(object sender, GridViewRowCancelEventArgs e)
        {

            // The checks run in a fixed order: empty, symbols, single word, repeat. The first
            // failure cancels the add, shows its message, highlights the cell and stops.
            if (e.Rows[0].Cells["KeyWord"].Value != null)
            {

                if (CheckIfEmptyOrWhiteSpace(e.Rows[0].Cells["KeyWord"]))
                {
                    ArchiveMessageBox.Show("الرجاء ادخال كافة البيانات المطلوبة");
                    e.Cancel = true;
                    this.StyleCell(e.Rows[0].Cells["KeyWord"]);
                    return;
                }
                if (CheckIfContainSymbols(e.Rows[0].Cells["KeyWord"]))
                {
                    ArchiveMessageBox.Show("االكلمة المفتاحية لا يمكن ان تحتوي على الرموز الاتيه \\ - / : * ?  < > |");
                    e.Cancel = true;
                    this.StyleCell(e.Rows[0].Cells["KeyWord"]);
                    return;

                }
                if (!CheckIfKeyWordSingle(e.Rows[0].Cells["KeyWord"]))
                {
                    ArchiveMessageBox.Show("الكلمة المفتاحية لا يمكن ان تتكون من عدة مقاطع");
                    e.Cancel = true;
                    this.StyleCell(e.Rows[0].Cells["KeyWord"]);
                    return;
                }
                if (CheckFieldNameFreq(e.Rows[0].Cells["KeyWord"]))
                {
                    ArchiveMessageBox.Show("الكلمة المفتاحية مدخلة مسبقا");
                    e.Cancel = true;
                    this.StyleCell(e.Rows[0].Cells["KeyWord"]);
                    return;
                }
                DefaultCellStyle(e.Rows[0].Cells["KeyWord"]);
                // serial holds the last number given out, and SetSerial resets it, so a new row
                // gets the next number after the current rows.
                serial = serial + 1;
                e.Rows[0].Cells["Number"].Value = serial;
                
            }
            else
            {

                ArchiveMessageBox.Show("الرجاء ادخال كافة البيانات المطلوبة");
                e.Cancel = true;
                this.StyleCell(e.Rows[0].Cells["KeyWord"]);
                return;
            }



        }

        /// <summary>
        /// After a row is committed, this refreshes the Keywords snapshot, enables Save and puts
        /// the delete icon, loaded from a path relative to the working directory, in the row's
        /// RecycleBin cell.
        /// </summary>
        private void radGridView1_UserAddedRow(object sender, GridViewRowEventArgs e)

        {
            SaveKeywordsValues();
            System.Drawing.Image img = System.Drawing.Image.FromFile(@"Integration\Icons\toolbox\selected\delete.png");
            e.Rows[0].Cells["RecycleBin"].Value = img;
      
        }


        /// <summary>
        /// This is the edit-time repeat check. It compares against the Keywords snapshot but
        /// ignores a match with SelectedKeyWord, so a keyword can be saved unchanged. For example,
        /// with Keywords {"alpha","beta"} and "alpha" selected, "ALPHA" passes and "Beta" is a
        /// repeat.
        /// </summary>
        private bool CheckFieldNameFreq_edit(GridViewCellInfo cell)
        {
            string fieldName = cell.Value.ToString();
            foreach (string value in Keywords)
            {
                if (string.Equals(value, fieldName, StringComparison.OrdinalIgnoreCase) && !string.Equals(SelectedKeyWord, fieldName, StringComparison.OrdinalIgnoreCase))

                {
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// Formats the time with ConvertToSqlDate and parses it back with dateFormat. ParseExact
        /// throws FormatException when the two formats disagree. CheckConvertDatetime is the
        /// non-throwing test of the same round trip.
        /// </summary>
        public static DateTime ConvertToSeverDateTimeFormate(DateTime dtime)
        {
            string date = ELNONO_ProgrammingLib.ELNONO_ProgrammingLib.ConvertToSqlDate(dtime);
            return DateTime.ParseExact(date, dateFormat, null, System.Globalization.DateTimeStyles.None);
        }

        public static bool CheckConvertDatetime(DateTime dtime)
        {
            string date = ELNONO_ProgrammingLib.ELNONO_ProgrammingLib.ConvertToSqlDate(dtime);
            DateTime cDtime;
            return DateTime.TryParseExact(date, dateFormat, null, System.Globalization.DateTimeStyles.None, out cDtime);
        }
        /// <summary>
        /// valId is a position in the field lists, and it selects the type name from ValueType. An
        /// empty value passes for every type.
        /// </summary>
        public bool ValidateValueType(int valId, object fValue)
        {
            int dcValue = 0;
            float fpoint = 0;
            double dpoint = 0;
            bool valid = false;

            int vId = valId;
            string valType = ValueType[vId].ToString();
            object fieldValue = new object();
            fieldValue = fValue;

            if (fieldValue.ToString() == "")
            {
                return true;
            }

            if (valType == "نص")
            {
                if (!string.IsNullOrEmpty(fieldValue.ToString()))
                {
                    valid = true;
                }
                else
                    valid = false;
            }


            else if (valType == "عدد صحيح")
            {
                // The integer type uses int.TryParse, so "12" passes and "1.5" or "abc" fails.
                if (!string.IsNullOrEmpty(fieldValue.ToString()) && int.TryParse(fieldValue.ToString(), out dcValue))
                {
                    valid = true;
                }
                else
                    valid = false;
            }
            else if (valType == "عدد عشري")
            {
                // The decimal type accepts anything float or double can parse in the current
                // culture.
                if (!string.IsNullOrEmpty(fieldValue.ToString()) && (float.TryParse(fieldValue.ToString(), out fpoint) || double.TryParse(fieldValue.ToString(), out dpoint)))
                {
                    valid = true;
                }

            }
            else if (valType == "تاريخ وقت")
            {
            }
            else
            {

                // Type names not listed here are treated as valid.
                valid = true;
            }
        
            return valid;
        }


        /// <summary>
        /// Rebuilds Keywords from the grid in row order, so every KeyWord cell must be non-null. It
        /// also enables Save, so every add or delete marks the form as changed.
        /// </summary>
        public void SaveKeywordsValues()
        {
            Keywords.Clear();
            foreach(GridViewRowInfo row in radGridView1.Rows)
            {
                Keywords.Add(row.Cells["KeyWord"].Value.ToString());
            }
                tsmi_Save.Enabled = true;
        }


        private void radGridView1_CellClick(object sender, GridViewCellEventArgs e)
        {
            // A confirmed click in the RecycleBin column deletes the row, refreshes the snapshot
            // and renumbers. A click on any other data cell records its keyword for
            // CheckFieldNameFreq_edit. RowIndex -1, the header, is ignored.
            if(e.Column.Name == "RecycleBin" && e.RowIndex != -1)
            {
                if (ArchiveMessageBox.Show("تأكيد الحذف", "هل تريد بالتكيد حذف الكلمة المفتاحية", "نعم", "لا") == DialogResult.Yes)
                {
                    e.Row.Delete();
                    SaveKeywordsValues();
                    SetSerial();
                    
                }
       
                
            }
            else
                if(e.RowIndex != -1)
            {
                SelectedKeyWord = radGridView1.Rows[e.RowIndex].Cells["KeyWord"].Value.ToString();
            }
        }

        private void radGridView1_UserDeletingRow(object sender, GridViewRowCancelEventArgs e)
        {
             // The delete goes ahead only when the user answers Yes.
             if (ArchiveMessageBox.Show("تاكيد الحذف", "هل تريد تاكيد حذف الكلمة المفتاحية", "نعم", "لا") != DialogResult.Yes)
             {
                 e.Cancel = true;
                 
             }

        }
        /// <summary>
        /// Renumbers the rows 1 to n in grid order and leaves serial at n, so the next added row
        /// gets n + 1.
        /// </summary>
        private void SetSerial()
        {
            serial = 0;
            foreach(GridViewRowInfo row in radGridView1.Rows)
            {
                row.Cells["Number"].Value = ++serial;
            }
        }

        private void radGridView1_CellMouseMove(object sender, MouseEventArgs e)
        {
            foreach (GridViewRowInfo row in radGridView1.Rows)
            {
                // Any row whose RecycleBin value equals the sender gets a freshly loaded delete
                // icon.
                if (sender.Equals(row.Cells["RecycleBin"].Value))
                {


                    System.Drawing.Image img = new Bitmap(@"Integration\Icons\toolbox\selected\delete.png");
                    row.Cells["RecycleBin"].Value = img;
                }
            }
        }


        private void radGridView1_UserDeletedRow(object sender, GridViewRowEventArgs e)
        {
      
            // Keeps the Keywords snapshot and the numbering consistent after a delete made through
            // the grid itself.
            SaveKeywordsValues();
            SetSerial();
            
        }


        private void rgv_addField_SelectionChanged(object sender, EventArgs e)
        {
            // Entering a new row while the grid is in edit mode and InsertMode is 0 sets
            // SolvedFirstLetter.
            if ((int)InsertMode == 0 && rgv_addField.IsInEditMode)
            {

                
                SolvedFirstLetter = true;
              
            }
            if (Attach_Flag == 1)
            {
                foreach (GridViewRowInfo row in rgv_addField.SelectedRows)
                {
                    if (row.Index >= 0)
                    {
                        string name = row.Cells["Field"].Value.ToString();
                        int id = 0;
                        int index = 0;
                        foreach (object val in FieldName)
                        {
                            if (((string)val).Equals(name))
                            {
                                id = Convert.ToInt32(FieldID[index]);
                                break;

                            }
                            else
                            {
                                ++index;
                                id = 0;
                            }
                        }

                    }
                }

            }

        }

        public void startOCRProcess()
        {
            // While a run is in progress, a further call does nothing. Otherwise the alert form is
            // created and shown before the worker starts, so the progress and completion handlers
            // always have it.
            if (this.backgroundWorker1.IsBusy != true)
            {
                alert = new ArchivingIntegrationDll.Scanning.AlertForm(1);
                alert.Show();
                backgroundWorker1.RunWorkerAsync();
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // ReadAllOCR reports through this field, so it must run via DoWork. ReportProgress
            // also needs WorkerReportsProgress enabled on the component.
            worker = sender as System.ComponentModel.BackgroundWorker;
            ReadAllOCR();
        }

        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so the alert can be updated directly.
            alert.Message = "جاري قراءة الحقول التلقائية" + e.ProgressPercentage.ToString() + "%";
            alert.ProgressValue = e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // An exception thrown inside ReadAllOCR reaches this point as e.Error. Either way, the
            // alert is closed.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.ToString());
                alert.Message = "حدث خطا اثناء القراءة التلقائية للحقول التلقائية";
            }
            else
            {
                alert.Message = "تمت القراءة التفائية للحقول بنجاح";
            }
            alert.Close();
        }
    


     
        private void tsmi_selectDoc_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsmi_selectDoc_MouseLeave(object sender, EventArgs e)
        {
    }

        /// <summary>
        /// A shared hover handler that highlights whichever of the document name, folder name,
        /// class name or description boxes raised it.
        /// </summary>
        private void txt_folderName_MouseEnter(object sender, EventArgs e)
        {
            if (sender == txt_docName || sender == txt_folderName)
            {
                (sender as TextBox).BackColor = Color.FromArgb(251, 224, 190);
            }
            else
                if (sender == tbx_className)
            {
                tbx_className.BackColor = Color.FromArgb(251, 224, 190);
            }
            else
                if( sender == rtbx_docDesc )
            {
                rtbx_docDesc.BackColor = Color.FromArgb(251, 224, 190);
            }

            
        }
       
        private void txt_folderName_MouseLeave(object sender, EventArgs e)
        {
            if (sender == txt_docName || sender == txt_folderName || sender == tbx_className || sender == rtbx_docDesc)
            {
                (sender as TextBox).BackColor = Color.FromArgb(240, 240, 243);
            }
            // This runs after the grey reset, so with mood 2 the document name box ends white
            // instead.
            if (mood == 2 && sender == txt_docName)
            {
                (sender as TextBox).BackColor = Color.White;
            }
        }
       
        /// <summary>
        /// The button hover colours: a strong orange with white text on enter, and a lighter orange
        /// with dark grey text on leave.
        /// </summary>
        private void btn_folderName_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(252, 157, 36);
            (sender as Button).ForeColor = Color.White;
            (sender as Button).FlatAppearance.BorderColor = Color.FromArgb(252, 157, 36);
        }
       
        private void btn_folderName_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(244, 178, 95);
            (sender as Button).ForeColor = Color.FromArgb(75, 74, 74);
            (sender as Button).FlatAppearance.BorderColor = Color.FromArgb(244, 178, 95);
        }
        /// <summary>
        /// Returns true when no field currently shows its suggestion, including when IsSugested is
        /// empty.
        /// </summary>
        private bool CheckIfNoSugested()
        {
            foreach (object obj in IsSugested)
            {
                if ((bool)obj)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Maps a field name to its first FieldID, then to its position in AddedFieldID. That
        /// position is stored in sugestedIndex as a side effect, and the shown state at that
        /// position is returned. An unknown name returns false and leaves sugestedIndex as it was.
        /// </summary>
        private bool CheckIfIsSugested(string Name)
        {
            int fieldId = 0;
            for (int i = 0; i < FieldName.Count; i++)
            {
                if (Name.Equals(FieldName[i].ToString()))
                {
                    fieldId = Convert.ToInt32(FieldID[i]);
                    break;
                }
            }
            if (fieldId != 0)
            {
                for (int i = 0; i < AddedFieldID.Count; i++)
                {
                    if (fieldId == Convert.ToInt32(AddedFieldID[i]))
                    {
                        sugestedIndex = i;
                        if (Convert.ToBoolean(IsSugested[i]))
                        {
                            return true;

                        }
                        else
                            return false;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Toggles the current row's suggestion. It relies on CheckIfIsSugested having set
        /// sugestedIndex in the same call.
        /// </summary>
        private void rgv_addField_CommandCellClick(object sender, EventArgs e)
        {
            string name = rgv_addField.CurrentRow.Cells["Field"].Value.ToString();
            
            if (CheckIfIsSugested(name))
            {

                rgv_addField.CurrentRow.Cells["GetSuggested"].Value = "اقتراح";
                IsSugested[sugestedIndex] = false;
                rgv_addField.CurrentRow.Cells["sugested"].Value = "";
                // The suggestion column is hidden once no row shows a suggestion, and visible
                // otherwise.
                if (CheckIfNoSugested())
                {
                    rgv_addField.Columns["sugested"].IsVisible = false;
                }
                else
                    rgv_addField.Columns["sugested"].IsVisible = true;
            }
            else
            {
                // The "None" marker set in AddFieldsToGrid is shown as an empty cell.
                if (SugestedValues[sugestedIndex].ToString().Equals("None"))
                    rgv_addField.CurrentRow.Cells["sugested"].Value = "";
                else
                    rgv_addField.CurrentRow.Cells["sugested"].Value = SugestedValues[sugestedIndex].ToString();
                
                rgv_addField.Columns["sugested"].IsVisible = true;
                rgv_addField.CurrentRow.Cells["GetSuggested"].Value = "الغاء الاقتراح";
                IsSugested[sugestedIndex] = true;
            }
        }
        
    }
   

   
      
    

  
}
