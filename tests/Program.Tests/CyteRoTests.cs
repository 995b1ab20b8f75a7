/*
 * Drives the CyteRo tool library's public classes the way the host does, either directly or
 * through Host.Program.Call with a type name, a method name and string arguments, and checks what
 * each job returns or leaves on disk. Each test works in its own temporary folder, which the
 * constructor creates and Dispose deletes with everything in it. Jobs that may open windows or
 * message boxes run inside ClosingForms, whose timer closes those windows so the job can return.
 * Jobs that start other programs are checked by polling for the files those programs make, through
 * WaitFor.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CyteRo;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The tool DLL (003 CyteRo) as the host uses it: each job through its public class, on files
    /// made in a folder of the test's own.
    /// </summary>
    public class CyteRoTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the Guid gives every test a folder of its
        /// own and no test sees another's files; the "N" format leaves the hyphens out of the name.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "cytero-" + Guid.NewGuid().ToString("N"));

        public CyteRoTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The true argument deletes the folder together with every file and subfolder a test
            // wrote into it.
            Directory.Delete(folder, true);
        }

        private string PathOf(string name)
        {
            return Path.Combine(folder, name);
        }

        /// <summary>
        /// Runs the job while a timer closes every form it opens (message boxes too); seen, if
        /// given, looks at each form before it is closed.
        /// </summary>
        private static T ClosingForms<T>(Func<T> job, Action<Form> seen = null)
        {
            // A Windows Forms timer ticks on the thread that created it, and only while a message
            // loop runs there. It therefore fires while the job waits in a modal form or message
            // box, and not before.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The forms are copied to a list before any of them closes, because closing
                // changes Application.OpenForms. Reversing the list closes the most recently
                // opened form first, so a box goes before the form that opened it.
                foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                {
                    seen?.Invoke(form);
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                return job();
            }
            finally
            {
                // Disposing stops the timer, so it does not keep ticking and closing forms after
                // the job has returned.
                timer.Dispose();
            }
        }

        private static bool WaitFor(string file)
        {
            // Polls at most 50 times with 100 ms pauses, about five seconds in all, because the
            // started program runs on its own and may not have written its file by the time the
            // call returns.
            for (int i = 0; i < 50 && !File.Exists(file); i++)
                Thread.Sleep(100);
            return File.Exists(file);
        }

        private string Picture(string name, KnownColor color = KnownColor.SkyBlue)
        {
            string file = PathOf(name);
            using (Bitmap bmp = new Bitmap(200, 100))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.FromKnownColor(color));
                // A name ending in .png is saved as PNG and any other name as JPEG, so "a.jpg"
                // gives a JPEG and "a.png" a PNG of the same 200 by 100 picture.
                bmp.Save(file, name.EndsWith(".png") ? System.Drawing.Imaging.ImageFormat.Png : System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return file;
        }

        [Fact]
        public void PasswordHashAndSalt()
        {
            // Host.Program.Call finds the class by its name and calls the method with the string
            // array as its arguments. The result comes back as object and is cast to the struct
            // that the method returns.
            ParamStruct hash = (ParamStruct)Host.Program.Call("CyteRo.PelvalixTools", "GetHashSHA256", new[] { "abc" });
            Assert.True(hash.success);
            // SHA-256 of the UTF-16 bytes of "abc".
            Assert.Equal("13e228567e8249fce53337f25d7970de3bd68ab2653424c7b8f9fd05e33caedf", hash.valueStr);

            ParamStruct salt = new PelvalixTools().GetNewSalut();
            // The salt is Base64 text. Decoded, it must be 32 bytes with no zero byte, and a
            // second call must give a different value.
            byte[] bytes = Convert.FromBase64String(salt.valueStr);
            Assert.Equal(32, bytes.Length);
            Assert.DoesNotContain((byte)0, bytes);
            Assert.NotEqual(salt.valueStr, new PelvalixTools().GetNewSalut().valueStr);
        }

        [Fact]
        public void UpdateAndShutdownStatusFiles()
        {
            PelvalixTools tools = new PelvalixTools();
            // Both status files live beside the running program rather than in the test folder, so
            // the finally block removes them whatever the assertions do.
            string update = Path.Combine(Application.StartupPath, "UpdateStatus.dll");
            string active = Path.Combine(Application.StartupPath, "ActiveUsers", "UpdateStatus.dll");
            string mine = PathOf("user1.txt");
            try
            {
                // The file's first line decides the answer: "UpdateInProgress" reads as 1, and any
                // other text, here "Done", reads as 0.
                File.WriteAllText(update, "UpdateInProgress\r\n");
                Assert.Equal(1, tools.IsUpdateInProgress().valueInt);
                File.WriteAllText(update, "Done\r\n");
                Assert.Equal(0, tools.IsUpdateInProgress().valueInt);

                Directory.CreateDirectory(Path.GetDirectoryName(active));
                // The shared file asks for shutdown. After the heartbeat, the user's own file
                // reports 1 until ResetMyShutdownStatusToNormal sets it back to 0, and a user file
                // that does not exist also reports 0.
                File.WriteAllLines(active, new[] { "status", "shutdown" });
                Assert.True(tools.MakeHeartbeatAsAnactiveUser(mine).success);
                Assert.Equal(1, tools.ShouldIShutdown(mine).valueInt);
                Assert.True(tools.ResetMyShutdownStatusToNormal(mine).success);
                Assert.Equal(0, tools.ShouldIShutdown(mine).valueInt);
                Assert.Equal(0, tools.ShouldIShutdown(PathOf("missing.txt")).valueInt);
            }
            finally
            {
                File.Delete(update);
                File.Delete(active);
                // The ActiveUsers folder is removed only when it is empty, so entries that were
                // there before the test stay.
                if (!Directory.EnumerateFileSystemEntries(Path.GetDirectoryName(active)).Any())
                    Directory.Delete(Path.GetDirectoryName(active));
            }
        }

        [Fact]
        public void RunAnotherProcessStartsTheProgram()
        {
            string made = PathOf("run.txt");
            // /usr/bin/touch creates the file named by its argument, so the file appearing shows
            // that the program was started with that argument.
            ParamStruct ret = new PelvalixTools().RunAnotherProcess("/usr/bin/touch", made);
            Assert.True(ret.success, ret.status);
            Assert.True(WaitFor(made));
        }

        [Fact]
        public void ExecMethodCallExePassesEveryArgument()
        {
            PelvalixTools tools = new PelvalixTools();
            ParamStructCommon p = tools.GetNewStruct();
            // String slot 0 holds the program followed by two space-separated paths. Each Update
            // call returns the struct to use next, so its result is assigned back to p.
            p = tools.UpdateValueStr(p, 0, "/usr/bin/touch " + PathOf("a.txt") + " " + PathOf("b.txt"));
            p = tools.UpdateValueInt(p, 3, 7);
            Assert.Equal(7, p.valueInt3);
            // Both files appearing shows that every argument after the program reached it, not
            // only the first one.
            tools.ExecMethod("CallExe", p);
            Assert.True(WaitFor(PathOf("a.txt")));
            Assert.True(WaitFor(PathOf("b.txt")));
        }

        [Fact]
        public void ExecMethodKillProcessEndsEveryProcessOfTheName()
        {
            // Copying sleep under a random eight-character name means only the two processes
            // started here carry that name, so a kill by name reaches nothing else.
            string name = "nap" + Guid.NewGuid().ToString("N").Substring(0, 8);
            File.Copy("/bin/sleep", PathOf(name));
            Process[] naps = { Process.Start(PathOf(name), "60"), Process.Start(PathOf(name), "60") };
            new PelvalixTools().ExecMethod("KillProcess", new ParamStructCommon { valueStr = name });
            // Each sleep was asked to run for 60 seconds, so an exit within 5 seconds can only
            // come from the kill.
            Assert.All(naps, nap => Assert.True(nap.WaitForExit(5000)));
        }

        [Fact]
        public void UserRdpAndPcName()
        {
            // With "|" as the separator, the result is the user, the RDP client and the machine
            // name. The middle part may be empty, but there must still be three parts, and the
            // last must match Environment.MachineName.
            ParamStruct ret = (ParamStruct)Host.Program.Call("CyteRo.PelvalixTools", "GetWindowsUserName_RDPClientName", new[] { "|" });
            Assert.True(ret.success);
            string[] parts = ret.valueStr.Split('|');
            Assert.Equal(3, parts.Length);
            Assert.Equal(Environment.MachineName, parts[2]);
            Assert.NotEqual("", parts[0]);
        }

        [Fact]
        public void IsNetworkPathChecksThePathsForm()
        {
            PelvalixTools tools = new PelvalixTools();
            // The UNC form \\server\share gives 1, and a drive-letter path gives 0.
            ParamStruct unc = tools.IsNetworkPath(@"\\server\share\file.txt");
            Assert.True(unc.success, unc.status);
            Assert.Equal(1, unc.valueInt);
            Assert.Equal(0, tools.IsNetworkPath(@"C:\data\file.txt").valueInt);
        }

        [Fact]
        public void ModifyCompanyNameAndAddToFavorite()
        {
            string page = PathOf("home.html");
            File.WriteAllLines(page, new[] { "<html>", "<div id=\"company\">Old name</div>", "</html>" });
            // Only the text inside the company div changes; the lines before and after it come
            // back as they were.
            Assert.True(new PelvalixTools0002().ModifyCompanyName(page, "New name").success);
            Assert.Equal(new[] { "<html>", "<div id=\"company\">New name</div>", "</html>" }, File.ReadAllLines(page));

            string fav = PathOf("fav.html");
            File.WriteAllLines(fav, new[] { "<table>", "<a href=\"=77\">old</a>", "<p>Call 77</p>", "<td>x</td>", "</table>" });
            // The link whose href is "=77" keeps its href but gets Sales as its text in place of
            // "old". The plain paragraph that also holds 77 is left alone.
            Assert.True(new PelvalixTools0002().AddToFavorite(fav, "77", "Sales").success);
            string text = File.ReadAllText(fav);
            Assert.DoesNotContain(">old<", text);
            Assert.Contains("href=\"=77\"", text);
            Assert.Contains(">Sales</a>", text);
            Assert.Contains("<p>Call 77</p>", text);
        }

        [Fact]
        public void ImgToPdfNewMergesTheImagesIntoAPdf()
        {
            // The job writes to the fixed folder c:\isco\common, which Mono's MONO_IOMAP takes as
            // c:/isco/common under the working folder.
            string oldFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            Directory.CreateDirectory(PathOf("c:/isco/common"));
            string merged = PathOf("c:/isco/common/tempPdfFile.pdf");
            string a = Picture("a.jpg"), b = Picture("b.jpg", KnownColor.Orange);
            // An empty one-page PDF sits between the two images to show that PDF sources are
            // merged too, so the three sources give three pages.
            using (PdfSharp.Pdf.PdfDocument x = new PdfSharp.Pdf.PdfDocument()) { x.AddPage(); x.Save(PathOf("x.pdf")); }
            // Sources are separated by ';' and end with one, so the list ends in an empty entry
            // that the job has to skip.
            string src = a + ";" + PathOf("x.pdf") + ";" + b + ";";
            // The merged file is then opened with the shell, which has no PDF viewer here.
            try { ClosingForms(() => new PelvalixTools0002().ImgToPdfNew(src, "", 1, false)); }
            finally { Environment.CurrentDirectory = oldFolder; }
            // Each image is on its own page: the merged file holds both JPEGs as they are.
            Func<string, string> bytes = f => System.Text.Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(f));
            // Code page 28591 maps each byte to exactly one character, so the PDF and each JPEG
            // become strings and Contains matches their raw bytes. The \b in the pattern keeps
            // "/Type /Pages" out of the page count.
            string pdf = bytes(merged);
            Assert.StartsWith("%PDF", pdf);
            Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(pdf, @"/Type\s*/Page\b").Count);
            Assert.True(pdf.Contains(bytes(a)) && pdf.Contains(bytes(b)));
        }

        [Fact]
        public void Img2PdfWritesOnePagePerImageWithATrailingSeparator()
        {
            string dest = PathOf("out.pdf");
            // Splitting on ';' with the trailing separator gives three entries, the last of them
            // empty. The call receives them as a JSON array and must still write exactly two
            // pages.
            string[] src = (Picture("a.png") + ";" + Picture("b.jpg") + ";").Split(';');
            Host.Program.Call("CyteRo.img2Pdf", "wmf2Pdf", new[] { Newtonsoft.Json.JsonConvert.SerializeObject(src), dest, "false", "false" });
            string pdf = File.ReadAllText(dest);
            Assert.StartsWith("%PDF", pdf);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(pdf, @"/Type\s*/Page\b").Count);
        }

        [Fact]
        public void ImgToPdfSpireWritesNothingWithoutItsLicenceFile()
        {
            // The job looks for its library at that fixed path. When the library is absent, the
            // job reports success yet creates no output file.
            Assert.False(File.Exists(@"c:\isco\common\spire.pdf.dll"));
            string dest = PathOf("spire.pdf");
            ParamStruct ret = new PelvalixTools0002().ImgToPdfSpire(Picture("a.png"), dest, 1, false, 0, false, 0);
            Assert.True(ret.success);
            Assert.False(File.Exists(dest));
        }

        [Fact]
        public void BarcodesAndQrCodes()
        {
            string code = PathOf("12345.jpg");
            Host.Program.Call("CyteRo.BarcodeDLLClass", "CreateBarcodeImage", new[] { code, "300", "80", "2", "16" });
            // The decoded text must equal the full output path, so the barcode encodes the path
            // string it was given.
            Assert.Equal(code, Decode(code));

            string saved = PathOf("saved.bmp");
            new MyStringHolder().SaveBarcode("ABC-123", saved, 300, 80, 2);
            Assert.Equal("ABC-123", Decode(saved));

            string qr = PathOf("qr.bmp");
            string[] values = { "Seller name", "300012345600003", "2024-03-11T10:00:00", "115.00", "15.00", "", "" };
            MyStringHolder holder = new MyStringHolder();
            holder.SetText(values[0], values[1], values[2], values[3], values[4], values[5], values[6], qr, 300, 300, 1, 192, 2048);
            // the QR code and GetText: the Base64 of tag (1..7), length, UTF-8 value for each value
            byte[] tlv = values.SelectMany((v, i) => new[] { (byte)(i + 1), (byte)System.Text.Encoding.UTF8.GetByteCount(v) }.Concat(System.Text.Encoding.UTF8.GetBytes(v))).ToArray();
            Assert.Equal(Convert.ToBase64String(tlv), Decode(qr));
            Assert.Equal(Convert.ToBase64String(tlv), holder.GetText());
        }

        private static string Decode(string file)
        {
            // ZXing's reader returns null when it finds no code, and ?. turns that into a null
            // text, so the assertion fails instead of throwing.
            using (Bitmap bmp = new Bitmap(file))
                return new ZXing.BarcodeReader().Decode(bmp)?.Text;
        }

        [Fact]
        public void PrinterNames()
        {
            // The expected value is every installed printer name joined with commas, in the order
            // the framework lists them.
            string expected = string.Join(",", System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>());
            ParamStruct names = ClosingForms(() => new PelvalixTools0003().GetPrintersNames());
            Assert.Equal(expected, names.valueStr);
            ParamStruct def = ClosingForms(() => new PelvalixTools0003().GetDefaultPrinterName());
            Assert.Equal(new System.Drawing.Printing.PrinterSettings().PrinterName, def.valueStr);
        }

        [Fact]
        public void DongleReadFailsWithNoKey()
        {
            string settings = PathOf("hasp.txt");
            // The settings file holds an empty line and then "4". With no key present, login fails
            // with the status HaspNotFound, IsLogged stays false, and the reading without login
            // fails as well.
            File.WriteAllLines(settings, new[] { "", "4" });
            HaspDLLClass dll = new HaspDLLClass();
            MyStruct login = dll.LogIn("3", settings);
            Assert.False(login.success);
            Assert.Equal("HaspNotFound", login.status);
            Assert.False(dll.IsLogged().success);
            dll.HaspReadingProcessWithoutLogin("3", settings);
            Assert.False(dll.GetHaspData().HaspReadingProcessSuccess);
        }

        [Fact]
        public void DatesConvertBetweenCalendars()
        {
            DatesClass dates = new DatesClass();
            // Arguments are in day, month, year order: 1/9/1445 in the Hijri calendar is 11 March
            // 2024.
            ParamStructH greg = dates.HijriToGreg2(1, 9, 1445);
            Assert.Equal("2024/03/11", greg.valueStr);
            // Called through the host with one JSON argument, the method gets a ParamStructH whose
            // valueStr is the Gregorian date, and it returns day 30, month 2 and year 1445 in the
            // result's fields. Called with a date and a format string, it returns the formatted
            // text instead.
            ParamStructH uq = (ParamStructH)Host.Program.Call("CyteRo.DatesClass", "GregToUmAlQura", new[] { "{\"valueStr\":\"2023/09/15\"}" });
            Assert.Equal(new[] { 30, 2, 1445 }, new[] { uq.rday, uq.rmonth, uq.ryear });
            // a text that is no date gives no date
            Assert.Equal("", dates.GregToUmAlQura(new ParamStructH { valueStr = "not a date" }).valueStr);
            // 30 Safar 1445, a day that Gregorian February lacks
            Assert.Equal("1445/02/30", Host.Program.Call("CyteRo.DatesClass", "GregToUmAlQura", new[] { "2023/09/15", "yyyy/MM/dd" }));
            // UmAlQuraToGreg2 takes day, month and year fields, and UmAlQuraToGreg takes
            // "yyyy/MM/dd" text; both lead back to the same Gregorian day.
            Assert.Equal("2023/09/15", dates.UmAlQuraToGreg2(30, 2, 1445).valueStr);
            Assert.Equal("2023/09/15", dates.UmAlQuraToGreg(new ParamStructH { valueStr = "1445/02/30" }).valueStr);
            // Compare gives -1 when the first date is the earlier one, and IsGreg gives 0 for text
            // that is not a date.
            Assert.Equal(-1, dates.Compare("2024/03/11", "2024/03/12"));
            Assert.Equal(0, dates.IsGreg("not a date"));
        }

        [Fact]
        public void DynamicEquations()
        {
            // The expression is worked out with the usual precedence, 2*(3+4) = 14, and the result
            // comes back as text. A comparison yields "True", and unbalanced input reports failure
            // rather than throwing.
            MyStruct ret = (MyStruct)Host.Program.Call("CyteRo.DynamicEquations", "GetEquationResult", new[] { "2*(3+4)" });
            Assert.True(ret.success);
            Assert.Equal("14", ret.valueStr);
            Assert.Equal("True", new DynamicEquations().GetEquationResult("1<2").valueStr);
            Assert.False(new DynamicEquations().GetEquationResult("2*(").success);
        }

        [Fact]
        public void CallDashboardStartsTheDashboard()
        {
            string title = null;
            // The ?? keeps only the title of the first form seen, which must be the dashboard
            // numbered by the third argument, 5.
            ParamStruct ret = ClosingForms(() => new PelvalixTools().CallDashboard(folder, 1, 5, "127.0.0.1", "POS", "admin", ""),
                form => title = title ?? form.Text);
            Assert.True(ret.success, ret.status);
            Assert.Equal("Dashboard 5", title);
        }

        [Fact]
        public void CallCashierStartsTheCashierWithTheStations()
        {
            PelvalixTools tools = new PelvalixTools();
            // Registers the station POS 1 before the call, so the cashier's login form has it to
            // list.
            tools.AddPosstatConfig(1, 0, "POS 1", "data", "pos", "127.0.0.1", 1, 0, "");
            string[] stations = null;
            ParamStruct ret = ClosingForms(() => tools.CallCashier("127.0.0.1", "POS", folder, 1, 0, 0, "", ""), form =>
            {
                // The login form is matched by its class name, and its station list is read before
                // the timer closes it.
                if (form.GetType().Name == "frmLoginCahier")
                    stations = ((ComboBox)form.Controls.Find("cmbPosStation", true).Single()).Items.Cast<object>().Select(o => o.ToString()).ToArray();
            });
            Assert.True(ret.success, ret.status);
            Assert.Equal(new[] { "POS 1" }, stations);
        }
    }
}
