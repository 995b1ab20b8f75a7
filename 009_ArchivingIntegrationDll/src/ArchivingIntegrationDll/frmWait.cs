/*
 * Shows a fixed dialog with the given message and, once the form is shown, runs the given action
 * on a thread-pool thread. When the action returns or throws, any exception is logged and the form
 * closes itself.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ArchivingIntegrationDll
{
    /// <summary>A "please wait" window: runs the action when shown and closes when it ends.</summary>
    internal class frmWait : Form
    {
        private readonly Action _action;

        public frmWait(Action action, string message)
        {
            _action = action;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            RightToLeft = RightToLeft.Yes;
            ClientSize = new Size(320, 70);
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                // Task.Run keeps the action off the UI thread so the window stays painted while it
                // works; the await resumes on the UI thread, where Close is called.
                await Task.Run(_action);
            }
            catch (Exception ex)
            {
                Util.AddExtolog(ex);
            }
            Close();
        }
    }
}
