/*
 * Lists update entries from the UpdateService web service in a right-to-left grid, filtered by a
 * date range and a release version. The view button validates the dates and builds a where-clause
 * string with BuildFilterString. It passes that string with the user id to GetAllWhatsNew, then
 * loads each returned XML element's attributes into a DataTable bound to grdMain. When a
 * constructor supplied a version, Load runs the same query at once.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;


using System.Linq;

namespace QuasaVo
{
    public partial class frmAllUpdatesList : Form
    {
        /// <summary>
        /// When true, BuildFilterString adds a condition that ties the release's first character to
        /// this application's own ProductVersion.
        /// </summary>
        private bool _fillterToUpgrade = false;
        private string _haspCode;
        private string _userName;
        private int _userID;
        private string _productName;
        private string _release;
        /// <summary>
        /// Starts empty. Load runs the query automatically only when a constructor set it to a
        /// non-empty value.
        /// </summary>
        private string _version = "";
        private int _pnlHeight;
        private int _grd_Y_OldLocatons;
        UpdateService.Service1 _updateService;

        /// <summary>
        /// Stores the caller's identity. _userID is sent with every query, and release also becomes
        /// the version used in the filter.
        /// </summary>
        public frmAllUpdatesList(string haspCode, string userName, int userID
            ,string productName,string release)
        {
            InitializeComponent();
            _haspCode =haspCode;
            _userName =userName;
            _userID = userID;
            _productName = productName;
            _version = _release = release;
        }
        /// <summary>
        /// Sets only the filter mode and the version. The user fields keep their defaults, so
        /// queries go out with user id 0.
        /// </summary>
        public frmAllUpdatesList(bool _fillterToUpgrade, string _version)
        {
            InitializeComponent();

            grdMain.AutoGenerateColumns = false;
            this._fillterToUpgrade = _fillterToUpgrade;
            this._version = _version;
        }
        List<string> listRight = new List<string>();
        List<string> listCenter = new List<string>();
        List<string> listLeft = new List<string>();
        List<string> listTitle = new List<string>();
        /// <summary>
        /// Defaults the start date to today. With a non-empty version it calls the view handler
        /// directly, so the grid fills without a click.
        /// </summary>
        private void frmFeedBackList_Load(object sender, EventArgs e)
        {
            EnablueUIFields(false);

            // set the default value
            dtpFromDate.Value = DateTime.Now;

            connectToWcf();
            if (_version != "" )
            {
                btnView_Click(new object(), new EventArgs());
            }
        }
        /// <summary>
        /// Starts the where fragment with 1=1 so each condition can be appended with ' and '.
        /// Single quotes in the version are doubled before it goes between quotes. For version 2.5,
        /// the release part reads and Releases_tbl.Release &gt; '2.5' and
        /// Left(Releases_tbl.Release,1) ='2'. Dates come from ConvertToSqlDate.
        /// </summary>
        private string BuildFilterString()
        {
            try
            {
                string version = _version.Replace("'", "''");
                string filter = " 1=1 ";
                if (dtpFromDate.Text.Trim() != "")
                {
                    filter += " and ( BugsAndRequests_tbl.date >='" + ConvertToSqlDate( dtpFromDate.Value) + "')";
                }
                if (dtpToDate.Text.Trim() != "")
                {
                    filter += " and ( BugsAndRequests_tbl.date <='" + ConvertToSqlDate( dtpToDate.Value) + "')";
                }

                // With _fillterToUpgrade set, the release conditions appear twice: first with the
                // first character of Application.ProductVersion, then with that of the version.
                if (_fillterToUpgrade == true)
                {
                    filter += " and Releases_tbl.Release > '" + version + "' and Left(Releases_tbl.Release,1) ='" + Application.ProductVersion.Substring(0, 1) + "'";
                }

                // An empty version makes Substring throw. The catch then returns a bare 1=1, which
                // drops the date conditions as well.
                filter += " and Releases_tbl.Release > '" + version + "' and Left(Releases_tbl.Release,1) ='" + version.Substring(0, 1) + "'";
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
        private bool ValidatingPage()
        {
            try
            {


                if ((string.IsNullOrEmpty(dtpFromDate.Text.Trim())==false)
                    && (string.IsNullOrEmpty(dtpToDate.Text.Trim()) == false))
                {

                    // DateTime.Compare returns a negative, zero or positive value. Only a start
                    // date later than the end date fails, so equal dates pass.
                    int resFromTo = (DateTime.Compare(dtpFromDate.Value.Date, dtpToDate.Value.Date));


                    if (resFromTo != -1 && resFromTo != 0)
                    {
                        MessageBox.Show(this, "يجب ان تكون قيمة 'من تاريخ ' اقل او يساوي قيمة'الى تاريخ '");
                        return false;
                    }
                }



                return true;
            }
            catch (Exception ex)
            {
                
                // Any exception while reading the pickers counts as invalid, so the query is
                // skipped.
                return false;
            }
        }



        private void EnablueUIFields(bool enable)
        {
          

            
        }
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // The button is disabled and the wait cursor shown before any check. The finally
                // block restores both, including after the early returns below.
                btnView.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                CollectFillterOptionToPrintIt();


                if (ValidatingPage() == false)
                {
                    return;
                }

                var filter = BuildFilterString();

                // Unbinding first clears the previous result, so an empty or failed query leaves
                // the grid empty.
                grdMain.DataSource = null;
                grdMain.AutoGenerateColumns = true;


                var dt = new System.Data.DataTable();


                _updateService = new UpdateService.Service1();
                string res = _updateService.GetAllWhatsNew(filter, _userID);
                // An empty reply or the string "0" counts as no data. The table then has no rows
                // and the method returns before binding.
                if (res != "" && res != "0")
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(res);

                    dt.Columns.Add("counter");
                    dt.Columns.Add("id");
                    dt.Columns.Add("Title");
                    dt.Columns.Add("Description");
                    dt.Columns.Add("S_Release");
                    dt.Columns.Add("Date");
                    dt.Columns.Add("ContainsReq", typeof(Image));

                    int counter = 0;
                    Image req = Properties.Resources.red_star;

                    // Iterates the document's top-level nodes, then each element inside them,
                    // adding one row per element. Each element needs id, Title, Description,
                    // S_Release, Date and ContainsReq attributes; if one is missing, the indexer
                    // gives null and .Value throws.
                    foreach (XmlNode root in xmlDoc)
                    {
                        foreach (XmlElement node in root)
                        {
                            // counter = counter + 1 numbers the rows from 1. The date keeps only
                            // the text before the first space, so 2009-05-08 08:06:09 shows as
                            // 2009-05-08. A ContainsReq of "1" shows the red star image; any other
                            // value shows none.
                            dt.Rows.Add(
                                counter = counter + 1,
                                node.Attributes["id"].Value,
                                node.Attributes["Title"].Value,
                                node.Attributes["Description"].Value,
                                node.Attributes["S_Release"].Value,
                                node.Attributes["Date"].Value.Split(' ')[0],
                                node.Attributes["ContainsReq"].Value == "1" ? req : null
                                );
                        }
                    }
                }


                if (dt == null || dt.Rows.Count == 0)
                {
                    return;
                }

                grdMain.DataSource = dt;

                string[] headerText = { "#", "ID", "العنوان", "شرح", "الاصدار", "التاريخ", "ملزم" };


                for (int i = 0; i < 7; i++)
                {
                    if (i == 0)
                    {
                        grdMain.Columns[i].Width = 40;
                    }


                    grdMain.Columns[i].HeaderText = headerText[i];
                }


                // Column 1 holds id, which stays in the data but is hidden.
                grdMain.Columns[1].Visible = false;

                if (grdMain.Rows.Count > 0)
                {
                    EnablueUIFields(true);
                }
                else
                {
                    EnablueUIFields(false);
                }

                grdMain.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);


            }
            catch (Exception ex)
            {
                // A missing endpoint is recognised by its message text and gets a fixed message;
                // other errors show their own message.
                if (ex.Message.Contains("There was no endpoint listening"))
                {
                    MessageBox.Show("عذرا الخدمة لاتعمل حاليا، يرجى المحاولة فيما بعد");
                }
                else
                    MessageBox.Show(ex.Message);
            }
            finally
            {
                btnView.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Only unbinds the grid; the date pickers keep their values for the next query.
        /// </summary>
        private void btndelete_Click(object sender, EventArgs e)
        {
            //only empty grid and hide report
            grdMain.DataSource = null;
            EnablueUIFields(false);
            
            connectToWcf();
        }
        private void frmAllUpdatesList_KeyDown(object sender, KeyEventArgs e)
        {
          
            
        }

        #region print functions
        private void btnToExcel_Click(object sender, EventArgs e)
        {

        }
        private void btnPrint_Click(object sender, EventArgs e)
        {






           

        }
        private void CollectFillterOptionToPrintIt()
        {


            

           
        }



        #endregion
        private void btnShowPnlFillters_Click(object sender, EventArgs e)
        {
           
            
        }
        /// <summary>
        /// Warns on leaving a picker when the start date is after the end date, using the same test
        /// as ValidatingPage. It blocks nothing; only ValidatingPage stops the query.
        /// </summary>
        private void dtpFromDate_Leave(object sender, EventArgs e)
        {
            try
            {

                if ((string.IsNullOrEmpty(dtpFromDate.Text.Trim()) == false)
                    && (string.IsNullOrEmpty(dtpToDate.Text.Trim()) == false))
                {

                    int resFromTo = (DateTime.Compare(dtpFromDate.Value.Date, dtpToDate.Value.Date));


                    if (resFromTo != -1 && resFromTo != 0)
                    {
                        MessageBox.Show(this, "يجب ان تكون قيمة 'من تاريخ ' اقل او يساوي قيمة'الى تاريخ '");

                    }
                }

            }
            catch (Exception)
            {
            }
        }
        private void dtpToDate_Leave(object sender, EventArgs e)
        {
            try
            {
                if ((string.IsNullOrEmpty(dtpToDate.Text) == false) && (string.IsNullOrEmpty(dtpFromDate.Text) == false))
                {


                    int resFromTo = (DateTime.Compare(dtpFromDate.Value.Date, dtpToDate.Value.Date));


                    if (resFromTo != -1 && resFromTo != 0)
                    {
                        MessageBox.Show(this, "يجب ان تكون قيمة 'من تاريخ ' اقل او يساوي قيمة'الى تاريخ '");

                    }



                }

            }
            catch (Exception ex)
            {


            }
        }
        /// <summary>
        /// Disposes the grid once the form closes, unless it is already disposed.
        /// </summary>
        private void frmAllUpdatesList_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (!grdMain.IsDisposed)
                {
                    grdMain.Dispose();
                }
            }
            catch (Exception ex)
            {


            }
        }
        private void connectToWcf()
        {
        }
        /// <summary>
        /// Drops the time and formats month/day/year with the invariant culture, so 8 May 2009 at
        /// 08:06 becomes 05/08/2009 on any locale.
        /// </summary>
        public static string ConvertToSqlDate(DateTime date)
        {
            var dt = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", dt);
        }
    }
}
