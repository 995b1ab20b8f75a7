/*
 * Declares the contract callers use. OpenSettings takes a user ID. SendEmail has two overloads:
 * one takes only message fields plus a user ID, and the other also takes the SMTP server, sender
 * credentials, port, SSL flag and relay flag.
 */
namespace SendEmailDLL
{
    public interface IStartup
    {
        void OpenSettings(string userID);
        bool SendEmail(string toEmail, string toName, string subject, string messageText
                , string CC, string BCC, string filePath, string userID
                , string dearText = "", string bestRegardsText = "");

        bool SendEmail(string smtpServer, string senderEmail
            , string senderEmailPwd, string senderName, string toEmail
            , string toName, string _port, bool sslEncryption
            , bool ServerRelay, string subject, string messageText
            , string CC, string BCC, string filePath, string userID
            , string dearText = "", string bestRegardsText = "");

    }
}
