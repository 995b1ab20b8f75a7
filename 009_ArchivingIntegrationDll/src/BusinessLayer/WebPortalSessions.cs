/*
 * Holds one web portal session record (its key, user, file, and email, print and save flags) as
 * settable properties; the constructor only forwards to BusinessBase.
 */
using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's WebPortalSessions: its stored procedures and its row.</summary>
    public partial class WebPortalSessions : BusinessBase
    {
        public WebPortalSessions(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        public bool Canemail { get; set; }

        public bool Canprint { get; set; }

        public bool Cansave { get; set; }

        public int Fileid { get; set; }

        public bool Isused { get; set; }

        public string Sessionkey { get; set; }

        public int Userid { get; set; }

    }
}
