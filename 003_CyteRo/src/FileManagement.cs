/*
 * Declares protocol flags and simple structs for a posted code and a journal post with status,
 * error and info messages.
 */
namespace CyteRo
{
    internal enum Protocols : int
    {
        None = 0,
        Ssl2 = 12,
        Ssl3 = 48,
        Tls = 192,
        /// <summary>
        /// Default 240 is the bitwise OR of Ssl3 48 and Tls 192.
        /// </summary>
        Default = 240,
        Tls11 = 768,
        Tls12 = 3072,
    }

    public struct PostGasTrans
    {
        public string code;
    }

    public struct PostJournal
    {
        public string Code;
        public PostJournalContent Content;
    }

    public struct PostJournalContent
    {
        public string status;
        public string errorMessage;
        public string infoMessage;
    }
}
