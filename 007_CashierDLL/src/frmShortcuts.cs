/*
 * Shows a read-only, two-column list of the cashier's shortcut keys and the actions they trigger.
 * Load copies the static table into a DataTable and translates each action through
 * Utility.GetTextLang, while key names stay as written. It then binds the table to the grid and
 * themes the buttons. Close and Escape dismiss the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// The list of the cashier screen's shortcut keys, as its KeyDown and ProcessCmdKey handle
    /// them.
    /// </summary>
    public partial class frmShortcuts : Form
    {
        /// <summary>
        /// Each row holds a key name and an action text, in display order. F1 and F3 share one
        /// action, so the same text can appear on two rows.
        /// </summary>
        private static readonly string[,] Shortcuts =
        {
            { "F1", "الدفع والحفظ" },
            { "F3", "الدفع والحفظ" },
            { "F4", "فتح الدرج" },
            { "F5", "خصم على الفاتورة" },
            { "F7", "حذف السطر الحالي" },
            { "F8", "تفاصيل الدفع" },
            { "F9", "تفاصيل الصنف" },
            { "F12", "الفواتير المعلقة" },
            { "Ctrl+S", "فاتورة مبيعات جديدة" },
            { "Ctrl+R", "فاتورة مردودات جديدة" },
            { "Ctrl+I", "فاتورة هدايا جديدة" },
            { "Ctrl+F", "تعليق الفاتورة" },
            { "Ctrl+D", "حذف الفاتورة" },
            { "Ctrl+C", "اختيار زبون" },
            { "Ctrl+G", "شاشة عرض الزبائن" },
            { "Ctrl+F4", "الكميات العشرية" },
            { "Ctrl+F5", "خصم على الصنف" },
            { "Ctrl+F12", "كشف حساب" },
            { "Ctrl+Q", "استعلام الحركات" },
            { "Ctrl+N", "تعريف صنف" },
            { "Ctrl+M", "تعريف زبون" },
            { "Alt+F10", "سند قبض" },
            { "Alt+F11", "سند صرف" },
            { "Alt+C", "الآلة الحاسبة" },
            { "Alt+O", "معلومات البرنامج" }
        };

        public frmShortcuts()
        {
            InitializeComponent();
        }

        private void frmShortcuts_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = Utility.GetTextLang("قائمة إختصارات البرنامج");
                DataTable dt = new DataTable();
                dt.Columns.Add("Key", typeof(string));
                dt.Columns.Add("Action", typeof(string));
                // GetLength(0) is the row count of the table, which is 25 here.
                for (int i = 0; i < Shortcuts.GetLength(0); i++)
                    dt.Rows.Add(Shortcuts[i, 0], Utility.GetTextLang(Shortcuts[i, 1]));
                gridShortcuts.DataSource = dt;
                gridShortcuts.Columns["Key"].HeaderText = Utility.GetTextLang("المفتاح");
                gridShortcuts.Columns["Key"].Width = 120;
                gridShortcuts.Columns["Action"].HeaderText = Utility.GetTextLang("العملية");
                gridShortcuts.Columns["Action"].Width = 300;
                GridProper.SetGridColor(gridShortcuts, false, true);
                // Clears the selection so no row is highlighted when the form opens.
                gridShortcuts.ClearSelection();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                // Runs in finally so the colours are set even if filling the grid fails.
                ApplyTheme();
            }
        }

        private void ApplyTheme()
        {
            // The fixed blue is applied first and stays unless the custom colour below applies.
            pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
            btnCancel.BackColor = Color.FromArgb(69, 97, 157);
            btnCancel.ForeColor = Color.White;
            // The custom colour is used only when frmCashier.DefaultColors is 0 and the third
            // stored colour is above zero.
            if (frmCashier.DefaultColors == 0 && Utility.Colors[2] > 0)
            {
                // Colour values are packed with red in the low byte, then green, then blue.
                int cl = Convert.ToInt32(Utility.Colors[2]) & 0xFF;
                int cg = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xFF;
                int cb = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xFF;
                // For a stored value of 3368601 (0x336699), the bytes give red 153, green 102 and
                // blue 51.
                pnlButtons.BackColor = Color.FromArgb(cl, cg, cb);
                btnCancel.BackColor = Color.FromArgb(cl, cg, cb);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmShortcuts_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the list, just as the close button does.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
