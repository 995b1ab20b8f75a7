using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.ServiceModel;
using System.Timers;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.AccessControl;
using System.Security.Principal;

namespace CyteRo
{
    public partial class frmUpgrade : Form
    {
        /// <summary>
        /// Values handed in by the caller. _release is read as a version string, and only its first
        /// character is treated as the licensed version.
        /// </summary>
        private string _haspCode;
        private string _userName;
        private int _userID;
        private string _productName;
        private string _release;
        
        /// <summary>
        /// Stays "1" until Load reads the newest version from the service.
        /// </summary>
        string _lastVersionInServer = "1";
        /// <summary>
        /// Created in frmUpgrade_Load. btnUpgrade_Click calls it without a null check, so Load must
        /// have run first.
        /// </summary>
        UpdateService.Service1 _updateService = null;

        public frmUpgrade(string haspCode, string userName, int userID,string productName,string release)
        {
            // InitializeComponent runs first so the text boxes exist before Load writes to them.
            InitializeComponent();

            _haspCode = haspCode;
            _userName = userName;
            _userID = userID;
            _productName = productName;
            _release = release;
        }

        private void frmUpgrade_Load(object sender, EventArgs e)
        {
            txtCurrentVersion.Text = Application.ProductVersion.ToCharArray()[0].ToString();
            _updateService = new UpdateService.Service1();
            try
            {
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
            string _productRelease = _release;
            try
            {
                int localVersion = 0;
                int HaspVersion = 0;
                // If parsing fails, TryParse writes 0 into the out variable. A release of ""
                // therefore counts as version 0, and no upgrade branch is taken.
                int.TryParse(txtCurrentVersion.Text, out localVersion);
                int.TryParse( _productRelease, out HaspVersion);

                // The service may answer "path|id". For example, "D:\v4|57" gives versionID "57"
                // and path "D:\v4". An answer without '|' is used as the path unchanged.
                string _pathOfNewVersion = _updateService.GetVersionPath(_userID, _release);
                string versionID = "100";
                if (_pathOfNewVersion != "" && _pathOfNewVersion.Contains("|"))
                {
                    versionID = _pathOfNewVersion.Split('|')[1];
                    _pathOfNewVersion = _pathOfNewVersion.Split('|')[0];
                }
                // Example: installed "3" and release "4" give 3 < 4. The path is saved, and the
                // user is told to restart. If the installed digit is higher, no branch runs and
                // nothing is shown.
                if (localVersion < HaspVersion)
                {
                    // UpdateSLSettingsSetUpgradeEqualTrue returns false, so this message box
                    // appears every time this branch runs.
                    if (!UpdateSLSettingsSetUpgradeEqualTrue())
                    {
                        MessageBox.Show("165\tIS Upgraded\t=\tfalse ");
                    }
                    WriteNewPathToLastVersionfile(_pathOfNewVersion);
                    string msg = "تمت ترقية نسختك الى الاصدار";
                    msg += " ( " + HaspVersion.ToString() + " ) ";
                    msg += "الرجاء اعادة تشغيل الشامل";
                    if (MessageBox.Show(msg, "Pelvalix", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                    {
                    }
                }
                else if (localVersion == HaspVersion)
                {
                    string msg = "نسخة الشامل الخاصه بك محدثه الى احدث اصدار من البرنامج";
                    // If the server's newest digit differs from the installed one, the message
                    // changes to say the copy is at its licensed version and the company must be
                    // contacted for the newest.
                    if (txtLastVersion.Text != localVersion.ToString())
                    {
                        msg = "نسخة الشامل الخاصه بك محدثه الى الاصدار المرخص لك." +
                            "للحصول على تحديثات الاصدار الاخير (اصدار رقم (" + txtLastVersion.Text + ") ) الرجاء التواصل مع الشركة حيث يمكنك الحصول على معلومات الاتصال من شاشة اتصل بنا";
                    }
                    MessageBox.Show(msg);
                }
                
            }
            catch (Exception ex)
            {
                // A failed web request mentions the service endpoint "Service1.asmx" in its
                // exception text. That text is used to show a check-your-connection message
                // instead of the raw exception.
                if (ex.ToString().Contains("Service1.asmx"))
                {
                    string str = "حتى تتمكن من ترقية الاصدار يجب ان تكون متصلا بخدمة الانترنت.افحص الاتصال بخدمة الانترنت وأعد المحاولة مره اخرى";
                    MessageBox.Show(str);
                }
                else
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        private void btnNewVersions_Click(object sender, EventArgs e)
        {
            bool onlineForm = true;
            // Opens the update list modally. It passes true for onlineForm and the full product
            // version rather than just its first digit.
            frmAllUpdatesList frm = new frmAllUpdatesList(onlineForm, Application.ProductVersion);
            frm.ShowDialog();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtActivationcode_Enter(object sender, EventArgs e)
        {
            // Switches the keyboard layout to US English whenever the activation code box gets
            // focus, so typed characters do not come from whatever layout was active.
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new System.Globalization.CultureInfo("en-US"));
        }

        private void CallCompany_Click(object sender, EventArgs e)
        {
            MessageBox.Show(lblAnyQuestions.Text);
        }

        /// <summary>
        /// Turns a service result of the form "code|value|detail" into user messages. Example:
        /// "0|D:\v4|abc" gives code "0", value "D:\v4" and detail "abc". Codes are compared as
        /// exact strings, so "2.10" and "2" are different cases. A code with no case shows nothing,
        /// and any exception is swallowed.
        /// </summary>
        private void ValidateResult(string _res,string _upgradeToVersion)
        {
            try
            {
                string _val = "";
                string _valDetail = "";
                if (_res.Contains('|'))
                {
                    string[] _resArray = _res.Split('|');
                    _res = _resArray[0];
                    _val = _resArray[1];
                    // The detail part is optional; without a third field it stays "".
                    if (_resArray.Length >= 3)
                        _valDetail = _resArray[2];

                }
                string msg = "تمت تهيئة ملفات التحديث وسيتم اغلاق البرنامج. تاكد انه لا يوجد سجلات غير محفوظة قبل الضغط على موافق حيث سيتم اغلاق البرنامج بصورة آلية. او قم باختيار الغاء لحفظ ملفاتك ثم اغلاق البرنامج.يرجى الدخول مرة اخرى للبرنامج ليتمكن من البدء بعملية ترقية الاصدار.";
                // Codes "0" and "1" run the same steps: save the new path, pass the detail on, and
                // offer to exit the application.
                switch (_res)
                {
                    case "0":
                        if (!UpdateSLSettingsSetUpgradeEqualTrue())
                        {
                            MessageBox.Show("165\tIS Upgraded\t=\tfalse ");
                        }
                        WriteNewPathToLastVersionfile(_val);
                        WriteINTOLiteDll(_valDetail);
                        if (MessageBox.Show(msg, "Pelvalix", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                        {
                            Application.Exit();
                        }
                        break;
                    case "1":
                        if (!UpdateSLSettingsSetUpgradeEqualTrue())
                        {
                            MessageBox.Show("165\tIS Upgraded\t=\tfalse ");
                        }
                        WriteNewPathToLastVersionfile(_val);
                        WriteINTOLiteDll(_valDetail);
                        if (MessageBox.Show(msg, "Pelvalix", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                        {
                            Application.Exit();
                        }
                        break;
                    case "2":
                        MessageBox.Show("رمز التفعيل المدخل غير موجود", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "3":
                        MessageBox.Show("رمز التفعيل المدخل مستخدم مسبقـــا", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "4":
                        string msgQ = "رمز التفعيل المدخل غير فعال";
                        // For code "4", a value of "3" picks the second message; any other value
                        // keeps the first.
                        if (_val == "3")
                            msgQ = "رمز التفعيل المدخل غير صالح";

                        MessageBox.Show(msgQ, "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "5":
                        MessageBox.Show("رقم قطعة الحمــاية غير معرف", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "6":
                        MessageBox.Show("رمز التفعيل المدخل غير صالح لبرنامج الشامل ", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "7":
                        MessageBox.Show("رمز التفعيل المدخـــل يخص نسخـــة أخرى", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "8":
                        MessageBox.Show("error update VersionLicenseKey", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "9":
                        MessageBox.Show("dt_path empty or null", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "2.10":
                        MessageBox.Show("غير موجود 2.10", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "4.10":
                        MessageBox.Show("موجود وحالته مجمد 4.10", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "6.10":
                        MessageBox.Show("موجود لكنه ليس لشامل  6.10", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "7.10":
                        MessageBox.Show("موجود لكنه ليس لهذه النسخة 7.10", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "10":
                        MessageBox.Show("error in update version in hasb table", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "11":
                        string msgSucc = "نسختك الحاليـــة تم ترقيتها الى الاصدار رقم";
                        msgSucc = msgSucc + " " + _upgradeToVersion;
                        msgSucc += " .عليك اغلاق البرنامج واعادة تشغيله من جديد حتى تحصل على تحديثات الاصدار الجديد ان وجد";
                        // Code "11" also saves the value as the new path, but it does not offer to
                        // exit.
                        WriteNewPathToLastVersionfile(_val);
                        MessageBox.Show(msgSucc, "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;

                    case "7.11":
                        MessageBox.Show("Error: 7.11", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                }
            }
            catch (Exception)
            {
            }
        }


        private void WriteNewPathToLastVersionfile(string _val)
        {
            //LastVersion
            int _lNumb = 2;
            string _fp = Application.StartupPath + @"\LastVersion.txt";
            string _fp2 = Application.StartupPath + @"\LastVersion.txt";

            string readText = null;
            using (StreamReader reader = new StreamReader(_fp))
            {
                for (int i = 1; i <= _lNumb; i++)
                    readText = reader.ReadLine();
            }
            // A file with fewer than two lines leaves readText null. The method throws here before
            // anything is rewritten.
            if (readText == null) throw new InvalidDataException("Line does not exist in " + _fp);
            // The whole file is read into memory before the writer opens, because StreamWriter
            // truncates the same path on open.
            string[] contents = System.IO.File.ReadAllLines(_fp2);
            using (StreamWriter writer = new StreamWriter(_fp2))
            {
                // index is 1-based to match _lNumb, so contents[index - 1] is the original line.
                for (int index = 1; index <= contents.Length; index++)
                {
                    if (index == _lNumb)
                    {
                        writer.WriteLine(_val);
                    }
                    else
                    {
                        // write the line you read from source
                        writer.WriteLine(contents[index - 1]);
                    }
                }
            }
           
        }



        private void connectToWcf()
        {
        }

        /// <summary>
        /// Returns false when there is nothing to upgrade to, when _userID is not 0, or when the
        /// release digit is higher and the user does not answer Yes. In every other case it returns
        /// true, including after an exception has been reported as a connection problem.
        /// </summary>
        private bool ValidationUpgrade()
        {
            try
            {
                if (txtCurrentVersion.Text.Trim() == txtLastVersion.Text.Trim())
                {
                    MessageBox.Show("لا يوجد اصدارات اعلى ليتم الترقية اليها", "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // A non-zero user id is refused with a message that the parent copy must be
                // upgraded first.
                if (_userID != 0)
                {
                    string msg = "حتى تتمكن من ترقية نسخة البرنامج الخاصه بك للاصدار الاعلى يجب مراجعة مدير النظـــام.حيث يجب ان يتم ترقية نسخة الأب أولا.ومن ثم اعادة المحاولـــة.";
                    MessageBox.Show(msg, "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                //if haspversion > applicationVersion then ask user upgrade
                if (CheckApplicationVersionAndHaspVersion(Application.ProductVersion) == 2)
                {
                    string msg = "قطعة الحماية الخاصة بك مرخصة للاصدار";
                    // Only the first character of _release is shown. An empty _release throws
                    // here, which leads to the catch below.
                    msg += " : " + _release.ToCharArray()[0].ToString();

                    msg += " \n هل تريد ترقية الاصدار ؟";
                    if (DialogResult.Yes != MessageBox.Show(msg, "Pelvalix", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk))
                        return false;
                    else
                        return true;
                }
            }
            catch
            {
                string str = "حتى تتمكن من ترقية الاصدار يجب ان تكون متصلا بخدمة الانترنت.افحص الاتصال بخدمة الانترنت وأعد المحاولة مره اخرى";
                MessageBox.Show(str, "Pelvalix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return true;

        }


        /// <summary>
        /// Compares the first character of _release with the first character of _exeVersion. It
        /// returns 2 when the release is higher, 1 when lower and 0 when equal. Example: release
        /// "4.0" and exe "3.1" give 4 &gt; 3, so the result is 2. An empty string throws on index 0
        /// and returns -1 through the catch.
        /// </summary>
        public int CheckApplicationVersionAndHaspVersion(string _exeVersion)
        {
            try
            {
                string _haspVersion = _release.ToCharArray()[0].ToString() ?? "";
                string ExeVersion = _exeVersion.ToCharArray()[0].ToString() ?? "";
                //IS Haps vresion >  we need to upgrade application
                if (_haspVersion != "" && ExeVersion != "")
                {
                    int _haspVersionInt = 1, ExeVersionInt = 0;
                    // A first character that is not a digit parses as 0, because TryParse
                    // overwrites the initial values.
                    int.TryParse(_haspVersion, out _haspVersionInt);
                    int.TryParse(ExeVersion, out ExeVersionInt);
                    if (_haspVersionInt > ExeVersionInt)
                        return 2;
                    else if (_haspVersionInt < ExeVersionInt)
                        return 1;
                    else if (_haspVersionInt == ExeVersionInt)
                        return 0;
                }
                else
                    return -1;
            }
            catch
            {
                return -1;
            }
            return 0;

        }

        /// <summary>
        /// Adds up the hex value of each character modulo 16 and accepts the input when the total
        /// is 0. Example: "F1" gives 15 + 1 = 16, and 16 % 16 = 0, so it is valid. An empty input
        /// also totals 0. A non-hex character makes int.Parse throw FormatException, which is not
        /// caught here.
        /// </summary>
        static bool VerifyVLK(string input, ref string _VLKVersion)
        {
            bool validInput = false;
            int i, sum = 0;

            for (i = 0; i < input.Length; i++)
            {
                sum = (sum + int.Parse(input[i].ToString(),
                                       System.Globalization.NumberStyles.HexNumber)) % 16;
                // The eighth character, at index 7, is returned through _VLKVersion. With input
                // shorter than eight characters, the ref value is left as passed in.
                if (i == 7)
                    _VLKVersion = input[i].ToString();
            }

            if (sum == 0)
                validInput = true;

            return validInput;
        }

        private void WriteINTOLiteDll(string _dataIncripted)
        {
            try
            {
                MessageBox.Show("not available");
            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// SHA-1 over the UTF-8 bytes, Base64-encoded. The 20-byte hash gives a 28-character
        /// string. Returns "" if hashing throws.
        /// </summary>
        private string _getVLKEncrepted(string _VLK)
        {
            string hashed = "";
            try
            {
                using (SHA1Managed sha1 = new SHA1Managed())
                {
                    byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(_VLK));
                    hashed = Convert.ToBase64String(hash);
                }
            }
            catch (Exception)
            {
            }
            return hashed;
        }

        /// <summary>
        /// Returns false without doing any other work.
        /// </summary>
        private bool UpdateSLSettingsSetUpgradeEqualTrue()
        {
            return false;
        }
        
    }
}
