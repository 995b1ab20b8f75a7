/*
 * Holds one sent email's fields as settable properties; the constructor only passes the
 * connection, debug flag and user id to BusinessBase, and no stored procedures are named.
 */
using System;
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

        public int Id { get; set; }

        public string Content { get; set; }

        public int Senderemailid { get; set; }

        public DateTime Sentdate { get; set; }

        public string Subject { get; set; }

        public int Userid { get; set; }

    }
}
