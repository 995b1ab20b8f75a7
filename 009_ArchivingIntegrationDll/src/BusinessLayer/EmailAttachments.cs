using System.Data;
using ELNONO_DB_Classes;

namespace BusinessLayer
{
    /// <summary>The archive database's EmailAttachments: its stored procedures and its row.</summary>
    public partial class EmailAttachments : BusinessBase
    {
        public EmailAttachments(ELNONO_Connection con, bool debug, int userId) : base(con, debug, userId)
        {
        }

        public int Fileid { get; set; }

        public string Outfilename { get; set; }

        public int Sentemailid { get; set; }

        public string Type { get; set; }

    }
}
