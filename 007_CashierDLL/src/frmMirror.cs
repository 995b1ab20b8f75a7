using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// The customer-facing mirror of the invoice: the lines of the cashier's grid and the
    /// invoice total, discount and net. The cashier sets RefreshMirror (with parentDGV and the
    /// totals) whenever the invoice changes; a timer redraws the mirror then. It opens on the
    /// second screen when there is one.
    /// </summary>
    public partial class frmMirror : Form
    {
        public static bool RefreshMirror = false;
        public static DataGridView parentDGV = null;
        public static string BatchTotal = "0";
        public static string BatchNet = "0";
        public static string BatchDiscount = "0";

        public frmMirror(DataGridView dgv)
        {
            InitializeComponent();
            parentDGV = dgv;
            RefreshMirror = true;
        }

        private void frmMirror_Load(object sender, EventArgs e)
        {
            this.Text = Utility.GetTextLang("شاشة عرض الزبائن");
            lblTotal.Text = Utility.GetTextLang("المجموع");
            lblDiscount.Text = Utility.GetTextLang("الخصم");
            lblNet.Text = Utility.GetTextLang("الصافي");
            // A second screen shows the mirror full size; on one screen it is an ordinary window.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (!screen.Primary)
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = screen.Bounds.Location;
                    this.WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (frmCashier.DefaultColors == 0 && Utility.Colors[1] > 0)
            {
                int cl = Convert.ToInt32(Utility.Colors[1]) & 0xFF;
                int cg = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 0xFF;
                int cb = (Convert.ToInt32(Utility.Colors[1]) >> 16) & 0xFF;
                pnlTotals.BackColor = Color.FromArgb(cl, cg, cb);
            }
            // The labels stand on the totals panel and take its colour.
            lblTotal.BackColor = lblDiscount.BackColor = lblNet.BackColor = pnlTotals.BackColor;
            ShowInvoice();
            timerRefresh.Start();
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            if (!RefreshMirror) return;
            RefreshMirror = false;
            ShowInvoice();
        }

        /// <summary>
        /// Copies the item lines (rows with a StockID) of the cashier's grid and the totals. The
        /// discount of a line is its own discount plus its campaign discount.
        /// </summary>
        private void ShowInvoice()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("#", typeof(int));
                dt.Columns.Add("Name", typeof(string));
                dt.Columns.Add("Qnty", typeof(string));
                dt.Columns.Add("Price", typeof(string));
                dt.Columns.Add("Discount", typeof(string));
                dt.Columns.Add("Amount", typeof(string));
                if (parentDGV != null && !parentDGV.IsDisposed)
                {
                    foreach (DataGridViewRow row in parentDGV.Rows)
                    {
                        if (row.IsNewRow || string.IsNullOrEmpty(CellText(row, "StockID")))
                            continue;
                        double disc = 0, camp = 0;
                        double.TryParse(CellText(row, "Discount"), out disc);
                        double.TryParse(CellText(row, "CampDiscount"), out camp);
                        dt.Rows.Add(dt.Rows.Count + 1, CellText(row, "Name"), CellText(row, "Qnty"), CellText(row, "Price"),
                            Math.Round(disc + camp, 3).ToString(), CellText(row, "Amount"));
                    }
                }
                gridMirror.DataSource = dt;
                gridMirror.Columns["#"].Width = 40;
                gridMirror.Columns["Name"].HeaderText = Utility.GetTextLang("الصنف");
                gridMirror.Columns["Qnty"].HeaderText = Utility.GetTextLang("الكمية");
                gridMirror.Columns["Price"].HeaderText = Utility.GetTextLang("السعر");
                gridMirror.Columns["Discount"].HeaderText = Utility.GetTextLang("الخصم");
                gridMirror.Columns["Amount"].HeaderText = Utility.GetTextLang("المبلغ");
                GridProper.SetGridColor(gridMirror, true, false);
                // The customer sees every line alike: no row is shown as selected.
                gridMirror.ClearSelection();
                if (dt.Rows.Count > 0)
                    gridMirror.FirstDisplayedScrollingRowIndex = dt.Rows.Count - 1;
                txtTotal.Text = BatchTotal;
                txtDiscount.Text = BatchDiscount;
                txtNet.Text = BatchNet;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        private static string CellText(DataGridViewRow row, string column)
        {
            if (!row.DataGridView.Columns.Contains(column)) return "";
            object v = row.Cells[column].Value;
            return v == null ? "" : v.ToString().Trim();
        }

        private void frmMirror_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerRefresh.Stop();
        }
    }
}
