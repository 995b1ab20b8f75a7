/*
 * Implements IStartup for callers of the library. OpenSettings shows the settings form modally for
 * one user. The full SendEmail overload passes every server and message value to Emails.SendEmail,
 * while the short overload first loads the user's saved sender settings into Utility's static
 * fields.
 */
namespace SendEmailDLL
{
    public class Startup : IStartup
    {

        public void  OpenSettings(string userID)
        {
            frmSettings frm = new frmSettings(userID);
            frm.ShowDialog();
        }

       public bool SendEmail(string smtpServer, string senderEmail
            , string senderEmailPwd, string senderName, string toEmail
            , string toName, string _port, bool sslEncryption
            , bool ServerRelay, string subject, string messageText
            , string CC, string BCC, string filePath, string userID
            , string dearText = "", string bestRegardsText = "")
        {
           // userID is accepted here but not passed on; every other argument goes through
           // unchanged.
           return  Emails.SendEmail(smtpServer, senderEmail
            , senderEmailPwd, senderName, toEmail
            , toName, _port, sslEncryption
            , ServerRelay, subject, messageText
            , CC, BCC, filePath
            , dearText, bestRegardsText);
        }
        
        public bool SendEmail(string toEmail, string toName, string subject, string messageText
                , string CC, string BCC, string filePath, string userID
                , string dearText = "", string bestRegardsText = "")
        {
            // Refreshes Utility's static sender settings from this user's file before sending; if
            // no file exists, the previous values stay.
            Utility.LoadSettings(userID);
            return  Emails.SendEmail(toEmail, toName, subject, messageText, CC, BCC, filePath, dearText, bestRegardsText);
        }

    }
}
