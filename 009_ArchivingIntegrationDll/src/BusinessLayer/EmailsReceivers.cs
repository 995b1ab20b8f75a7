using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's EmailsReceivers: its stored procedures and its row.</summary>
    public partial class EmailsReceivers : BusinessBase
    {
        public EmailsReceivers(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        public int Receiversaddresses { get; set; }

        public int Sentemailid { get; set; }

        public string Type { get; set; }

    }
}
