namespace CampaignsDLL
{
    partial class frmMain
    {
        private void InitializeComponent()
        {
        }
    }
}
