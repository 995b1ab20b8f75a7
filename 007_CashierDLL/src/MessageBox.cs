using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// The cashier's message box: in this namespace the name stands before
    /// System.Windows.Forms.MessageBox, so every form of the cashier shows its messages here. Under
    /// Mono a message box is a form owned by the form it shows over, and it is never disposed;
    /// finalized, it detaches from that owner and lays the owner out on the finalizer's thread,
    /// which ends the program. So once the box is closed, the closed forms that open forms still own
    /// (the box among them) are detached here, on the forms' thread.
    /// </summary>
    internal static class MessageBox
    {
        internal static DialogResult Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            DialogResult result = System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
            foreach (Form form in Application.OpenForms)
                foreach (Form box in form.OwnedForms)
                    if (!box.Visible) box.Owner = null;
            return result;
        }
    }
}
