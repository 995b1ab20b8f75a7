/*
 * Tests 009's forms, file helpers and database chains without an installed archive. Non-public
 * members are reached by reflection through T, Get, Call and Click. Modal dialogs are answered or
 * closed by a timer in WithDialogs. Each test that touches files runs in a fresh current folder
 * from InTempFolder, so relative paths the code reads and writes land there. Database tests use
 * ArchiveSqlServer, either with a small answer function or through InArchive, which also serves
 * the Archive rows and a SOAP service and writes the connection files that Login reads;
 * ArchiveChain signs in and runs one ArchivingIntegration call, and Statement finds where a
 * statement was sent. The tests change the current directory, environment variables and static
 * fields, so the xUnit collection keeps them from running in parallel with each other.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ArchivingIntegrationDll;
using ArchivingIntegrationDll.clacess_filesysem;
using DebenuPDFLibraryDLL1111;
using Xunit;

namespace Program.Tests
{
    /// <summary>The jobs of 009 that run with no archive database.</summary>
    [Collection("Archiving: the current folder is the process's")]
    public class ArchivingJobsTests
    {
        /// <summary>
        /// The assembly that holds ArchivingIntegration; every type the tests look up by name comes
        /// from it, so they can reach internal forms that the test project cannot name.
        /// </summary>
        private static readonly Assembly Part = typeof(ArchivingIntegration).Assembly;

        /// <summary>
        /// Prepends the root namespace, so a nested namespace is given as a prefix, as in
        /// "Scanning.AlertForm". With throwOnError set, a wrong name fails the test at once with a
        /// load exception instead of returning null.
        /// </summary>
        private static Type T(string name)
        {
            return Part.GetType("ArchivingIntegrationDll." + name, true);
        }

        /// <summary>
        /// Reads an instance field, public or private, declared on the object's runtime type, which
        /// is where designer-generated control fields live. A misspelt field gives a null
        /// FieldInfo, so the test fails with a NullReferenceException rather than a clear message.
        /// </summary>
        private static object Get(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Invokes a method by name. Passing a Type makes it a static call with a null target, as
        /// in Call(T("Util"), "CreatePDF", "scan", "out"). The overload is chosen by the arguments'
        /// runtime types, and a null argument is looked up as object, so the match depends on what
        /// is passed.
        /// </summary>
        private static object Call(object o, string method, params object[] args)
        {
            Type type = o as Type ?? o.GetType();
            return type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public,
                null, args.Select(a => a == null ? typeof(object) : a.GetType()).ToArray(), null)
                .Invoke(o is Type ? null : o, args);
        }

        /// <summary>
        /// Calls an event handler directly with a null sender and EventArgs.Empty, as a click
        /// would. This skips the button, so the handler runs even when the control is hidden or
        /// disabled, and only a non-public instance handler is found.
        /// </summary>
        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the body in a new folder as the current directory, with the placeholders the forms
        /// load from there; a path the code writes with backslashes is one file name under Mono.
        /// </summary>
        private static void InTempFolder(Action<string> body)
        {
            // Kept so the finally block can restore the process's directory, which every later
            // test relies on.
            string old = Directory.GetCurrentDirectory();
            // The "N" GUID format gives a unique name without hyphens, so runs never share or
            // overwrite each other's folder.
            string dir = Path.Combine(Path.GetTempPath(), "archiving-jobs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Copies every PNG under bin/Integration into the same relative place in the new
            // folder, because the forms load their images by relative path from the current
            // directory.
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "Integration"), "*.png", SearchOption.AllDirectories))
            {
                // Cuts bin and one separator off the front. BaseDirectory ends with a slash, hence
                // the TrimEnd: bin "/x/bin/" and file "/x/bin/Integration/a.png" give
                // "Integration/a.png".
                string relative = file.Substring(bin.TrimEnd('/').Length + 1);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, relative)));
                // Overwrite is allowed because the same relative path can come out of a second
                // copy pass.
                File.Copy(file, Path.Combine(dir, relative), true);
                // Mono's file API would map the backslashes; cp writes the name as it is
                System.Diagnostics.Process.Start("cp", "\"" + file + "\" \"" + Path.Combine(dir, relative.Replace('/', '\\')) + "\"").WaitForExit();
            }
            // The one-page PDF that the PDF, attachment and chain tests use as input.
            File.Copy(Path.Combine(bin, "EmptyPDF.pdf"), Path.Combine(dir, "EmptyPDF.pdf"));
            // Switched only after all files are in place, so the body sees a complete folder from
            // its first line.
            Directory.SetCurrentDirectory(dir);
            try
            {
                // The body gets the folder's full path for anything it must point at absolutely,
                // such as TEMP.
                body(dir);
            }
            finally
            {
                // Restored before the delete: the folder cannot be removed reliably while it is
                // still the current directory, and later tests must start from the old one.
                Directory.SetCurrentDirectory(old);
                // The recursive delete also removes everything the body wrote, so tests leave no
                // files behind.
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Runs the body while a timer hands each open form to onForm (by default: closes it).</summary>
        private static void WithDialogs(Action body, Action<Form> onForm = null)
        {
            // A Windows Forms timer ticks only while a message loop runs on this thread. It
            // therefore fires inside the nested loop of a modal dialog the body opens, which is
            // what lets a blocking ShowDialog be answered.
            Timer timer = new Timer { Interval = 300 };
            // The handler runs on every tick for every modal form still open, so onForm can be
            // called several times for the same form; callbacks that must act once keep their own
            // state.
            timer.Tick += (s, e) =>
            {
                // Only modal forms are handed on, so forms shown modelessly by the test stay open.
                // ToList takes a copy because closing a form changes Application.OpenForms during
                // the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    (onForm ?? (x => x.Close()))(f);
            };
            // Started before the body, because the body blocks as soon as its first dialog opens.
            timer.Start();
            try
            {
                body();
            }
            finally
            {
                // Stopped in finally so a failing body does not leave a timer closing the next
                // test's dialogs.
                timer.Stop();
            }
        }

        [Fact]
        public void ConnectionSettingsSavedAreTheOnesLoginReads()
        {
            InTempFolder(dir =>
            {
                // Created by reflection because the form is internal to the tested assembly.
                Form form = (Form)Activator.CreateInstance(T("UsersOptions"));
                ((TextBox)Get(form, "txb_serverIP")).Text = "127.0.0.1";
                ((TextBox)Get(form, "tbx_InstanceNAme")).Text = "SQLEXPRESS";
                ((TextBox)Get(form, "tbx_DataBaseName")).Text = "Archive";
                ((TextBox)Get(form, "tbx_UserName")).Text = "archiver";
                ((TextBox)Get(form, "tbx_Password")).Text = "secret";
                // The click may confirm with a message box; the default handler closes it, so the
                // click returns.
                WithDialogs(() => Click(form, "btn_sendToAdmin_Click"));
                // Yes is the result the form sets only after it has written its settings.
                Assert.Equal(DialogResult.Yes, form.DialogResult);
                // both files written: the server file and the encrypted sign-in that Login needs
                Assert.Equal(@"Server=127.0.0.1\SQLEXPRESS;DataBase=Archive;User ID=archiver;Password=secret;",
                    Call(T("Util"), "GetConnectionSettings"));
                // Disposed here because the form was never shown and nothing else owns it.
                form.Dispose();
            });
        }

        [Fact]
        public void ConnectionTestRefusesMissingFields()
        {
            InTempFolder(dir =>
            {
                // Every field starts empty, so the first test click has no server name.
                using (Form form = (Form)Activator.CreateInstance(T("UsersOptions")))
                {
                    // Counts the modal boxes each click opens; exactly one means the click stopped
                    // at a single refusal instead of going on to connect and report.
                    int shown = 0;
                    WithDialogs(() => Click(form, "tsmi_TestConnection_Click"), box => { shown++; box.Close(); });
                    Assert.Equal(1, shown); // no server name: refused before connecting
                    ((TextBox)Get(form, "txb_serverIP")).Text = "127.0.0.1";
                    ((TextBox)Get(form, "tbx_InstanceNAme")).Text = "SQLEXPRESS";
                    ((TextBox)Get(form, "tbx_DataBaseName")).Text = "Archive";
                    // Reset so the second count covers only the second click.
                    shown = 0;
                    // Server, instance and database are now filled but the user name is still
                    // empty, so a second single refusal shows that the user check comes before any
                    // connection.
                    WithDialogs(() => Click(form, "tsmi_TestConnection_Click"), box => { shown++; box.Close(); });
                    Assert.Equal(1, shown); // no database user: refused too
                }
            });
        }

        [Fact]
        public void ScannerSettingsSaveTheRemoteGatewayAndDpi()
        {
            // A public static field of Util; the old value is kept and put back in finally so
            // later tests see the same role.
            FieldInfo role = T("Util").GetField("loginUserRoleIndex");
            object oldRole = role.GetValue(null);
            role.SetValue(null, 0); // an administrator: no settings lookup in the database
            try
            {
                InTempFolder(dir =>
                {
                    using (Form form = (Form)Activator.CreateInstance(T("ScannerSettings")))
                    {
                        // Shown and pumped once so the form's Load handler runs and fills its
                        // controls before they are read.
                        form.Show();
                        Application.DoEvents();
                        // the TWAIN stand-in lists no source on this machine
                        Assert.Equal(0, ((Telerik.WinControls.UI.RadDropDownList)Get(form, "rddl_ScannerName")).Items.Count);
                        ((RadioButton)Get(form, "rdb_remote")).Checked = true;
                        ((TextBox)Get(form, "tbx_PortNum")).Text = "5150";
                        ((TextBox)Get(form, "tbx_timeout")).Text = "20";
                        // Saving may confirm with a box, which the default handler closes.
                        WithDialogs(() => Click(form, "tsbSave_Click"));
                        // The settings singleton is reached by reflection because the Settings
                        // class is internal.
                        object settings = Part.GetType("ArchivingIntegrationDll.Properties.Settings", true)
                            .GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null);
                        // Reads a setting by property name; the asserts compare boxed values, so
                        // the typed text "5150" must come back as the integer 5150.
                        Func<string, object> saved = name => settings.GetType().GetProperty(name).GetValue(settings);
                        Assert.Equal(true, saved("IsRemote"));
                        Assert.Equal(5150, saved("PortNumber"));
                        Assert.Equal(20, saved("TimeOut"));
                        form.Close();
                    }
                });
            }
            finally
            {
                // Runs even when an assert fails, so the role never leaks into other tests.
                role.SetValue(null, oldRole);
            }
        }

        [Fact]
        public void PrintingSettingsSaveThePrinterAndItsOptions()
        {
            // with no printer the form's Load fails on the empty list; .ci/run adds this one
            Assert.Contains("Office", System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>());
            // Cleared first, so the final assert shows that pressing OK set it.
            FieldInfo selected = T("Util").GetField("isPrinterSelected");
            selected.SetValue(null, false);
            // Written by the body when ShowDialog returns and read after WithDialogs ends.
            DialogResult result = DialogResult.None;
            // Null marks that the dialog has not been handled yet; the callback fills it on its
            // first pass.
            string[] printers = null;
            // as the document preview opens it: with the document's page count, as a dialog
            using (Form dialog = (Form)Activator.CreateInstance(T("PrintingSettings"), 3))
                WithDialogs(() => result = dialog.ShowDialog(), form =>
                {
                    // Later ticks, and any other modal form such as an error box, are only closed,
                    // so the settings are chosen exactly once.
                    if (printers != null || form != dialog) { form.Close(); return; }
                    // Reads one of the form's drop-down lists by field name.
                    Func<string, Telerik.WinControls.UI.RadDropDownList> list = name => (Telerik.WinControls.UI.RadDropDownList)Get(form, name);
                    printers = list("rddl_PrinterName").Items.Select(i => i.Text).ToArray();
                    // Without the printer the dialog is closed unchanged, and the Contains assert
                    // below then fails with the list that was shown.
                    if (!printers.Contains("Office")) { form.Close(); return; }
                    list("rddl_PrinterName").SelectedIndex = Array.IndexOf(printers, "Office"); // resets the options below
                    ((NumericUpDown)Get(form, "nup_NumberofCopies")).Value = 2;
                    // As the asserts below show, each option is saved as its index plus one:
                    // colour 1 gives 2, orientation 1 gives 2, duplex 2 gives 3.
                    list("rddl_PrinterColor").SelectedIndex = 1;
                    list("rddl_PrinterOrientation").SelectedIndex = 1;
                    list("rddl_Duplex").SelectedIndex = 2;
                    // OK closes the dialog with DialogResult.OK and returns control to ShowDialog.
                    Click(form, "btn_ok_Click");
                });
            // The empty fallback turns a dialog that never reached the callback into a failed
            // Contains instead of a null argument error.
            Assert.Contains("Office", printers ?? new string[0]);
            Assert.Equal(DialogResult.OK, result);
            // As in the scanner test, the saved values are read from the settings singleton.
            object settings = Part.GetType("ArchivingIntegrationDll.Properties.Settings", true)
                .GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null);
            Func<string, object> saved = name => settings.GetType().GetProperty(name).GetValue(settings);
            Assert.Equal("Office", saved("PrinterName"));
            Assert.Equal(2, saved("PrinterNumberOfCopies"));
            Assert.Equal(1, saved("PrinterDPI"));
            Assert.Equal(2, saved("PrinterColor"));
            Assert.Equal(2, saved("PrinterOrientation"));
            Assert.Equal(3, saved("PrinterDuplex"));
            Assert.True((bool)selected.GetValue(null));
        }

        [Fact]
        public void FeederDialogRefusesAnInvalidPageCount()
        {
            // Used without being shown; ValidateNumber and GetNumberValue read only the text box.
            using (Form dialog = (Form)Activator.CreateInstance(T("FeederScanDialog")))
            {
                TextBox count = (TextBox)Get(dialog, "tbx_pagesCount");
                // Text, zero and a negative count must all be refused, not only input that fails
                // to parse.
                foreach (string bad in new[] { "abc", "0", "-2" })
                {
                    count.Text = bad;
                    // Starts true, so the assert passes only if ValidateNumber really returned
                    // false.
                    bool ok = true;
                    // Each refusal shows a box, which the timer closes so the call returns.
                    WithDialogs(() => ok = (bool)Call(dialog, "ValidateNumber"));
                    Assert.False(ok);
                }
                count.Text = "3";
                // Called outside WithDialogs, so a box here would block the test; a valid count
                // must pass without any dialog.
                Assert.True((bool)Call(dialog, "ValidateNumber"));
                // The parsed count comes back as an int.
                Assert.Equal(3, Call(dialog, "GetNumberValue"));
            }
        }

        [Fact]
        public void ArchiveMessageBoxShowsTitleTextButtonsAndAnswers()
        {
            string title = null, text = null, yes = null;
            DialogResult answer = DialogResult.None;
            // The first box is read through its controls, then answered with its yes button, whose
            // label is the third argument.
            WithDialogs(() => answer = ArchiveMessageBox.Show("Title", "Save the document?", "Save", "Keep"), box =>
            {
                title = ((Control)Get(box, "btn_msgTitle")).Text;
                text = ((Control)Get(box, "btn_msgText")).Text;
                Button ok = (Button)Get(box, "btn_yes");
                yes = ok.Text;
                ok.PerformClick();
            });
            Assert.Equal(DialogResult.Yes, answer);
            Assert.Equal("Title", title);
            Assert.Equal("Save the document?", text);
            Assert.Equal("Save", yes);
            // a box closed without its buttons answers No, not the Yes of the box before
            WithDialogs(() => answer = ArchiveMessageBox.Show("Title", "Save the document?", "Save", "Keep"));
            Assert.Equal(DialogResult.No, answer);
            // Pressing the second button must also give No.
            WithDialogs(() => answer = ArchiveMessageBox.Show("Title", "Save the document?", "Save", "Keep"),
                box => ((Button)Get(box, "btn_No")).PerformClick());
            Assert.Equal(DialogResult.No, answer);
        }

        [Fact]
        public void AlertFormShowsTheDocumentBuildingProgress()
        {
            // The argument 3 is passed to the form's constructor, as the tests of the scanning
            // path do.
            using (Form alert = (Form)Activator.CreateInstance(T("Scanning.AlertForm"), 3))
            {
                alert.Show();
                // Set through reflection because the form type is internal.
                alert.GetType().GetProperty("ProgressValue").SetValue(alert, 40);
                alert.GetType().GetProperty("Message").SetValue(alert, "page 2");
                // The window title is fixed by the form, whatever the message.
                Assert.Equal("انشاء الوثيقة", alert.Text);
                // The progress value and message are expected to go straight into the bar and the
                // label.
                Assert.Equal(40, ((ProgressBar)Get(alert, "progressBar1")).Value);
                Assert.Equal("page 2", ((Label)Get(alert, "lbl_value")).Text);
                alert.Close();
            }
        }

        [Fact]
        public void StoredFileIsEncryptedCompressedAndComesBackTheSame()
        {
            InTempFolder(dir =>
            {
                // A 50,000-byte pattern (i * 7 mod 251) that is not all one value, so both the
                // encryption change and the round trip can be checked.
                byte[] original = Enumerable.Range(0, 50000).Select(i => (byte)(i * 7 % 251)).ToArray();
                File.WriteAllBytes("doc.pdf", original);
                // Only the first 64 bytes are compared; if they differ, the file was not copied
                // through unchanged.
                new EncryptionDycription().Encryption("doc.pdf", "doc.enc");
                Assert.NotEqual(original.Take(64), File.ReadAllBytes("doc.enc").Take(64));
                // The same name is used for input and output; the compressed file's path is
                // returned and fed to Extract.
                string compressed = new CompressionDecompression().CompressFile("doc.enc", "doc.enc");
                new CompressionDecompression().Extract(compressed, "back.enc");
                new EncryptionDycription().Dycription("back.enc", "back.pdf");
                // The full round trip of encrypt, compress, extract and decrypt must give back
                // every byte.
                Assert.Equal(original, File.ReadAllBytes("back.pdf"));
            });
        }

        /// <summary>
        /// Loads a PDF with the PDF library and returns its page count, the measure the PDF tests
        /// check.
        /// </summary>
        private static int Pages(string pdf)
        {
            PDFLibrary lib = new PDFLibrary("");
            lib.LoadFromFile(pdf, "");
            return lib.PageCount();
        }

        [Fact]
        public void UtilBuildsAppendsDeletesAndRotatesPdfPages()
        {
            InTempFolder(dir =>
            {
                // Two blank 60x80 JPEG pages form the scan folder that CreatePDF and Append_page
                // read.
                Directory.CreateDirectory("scan");
                for (int i = 0; i < 2; i++)
                    using (Bitmap page = new Bitmap(60, 80))
                        page.Save(Path.Combine("scan", i + ".jpg"), ImageFormat.Jpeg);
                Type util = T("Util");
                // The static user id names the output files: 7.pdf and Final7.pdf.
                util.GetField("UserId").SetValue(null, 7);
                Call(util, "CreatePDF", "scan", "out");
                // One PDF page for each of the two scanned images.
                Assert.Equal(2, Pages(Path.Combine("out", "7.pdf")));
                // Adds the one-page EmptyPDF, so the final file holds 2 + 1 = 3 pages.
                Call(util, "Append_File", Path.Combine("out", "7.pdf"), "EmptyPDF.pdf", "final");
                Assert.Equal(3, Pages(Path.Combine("final", "Final7.pdf")));
                // Copied out because every later call rewrites final/Final7.pdf, and they work on
                // this three-page copy.
                File.Copy(Path.Combine("final", "Final7.pdf"), "three.pdf");
                Call(util, "Append_page", "three.pdf", "scan", "final", 1);
                // The two scanned images are added to the three-page copy: 3 + 2 = 5.
                Assert.Equal(5, Pages(Path.Combine("final", "Final7.pdf")));
                Call(util, "Delete_page", "three.pdf", "", "final", 3);
                // Deleting from the three-page copy leaves two pages.
                Assert.Equal(2, Pages(Path.Combine("final", "Final7.pdf")));
                // rotation turns the viewer's current page a quarter, saved with the document
                using (var viewer = new AxDPVActiveXLib.AxDPVActiveX())
                {
                    viewer.OpenFile(Path.Combine("out", "7.pdf"));
                    // Each call turns the page a quarter turn, so two calls give 90 + 90 = 180.
                    Util.RotatePage(viewer);
                    Util.RotatePage(viewer);
                    Assert.Equal(180, viewer.DQPLPageRotation());
                    viewer.DQPLSaveToFile("turned.pdf");
                }
                // Reopened with the PDF library to show the rotation was saved with the document,
                // not kept only in the viewer.
                PDFLibrary turned = new PDFLibrary("");
                turned.LoadFromFile("turned.pdf", "");
                turned.SelectPage(1);
                Assert.Equal(180, turned.PageRotation());
            });
        }

        [Fact]
        public void ImportDocOpensLaidOutAsArchiveDocumentBuildsIt()
        {
            InTempFolder(dir =>
            {
                Type type = Part.GetType("ArchivingIntegrationDll.ImportAndExport.ImportDoc", true);
                // The arguments are the ones the chains pass for an ADD in Normal mode.
                using (Form form = (Form)Activator.CreateInstance(type, 1, 0, "M1", "", 5, "", "ADD", "Normal", false, false, false))
                {
                    // Shown and pumped once so Load lays out the dock and the document panel.
                    form.Show();
                    Application.DoEvents();
                    ((Timer)Get(form, "tttt")).Stop(); // its Load timer would reach the database
                    Control dock = (Control)Get(form, "radDock1");
                    Assert.True(dock.Width > 400 && dock.Height > 300);
                    // The document information panel must be visible after Load.
                    Assert.True(((Control)Get(form, "gbx_docInfo")).Visible);
                    // on a 1024x768 screen, each field's label beside its value, no designer's placeholder text
                    Assert.True(form.Height <= 768);
                    // Each label must share its field's top edge, which is what "beside" means
                    // here.
                    foreach (string[] pair in new[] { new[] { "lbl_FolderName", "txt_folderName" }, new[] { "lbl_className", "tbx_className" }, new[] { "label1", "txt_docName" } })
                        Assert.Equal(((Control)Get(form, pair[1])).Top, ((Control)Get(form, pair[0])).Top);
                    // Declared first as null so the lambda can call itself on child controls.
                    Func<Control, bool> placeholder = null;
                    // True for any control in the tree whose text is "label" or "tool Window"
                    // followed by digits, or exactly "status": "label12" matches, "Label" does
                    // not.
                    placeholder = c => System.Text.RegularExpressions.Regex.IsMatch(c.Text, @"^(label|tool Window)\d+$|^status$") || c.Controls.Cast<Control>().Any(placeholder);
                    Assert.False(placeholder(form));
                    // Hidden before disposal, since its Load timer was stopped and nothing else
                    // would close it.
                    form.Hide();
                }
            });
        }

        [Fact]
        public void AnnotationsAndAttachmentsOpenAndEmailMeetsTheDatabaseOnLoad()
        {
            InTempFolder(dir =>
            {
                // Annnotations looks up the signed-in user's name in the archive database as it is made
                Exception made = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(T("Annnotations"), new Hashtable()));
                Assert.IsType<InvalidOperationException>(made.InnerException);
                using (EmailAttachments attachments = new EmailAttachments())
                {
                    // Shown and pumped so Load runs and the form reaches its working size.
                    attachments.Show();
                    Application.DoEvents();
                    Assert.True(attachments.ClientSize.Width > 200);
                    attachments.Close();
                }
                using (SendEmail email = new SendEmail(new DataTable(), 1))
                {
                    // its Load reads the user's e-mail accounts from the archive database
                    Exception load = Assert.Throws<TargetInvocationException>(() => Click(email, "SendEmail_Load"));
                    Assert.IsType<InvalidOperationException>(load.InnerException);
                }
                // PreviewDoc reads the user's tool rights in its constructor
                Exception ex = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(T("PreviewDoc"), 1, 1));
                Assert.IsType<InvalidOperationException>(ex.InnerException);
            });
        }

        [Fact]
        public void PortalConditionGoesToTheServerWithTheProcedureCall()
        {
            // the condition OpneArchivePortal looks its session's file up with: SQL, for the server
            const string condition = "FileID = (select top(1) Files.fileID from Files)";
            InTempFolder(dir =>
            {
                // Answers only StoredProcedure0, with one row FileID 42; every other procedure
                // gets no rows.
                using (ArchiveSqlServer server = new ArchiveSqlServer((proc, first) => proc == "StoredProcedure0" ? new[] { new[] { "FileID" }, new[] { "42" } } : null))
                {
                    // The connection string is the local server's address plus a database and
                    // sign-in the server does not check.
                    DataTable dt = BusinessLayer.Files.GetData(new ELNONO_DB_Classes.ELNONO_Connection(server.Server + "DataBase=Archive;User ID=sa;Password=none;"),
                        BusinessLayer.Files.StoreProcedures.StoredProcedure0, condition, true, null, 1);
                    // The condition must reach the server as the first parameter's value, exactly
                    // as written, not joined into the procedure's name or text.
                    Assert.Equal(new[] { "StoredProcedure0", condition }, server.Calls.Last().Take(2));
                    // The server sends untyped columns as nvarchar, so the value comes back as the
                    // string "42".
                    Assert.Equal("42", dt.Rows[0]["FileID"]);
                }
            });
        }

        [Fact]
        public void AttachmentRowGoesWithItsContentsAsVarBinary()
        {
            // No rows for any call, so each statement is answered with the value 1.
            using (ArchiveSqlServer server = new ArchiveSqlServer((proc, first) => null))
            {
                // as ImportDoc saves an attachment: no audio/video copy (Avdversion null)
                BusinessLayer.FilesAttachments attach = new BusinessLayer.FilesAttachments(
                    new ELNONO_DB_Classes.ELNONO_Connection(server.Server + "DataBase=Archive;User ID=sa;Password=none;"), false, 7)
                { Fileid = 42, Attachname = "contract", Entrydate = DateTime.Now, Modifydate = DateTime.Now, Pdfversion = new byte[] { 1, 2, 3 } };
                // Saving succeeds on the single value 1 the server returns, which also becomes the
                // row's Id.
                Assert.True(attach.Save());
                Assert.Equal(1, attach.Id);
                // Single passes only if the save sent one statement; parameter lookups are
                // answered without being recorded. Item 2 is the statement's parameter
                // declaration, after the procedure name and the statement text.
                string declared = server.Calls.Single()[2];
                // Avdversion is never set, yet it must still be declared as varbinary(max).
                Assert.Contains("@Avdversion varbinary(max)", declared);
                Assert.Contains("@Pdfversion varbinary(max)", declared);
            }
        }

        [Fact]
        public void SharedFolderAttachmentOpensFromTheStorageRootSetting()
        {
            // InArchive gives the shared-folder storage root share/ through its settings rows.
            InArchive(server =>
            {
                // the attachment as shared-folder storage keeps it: encrypted, <root>/SmartStorage/Attachments/42.pdf
                Directory.CreateDirectory(Path.Combine("share", "SmartStorage", "Attachments"));
                // Stored encrypted, as the storage keeps attachments, so the preview must decrypt
                // it before the viewer can load it.
                new EncryptionDycription().Encryption("EmptyPDF.pdf", Path.Combine("share", "SmartStorage", "Attachments", "42.pdf"));
                // InArchive puts the old storage method back afterwards.
                Util.StorageMethod = "File System-Shared Folder";
                // as ImportDoc views an attachment (preview_mode.ViewFile)
                using (Form preview = (Form)Activator.CreateInstance(T("PreviewDoc"), 42, 4))
                {
                    // The one-page EmptyPDF must have reached the viewer.
                    Assert.Equal(1, ((AxDPVActiveXLib.AxDPVActiveX)Get(preview, "debenuPDFViewer")).DQPLPageCount());
                    Assert.EndsWith("42.pdf", (string)Get(preview, "PDFPath"));
                }
            });
        }

        /// <summary>
        /// The archive database as the chains below read it (procedure, or procedure#first value, or a
        /// statement's beginning; columns; values): user 7 (Third-Party) with task 3, file 42 (a PDF of
        /// class 3 in folder 2) kept in shared-folder storage under share/, one class field that the
        /// task fills from its data source, attachment 42 (a PDF).
        /// </summary>
        private static readonly string[][] Archive =
        {
            new[] { "StoredProcedure2", "UserID", "7" },
            new[] { "StoredProcedure21", "UserRole", "Third-Party" },
            new[] { "StoredProcedure4", "ID", "3" },
            new[] { "StoredProcedure18", "FileID", "42" },
            new[] { "StoredProcedure35", "FileID", "42" },
            new[] { "GetSettingByID", "Value", "File System-Shared Folder" },
            new[] { "AllAppSettings", "Value", "{service}" },
            new[] { "_SP_ArchivingSetting_GetSetting#4", "Value", "share" },
            new[] { "GetPageByID#4", "Value", "share" },
            new[] { "getSP_Setting#4", "Value", "share" },
            new[] { "_SP_Document_Get_DocByID", "FileName;FileExt;ParentFolderID;ClassID;Description;EntryUserID;EntryDate;DocType", "contract;1;2;3;;7;2026-01-01 10:00;PDF" },
            new[] { "_SP_Extintions_Get_ExtByID", "Extention", ".pdf" },
            new[] { "GetAttachmentsInfobyiD", "DocType;AttachExt;AttachName", "PDF;1;contract" },
            new[] { "GetExtentionsInfobyID", "Extention", ".pdf" },
            new[] { "GetAppsettingsInfo#4", "Value", "share" },
            new[] { "Filter_By_ID", "FileName;FileExt;ParentFolderID;ClassID;FileVersionNo;CurrentPath;OriginalPath;Size;DocType", "contract;1;2;3;1;;;12;PDF" },
            new[] { "sp_executesql#SELECT * FROM [Files]", "Fileid;Entrydate;Deletiondate;Documentstatusdate;Exporteddate;Fileversiondate;Modifydate", "42;2026-01-01;2026-01-01;2026-01-01;2026-01-01;2026-01-01;2026-01-01" },
            new[] { "sp_executesql#SELECT COUNT(*) FROM [PendingFiles]", "", "0" },
            new[] { "GetTimeFromServer", "Now", "2026-01-01 10:00" },
            new[] { "GetFileVersionTime", "Now", "2026-01-01 10:00" },
            new[] { "getServerDateTime", "Now", "2026-01-01 10:00" },
            new[] { "TimeAndDate", "Now", "2026-01-01 10:00" },
            new[] { "Integration_SelectByID", "FolderID;ClassID;DataSourceID;ValuesSourceName;MasterKey", "2;3;4;Contracts;ContractNo" },
            new[] { "Select#4", "ServerAddress;ConnectionType;OwnerName", "DSN=crm;ODBC;dbo" },
            new[] { "Integration_SelectByParentID", "ClassFieldID;DataSourceFieldValue", "11;Customer" },
            new[] { "GetClassFieldsByClassId", "FieldID;FieldName;ValueType;FieldType;Required;FieldMaxSize;FieldStatus;HighligtedFlag;DeafultLang;DefaultClassName", "11;Customer;Text;Text;False;50;True;False;;True" },
            new[] { "getSP_foldersPermissions", "FolderID", "2" },
            new[] { "getSP_CompareExtention", "ID", "1" },
        };

        /// <summary>
        /// Runs the body in a folder of its own against the archive's SQL Server (the rows above) and
        /// integration service, with README's TEMP, file 42's storage in share/ and the storage method
        /// put back afterwards.
        /// </summary>
        private static void InArchive(Action<ArchiveSqlServer> body)
        {
            // Both are process-wide, so they are saved and put back in the finally block below.
            string oldStorage = Util.StorageMethod, oldTemp = Environment.GetEnvironmentVariable("TEMP");
            InTempFolder(dir =>
            {
                // The server answers from Archive: a row matches when its first item is the
                // procedure itself, or the procedure, "#" and the start of the first parameter's
                // value. "Select#4" answers Select with first value 4 and also 42, and
                // "sp_executesql#SELECT * FROM [Files]" answers any statement that begins with
                // that text. Columns and values are split on ';' into one data row, "{service}"
                // becomes this service's address, and no match means no rows.
                using (ArchiveService service = new ArchiveService())
                using (ArchiveSqlServer server = new ArchiveSqlServer((proc, first) => Archive
                    .Where(r => r[0] == proc || r[0].StartsWith(proc + "#") && (proc + "#" + first).StartsWith(r[0]))
                    .Select(r => new[] { r[1].Split(';'), r[2].Replace("{service}", service.Url).Split(';') }).FirstOrDefault()))
                {
                    // The two files Login reads from the current folder: the server address and
                    // database, then the sign-in encrypted with Util.Encrypt.
                    Directory.CreateDirectory("Connection");
                    File.WriteAllText(Path.Combine("Connection", "ConnectionString1.txt"), server.Server + "DataBase=Archive;");
                    File.WriteAllText(Path.Combine("Connection", "ConnectionString2.txt"), Util.Encrypt("UID=sa;Password=none;", true));
                    // The folders shared-folder storage writes versions and documents into, under
                    // the root share/.
                    Directory.CreateDirectory(Path.Combine("share", "SmartStorage", "Versions"));
                    Directory.CreateDirectory(Path.Combine("share", "SmartStorage", "Docs"));
                    // File 42 as the storage keeps it: encrypted, named by its id.
                    new EncryptionDycription().Encryption("EmptyPDF.pdf", Path.Combine("share", "SmartStorage", "Docs", "42.pdf"));
                    // TEMP points at the test folder, so anything the code writes there is deleted
                    // with it.
                    Environment.SetEnvironmentVariable("TEMP", dir);
                    try
                    {
                        body(server);
                    }
                    finally
                    {
                        // Restored even when the body fails, because both are read by later tests.
                        Util.StorageMethod = oldStorage;
                        Environment.SetEnvironmentVariable("TEMP", oldTemp);
                    }
                }
            });
        }

        /// <summary>
        /// Runs a chain as the Host does (Login, then the call) in the archive above; each modal form
        /// goes to onForm (by default it is closed).
        /// </summary>
        private static void ArchiveChain(Func<ArchivingIntegration, ArchivingIntegration.FileSave> chain,
            Action<ArchivingIntegration.FileSave, ArchiveSqlServer> check, Action<Form, ArchiveSqlServer> onForm = null)
        {
            InArchive(server =>
            {
                // Written inside the dialog loop and read by check once the dialogs are done.
                ArchivingIntegration.FileSave saved = null;
                WithDialogs(() =>
                {
                    // Login and the call run inside WithDialogs because either may open modal
                    // forms that would block.
                    ArchivingIntegration archive = new ArchivingIntegration();
                    Assert.True(archive.Login("user", "secret"));
                    saved = chain(archive);
                }, onForm == null ? (Action<Form>)null : f => onForm(f, server));
                // Runs after the timer has stopped but still inside InArchive, so the folder,
                // files and recorded calls are still there.
                check(saved, server);
            });
        }

        /// <summary>Where the server ran the statement that begins so: its index in the calls, -1 if it did not.</summary>
        private static int Statement(ArchiveSqlServer server, string beginning)
        {
            // c[1] is the statement's text, which the server records after the name sp_executesql.
            return server.Calls.FindIndex(c => c[0] == "sp_executesql" && c[1].StartsWith(beginning));
        }

        /// <summary>
        /// Stands in for the archive's integration web service (SOAP, WSAccessores' calls): every call
        /// is answered as done (Success true), with the value Acme where a value is asked for.
        /// </summary>
        private sealed class ArchiveService : ToolServers.HttpServer, IDisposable
        {
            /// <summary>
            /// Starts listening as soon as it is made, so Url can be handed out straight away.
            /// </summary>
            public ArchiveService() : base(0, ".") { Start(); }

            public string Url { get { return BaseUrl + "/Service1.svc"; } }

            protected override ToolServers.Reply Handle(HttpListenerRequest request, string body)
            {
                // The operation is the last segment of the quoted SOAPAction header:
                // "\"ns/IService/GetValue\"" gives GetValue.
                string operation = request.Headers["SOAPAction"].Trim('"').Split('/').Last();
                // The reply wraps Success true and Value Acme in the operation's own Response and
                // Result elements, so any call made through the service client reads as done.
                return new ToolServers.Reply("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + operation
                    + "Response xmlns=\"http://tempuri.org/\"><" + operation + "Result xmlns:a=\"http://schemas.datacontract.org/2004/07/ArchiveWcfService\">"
                    + "<a:Success>true</a:Success><a:Value>Acme</a:Value></" + operation + "Result></" + operation + "Response></s:Body></s:Envelope>",
                    "text/xml; charset=utf-8");
            }

            /// <summary>
            /// Stops the listener when InArchive disposes the service.
            /// </summary>
            public void Dispose() { Stop(); }
        }

        [Fact]
        public void PagesAppendedSilentlyMakeANewVersionOfTheArchivedFile()
        {
            // Appends EmptyPDF's page to archived file 42 with no dialogs.
            ArchiveChain(archive => archive.AppendPagesSilentMoodLast(42, Path.GetFullPath("EmptyPDF.pdf"), 5), (saved, server) =>
            {
                Assert.True(saved.Success);
                Assert.Equal(42, saved.FileID);
                // The old version must be recorded in the history table.
                Assert.True(Statement(server, "INSERT INTO [HistoryFiles]") >= 0);
                // the old version kept as version 1, the file now its page and the appended one
                Assert.True(File.Exists(Path.Combine("share", "SmartStorage", "Versions", "1.pdf")));
                // The stored file is still encrypted, so it is decrypted before counting: its one
                // page plus the appended one gives 2.
                new EncryptionDycription().Dycription(Path.Combine("share", "SmartStorage", "Docs", "42.pdf"), "now.pdf");
                Assert.Equal(2, Pages("now.pdf"));
            });
        }

        [Fact]
        public void SilentAddCommitsTheFileWithItsFieldValueFromTheDataSource()
        {
            // A silent ADD of EmptyPDF into class 3 of folder 2, which runs the integration lookup
            // of the class field from its data source.
            ArchiveChain(archive => archive.ArchiveDocument(3, 0, "M-100", "S-1", 5, Path.GetFullPath("EmptyPDF.pdf"), "ADD", "Silent"), (saved, server) =>
            {
                Assert.True(saved.Success);
                // The new file's id is the value 1 the server gives any statement it has no rows
                // for.
                Assert.Equal(1, saved.FileID);
                int file = Statement(server, "INSERT INTO [Files]"), value = Statement(server, "INSERT INTO [DocumentFieldsValues]");
                // The file row must come before its field value, and the commit after both, so
                // they go through one transaction.
                Assert.True(file >= 0 && value > file && server.Calls.FindIndex(c => c[0] == "commit") > value);
                // Acme, the value the service returns, must appear among some statement's values.
                Assert.Contains(server.Calls, c => c[0] == "sp_executesql" && c.Contains("Acme"));
                // The new document is stored under its new id 1.
                Assert.True(File.Exists(Path.Combine("share", "SmartStorage", "Docs", "1.pdf")));
            });
        }

        [Fact]
        public void ViewShowsTheArchivedDocumentAndLogsIt()
        {
            // Set by the form handler during the dialogs and checked once they are done.
            int pages = 0, ticks = 0;
            ArchiveChain(archive => archive.ArchiveDocument(3, 42, "", "", 5, "", "View", ""), (saved, server) =>
            {
                Assert.Equal(1, pages);
                Assert.True(Statement(server, "INSERT INTO [LogFile]") >= 0);
            }, (form, server) =>
            {
                // the document form, once its Load timer has shown the document and logged the view
                if (form.GetType().Name != "ImportDoc" || ++ticks > 50
                    || (pages = ((AxDPVActiveXLib.AxDPVActiveX)Get(form, "debenuPDFViewer")).DQPLPageCount()) > 0 && Statement(server, "INSERT INTO [LogFile]") >= 0)
                    form.Close();
            });
        }
    }
}
