using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using BradaVan.UpdateService;

namespace BradaVan
{
    public partial class frmUpgrade : Form
    {
        #region Properties
        /// <summary>
        /// Update service proxy, created in Load and used again in btnUpgrade_Click. It is created
        /// before Load's try block, so it exists even when the first service call fails.
        /// </summary>
        private Service1 _updateService;
        private string _haspCode;
        private string _userName;
        /// <summary>
        /// Sent with every service call. ValidationUpgrade blocks the upgrade for any value other
        /// than 0.
        /// </summary>
        private int _userID;
        private string _productName;
        /// <summary>
        /// Release given by the caller. btnUpgrade_Click parses it as a whole number, but
        /// CheckApplicationVersionAndHaspVersion and ValidationUpgrade use only its first
        /// character. For example, "12" counts as 12 in the click handler but as 1 in those
        /// helpers.
        /// </summary>
        private string _release;
        /// <summary>
        /// Stays "1" until Load gets a reply from the service; after that it holds the same text as
        /// txtLastVersion.
        /// </summary>
        private string _lastVersionInServer = "1";
        #endregion Properties
        public frmUpgrade(
            string haspCode,
            string userName,
            int userID,
            string productName,
            string release)
        {
            InitializeComponent();
            _haspCode = haspCode;
            _userName = userName;
            _userID = userID;
            _productName = productName;
            _release = release;
        }
        #region Events
        private void frmUpgrade_Load(object sender, EventArgs e)
        {
            txtCurrentVersion.Text = (Application.ProductVersion + "").ToCharArray()[0].ToString();
            _updateService = new Service1();
            try
            {
                // The service's maximum version for this user is turned into text and cut to its
                // first character. For example, 3 becomes "3". If the call fails, the exception
                // text is shown, the box stays empty and _lastVersionInServer keeps "1".
                txtLastVersion.Text = _updateService.GetMaxVersionToPelvalixLite(_userID).ToString().ToCharArray()[0].ToString();
                _lastVersionInServer = txtLastVersion.Text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            // The release from the constructor. Unlike the version boxes, it is parsed in full,
            // not cut to one character.
            string theVLK = _release;
            int myVersion = 0;
            int versionFromVLK = 0;
            string path = "";
            try
            {
                myVersion = 0;
                versionFromVLK = 0;

                // TryParse leaves 0 when parsing fails, so a non-numeric value counts as version
                // 0. For example, current "2" and release "3" give 2 < 3, which takes the upgrade
                // branch below.
                int.TryParse(txtCurrentVersion.Text, out myVersion);//1
                int.TryParse(theVLK, out versionFromVLK);//2

                // The path is fetched before the versions are compared, so a service failure goes
                // to the catch block even when no upgrade is due. A null reply fails at Contains
                // and is also caught there.
                path = _updateService.GetVersionPath(_userID, _release);
                // The reply can be "path|extra". Only the text before the first bar is kept: "a|b"
                // keeps "a", and a reply without a bar is used as it is.
                if (path != "" && path.Contains("|"))
                {
                    string clonePath = path.Split('|')[1];
                    path = path.Split('|')[0];
                }

                if (myVersion < versionFromVLK)
                {
                    if (!UpdateSLSettingsSetUpgradeEqualTrue())
                    {
                        MessageBox.Show("165\tIS Upgraded\t=\tfalse ");
                    }
                    WriteNewPathToLastVersionfile(path);
                    string newStr = "تمت ترقية نسختك الى الاصدار";
                    newStr += " ( " + versionFromVLK + " ) ";
                    newStr += "الرجاء اعادة تشغيل الشامل";
                    MessageBox.Show(newStr, "Pelvalix", MessageBoxButtons.OKCancel, BradaVan.Information);
                }
                else
                { 
                    // If the current version is above the release, nothing is shown. When the two
                    // are equal, the message changes if the server's latest version differs from
                    // the current one, meaning the licence stops short of the newest release.
                    if (myVersion == versionFromVLK)
                    { 
                        string Message = "نسخة الشامل الخاصه بك محدثه الى احدث اصدار من البرنامج";
                        if (txtLastVersion.Text != myVersion.ToString())
                        {
                            Message = "نسخة الشامل الخاصه بك محدثه الى الاصدار المرخص لك.للحصول على تحديثات الاصدار الاخير (اصدار رقم ("+txtLastVersion.Text+") ) الرجاء التواصل مع الشركة حيث يمكنك الحصول على معلومات الاتصال من شاشة اتصل بنا";
                        }
                        MessageBox.Show(Message);
                    }
                }


            }
            catch (Exception ex) 
            {
                // Errors are sorted by their text. An exception that mentions the service's asmx
                // endpoint gets the connectivity message; any other exception is shown in full.
                if (ex.ToString().Contains("Service1.asmx"))
                {
                    string Message5 = "حتى تتمكن من ترقية الاصدار يجب ان تكون متصلا بخدمة الانترنت.افحص الاتصال بخدمة الانترنت وأعد المحاولة مره اخرى";
                    MessageBox.Show(Message5);
                }
                else
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }
        private void btnNewVersions_Click(object sender, EventArgs e)
        {
            // Opens the update list as a modal dialog and passes the full product version, not the
            // one-character form shown in the box.
            frmAllUpdatesList frm = new frmAllUpdatesList(true, Application.ProductVersion);
            frm.ShowDialog();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void txtActivationcode_Enter(object sender, EventArgs e)
        {
            // Switches keyboard input to US English when the activation box gets focus, so the
            // code is typed in Latin characters.
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new CultureInfo("en-US"));
        }

        private void CallCompany_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this.lblAnyQuestions.Text);
        }
        #endregion Events

        #region methods
        /// <summary>
        /// Splits a reply of the form "code|path|update". The code chooses the case, the path is
        /// written to LastVersion.txt for codes 0, 1 and 11, and the update part goes to
        /// WriteINTOLiteDll. A reply without a bar is used whole as the code, with path and update
        /// left empty. Codes with no case fall to default and show nothing, and any exception is
        /// swallowed.
        /// </summary>
        private void ValidateResult(string _res, string _upgradeToVersion)
        {
            try
            {
                string path = "";
                string update = "";
                if (_res.Contains('|'))
                {
                    string[] arr = _res.Split('|');

                    _res = arr[0];
                    path = arr[1];
                    // The third field is optional, so "0|p" gives path "p" and an empty update.
                    if (arr.Length >= 3)
                    {
                        update = arr[2];
                    }
                }

                string Message = @"تمت تهيئة ملفات التحديث وسيتم اغلاق البرنامج. تاكد انه لا يوجد سجلات غير محفوظة قبل الضغط على موافق حيث سيتم اغلاق البرنامج بصورة آلية. او قم باختيار الغاء لحفظ ملفاتك ثم اغلاق البرنامج." +
                                   "يرجى الدخول مرة اخرى للبرنامج ليتمكن من البدء بعملية ترقية الاصدار.";
                switch (_res)
                {
                    // Codes "0" and "1" run the same steps. Pressing OK in the final prompt calls
                    // Application.Exit; pressing Cancel keeps the program open so the user can
                    // save their work first.
                    case "0":
                        {
                            if (!UpdateSLSettingsSetUpgradeEqualTrue())
                            {
                                MessageBox.Show("165\tIS Upgraded\t=\tfalse ");
                            }
                            WriteNewPathToLastVersionfile(path);
                            WriteINTOLiteDll(update);
                            if (MessageBox.Show(Message, "Pelvalix", MessageBoxButtons.OKCancel, BradaVan.Information) == DialogResult.OK)
                            {
                                Application.Exit();
                            }
                            break;
                        }
                    case "1":
                        {
                            if (!UpdateSLSettingsSetUpgradeEqualTrue())
                            {
                                MessageBox.Show("165\tIS Upgraded\t=\tfalse ");
                            }

                            WriteNewPathToLastVersionfile(path);
                            WriteINTOLiteDll(update);
                            if (MessageBox.Show(Message, "Pelvalix", MessageBoxButtons.OKCancel, BradaVan.Information) == DialogResult.OK)
                            {
                                Application.Exit();
                            }
                            break;
                        }
                    case "2":
                        {
                            MessageBox.Show("رمز التفعيل المدخل غير موجود", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "3":
                        {
                            MessageBox.Show("رمز التفعيل المدخل مستخدم مسبقـــا", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "4":
                        {
                            string Message1 = "رمز التفعيل المدخل غير فعال";
                            // For code 4, the second field acts as a sub-code rather than a path.
                            // For example, "4|3" shows the alternative message.
                            if (path == "3")
                            {
                                Message1 = "رمز التفعيل المدخل غير صالح";
                            }
                            MessageBox.Show(Message1, "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    // Codes are compared as exact strings, so "7.11", "2.10", "4.10", "6.10" and
                    // "7.10" each match only themselves and never "7", "2", "4" or "6".
                    case "7.11":
                        {
                            MessageBox.Show("Error: 7.11", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "5":
                        {
                            MessageBox.Show("رقم قطعة الحمــاية غير معرف", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "6":
                        {
                            MessageBox.Show("رمز التفعيل المدخل غير صالح لبرنامج الشامل ", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "7":
                        {
                            MessageBox.Show("رمز التفعيل المدخـــل يخص نسخـــة أخرى", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "8":
                        {
                            MessageBox.Show("error update VersionLicenseKey", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "9":
                        {
                            MessageBox.Show("dt_path empty or null", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "2.10":
                        {
                            MessageBox.Show("غير موجود 2.10", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "4.10":
                        {
                            MessageBox.Show("موجود وحالته مجمد 4.10", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "6.10":
                        {
                            MessageBox.Show("موجود لكنه ليس لشامل  6.10", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "7.10":
                        {
                            MessageBox.Show("موجود لكنه ليس لهذه النسخة 7.10", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    case "10":
                        {
                            MessageBox.Show("error in update version in hasb table", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    // Code 11 reports that the install is already upgraded to _upgradeToVersion
                    // and records the path. Unlike codes 0 and 1, it does not offer to close the
                    // program.
                    case "11":
                        {
                            string Message2 = "نسختك الحاليـــة تم ترقيتها الى الاصدار رقم";
                            Message2 = Message2 + " " + _upgradeToVersion;
                            Message2 += " .عليك اغلاق البرنامج واعادة تشغيله من جديد حتى تحصل على تحديثات الاصدار الجديد ان وجد";
                            WriteNewPathToLastVersionfile(path);
                            MessageBox.Show(Message2, "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception ex) { }
        }
        private void WriteNewPathToLastVersionfile(string _val )
        {
            int lineToEdit = 2;
            string sourceFile = System.Windows.Forms.Application.StartupPath + @"\LastVersion.txt";
            string destinationFile = System.Windows.Forms.Application.StartupPath + @"\LastVersion.txt";

            // Read a specific line
            string lineToBeWritten = null;
            using (StreamReader reader = new StreamReader(sourceFile))
            {
                for (int i = 1; i <= lineToEdit; i++)
                {
                    lineToBeWritten = reader.ReadLine();
                }
            }

            // Write a specific line
            if (lineToBeWritten == null)
                throw new InvalidDataException("Line does not exist in " + sourceFile);

            // The whole file is read into memory before the StreamWriter opens, because opening
            // the writer truncates that same file.
            string[] lines = File.ReadAllLines(destinationFile);

            using (StreamWriter writer = new StreamWriter(destinationFile))
            {
                // The index counts from 1 to match lineToEdit, so lines[i - 1] is the matching
                // stored line.
                for (int i = 1; i <= lines.Length; i++)
                {
                    if (i == lineToEdit)
                    {
                        writer.WriteLine(_val);
                    }
                    else
                    {
                        writer.WriteLine(lines[i - 1]);
                    }
                }
            }
        }
        private void connectToWcf()
        {
            
        }
        /// <summary>
        /// Returns false in three cases: the two version boxes match (no higher version), the user
        /// ID is not 0, or the licensed release is ahead and the user does not answer Yes. Check
        /// results 0, 1 and -1 fall through and return true. An exception shows the connectivity
        /// message and also returns true.
        /// </summary>
        private bool ValidationUpgrade()
        {
            try
            {
                if (txtCurrentVersion.Text.Trim() == txtLastVersion.Text.Trim())
                {
                    MessageBox.Show("لا يوجد اصدارات اعلى ليتم الترقية اليها", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                    return false;
                }

                if (_userID != 0)
                {
                    string Message = "حتى تتمكن من ترقية نسخة البرنامج الخاصه بك للاصدار الاعلى يجب مراجعة مدير النظـــام.حيث يجب ان يتم ترقية نسخة الأب أولا.ومن ثم اعادة المحاولـــة.";
                    MessageBox.Show(Message, "Pelvalix", MessageBoxButtons.OK, BradaVan.Error);
                    return false;
                }

                // A result of 2 means the licensed release's first digit is higher than the
                // executable's.
                if (CheckApplicationVersionAndHaspVersion( Application.ProductVersion + "") == 2)
                {
                    string Message = "قطعة الحماية الخاصة بك مرخصة للاصدار";
                    Message += " : " + _release.ToCharArray()[0];
                    Message += " \n هل تريد ترقية الاصدار ؟";
                    if (MessageBox.Show(Message, "Pelvalix", MessageBoxButtons.YesNoCancel, BradaVan.Information) == System.Windows.Forms.DialogResult.Yes)
                    {
                        return true;
                    }
                    else
                    { return false; }
                }
            }
            catch (Exception ex)
            {
                string xMessage = "حتى تتمكن من ترقية الاصدار يجب ان تكون متصلا بخدمة الانترنت.افحص الاتصال بخدمة الانترنت وأعد المحاولة مره اخرى";
                MessageBox.Show(xMessage, "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
            }
            return true;
        }
        public int CheckApplicationVersionAndHaspVersion(string _exeVersion)
        {
            try
            {
                string haspVer = _release.ToCharArray()[0].ToString();
                string appVer = _exeVersion.ToCharArray()[0].ToString();
                if (haspVer != "" && appVer != "")
                {
                    int haspIntVer = 1;
                    int appIntVer = 0;

                    // TryParse writes 0 when parsing fails, so the starting values 1 and 0 are
                    // overwritten. A non-digit first character such as "v" counts as 0.
                    int.TryParse(haspVer, out haspIntVer);
                    int.TryParse(appVer, out appIntVer);
                    if (haspIntVer > appIntVer)
                    {
                        // حالة ينبغي عمل ترقية
                        return 2;
                    }
                    else if (haspIntVer < appIntVer)
                    {
                        return 1;//not allowed
                    }
                    else if (haspIntVer == appIntVer)
                    {
                        return 0;//ok
                    }
                }
                else
                { return -1; }
            }
            catch
            {
                return -1;
            }
            return 0;
        }
        #endregion methods

        #region Methods
        /// <summary>
        /// Reads each character as a hex digit and keeps a running sum modulo 16. The key passes
        /// only if the final sum is 0; for example, "F1" gives 15 + 1 = 16, which is 0 mod 16, so
        /// true. The eighth character (index 7) is copied into _VLKVersion only when the input is
        /// at least eight characters long. A non-hex character throws FormatException, which this
        /// method does not catch.
        /// </summary>
        static bool VerifyVLK(string input, ref string _VLKVersion)
        {
            bool result = false;
            int n = 0;
            for (int i = 0; i < input.Length; i++)
            {
                n = (n + Int32.Parse(input[i].ToString(), System.Globalization.NumberStyles.HexNumber)) % 16;
                if (i == 7)
                {
                    _VLKVersion = input[i].ToString();
                }
            }
            if (n == 0)
            {
                result = true;
            }
            return result;
        }
        private void WriteINTOLiteDll(string _dataIncripted)
        {
            try
            {
                
                MessageBox.Show("not available");
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Hashes the UTF-8 bytes with SHA-1 and returns the 20-byte digest as 28 Base64
        /// characters. If anything throws, including a null input to GetBytes, it returns an empty
        /// string.
        /// </summary>
        private string _getVLKEncrepted(string _VLK)
        {
            string _encryptVLK = "";
            try
            {
                using (var crypt = new System.Security.Cryptography.SHA1Managed())
                {
                    var hash = crypt.ComputeHash(Encoding.UTF8.GetBytes(_VLK));
                    _encryptVLK = Convert.ToBase64String(hash);
                }
            }
            catch (Exception ex) { }
            return _encryptVLK;
        }
        private bool UpdateSLSettingsSetUpgradeEqualTrue()
        {
            return false;
        }
        #endregion Methods
    }
}
