/*
 * Shows a grid of entries fetched from a web service, limited by a date range and a release
 * version. btnView_Click drives the flow: it validates the dates, builds a SQL-style condition in
 * BuildFilterString, and sends it with the user id to GetAllWhatsNew. It then loads the returned
 * XML attributes into a DataTable and binds that to grdMain with localized headers. When the form
 * opens with a non-empty version, Load runs the same query at once. The date pickers' Leave
 * handlers only warn about an inverted range; ValidatingPage is the check that blocks the query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Data.SqlClient;

using System.Xml;


namespace CyteRo
{
    public class frmAllUpdatesList : Form
    {
        #region Private Attributes

        /// <summary>
        /// Only the first constructor sets these fields. With the second constructor, _userID stays
        /// 0 when it is sent to the service.
        /// </summary>
        private string _haspCode;
        private string _userName;
        private int _userID;
        private string _productName;
        private string _release;

        private Panel pnlFillters;
        private Label lblTransDate;
        private Button btnDelete;
        private Button btnView;
        private GroupBox GroupBox2;
        private DateTimePicker dtpToDate;
        private DateTimePicker dtpFromDate;

        /// <summary>
        /// When true, the filter also restricts releases to the first character of the running
        /// application's ProductVersion.
        /// </summary>
        private bool _fillterToUpgrade = false;
        /// <summary>
        /// Serves both as the switch for running the query on Load and as the lower release bound
        /// in the filter. An empty value makes BuildFilterString fall into its catch.
        /// </summary>
        private string _version = "";

        private List<string> listRight = new List<string>();
        private List<string> listCenter = new List<string>();
        private List<string> listLeft = new List<string>();
        private List<string> listTitle = new List<string>();

        private int _pnlHeight = 0;
        private int _grd_Y_OldLocatons = 0;
        private DataGridView grdMain;
        private CyteRo.UpdateService.Service1 _updateService = null;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region ContractorManagement
        public frmAllUpdatesList(string haspCode, string userName, int userID, string productName, string release)
        {
            InitializeComponent();

            _haspCode = haspCode;
            _userName = userName;
            _userID = userID;
            _productName = productName;
            _version = _release = release;
        }

        /// <summary>
        /// Turns column auto-generation off here, but btnView_Click turns it back on before
        /// binding.
        /// </summary>
        public frmAllUpdatesList(bool _fillterToUpgrade,string _version)
        {
            InitializeComponent();
            grdMain.AutoGenerateColumns = false;
            this._fillterToUpgrade = _fillterToUpgrade;
            this._version = _version;
        }
        #endregion

        #region Events
        /// <summary>
        /// Pre-fills the start date with today. A non-empty _version runs the query immediately by
        /// calling the click handler directly.
        /// </summary>
        private void frmFeedBackList_Load(object sender, EventArgs e)
        {
            EnablueUIFields(false);
            dtpFromDate.Value = DateTime.Now;
            connectToWcf();
            if (_version != "")
            {
                btnView_Click(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// Builds a condition that is sent as text to the service; the leading 1=1 lets every
        /// clause start with " and ". Dates go through ConvertToSqlDate. Releases are compared as
        /// quoted text, so "2.10" orders before "2.9".
        /// </summary>
        private string BuildFilterString()
        {
            try
            {
                string filter = " 1=1 ";

                if (dtpFromDate.Text.Trim() != "")
                {
                    filter += " and ( BugsAndRequests_tbl.date >='" + ConvertToSqlDate(dtpFromDate.Value) + "')";
                }
                if (dtpToDate.Text.Trim() != "")
                {
                    filter += " and ( BugsAndRequests_tbl.date <='" + ConvertToSqlDate(dtpToDate.Value) + "')";
                }

                if (_fillterToUpgrade)
                {
                    filter += " and Releases_tbl.Release > '" + _version + "' and Left(Releases_tbl.Release,1) ='" + Application.ProductVersion.Substring(0, 1) + "'";
                }
                // This clause is added whatever _fillterToUpgrade is. For example, version "3.1"
                // keeps releases above "3.1" that start with "3". An empty _version makes
                // Substring throw, and the catch then returns a bare 1=1 with no date limits.
                filter += " and Releases_tbl.Release > '" + _version + "' and Left(Releases_tbl.Release,1) ='" + _version.Substring(0, 1) + "'";
                filter += " and 55=55 ";

                return filter;
            }
            catch (Exception)
            {
                return "1=1";
            }
        }

        private void AddGridColumns()
        {
        }

        /// <summary>
        /// The comparison is above zero only when the from date is after the to date, which is the
        /// one case that stops the query. Any exception also returns false.
        /// </summary>
        private bool ValidatingPage()
        {
            try
            {

                if (!string.IsNullOrEmpty(dtpFromDate.Text.Trim()) && !string.IsNullOrEmpty(dtpToDate.Text.Trim()))
                {
                    int result2 = System.DateTime.Compare(dtpFromDate.Value.Date, dtpToDate.Value.Date);

                    if (result2 != -1 && result2 != 0)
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

        private void EnablueUIFields(bool enable)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The button is disabled during the call. The finally block re-enables it and restores the
        /// cursor, even when validation returns early or the service throws.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                btnView.Enabled = false;
                this.Cursor= Cursors.WaitCursor;
                CollectFillterOptionToPrintIt();
                if (!ValidatingPage())
                {
                    return;
                }
                string filter = BuildFilterString();
                // Clearing the source first means an empty result leaves the grid blank, because
                // the early return below skips rebinding.
                grdMain.DataSource = null;
                grdMain.AutoGenerateColumns = true;
                System.Data.DataTable dt = new System.Data.DataTable();
                _updateService = new UpdateService.Service1();
                string repo = _updateService.GetAllWhatsNew(filter, _userID);
                // An empty string or "0" from the service means no rows, and the table is then
                // left with no columns or rows.
                if (repo != "" && repo != "0")
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(repo);
                    dt.Columns.Add("counter");
                    dt.Columns.Add("id");
                    dt.Columns.Add("Title");
                    dt.Columns.Add("Description");
                    dt.Columns.Add("S_Release");
                    dt.Columns.Add("Date");
                    dt.Columns.Add("ContainsReq", typeof(System.Drawing.Image));

                    int counter = 0; 

                    Image img = Properties.Resources.red_star;
                    // Walks the document's top-level nodes and then their child elements. Each
                    // child element becomes one row, read from its attributes.
                    foreach (XmlNode element in doc)
                    {
                        
                            foreach (XmlElement element1 in element)
                            {
                                // counter += 1 evaluates to the new value, so rows are numbered
                                // from 1. Date keeps only the text before its first space, which
                                // drops any time part. ContainsReq equal to "1" gets the star
                                // image, and any other value gets an empty cell.
                                dt.Rows.Add(
                                    counter += 1, 
                                    element1.Attributes["id"].Value == null ? "" : element1.Attributes["id"].Value, 
                                    element1.Attributes["Title"].Value == null ? "" : element1.Attributes["Title"].Value, 
                                    element1.Attributes["Description"].Value == null ? "" : element1.Attributes["Description"].Value, 
                                    element1.Attributes["S_Release"].Value == null ? "" : element1.Attributes["S_Release"].Value, 
                                    element1.Attributes["Date"].Value.Split(' ')[0],
                                    element1.Attributes["ContainsReq"].Value == "1" ? img : (System.Drawing.Image)null
                                );
                            }

                        
                    }
                }
                if (dt == null || dt.Rows.Count == 0) return;
                grdMain.DataSource = dt;

                // Seven headers, matching the seven DataTable columns in order. Column 1 holds the
                // id and is hidden below.
                string[] str = new string[] { "#", "ID", "العنوان", "شرح", "الاصدار", "التاريخ", "ملزم" };

                for (int i = 0; i < 7; i++)
                {
                    if (i == 0)
                    { grdMain.Columns[i].Width = 40; }
                    grdMain.Columns[i].HeaderText = str[i];
                }

                grdMain.Columns[1].Visible = false;

                if (grdMain.Rows.Count > 0)
                    EnablueUIFields(true);
                else
                    EnablueUIFields(false);
                grdMain.AutoResizeColumns(System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells);

            }
            catch (Exception ss)
            {
                // Matches the text of the service-unreachable error so the user sees a fixed
                // message instead of the raw one.
                if (ss.Message.Contains("There was no endpoint listening"))
                {
                    MessageBox.Show("عذرا الخدمة لاتعمل حاليا، يرجى المحاولة فيما بعد");
                }
                else
                    MessageBox.Show(ss.Message);
            }
            finally
            {
                btnView.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Resets the view by unbinding the grid, but leaves the date pickers unchanged.
        /// </summary>
        private void btndelete_Click(object sender, EventArgs e)
        {
            grdMain.DataSource = null;
            EnablueUIFields(false);
            connectToWcf();
        }

        private void frmAllUpdatesList_KeyDown(object sender, KeyEventArgs e)
        {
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
        /// Only warns. Focus still moves on and the value is kept, since ValidatingPage is what
        /// blocks the query.
        /// </summary>
        private void dtpFromDate_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(dtpFromDate.Text.Trim()) && !string.IsNullOrEmpty(dtpToDate.Text.Trim()))
                {
                    int result2 = System.DateTime.Compare(dtpFromDate.Value.Date, dtpToDate.Value.Date);

                    if (result2 != -1 && result2 != 0)
                    {
                        MessageBox.Show(this, "يجب ان تكون قيمة 'من تاريخ ' اقل او يساوي قيمة'الى تاريخ '");
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The same check as dtpFromDate_Leave, run when the end date loses focus.
        /// </summary>
        private void dtpToDate_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(dtpToDate.Text) && !string.IsNullOrEmpty(dtpFromDate.Text))
                {
                    int result2 = System.DateTime.Compare(dtpFromDate.Value.Date, dtpToDate.Value.Date);

                    if (result2 != -1 && result2 != 0)
                    {
                        MessageBox.Show(this, "يجب ان تكون قيمة 'من تاريخ ' اقل او يساوي قيمة'الى تاريخ '");
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void frmAllUpdatesList_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The IsDisposed guard skips the call if the grid has already been disposed.
                if (!grdMain.IsDisposed) grdMain.Dispose();
            }
            catch (Exception)
            {
            }
        } 
        #endregion

        #region Methods
        private void connectToWcf()
        {
        }
        #endregion
        /// <summary>
        /// Drops the time of day and formats the date as MM/dd/yyyy under the invariant culture, so
        /// the separator is "/" on any locale. For example, 7 March becomes 03/07 followed by the
        /// four-digit year.
        /// </summary>
        public static string ConvertToSqlDate(DateTime date)
        {
            DateTime resultSQL = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);

            string month = String.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", resultSQL);

            return month;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: places the date pickers, buttons and grid, and wires their Leave,
        /// Click, Load, FormClosed and KeyDown handlers. KeyPreview sends keys to the form's
        /// KeyDown before they reach the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlFillters = new System.Windows.Forms.Panel();
            this.lblTransDate = new System.Windows.Forms.Label();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.btnView = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.pnlFillters.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFillters
            // 
            this.pnlFillters.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.pnlFillters.Controls.Add(this.lblTransDate);
            this.pnlFillters.Controls.Add(this.dtpToDate);
            this.pnlFillters.Controls.Add(this.dtpFromDate);
            this.pnlFillters.Location = new System.Drawing.Point(639, 68);
            this.pnlFillters.Name = "pnlFillters";
            this.pnlFillters.Size = new System.Drawing.Size(300, 29);
            this.pnlFillters.TabIndex = 0;
            // 
            // lblTransDate
            // 
            this.lblTransDate.BackColor = System.Drawing.Color.Transparent;
            this.lblTransDate.ForeColor = System.Drawing.Color.FromArgb(77, 78, 78);
            this.lblTransDate.Location = new System.Drawing.Point(177, 3);
            this.lblTransDate.Name = "lblTransDate";
            this.lblTransDate.Size = new System.Drawing.Size(100, 23);
            this.lblTransDate.TabIndex = 4;
            this.lblTransDate.Text = "التاريخ";
            // 
            // dtpToDate
            // 
            this.dtpToDate.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpToDate.Checked = false;
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDate.Location = new System.Drawing.Point(3, 3);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(79, 20);
            this.dtpToDate.TabIndex = 1;
            this.dtpToDate.Leave += new System.EventHandler(this.dtpToDate_Leave);
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CalendarForeColor = System.Drawing.Color.Black;
            this.dtpFromDate.Checked = false;
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFromDate.Location = new System.Drawing.Point(88, 3);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(81, 20);
            this.dtpFromDate.TabIndex = 1;
            this.dtpFromDate.Leave += new System.EventHandler(this.dtpFromDate_Leave);
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.btnView);
            this.GroupBox2.Controls.Add(this.btnDelete);
            this.GroupBox2.Location = new System.Drawing.Point(12, 12);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(927, 44);
            this.GroupBox2.TabIndex = 0;
            this.GroupBox2.TabStop = false;
            // 
            // btnView
            // 
            this.btnView.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnView.FlatAppearance.BorderSize = 0;
            this.btnView.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(175, 183, 1);
            this.btnView.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 237, 118);
            this.btnView.ForeColor = System.Drawing.Color.Black;
            this.btnView.Location = new System.Drawing.Point(846, 15);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.TabIndex = 0;
            this.btnView.Text = "تنفيذ";
            this.btnView.UseVisualStyleBackColor = false;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(175, 183, 1);
            this.btnDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 237, 118);
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Location = new System.Drawing.Point(715, 15);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(115, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.TabStop = false;
            this.btnDelete.Text = "اعادة تهيئة التقرير";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btndelete_Click);
            // 
            // grdMain
            // 
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Location = new System.Drawing.Point(5, 104);
            this.grdMain.Name = "grdMain";
            this.grdMain.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.grdMain.Size = new System.Drawing.Size(939, 429);
            this.grdMain.TabIndex = 1;
            // 
            // frmAllUpdatesList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.ClientSize = new System.Drawing.Size(951, 535);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.pnlFillters);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmAllUpdatesList";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAllUpdatesList_FormClosed);
            this.Load += new System.EventHandler(this.frmFeedBackList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAllUpdatesList_KeyDown);
            this.pnlFillters.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
