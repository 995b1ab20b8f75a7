/*
 * Builds the vendor grid on Load rather than in the constructor, so the service is queried only
 * when the form is shown. The constructor only stores the caller's values. Load then pushes them
 * into Vendors' static fields and reads back Vendors.dataTable.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CyteRo
{
    /// <summary>
    /// Lists the vendors to contact for the language and country, as the update service's
    /// GetContactUs gives them (through Vendors). When the service gives none, the default vendor
    /// list that the caller passed is shown, one vendor per ';'-separated entry.
    /// </summary>
    public partial class frmContactUs : Form
    {
        private DataGridView grdVendors;
        private readonly string _defaultVendorList;
        private readonly string _lang;
        private readonly string _country;

        public frmContactUs(string defaultVendorList, string lang, string country)
        {
            InitializeComponent();
            _defaultVendorList = defaultVendorList;
            _lang = lang;
            _country = country;
        }

        private void frmContactUs_Load(object sender, EventArgs e)
        {
            new Vendors();
            // These are static fields on Vendors. They are set before GetAllVendors runs so that
            // call sees this form's language and country.
            Vendors.Lang = _lang;
            Vendors.country = _country;
            Vendors.GetAllVendors();
            Vendors.finish = true;
            DataTable vendors = Vendors.dataTable;
            if (vendors == null || vendors.Rows.Count == 0)
            {
                vendors = new DataTable();
                vendors.Columns.Add("Vendor");
                // For example, "A; B;;C" yields rows A, B and C: the empty piece is dropped and
                // each name is trimmed. A null list yields a grid with only the Vendor column.
                foreach (string vendor in (_defaultVendorList ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    vendors.Rows.Add(vendor.Trim());
            }
            grdVendors.DataSource = vendors;
        }

        private void InitializeComponent()
        {
            this.grdVendors = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdVendors)).BeginInit();
            this.SuspendLayout();
            this.grdVendors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdVendors.Name = "grdVendors";
            this.grdVendors.ReadOnly = true;
            this.grdVendors.AllowUserToAddRows = false;
            this.grdVendors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.grdVendors);
            this.Name = "frmContactUs";
            this.Text = "اتصل بنا";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmContactUs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdVendors)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
