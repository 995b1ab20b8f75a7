using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's SentEmails: its stored procedures and its row.</summary>
    public partial class SentEmails : BusinessBase
    {
        public SentEmails(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

    }
}
