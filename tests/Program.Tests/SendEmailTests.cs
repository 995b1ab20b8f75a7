/*
 * Runs the email part end to end through Host.Program.Call against the local listener. Settings
 * are saved by driving the settings form and are then used for sending. The constructor starts the
 * listener and switches the process's current directory to a fresh temp folder. Dispose stops the
 * listener, restores the old directory and deletes the folder with all it holds. OpenSettings
 * works because a Windows Forms timer ticks on the message loop that the Host call runs while the
 * form is shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Sends through the SMTP replacement in stubs/SmtpServer on 127.0.0.1; each test works in a
    /// folder of its own, where the part keeps Settings\ and EmailLogs\.
    /// </summary>
    public class SendEmailTests : IDisposable
    {
        private readonly SmtpServer.Listener smtp = new SmtpServer.Listener(0, null);
        /// <summary>
        /// Captured when the field is initialised, before the constructor changes the current
        /// directory, so Dispose can put it back.
        /// </summary>
        private readonly string oldFolder = Environment.CurrentDirectory;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder; the "N"
        /// format leaves the hyphens out of the Guid.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sendemail-" + Guid.NewGuid().ToString("N"));

        public SendEmailTests()
        {
            smtp.Start();
            Directory.CreateDirectory(folder);
            // The current directory is process-wide, so the part's relative Settings and EmailLogs
            // paths resolve inside this folder.
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            smtp.Stop();
            Environment.CurrentDirectory = oldFolder;
            Directory.Delete(folder, true);
        }

        /// <summary>Opens the settings of userID through the Host and lets act fill and close the form.</summary>
        private static void OpenSettings(string userID, Action<Form> act)
        {
            // Polls every 200 ms until the settings form appears.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The form is matched by its type name because its type is not referenced here.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "frmSettings");
                if (form == null) return;
                // Stopped before act runs, so no later tick can run act a second time on the same
                // form.
                timer.Stop();
                act(form);
                // act may already have closed the form by saving; otherwise closing it here lets
                // the Host call return.
                if (form.Visible) form.Close();
            };
            timer.Start();
            Host.Program.Call("SendEmailDLL.Startup", "OpenSettings", new[] { userID });
            // Reached only once the Host call has returned, which means the form has been closed.
            timer.Dispose();
        }

        private static Control Find(Form form, string name)
        {
            // The search descends into nested containers; Single throws, and so fails the test, if
            // the name is missing or appears twice.
            return form.Controls.Find(name, true).Single();
        }

        private void SaveSettings(string userID, bool relay)
        {
            OpenSettings(userID, form =>
            {
                Find(form, "txtSmtp").Text = "127.0.0.1";
                Find(form, "txtPort").Text = smtp.Port.ToString();
                ((CheckBox)Find(form, "chkSLLEncryption")).Checked = false;
                ((CheckBox)Find(form, "chkRelayServer")).Checked = relay;
                Find(form, "txtSenderEmail").Text = "cashier@example.test";
                Find(form, "txtSenderName").Text = "Cashier";
                // Entered as plain text so the test can check that the saved file does not store
                // it in that form.
                Find(form, "txtPwd").Text = "s3cret pass";
                ((Button)Find(form, "btnSaveSettings")).PerformClick();
            });
        }

        [Fact]
        public void SettingsAreSavedWithTheEncryptedPasswordAndLoadedBack()
        {
            SaveSettings("7", true);
            // User "7" maps to the file name Settings7.bin under Settings.
            string[] lines = File.ReadAllLines(Path.Combine(folder, "Settings", "Settings7.bin"));
            // The first six lines are, in order: server, port, SSL flag, relay flag, sender
            // address and sender name. The seventh holds the password.
            Assert.Equal(new[] { "127.0.0.1", smtp.Port.ToString(), "false", "true", "cashier@example.test", "Cashier" }, lines.Take(6));
            Assert.NotEqual("s3cret pass", lines[6]);

            // Reopening the form must show the plain password again, so the stored form can be
            // turned back into the original text.
            string password = null, sender = null;
            OpenSettings("7", form =>
            {
                password = Find(form, "txtPwd").Text;
                sender = Find(form, "txtSenderEmail").Text;
            });
            Assert.Equal("s3cret pass", password);
            Assert.Equal("cashier@example.test", sender);
        }

        [Fact]
        public void SendWithTheSavedSettingsSplitsRecipientsAndAttachesTheFile()
        {
            SaveSettings("3", true);
            string attachment = Path.Combine(folder, "invoice.txt");
            File.WriteAllText(attachment, "invoice 42");

            // The last argument, "3", selects the saved Settings3.bin. Recipients "a;b;", "c" and
            // " d " end up as four addresses: the empty entry after the trailing ';' is dropped
            // and the spaces are trimmed.
            object sent = Host.Program.Call("SendEmailDLL.Startup", "SendEmail", new[] {
                "a@example.test;b@example.test;", "Ann", "Invoice", "<b>Total 42</b>", "c@example.test", " d@example.test ", attachment, "3" });

            Assert.Equal(true, sent);
            // Delivery to the listener can finish after Call returns, so the test waits for the
            // message before reading Messages.
            Assert.True(smtp.WaitFor(1, 5000));
            SmtpServer.Message message = smtp.Messages[0];
            Assert.Equal("cashier@example.test", message.From);
            Assert.Equal(new[] { "a@example.test", "b@example.test", "c@example.test", "d@example.test" }, message.Recipients);
            Assert.Contains("Subject: Invoice", message.Data);
            Assert.Contains("invoice.txt", message.Data);
        }

        [Fact]
        public void SendWithGivenServerGoesThroughTheLegacyPathWhenNotRelayed()
        {
            // This fifteen-argument form gives the server and port directly instead of a user's
            // saved settings.
            object sent = Host.Program.Call("SendEmailDLL.Startup", "SendEmail", new[] {
                "127.0.0.1", "shop@example.test", "pw", "Shop", "a@example.test", "Ann", smtp.Port.ToString(), "false", "false",
                "", "Hello", "", "", "", "1" });

            Assert.Equal(true, sent);
            Assert.True(smtp.WaitFor(1, 5000));
            Assert.Equal(new[] { "a@example.test" }, smtp.Messages[0].Recipients);
            Assert.Contains("Test Email Sending", smtp.Messages[0].Data);
        }

        [Fact]
        public void FailedSendReturnsFalseAndIsLoggedUnderEmailLogs()
        {
            // With the listener stopped, the connection fails and the part must return false
            // instead of throwing.
            smtp.Stop();
            object sent = Host.Program.Call("SendEmailDLL.Startup", "SendEmail", new[] {
                "127.0.0.1", "shop@example.test", "pw", "Shop", "a@example.test", "Ann", smtp.Port.ToString(), "false", "true",
                "s", "m", "", "", "", "1" });

            Assert.Equal(false, sent);
            string log = Directory.GetFiles(Path.Combine(folder, "EmailLogs")).Single();
            // The log file is named after today's date in dd-MM-yyyy form.
            Assert.Equal(DateTime.Now.ToString("dd-MM-yyyy") + ".txt", Path.GetFileName(log));
        }
    }
}
