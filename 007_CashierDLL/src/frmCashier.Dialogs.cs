using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// What the cashier's dialogs (frmFreezeInv, frmNotes, frmBarcodeError) read from and write
    /// back to the open cashier screen: the invoice notes and the define-item setting.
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

        /// <summary>The note of a parked invoice (cashpage.NoteTempInv).</summary>
        internal string InvoiceFreezeNote { get { return FreezedInvNote; } set { FreezedInvNote = value; } }

        internal string InvoiceNote1 { get { return Note1; } set { Note1 = value; } }

        /// <summary>The invoice note (cashpage.NoteTable).</summary>
        internal string InvoiceNote2 { get { return Note2; } set { Note2 = value; } }

        /// <summary>An unknown barcode may be defined as a new item from the cashier (posstat).</summary>
        internal bool CanDefineStockFromBarCode { get { return DefineStockFromCashierBarCode == 1; } }
    }
}
