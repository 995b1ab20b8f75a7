/*
 * Wraps an editable ComboBox that lists rows read from a table or stored procedure and reports
 * which row the user picked. Opening the drop-down calls Fill, which loads _rows and adds the
 * items in the same order, so an item's index is its row's index. Picking an item sets the member
 * value from that row, and typing clears it. SetMemberValue is the only path that raises
 * MemberValue_Changed, and only when the value text changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ELNONO_DB_Classes;

namespace ISCO_Search
{
    /// <summary>
    /// A search box over a table or stored procedure of the archive database: the user types or
    /// picks a row; ISCO_DisplayValue is the text shown, ISCO_MemberValue the picked row's value
    /// column (null when the text is typed and matches no row).
    /// </summary>
    public class ISCO_Search : UserControl
    {
        private readonly ComboBox cmb_Search = new ComboBox();
        private DataTable _rows;
        private string _memberValue;

        public event PropertyChangedEventHandler MemberValue_Changed;

        public ISCO_Search()
        {
            cmb_Search.Dock = DockStyle.Fill;
            cmb_Search.DropDownStyle = ComboBoxStyle.DropDown;
            cmb_Search.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmb_Search.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmb_Search.SelectedIndexChanged += cmb_Search_SelectedIndexChanged;
            cmb_Search.TextUpdate += (s, e) =>
            {
                ISCO_DisplayValue = cmb_Search.Text;
                // Typed text may match no row, so the member value and row are cleared until an
                // item is picked again.
                SetMemberValue(null, null);
            };
            cmb_Search.DropDown += (s, e) => Fill();
            Controls.Add(cmb_Search);
            Height = cmb_Search.PreferredHeight;
        }

        public bool AllowAddNew { get; set; }
        public bool FillOneTimeOnly { get; set; }
        /// <summary>
        /// -1 means no first parameter, and Fill then passes ISCO_UserID to the procedure; any
        /// other value, such as 42, is passed instead.
        /// </summary>
        public int IntFirstParameter { get; set; } = -1;
        public ELNONO_Connection ISCO__SqlConnection { get; set; }
        public ELNONO_Transaction ISCO_Trans { get; set; }
        public string ISCO_TableName { get; set; }
        public bool ISCO_UseStoredProcedure { get; set; }
        public string ISCO_ColumnsName { get; set; }
        public string ISCO_ValueColumnName { get; set; }
        public string ISCO_DisplayColumnName { get; set; }
        public string isco_additionalConditions { get; set; }
        public int ISCO_UserID { get; set; }
        public bool ISCO_ISCustomerSearch { get; set; }
        public string ISCO_ToolTip { get; set; }
        public DataRow ISCO_RowValue { get; set; }
        public string _code { get; set; }

        public bool ISCO_RightToLeft
        {
            get { return cmb_Search.RightToLeft == RightToLeft.Yes; }
            set { cmb_Search.RightToLeft = value ? RightToLeft.Yes : RightToLeft.No; }
        }

        public string ISCO_DisplayValue
        {
            get { return cmb_Search.Text; }
            set
            {
                // Writes only when the text differs, with null taken as empty, so setting the same
                // text leaves the box untouched.
                if (cmb_Search.Text != (value ?? ""))
                    cmb_Search.Text = value ?? "";
            }
        }

        public string ISCO_MemberValue
        {
            get { return _memberValue; }
            set { _memberValue = value; }
        }

        /// <summary>Reads the rows (the stored procedure with the first parameter or user id, or the table).</summary>
        private void Fill()
        {
            if (ISCO__SqlConnection == null || string.IsNullOrEmpty(ISCO_TableName) || (FillOneTimeOnly && _rows != null))
                return;
            try
            {
                // The procedure gets one argument and no whereText. Otherwise the whole table is
                // read, its name bracketed with each ] doubled, so "a]b" becomes [a]]b].
                if (ISCO_UseStoredProcedure)
                    _rows = BusinessLayer.BusinessBase.Run(ISCO__SqlConnection, ISCO_TableName, null, false, ISCO_Trans, ISCO_UserID,
                        new object[] { IntFirstParameter != -1 ? IntFirstParameter : ISCO_UserID });
                else
                    using (var cmd = ISCO__SqlConnection.CreateCommand("SELECT * FROM [" + ISCO_TableName.Replace("]", "]]") + "]", ISCO_Trans))
                    using (var da = new System.Data.SqlClient.SqlDataAdapter(cmd))
                    {
                        _rows = new DataTable();
                        da.Fill(_rows);
                    }
                // The current text is saved and restored around the refill, since clearing the
                // items may reset it.
                string text = cmb_Search.Text;
                cmb_Search.BeginUpdate();
                cmb_Search.Items.Clear();
                // Items are added in row order, which lets the selection handler use SelectedIndex
                // as a row index.
                foreach (DataRow row in _rows.Rows)
                    cmb_Search.Items.Add(Convert.ToString(row[DisplayColumn]));
                cmb_Search.EndUpdate();
                cmb_Search.Text = text;
            }
            catch (Exception e)
            {
                // Load errors are logged and not rethrown, so the drop-down still opens.
                ArchivingIntegrationDll.Util.AddExtolog(e);
            }
        }

        private string DisplayColumn
        {
            // Falls back to the second column when there are at least two, else the first: columns
            // (Id, Name) show Name.
            get { return string.IsNullOrEmpty(ISCO_DisplayColumnName) ? _rows.Columns[_rows.Columns.Count > 1 ? 1 : 0].ColumnName : ISCO_DisplayColumnName; }
        }

        private void cmb_Search_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is picked; the range check guards against items and
            // rows falling out of step.
            if (_rows == null || cmb_Search.SelectedIndex < 0 || cmb_Search.SelectedIndex >= _rows.Rows.Count)
                return;
            DataRow row = _rows.Rows[cmb_Search.SelectedIndex];
            // The value column defaults to the first column; with no names set, picking row (5,
            // Cairo) gives member value "5".
            string valueColumn = string.IsNullOrEmpty(ISCO_ValueColumnName) ? _rows.Columns[0].ColumnName : ISCO_ValueColumnName;
            SetMemberValue(Convert.ToString(row[valueColumn]), row);
        }

        private void SetMemberValue(string value, DataRow row)
        {
            // Equal strings, even from another row, change nothing and raise no event; clearing a
            // value that is already null is also silent.
            if (_memberValue == value)
                return;
            _memberValue = value;
            ISCO_RowValue = row;
            _code = value;
            if (MemberValue_Changed != null)
                MemberValue_Changed(this, new PropertyChangedEventArgs("ISCO_MemberValue"));
        }
    }
}
