using System;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// What the cashier's dialogs share: the open cashier screen, whose invoice notes
    /// (FreezedInvNote, Note1, Note2) and define-item setting they read and write, and their theme.
    /// </summary>
    public partial class frmCashier : Form
    {
        /// <summary>
        /// The cashier screen that is open, or null when the dialog runs on its own.
        /// </summary>
        internal static frmCashier OpenCashier
        {
            get
            {
                foreach (Form f in Application.OpenForms)
                    if (f is frmCashier) return (frmCashier)f;
                return null;
            }
        }

        /// <summary>
        /// Colours a dialog's button strip, its OK and Cancel buttons and its background as the
        /// station's colours say (Utility.Colors, unless DefaultColors is set); the panels given
        /// after them take the dialog's background too.
        /// </summary>
        internal static void ApplyDialogTheme(Form dialog, Control pnlButtons, Button btnOk, Button btnCancel, params Control[] backgrounds)
        {
            try
            {
                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.ForeColor = Color.White;
                btnCancel.ForeColor = Color.White;
                if (DefaultColors == 0)
                {
                    // Colour values are packed with red in the low byte, then green, then blue.
                    int cl = Convert.ToInt32(Utility.Colors[0]) & 0xFF;
                    int cg = (Convert.ToInt32(Utility.Colors[0]) >> 8) & 0xFF;
                    int cb = (Convert.ToInt32(Utility.Colors[0]) >> 16) & 0xFF;
                    btnOk.ForeColor = Color.FromArgb(cl, cg, cb);
                    btnCancel.ForeColor = Color.FromArgb(cl, cg, cb);
                    if (Utility.Colors[2] > 0)
                    {
                        cl = Convert.ToInt32(Utility.Colors[2]) & 0xFF;
                        cg = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xFF;
                        cb = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xFF;
                        pnlButtons.BackColor = Color.FromArgb(cl, cg, cb);
                        btnOk.BackColor = Color.FromArgb(cl, cg, cb);
                        btnCancel.BackColor = Color.FromArgb(cl, cg, cb);
                    }
                    if (Utility.Colors[1] > 0)
                    {
                        cl = Convert.ToInt32(Utility.Colors[1]) & 0xFF;
                        cg = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 0xFF;
                        cb = (Convert.ToInt32(Utility.Colors[1]) >> 16) & 0xFF;
                        dialog.BackColor = Color.FromArgb(cl, cg, cb);
                        foreach (Control panel in backgrounds)
                            panel.BackColor = dialog.BackColor;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
    }
}
