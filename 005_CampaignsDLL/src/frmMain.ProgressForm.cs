/*
 * Adds to frmMain one static Form, frmProgress, created once and shared by every instance.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using System.Web;
using System.Data.Odbc;

namespace CampaignsDLL
{
    public partial class frmMain : Form
    {
        public static Form frmProgress = new Form();
    }
}
