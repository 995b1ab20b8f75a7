/*
 * Shows a list of feedback records fetched from a remote update service for the stored client code
 * and user ID. The constructor keeps the caller's identity values, and Load disables Print and
 * Excel until a query returns rows. Viewing checks the date range, builds a SQL-style WHERE string
 * from the dates and client code, and sends it to GetFeedBacks. The returned XML is parsed into a
 * DataSet, and its first table is bound to the grid before the headers are relabelled. Keyboard
 * shortcuts and the Clear button reuse the same handlers and reset the shared grid and button
 * state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace CyteRo
{
    public partial class frmFeedBackList : Form
    {
        List<string> listRight = new List<string>();
        List<string> listCenter = new List<string>();
        List<string> listLeft = new List<string>();
        List<string> listTitle = new List<string>();
     
        /// <summary>
        /// Keeps the arguments for later calls: _haspCode limits the filter in BuildFilterString,
        /// and _userID is sent with each GetFeedBacks request.
        /// </summary>
        public frmFeedBackList(string haspCode, string userName, int userID
            , string productName, string release)
        {
            InitializeComponent();
            _haspCode = haspCode;
            _userName = userName;
            _userID = userID;
            _productName = productName;
            _release = release;
        }
        /// <summary>
        /// Print and Excel start disabled because there are no rows yet; any exception during setup
        /// is ignored.
        /// </summary>
        private void frmFeedBackList_Load(object sender, EventArgs e)
        {
            try
            {
               
                EnablueUIFields(false);
                // Only the start date is reset to today; the end date keeps its initial value.
                dtpFromDate.Value = DateTime.Now;
          
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Build the filter string
        /// </summary>
        /// <returns>Filter string</returns>
        private string BuildFilterString()
        {
            try
            {
                // The always-true seed lets every optional condition be appended with " and "
                // whether or not an earlier one was added.
                string filter = " 1=1 ";
              
                if (dtpFromDate.Text.Trim() != "")
                {
                    // ConvertToSqlDate gives month/day/year, and the midnight time makes the range
                    // begin at the start of the chosen day.
                    filter += " and ( FeedBacks_tbl.date >='" + ConvertToSqlDate(dtpFromDate.Value) + " 00:00:00')";
                }
                if (dtpToDate.Text.Trim() != "")
                {
                    // Appending 23:59:59 makes the end date inclusive, so records from any time on
                    // that day still match.
                    filter += " and ( FeedBacks_tbl.date <='" + ConvertToSqlDate(dtpToDate.Value) + " 23:59:59')";
                }
           
                // The client condition is added only for a non-empty code. Single quotes are
                // doubled so the value stays inside the string literal, so ab'c becomes ab''c.
                if (!string.IsNullOrEmpty(_haspCode))
                {
                    filter += " and ( FeedBacks_tbl.Client ='" + (_haspCode ?? "").Replace("'", "''") + "')";
                }
             
                return filter;
            }
            catch (Exception)
            {
                // If building fails, the fallback filter matches every row.
                return "1=1";
            }
        }
        /// <summary>
        /// Relabels the columns the grid generated on binding, by position, so the order of names
        /// must follow the column order in the service's table. The loop stops at the shorter of
        /// the two counts, and the first column (ID) is hidden.
        /// </summary>
        private void changeColumnsHeader()
        {

            string[] names = { "ID", "اسم المستخدم", "الزبون", "رقم المستخدم", "التاريخ", "ملاحظات", "العنوان", "المرفقات", "اسم المنتج", "الاصدار"
                                 };
            for (int i = 0; i < names.Length && i < grdMain.Columns.Count; i++)
            {
                if (i == 0)
                {
                    grdMain.Columns[i].Visible = false;
                }
                grdMain.Columns[i].HeaderText = names[i];
            }
        }
        /// <summary>
        /// Builds text columns in code, taking each header from names and each column Name from
        /// values at the same index, with the first one hidden. It then turns off automatic column
        /// generation so binding uses these columns. Errors are shown in full in a message box.
        /// </summary>
        private void AddGridColumns()
        {
            string[] names = { "ID", "اسم المستخدم", "رقم المستخدم", "التاريخ", "ملاحظات", "العنوان", "المرفقات", "اسم المنتج", "الاصدار" };
            string[] values = { "ID", "UserName",  "Client", "UserID", "Date", "Notes", "Title", "Attachment_id", "ProductName", "Release" };
            try
            {
                for (int i = 0; i < names.Length; i++)
                {
                    System.Windows.Forms.DataGridViewColumn colVals = new System.Windows.Forms.DataGridViewColumn();
                    colVals.CellTemplate = new System.Windows.Forms.DataGridViewTextBoxCell();
                    colVals.HeaderText = names[i];
                    colVals.Name = values[i];
                    if (i == 0)
                    {
                        colVals.Visible = false;
                    }
                    grdMain.Columns.Add(colVals);
                }
                grdMain.AutoGenerateColumns = false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// is the page valid
        /// </summary>
        /// <returns>is Valid</returns>
        private bool ValidatingPage()
        {
            // Returns false, after warning the user, when the start date falls after the end date.
            // Only the date parts are compared, so times of day do not matter. It also returns
            // false if any exception occurs.
            int res;
            try
            {
                if (!string.IsNullOrEmpty(dtpFromDate.Text.Trim()) && !string.IsNullOrEmpty(dtpToDate.Text.Trim()))
                {
                    res = DateTime.Compare(dtpFromDate.Value.Date, dtpToDate.Value.Date);
                    if (res != -1 && res != 0)
                    {
                        MessageBox.Show(this, "يجب ان تكون قيمة 'من تاريخ ' اقل او يساوي قيمة'الى تاريخ '");
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Only Print and Excel are toggled; View is managed separately by btnView_Click.
        /// </summary>
        private void EnablueUIFields(bool enable)
        {
            try
            {
                btnPrint.Enabled = enable;
                btnToExcel.Enabled = enable;
            }
            catch (Exception)
            {

            }
        }


        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (!ValidatingPage())
                {
                    return;
                }
                // Unbinding first means a query that fails or returns nothing leaves the grid
                // empty instead of showing stale rows.
                grdMain.DataSource = null;
                // View is disabled during the remote call to block repeat clicks. The finally
                // block re-enables it and restores the cursor, even after an early return.
                btnView.Enabled = false;
                DataTable dtbl = new DataTable();

                UpdateService.Service1 client = new CyteRo.UpdateService.Service1();
                string filter = BuildFilterString();
                // The service replies with XML text, or with "0" or "false". Those two replies are
                // not parsed, so the DataSet stays empty.
                string returnMessage = client.GetFeedBacks(filter , _userID);
             
        
    
                DataSet ds = new DataSet();
                if (returnMessage != "0" && returnMessage != "false")
                {
                    TextReader sr = new StringReader(returnMessage);
                    ds.ReadXml(sr);
                }
               
                // ds is never null here; the table count check covers the "0"/"false" replies and
                // XML without a table, returning with the grid empty.
                if (ds == null || ds.Tables.Count == 0)
                {
                    return;
                }
                dtbl = ds.Tables[0];
                grdMain.DataSource = dtbl;
                // Exporting and printing are offered only when the query actually produced rows.
                if (grdMain.Rows.Count > 0)
                {
                    EnablueUIFields(true);
                }
                else
                {
                    EnablueUIFields(false);
                }
                // Headers are set after binding because the columns are created when the data
                // source is assigned.
                changeColumnsHeader();
                grdMain.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            }
            catch (Exception ex)
            {
                // An unreachable endpoint gets a short "service unavailable, try later" message;
                // every other error shows the full exception text.
                if (ex.Message.Contains("There was no endpoint listening"))
                {
                    MessageBox.Show("عذرا الخدمة لاتعمل حاليا، يرجى المحاولة فيما بعد");
                    return;
                }
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                btnView.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Clears the grid, disables Print and Excel, and resets only the start date; the end date
        /// is left unchanged.
        /// </summary>
        private void btndelete_Click(object sender, EventArgs e)
        {
            grdMain.DataSource = null;
            EnablueUIFields(false);
            dtpFromDate.Value = DateTime.Now;
        }
        /// <summary>
        /// Maps F5 to View, Alt+X to Excel, F11 to Clear and F9 to Print by calling those handlers
        /// directly with placeholder arguments.
        /// </summary>
        private void frmInventoryDetailedReport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F5)
                {
                    btnView_Click(new object(), new EventArgs());
                }
                else if (e.KeyCode == Keys.X && e.Alt)
                {
                    btnToExcel_Click(new object(), new EventArgs());
                }
                else if (e.KeyCode == Keys.F11)
                {
                    btndelete_Click(new object(), new EventArgs());
                }
                else if (e.KeyCode == Keys.F9)
                {
                    btnPrint_Click(new object(), new EventArgs());
                }
            }
            catch (Exception)
            {

            }
        }
        private void btnToExcel_Click(object sender, EventArgs e)
        {
           
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
        }
        private void CollectFillterOptionToPrintIt()
        {
        }
        private void btnShowPnlFillters_Click(object sender, EventArgs e)
        {


        }

   

        /// <summary>
        /// This only warns when focus leaves an out-of-order start date; it does not move focus
        /// back. ValidatingPage enforces the same rule when View is clicked.
        /// </summary>
        private void dtpFromDate_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(dtpFromDate.Text.Trim()) && !string.IsNullOrEmpty(dtpToDate.Text.Trim()))
                {
                    var res = DateTime.Compare(dtpFromDate.Value.Date, dtpToDate.Value.Date);
                    if (res != -1 && res != 0)
                    {
                        MessageBox.Show("يجب ان تكون قيمة 'من تاريخ ' اقل او يساوي قيمة'الى تاريخ '");
                        return;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Same check as dtpFromDate_Leave, run when leaving the end date.
        /// </summary>
        private void dtpToDate_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(dtpToDate.Text) && !string.IsNullOrEmpty(dtpFromDate.Text))
                {
                    var res = DateTime.Compare(dtpFromDate.Value.Date, dtpToDate.Value.Date);
                    if (res != -1 && res != 0)
                    {
                        MessageBox.Show("يجب ان تكون قيمة 'من تاريخ ' اقل او يساوي قيمة'الى تاريخ '");
                        return;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Disposes the grid when the form closes, skipping it if the grid is already disposed.
        /// </summary>
        private void frmFeedBackList_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (!grdMain.IsDisposed)
                {
                    grdMain.Dispose();
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Drops the time and formats the date as month/day/year with the invariant culture, so the
        /// separators are slashes whatever the machine's locale. Callers append the time of day.
        /// </summary>
        public static string ConvertToSqlDate(DateTime date)
        {
            DateTime UsDate = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            string enDate = string.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", UsDate);
            return enDate;
        }
    }
}
