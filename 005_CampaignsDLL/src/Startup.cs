namespace CampaignsDLL
{
    public class Startup
    {
        /// <summary>
        /// Opens the campaign manager modally. An empty campaignCode starts a new campaign with
        /// the next code; a given code shows that campaign read-only. programId is the calling
        /// system (SystemCode: 1 PelvalixPro, 2 POS).
        /// </summary>
        public static void StartApp(string campaignCode, int programId, string serverName, string dbName)
        {
            Utility.ServerName = serverName;
            Utility.DBName = dbName;
            Utility._system = (SystemCode)programId;
            using (frmMain frm = new frmMain(campaignCode))
            {
                frm.ProgID = programId;
                frm.ShowDialog();
            }
        }
    }
}
