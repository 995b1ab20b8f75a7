/*
 * Drives a save progress bar from a BackgroundWorker while the save runs elsewhere. The worker
 * polls SaveIsFinished and reports progress, the ProgressChanged handler copies each report into
 * SaveProgBar, and the completion handler hides the bar and panel4.
 */
using ArchivingIntegrationDll.Properties;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace ArchivingIntegrationDll.ImportAndExport
{
    partial class ImportDoc : Form
    {
        #region Methods

        private void _SaveWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // SaveIsFinished must be set by other code, or this loop never ends.
            while (!SaveIsFinished)
            {
                System.Threading.Thread.Sleep(50);
                if (SaveProgBar.Value < 100)
                {
                    // Each report is 20 more than the bar's current value, so a bar at 60 is
                    // reported as 80.
                    _SaveWorker.ReportProgress(20 + SaveProgBar.Value);
                }
            }
            if (SaveProgBar.Value < 100)
            {
                _SaveWorker.ReportProgress(100 - SaveProgBar.Value);
            }
        }

        private void _SaveWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SaveProgBar.Visible = false;
            // Resetting to zero makes the next save start from an empty bar.
            SaveProgBar.Value = 0;

            Cursor = Cursors.Default;
            panel4.Visible = false;
        }

        private void _SaveWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            SaveProgBar.Value = e.ProgressPercentage;
        }

        #endregion Methods 
    }
}
