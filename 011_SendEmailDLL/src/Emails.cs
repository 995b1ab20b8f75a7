/*
 * Sends one HTML email through either of two mail APIs and reports success as a bool. Both
 * SendEmail overloads wrap the same body markup around the caller's text, then branch on the relay
 * flag. When the flag is set, a System.Net.Mail message goes out through an SmtpClient with
 * explicit credentials. Otherwise a System.Web.Mail message carries the server, port and login as
 * CDO configuration fields and goes out through SmtpMail. The first overload takes every server
 * and sender setting as arguments, while the second reads them from static Utility members; in
 * either path any exception is logged by WriteError and turned into false.
 */
using System;
using System.Linq;
using System.Web.Mail;
using System.Net.Mail;
using System.Net;
using System.Text;
using System.IO;

namespace SendEmailDLL
{
    public class Emails
    {
        /// <summary>
        /// Send email
        /// </summary>
        /// <param name="subject">leave blank for default</param>
        public static bool SendEmail(string smtpServer, string senderEmail, string senderEmailPwd, string senderName, string toEmail, string toName,
            string _port, bool sslEncryption, bool ServerRelay, string subject, string messageText, string CC, string BCC,
            string filePath, string dearText = "", string bestRegardsText = "")
        {
            // Address parsing, port parsing and the send all sit inside this try. A malformed
            // address, a non-numeric port, or a null CC, BCC or filePath (whose Trim throws)
            // therefore ends in a logged error and a false return, not an exception to the caller.
            try
            {
                // MailAddress throws on a badly formed address. Both are built before the branch,
                // so an invalid sender or recipient fails even on the System.Web.Mail path, which
                // never uses them.
                MailAddress mailFrom = new MailAddress(senderEmail, senderName);
                MailAddress mailTo = new MailAddress(toEmail, toName);

                string body = "";

                body = "<html>";
                body += "<head>";
                body += "<title>Test Sending</title>";
                body += "</head>";
                body += "<body>";
                body += "<form id=\"form1\">";
                body += "<div>";
                // The greeting is the trimmed dearText, a space, toName, then a comma. For
                // example, dearText "Hello " and toName "Team" give "Hello Team,", and the default
                // empty dearText gives " Team,". messageText and bestRegardsText go in without
                // encoding, so any markup in them is rendered.
                body += dearText.Trim() + " " + toName + ",<br />";
                body += "<br />";
                body += "<br />";
                body += messageText;
                body += "<br />";
                body += "<br />";
                body += bestRegardsText + "<br />";
                body += "</div>";
                body += "</form>";
                body += "</body>";
                body += "</html>";

                if (ServerRelay)
                {
                    System.Net.Mail.MailMessage mailMsg = new System.Net.Mail.MailMessage(mailFrom, mailTo);

                    // MailAddressCollection.Add parses the string, so CC and BCC may each hold
                    // several comma-separated addresses.
                    if (CC.Trim() != "") mailMsg.CC.Add(CC);
                    if (BCC.Trim() != "") mailMsg.Bcc.Add(BCC.Trim());

                    // An empty subject falls back to the fixed default subject.
                    if (subject != "") mailMsg.Subject = subject;
                    else mailMsg.Subject = "Test Email Sending";
                    mailMsg.IsBodyHtml = true;
                    mailMsg.Body = body;

                    Attachment attach = null;

                    if (filePath.Trim() != "")
                    {
                        attach = new Attachment(filePath);
                        mailMsg.Attachments.Add(attach);
                    }

                    // The port defaults to 25 when the text is blank. " 587 " trims and parses to
                    // 587, while non-numeric text makes int.Parse throw and the method return
                    // false.
                    int port = 25;
                    if (_port.Trim() != "") port = int.Parse(_port.Trim());

                    SmtpClient smtp = new SmtpClient(smtpServer, port);

                    if (sslEncryption) smtp.EnableSsl = true;
                    else smtp.EnableSsl = false;

                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                    // Default credentials are switched off so the server is offered the
                    // NetworkCredential built from the sender address and password.
                    smtp.UseDefaultCredentials = false;
                    smtp.Credentials = new NetworkCredential(senderEmail, senderEmailPwd);
                    smtp.Send(mailMsg);

                    // Disposing releases the file stream the attachment holds once the message has
                    // been sent.
                    if (attach != null) attach.Dispose();

                    return true;
                }
                else
                {
                    // The non-relay path uses System.Web.Mail, where To, Cc and Bcc are plain
                    // strings passed through as given. Connection settings travel as configuration
                    // fields on the message itself.
                    System.Web.Mail.MailMessage msg = new System.Web.Mail.MailMessage();

                    System.Web.Mail.MailAttachment attach = null;

                    if (filePath.Trim() != "")
                    {
                        attach = new System.Web.Mail.MailAttachment(filePath);
                        msg.Attachments.Add(attach);
                    }

                    msg.To = toEmail;
                    msg.From = senderEmail;
                    if (CC.Trim() != "") msg.Cc = CC.Trim();
                    if (BCC.Trim() != "") msg.Bcc = BCC.Trim();
                    if (subject != "") msg.Subject = subject;
                    else msg.Subject = "Test Email Sending";
                    msg.BodyFormat = System.Web.Mail.MailFormat.Html;
                    msg.Body = body;
                    msg.BodyEncoding = System.Text.Encoding.UTF8;
                    // These fields give the server, the port text exactly as passed, the sending
                    // mode, and an authenticated login with the sender address and password. The
                    // SSL field is added only when sslEncryption is true.
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", smtpServer);
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", _port);
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendingusing", 2);
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", 1);
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", senderEmail);
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", senderEmailPwd);

                    if (sslEncryption)
                        msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpusessl", true);

                    // SmtpMail.SmtpServer is a static setting shared by every System.Web.Mail send
                    // in the process; it is set to the same server as the configuration field.
                    SmtpMail.SmtpServer = smtpServer;

                    SmtpMail.Send(msg);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, goes to the log; the caller only
                // sees false.
                WriteError(ex.ToString());

                return false;
            }
        }

        /// <summary>
        /// Send email with the default smtp settings
        /// </summary>
        /// <param name="subject">leave blank for default</param>
        public static bool SendEmail(string toEmail, string toName, string subject, string messageText, string CC, string BCC, string filePath,
            string dearText="", string bestRegardsText="")
        {
            // Declared outside the try so the finally block can dispose it whether or not the send
            // succeeds. It stays null on the System.Web.Mail path, which uses its own local
            // attachment.
            System.Net.Mail.Attachment attachment = null;
            try
            {
                // The sender address and name come from Utility's static settings, as do the
                // server, port, SSL flag, relay choice and password used below.
                MailAddress mailFrom = new MailAddress(Utility.senderEmail, Utility.senderName);

                string body = "";

                body = "<html>";
                body += "<head>";
                body += "<title>Test Sending</title>";
                body += "</head>";
                body += "<body>";
                body += "<form id=\"form1\">";
                body += "<div>";
                body += dearText.Trim() + " " + toName + ",<br />";
                body += "<br />";
                body += "<br />";
                body += messageText;
                body += "<br />";
                body += "<br />";
                body += bestRegardsText + "<br />";
                body += "</div>";
                body += "</form>";
                body += "</body>";
                body += "</html>";

                if (Utility.ServerRelay)
                {
                    System.Net.Mail.MailMessage mailMsg = new System.Net.Mail.MailMessage();

                    mailMsg.From = mailFrom;

                    // A semicolon-separated list is split into separate recipients, and empty
                    // entries are dropped, so two addresses followed by a trailing semicolon yield
                    // two To entries with no display names. A single address without semicolons
                    // gets toName as its display name.
                    if (toEmail.Contains(";"))
                    {
                        foreach (string email in toEmail.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            mailMsg.To.Add(email);
                        }
                    }
                    else
                    {
                        MailAddress mailTo = new MailAddress(toEmail, toName);
                        mailMsg.To.Add(mailTo);
                    }

                    if (CC.Trim() != "") mailMsg.CC.Add(CC);
                    if (BCC.Trim() != "") mailMsg.Bcc.Add(BCC.Trim());
                    if (subject != "") mailMsg.Subject = subject;
                    else mailMsg.Subject = "Test Email Sending";
                    mailMsg.IsBodyHtml = true;
                    mailMsg.Body = body;

                    if (filePath.Trim() != "")
                    {
                        attachment = new System.Net.Mail.Attachment(filePath);
                        mailMsg.Attachments.Add(attachment);
                    }

                    int port = 25;
                    // The port rule matches the other overload: a blank Utility._port means 25.
                    if (Utility._port.Trim() != "") port = int.Parse(Utility._port.Trim());

                    SmtpClient smtp = new SmtpClient(Utility.smtpServer, port);


                    if (Utility.sslEncryption) smtp.EnableSsl = true;
                    else smtp.EnableSsl = false;

                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                    smtp.UseDefaultCredentials = false;
                    smtp.Credentials = new NetworkCredential(Utility.senderEmail, Utility.senderEmailPwd);
                    smtp.Send(mailMsg);

                    return true;
                }
                else
                {

                    System.Web.Mail.MailMessage msg = new System.Web.Mail.MailMessage();

                    System.Web.Mail.MailAttachment attach1 = null;

                    if (filePath.Trim() != "")
                    {
                        attach1 = new System.Web.Mail.MailAttachment(filePath);
                        msg.Attachments.Add(attach1);
                    }

                    // Here toEmail is passed whole, so a semicolon list reaches System.Web.Mail
                    // unsplit.
                    msg.To = toEmail;
                    msg.From = Utility.senderEmail;
                    if (CC.Trim() != "") msg.Cc = CC.Trim();
                    if (BCC.Trim() != "") msg.Bcc = BCC.Trim();
                    if (subject != "") msg.Subject = subject;
                    else msg.Subject = "Test Email Sending";
                    msg.BodyFormat = System.Web.Mail.MailFormat.Html;
                    msg.Body = body;
                    msg.BodyEncoding = System.Text.Encoding.UTF8;
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", Utility.smtpServer);
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", Utility._port);
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendingusing", 2);
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", 1);
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", Utility.senderEmail);
                    msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", Utility.senderEmailPwd);

                    if (Utility.sslEncryption)
                        msg.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpusessl", true);

                    SmtpMail.SmtpServer = Utility.smtpServer;

                    SmtpMail.Send(msg);
                    return true;
                }
            }
            catch (Exception ex)
            {
                WriteError(ex.ToString());

                return false;
            }
            finally
            {
                // Runs on success and on failure alike, so the attachment's file is released
                // either way.
                if (attachment != null) attachment.Dispose();
            }
        }

        /// <summary>
        /// Appends the text under a timestamp header to EmailLogs\&lt;dd-MM-yyyy&gt;.txt beneath
        /// the current working directory. Each day gets one file, and repeated failures accumulate
        /// in it because the writer opens in append mode. CreateDirectory does nothing when the
        /// folder already exists. Any exception while logging is swallowed, so a failed write never
        /// escapes SendEmail's catch blocks.
        /// </summary>
        private static void WriteError(string txt)
        {
            StreamWriter sw = null;
            try
            {
                String path = Directory.GetCurrentDirectory();
                path += "\\EmailLogs";

                System.IO.Directory.CreateDirectory(path);

                path += "\\" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt";

                sw = new StreamWriter(path, true);
                sw.WriteLine("***** " + DateTime.Now.ToString() + " *****");
                sw.WriteLine(txt);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }
    }
}
