/*
 * Shows the app's current version and the newest version the update service offers this user, and
 * on request records the path the service returns for a licensed release. The Load handler creates
 * the service client and fills both read-only boxes with the first character of each version. The
 * Upgrade click reuses that client, so Load must run first. The click compares the current version
 * with the release string given to the constructor, asks the service for that release's path and
 * writes it into the second line of LastVersion.txt beside the executable. Other methods parse
 * pipe-separated service replies into message codes, compare one-digit versions, check hex keys by
 * a digit-sum rule and hash keys with SHA-1.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
namespace QuasaVo
{
    public class frmUpgrade : Form
    {
        #region _Fileds
        /// <summary>
        /// Created in the Load handler and reused by the Upgrade click, so the click handler
        /// depends on Load having run first.
        /// </summary>
        private QuasaVo.UpdateService.Service1 _updateService;
        private string _haspCode;
        private string _userName;
        private int _userID;
        private string _productName;
        /// <summary>
        /// Release string from the caller. Its first character is the licensed version, but
        /// btnUpgrade_Click parses the whole string, so "4" parses to 4 while "4.1" fails TryParse
        /// and gives 0.
        /// </summary>
        private string _release;
        /// <summary>
        /// Starts at "1" and is replaced by the server's one-character version only when the
        /// service call in Load succeeds.
        /// </summary>
        private string _lastVersionInServer = "1";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCurrentVersion;
        private System.Windows.Forms.Label lblLastVersion;
        private System.Windows.Forms.TextBox txtLastVersion;
        private System.Windows.Forms.TextBox txtCurrentVersion;
        private System.Windows.Forms.TextBox txtActivationcode;
        private System.Windows.Forms.Label lblActivationCode;
        private System.Windows.Forms.PictureBox picLine;
        private System.Windows.Forms.Button btnNewVersions;
        private System.Windows.Forms.Button btnUpgrade;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblAnyQuestions;
        private System.Windows.Forms.Label lblInfo1;
        private System.Windows.Forms.Label lblInfo2;
        #endregion _Fileds

        #region methods..
        /// <summary>
        /// InitializeComponent must run before anything touches the controls; the service is not
        /// contacted here but in the Load handler.
        /// </summary>
        public frmUpgrade(string haspCode, string userName, int userID, string productName, string release)
        {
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

            _updateService = new QuasaVo.UpdateService.Service1();
            try
            {
                // The service's maximum version for this user is cut to one character the same
                // way. If the call throws, the exception text is shown, the box stays empty and
                // _lastVersionInServer keeps "1".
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
            #region VersionBetweenPelvalixItselfNotService..
                
            try
            {
                int currentVersion = 0;
                int lastVersion = 0;
                // A text that fails to parse sets the value to 0, so an empty box compares as
                // version 0.
                int.TryParse(txtCurrentVersion.Text, out currentVersion);
                // The target version comes from the constructor's release string, not from the
                // server value shown in txtLastVersion.
                int.TryParse(_release, out lastVersion);
                // Only the part before the first pipe is kept, e.g. "path|x|y" becomes "path"; a
                // null reply makes Contains throw, which the catch below reports.
                string _res = _updateService.GetVersionPath(_userID, _release);
                if (_res != "" && _res.Contains("|"))
                {
                    _res = _res.Split('|')[0];
                }
                // Example: current 3 and release "4" writes the path and names version 4 in the
                // message. When the current version is higher than the release, neither branch
                // runs and nothing is shown.
                if (currentVersion < lastVersion)
                {
                    if (!UpdateSLSettingsSetUpgradeEqualTrue())
                    {
                        MessageBox.Show("165\tIS Upgraded\t=\tfalse ");
                    }

                    // Throws if LastVersion.txt is missing or has fewer than two lines; the catch
                    // below then shows the exception text.
                    WriteNewPathToLastVersionfile(_res);
                    string _note = "تمت ترقية نسختك الى الاصدار";
                    _note = _note + " ( " + lastVersion + " ) ";
                    _note = _note + "الرجاء اعادة تشغيل الشامل";
                    MessageBox.Show(_note, "Pelvalix", MessageBoxButtons.OKCancel, BradaVan.Information);
                }
                else if (currentVersion == lastVersion)
                {
                    string _note = "نسخة الشامل الخاصه بك محدثه الى احدث اصدار من البرنامج";
                    // The version equals the release but not the server's maximum, so the message
                    // switches to one that quotes the server version from txtLastVersion.
                    if (txtLastVersion.Text != currentVersion.ToString())
                    {
                        _note = "نسخة الشامل الخاصه بك محدثه الى الاصدار المرخص لك." +
                        "للحصول على تحديثات الاصدار الاخير (اصدار رقم (" + txtLastVersion.Text + ") ) الرجاء التواصل مع الشركة حيث يمكنك" +
                        " الحصول على معلومات الاتصال من شاشة اتصل بنا";
                    }
                    MessageBox.Show(_note);

                }
                
            }
            catch (Exception ex)
            {
                // Exceptions whose text names the service endpoint get a fixed connection message;
                // any other error shows its full text.
                if (ex.ToString().Contains("Service1.asmx"))
                {
                    MessageBox.Show("حتى تتمكن من ترقية الاصدار يجب ان تكون متصلا بخدمة الانترنت." +
                    "افحص الاتصال بخدمة الانترنت وأعد المحاولة مره اخرى");
                }
                else
                    MessageBox.Show(ex.ToString());
            }
            #endregion VersionBetweenPelvalixItselfNotService..

        }

        private void btnNewVersions_Click(object sender, EventArgs e)
        {
           // Passes the full product version string, not the one-character form shown in the text
           // box.
           frmAllUpdatesList frmAllUpdatesList = new frmAllUpdatesList(true, Application.ProductVersion);
            frmAllUpdatesList.ShowDialog();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtActivationcode_Enter(object sender, EventArgs e)
        {
            // Switches keyboard input to US English whenever the activation code box gets focus.
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new System.Globalization.CultureInfo("en-US"));
        }

        private void CallCompany_Click(object sender, EventArgs e)
        {
            MessageBox.Show(lblAnyQuestions.Text );
        }

        
        private void ValidateResult(string _res,string _upgradeToVersion)
        {
            try
            {
                string _ZipPath = "";
                string _haspHash = "";

                // A reply without a pipe leaves the path and hash empty. With a pipe there are at
                // least two parts, so index 1 is always present, while the hash needs a third
                // part.
                if (_res.Contains("|"))
                {
                    string[] _parts = _res.Split('|');
                    _res = _parts[0];
                    _ZipPath = _parts[1];
                    if (_parts.Length >= 3)
                    {
                        _haspHash = _parts[2];
                    }
                }

                string _note = "تمت تهيئة ملفات التحديث وسيتم اغلاق البرنامج. تاكد انه لا يوجد سجلات غير محفوظة قبل الضغط على موافق حيث سيتم اغلاق البرنامج بصورة آلية. او قم باختيار الغاء لحفظ ملفاتك ثم اغلاق البرنامج.يرجى الدخول مرة اخرى للبرنامج ليتمكن من البدء بعملية ترقية الاصدار.";
                switch (_res)
                {
                    // Codes "0" and "1" are handled the same way: record the new path, then close
                    // the whole application if the user presses OK.
                    case "0":
                        if (!UpdateSLSettingsSetUpgradeEqualTrue())
                        {
                            MessageBox.Show("165\tIS Upgraded\t=\tfalse ");
                        }
                        WriteNewPathToLastVersionfile(_ZipPath);
                        WriteINTOLiteDll(_haspHash);
                        if (MessageBox.Show(_note, "Pelvalix", MessageBoxButtons.OKCancel, BradaVan.Information) == DialogResult.OK)
                            Application.Exit();

                        break;
                    case "1":
                        if (!UpdateSLSettingsSetUpgradeEqualTrue())
                        {
                            MessageBox.Show("165\tIS Upgraded\t=\tfalse ");
                        }
                        WriteNewPathToLastVersionfile(_ZipPath);
                        WriteINTOLiteDll(_haspHash);
                        if (MessageBox.Show(_note, "Pelvalix", MessageBoxButtons.OKCancel, BradaVan.Information) == DialogResult.OK)
                            Application.Exit();
                        break;
                    case "2":
                        MessageBox.Show("رمز التفعيل المدخل غير موجود", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "3":
                        MessageBox.Show("رمز التفعيل المدخل مستخدم مسبقـــا", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "4":
                        string _note_id = "رمز التفعيل المدخل غير فعال";
                        // For code "4" the second field serves as a sub-code: "4|3" selects a
                        // different message from any other second field.
                        if (_ZipPath == "3")
                        {
                            _note_id = "رمز التفعيل المدخل غير صالح";
                        }
                        MessageBox.Show(_note_id, "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "5":
                        MessageBox.Show("رقم قطعة الحمــاية غير معرف", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "6":
                        MessageBox.Show("رمز التفعيل المدخل غير صالح لبرنامج الشامل ", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "7":
                        MessageBox.Show("رمز التفعيل المدخـــل يخص نسخـــة أخرى", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "8":
                        MessageBox.Show("error update VersionLicenseKey", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "9":
                        MessageBox.Show("dt_path empty or null", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "2.10"://request to update, but path does not exist
                        MessageBox.Show("غير موجود 2.10", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "4.10"://request to update, but key is disabled
                        MessageBox.Show("موجود وحالته مجمد 4.10", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "6.10"://request to update, but this update not for pelvalix
                        MessageBox.Show("موجود لكنه ليس لشامل  6.10", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "7.10"://request to update, but this update not with lastversion
                        MessageBox.Show("موجود لكنه ليس لهذه النسخة 7.10", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "10":
                        MessageBox.Show("error in update version in hasb table", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    // Code "11" still records the returned path in LastVersion.txt before showing
                    // the version named by _upgradeToVersion.
                    case "11"://already updated the version
                        string _text_note = "نسختك الحاليـــة تم ترقيتها الى الاصدار رقم" + " " + _upgradeToVersion + " .عليك اغلاق البرنامج واعادة تشغيله من جديد حتى تحصل على تحديثات الاصدار الجديد ان وجد";
                        WriteNewPathToLastVersionfile(_ZipPath);
                        MessageBox.Show(_text_note, "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;
                    case "7.11":
                        MessageBox.Show("Error: 7.11", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
                        break;

                }


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces the second line of LastVersion.txt in the start-up folder with _val and keeps
        /// every other line, e.g. lines "a", "old", "c" become "a", "new", "c".
        /// </summary>
        private void WriteNewPathToLastVersionfile(string _val)
        {
            int _lineNumber = 2;

            string sFilePath = Application.StartupPath + @"\LastVersion.txt";
            string sFilePath_to = Application.StartupPath + @"\LastVersion.txt";
            string sLine = null; ;
            using (System.IO.StreamReader oSR = new System.IO.StreamReader(sFilePath))
            {
                for (int i = 1; i <= _lineNumber; i++)
                {
                    sLine = oSR.ReadLine();
                }
            }
            if (sLine == null)
            {
                throw new System.IO.InvalidDataException("Line does not exist in " + sFilePath);
            }
            // All lines are read before the writer opens, because StreamWriter truncates the file
            // on opening and the old contents would otherwise be lost.
            var lines = System.IO.File.ReadAllLines(sFilePath_to);
            using (var write = new System.IO.StreamWriter(sFilePath_to))
            {
                // Loops over the old line count, so the file never gains lines; each line goes
                // through WriteLine, so the file ends with a line break.
                for (int i = 1; i <= lines.Length; i++)
                {
                    if (i == _lineNumber)
                    {
                        write.WriteLine(_val);
                    }
                    else
                        write.WriteLine(lines[i - 1]);
                }
            }
        }

        private void connectToWcf()
        {
        }

        /// <summary>
        /// Returns false when the displayed versions match or the user ID is non-zero, each after a
        /// message. Otherwise CheckApplicationVersionAndHaspVersion decides: a result of 2 prompts
        /// the user and returns false unless Yes is pressed, and any other result returns true.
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
                else if (_userID != 0)
                {
                    MessageBox.Show("حتى تتمكن من ترقية نسخة البرنامج الخاصه بك للاصدار الاعلى يجب مراجعة مدير النظـــام." +
                       "حيث يجب ان يتم ترقية نسخة الأب أولا.ومن ثم اعادة المحاولـــة.", "Pelvalix", MessageBoxButtons.OK, BradaVan.Stop);
                    return false;
                }
                if (CheckApplicationVersionAndHaspVersion(Application.ProductVersion) == 2)
                {
                    if (MessageBox.Show("قطعة الحماية الخاصة بك مرخصة للاصدار" + " : " + _release.ToCharArray()[0].ToString() + " \n هل تريد ترقية الاصدار ؟", "Pelvalix", MessageBoxButtons.YesNoCancel, BradaVan.Information) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
                else
                    return true;

            }
            catch (Exception)
            {
                MessageBox.Show("حتى تتمكن من ترقية الاصدار يجب ان تكون متصلا بخدمة الانترنت." +
                  "افحص الاتصال بخدمة الانترنت وأعد المحاولة مره اخرى", "Pelvalix", MessageBoxButtons.OK, BradaVan.Information);
            }
            // Reached after the user answers Yes to the prompt, or after an exception whose
            // message has been shown, so both paths report true.
            return true;
        }

        // -1 : issue
        // 0  : the same version
        // 1  : app. version is greater
        // 2  : hasp version is greater
        public int CheckApplicationVersionAndHaspVersion(string _exeVersion)
        {
            try
            {
                string _newVLKVersion = _release.ToCharArray()[0].ToString() ?? ""; 
                string _appVersion = _exeVersion.ToCharArray()[0].ToString() ?? ""; 
                if (_newVLKVersion != "" && _appVersion != "")
                {

                    int _localVLKVersionInt = 1;
                    int _appVersionInt = 0;
                    // TryParse sets its output to 0 on failure, replacing the initial 1, so a
                    // non-digit first character such as "v" counts as version 0.
                    int.TryParse(_newVLKVersion, out _localVLKVersionInt);
                    int.TryParse(_appVersion, out _appVersionInt);

                    if (_localVLKVersionInt > _appVersionInt)
                    {
                        return 2;
                    }
                    else if (_localVLKVersionInt < _appVersionInt)
                    {
                        return 1;
                    }
                    else if (_localVLKVersionInt == _appVersionInt)
                    {
                        return 0;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Treats the input as hex digits and passes when their sum is a multiple of 16, e.g. "F1"
        /// gives 15 + 1 = 16 and returns true. The character at index 7 is copied to _VLKVersion.
        /// Input shorter than eight characters leaves _VLKVersion unchanged, and a non-hex
        /// character makes int.Parse throw FormatException to the caller.
        /// </summary>
        private static bool VerifyVLK(string input, ref string _VLKVersion)
        {
            bool ret = false;
            int sum = 0;

            for (int i = 0; i < input.Length; i++)
            {
                // in Hex mode --> convert "Hex-String" to "Hex-Number"
                // each Hex-String (input[i]) has 1 in Length 
                sum = (sum + int.Parse(input[i].ToString(), System.Globalization.NumberStyles.HexNumber)) % 16;
                #region get version from VLK
                if (i == 7)
                    _VLKVersion = input[i].ToString() ?? "";
                #endregion
            }

            if (sum == 0)
            {
                ret = true;
            }
            return ret;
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
        /// Returns the Base64 text of the SHA-1 hash of the UTF-8 bytes, always 28 characters for
        /// the 20 hash bytes; a failure, such as a null input, returns an empty string.
        /// </summary>
        private string _getVLKEncrepted(string _VLK)
        {
            string _hashed = "";
            try
            {
                using (SHA1Managed sha1 = new SHA1Managed())
                {
                    _hashed = Convert.ToBase64String(sha1.ComputeHash(System.Text.Encoding.UTF8.GetBytes(_VLK)));
                }
            }
            catch (Exception)
            {
            }
            return _hashed;
        }

        private bool UpdateSLSettingsSetUpgradeEqualTrue()
        {
            return false;
        }
        #endregion methods..

        #region Windows Form Designer generated code
        /// <summary>
        /// Releases the designer's components when disposing, then lets the base form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls, wires the Load, click and Enter handlers and sets
        /// right-to-left layout; it must run before any code reads or writes a control.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCurrentVersion = new System.Windows.Forms.Label();
            this.lblLastVersion = new System.Windows.Forms.Label();
            this.txtLastVersion = new System.Windows.Forms.TextBox();
            this.txtCurrentVersion = new System.Windows.Forms.TextBox();
            this.txtActivationcode = new System.Windows.Forms.TextBox();
            this.lblActivationCode = new System.Windows.Forms.Label();
            this.picLine = new System.Windows.Forms.PictureBox();
            this.btnNewVersions = new System.Windows.Forms.Button();
            this.btnUpgrade = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblAnyQuestions = new System.Windows.Forms.Label();
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.lblInfo2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentVersion.ForeColor = System.Drawing.Color.FromArgb(77, 78, 78);
            this.lblCurrentVersion.Location = new System.Drawing.Point(333, 14);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(100, 23);
            this.lblCurrentVersion.TabIndex = 13;
            this.lblCurrentVersion.Text = "الاصدار الحالي";
            // 
            // lblLastVersion
            // 
            this.lblLastVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblLastVersion.ForeColor = System.Drawing.Color.FromArgb(77, 78, 78);
            this.lblLastVersion.Location = new System.Drawing.Point(115, 13);
            this.lblLastVersion.Name = "lblLastVersion";
            this.lblLastVersion.Size = new System.Drawing.Size(100, 23);
            this.lblLastVersion.TabIndex = 12;
            this.lblLastVersion.Text = "الاصدار الاخير";
            // 
            // txtLastVersion
            // 
            this.txtLastVersion.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.txtLastVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLastVersion.ForeColor = System.Drawing.Color.Black;
            this.txtLastVersion.Location = new System.Drawing.Point(13, 12);
            this.txtLastVersion.Name = "txtLastVersion";
            this.txtLastVersion.ReadOnly = true;
            this.txtLastVersion.Size = new System.Drawing.Size(100, 20);
            this.txtLastVersion.TabIndex = 10;
            this.txtLastVersion.TabStop = false;
            // 
            // txtCurrentVersion
            // 
            this.txtCurrentVersion.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.txtCurrentVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrentVersion.ForeColor = System.Drawing.Color.Black;
            this.txtCurrentVersion.Location = new System.Drawing.Point(231, 12);
            this.txtCurrentVersion.Name = "txtCurrentVersion";
            this.txtCurrentVersion.ReadOnly = true;
            this.txtCurrentVersion.Size = new System.Drawing.Size(100, 20);
            this.txtCurrentVersion.TabIndex = 11;
            this.txtCurrentVersion.TabStop = false;
            // 
            // txtActivationcode
            // 
            this.txtActivationcode.BackColor = System.Drawing.Color.White;
            this.txtActivationcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtActivationcode.ForeColor = System.Drawing.Color.Black;
            this.txtActivationcode.Location = new System.Drawing.Point(273, 192);
            this.txtActivationcode.Name = "txtActivationcode";
            this.txtActivationcode.Size = new System.Drawing.Size(100, 20);
            this.txtActivationcode.TabIndex = 7;
            this.txtActivationcode.TabStop = false;
            this.txtActivationcode.Enter += new System.EventHandler(this.txtActivationcode_Enter);
            // 
            // lblActivationCode
            // 
            this.lblActivationCode.BackColor = System.Drawing.Color.Transparent;
            this.lblActivationCode.ForeColor = System.Drawing.Color.Black;
            this.lblActivationCode.Location = new System.Drawing.Point(115, 189);
            this.lblActivationCode.Name = "lblActivationCode";
            this.lblActivationCode.Size = new System.Drawing.Size(100, 23);
            this.lblActivationCode.TabIndex = 8;
            this.lblActivationCode.Text = "رمز التفعيل";
            // 
            // picLine
            // 
            this.picLine.BackgroundImage = QuasaVo.Properties.Resources.line_pelvalix2;
            this.picLine.Location = new System.Drawing.Point(13, 38);
            this.picLine.Name = "picLine";
            this.picLine.Size = new System.Drawing.Size(398, 10);
            this.picLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLine.TabIndex = 6;
            this.picLine.TabStop = false;
            // 
            // btnNewVersions
            // 
            this.btnNewVersions.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnNewVersions.FlatAppearance.BorderSize = 0;
            this.btnNewVersions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(175, 183, 1);
            this.btnNewVersions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 237, 118);
            this.btnNewVersions.ForeColor = System.Drawing.Color.Black;
            this.btnNewVersions.Location = new System.Drawing.Point(296, 54);
            this.btnNewVersions.Name = "btnNewVersions";
            this.btnNewVersions.Size = new System.Drawing.Size(102, 26);
            this.btnNewVersions.TabIndex = 1;
            this.btnNewVersions.TabStop = false;
            this.btnNewVersions.Text = "جديد الاصدارات";
            this.btnNewVersions.UseVisualStyleBackColor = false;
            this.btnNewVersions.Click += new System.EventHandler(this.btnNewVersions_Click);
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnUpgrade.FlatAppearance.BorderSize = 0;
            this.btnUpgrade.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(175, 183, 1);
            this.btnUpgrade.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 237, 118);
            this.btnUpgrade.ForeColor = System.Drawing.Color.Black;
            this.btnUpgrade.Location = new System.Drawing.Point(141, 54);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(138, 26);
            this.btnUpgrade.TabIndex = 2;
            this.btnUpgrade.TabStop = false;
            this.btnUpgrade.Text = "الترقية للاصدار الاعلى";
            this.btnUpgrade.UseVisualStyleBackColor = false;
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(202, 212, 1);
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(175, 183, 1);
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 237, 118);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(12, 54);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(114, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "تراجع";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblAnyQuestions
            // 
            this.lblAnyQuestions.BackColor = System.Drawing.Color.Transparent;
            this.lblAnyQuestions.ForeColor = System.Drawing.Color.Black;
            this.lblAnyQuestions.Location = new System.Drawing.Point(29, 83);
            this.lblAnyQuestions.Name = "lblAnyQuestions";
            this.lblAnyQuestions.Size = new System.Drawing.Size(382, 48);
            this.lblAnyQuestions.TabIndex = 1;
            this.lblAnyQuestions.Text = "في حين واجهتك أية مشــاكل أو استفسارات يمكنك التواصل مع طواقم الدعم الفني.يمكنك الحصول على معلومات الاتصال من خلال شاشة اتصل بنـــا";
            this.lblAnyQuestions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfo1
            // 
            this.lblInfo1.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo1.ForeColor = System.Drawing.Color.Red;
            this.lblInfo1.Location = new System.Drawing.Point(167, 194);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(100, 23);
            this.lblInfo1.TabIndex = 9;
            this.lblInfo1.Text = "معلومات";
            // 
            // lblInfo2
            // 
            this.lblInfo2.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo2.ForeColor = System.Drawing.Color.Red;
            this.lblInfo2.Location = new System.Drawing.Point(167, 228);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(100, 23);
            this.lblInfo2.TabIndex = 2;
            this.lblInfo2.Text = "info2";
            // 
            // frmUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 130);
            this.Controls.Add(this.lblAnyQuestions);
            this.Controls.Add(this.lblInfo2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.btnNewVersions);
            this.Controls.Add(this.picLine);
            this.Controls.Add(this.txtActivationcode);
            this.Controls.Add(this.lblActivationCode);
            this.Controls.Add(this.lblInfo1);
            this.Controls.Add(this.txtLastVersion);
            this.Controls.Add(this.txtCurrentVersion);
            this.Controls.Add(this.lblLastVersion);
            this.Controls.Add(this.lblCurrentVersion);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmUpgrade";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowIcon = false;
            this.Text = "تحديث الاصدار";
            this.Load += new System.EventHandler(this.frmUpgrade_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
