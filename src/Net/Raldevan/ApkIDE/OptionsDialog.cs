#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

#endregion

namespace Net.Raldevan.ApkIDE
{
    public class OptionsDialog : Form
    {
        private IContainer components;
        private Button btnOk;
        private FolderBrowserDialog folderBrowserDialog;
        private Button btnCancel;
        private Label lblJavaSdk;
        private TextBox tbxJavaSDKHome;
        private Button btnJavaSDKExplorer;
        private TabControl tcSettings;
        private TabPage tpSDKConfig;
        private GroupBox grpJavaSdk;
        private GroupBox grpAndroidSdk;
        private Button btnAndroidSDKExplorer;
        private TextBox tbxAndroidSDKHome;
        private Label lblAndroidSdk;
        private TabPage tpOptions;
        private Panel panel1;
        private CheckBox chxEnableOnlineTranslation;
        private TabPage tpSignApk;
        private GroupBox grpApkSignSelectTool;
        private RadioButton rbtnApkSignTool_jarsigner;
        private RadioButton rbtnApkSignTool_signapk;
        private GroupBox grpKeystoreSettings;
        private Button btnSelKeystoreLocation;
        private TextBox tbxKeystoreLocation;
        private Label lblKeystoreLocation;
        private Label lblKeystorePassword;
        private TextBox tbxKeystorePassword;
        private Label lblKeystoreAlias;
        private TextBox tbxKeyAlias;
        private OpenFileDialog openFileDialog;
        private Label lblKeystoreAliasPassword;
        private TextBox tbxKeyPassword;
        private Button btnCheckKeystore;
        private GroupBox grpOtherOptions;
        private GroupBox grpJavaDecompiler;
        private RadioButton rbtnJavaDecompiler_jdgui;
        private RadioButton rbtnJavaDecompiler_jad;
        private GroupBox grpApkToolVersion;
        private RadioButton rbtnApkToolV1;
        private RadioButton rbtnApkToolV2;

        public OptionsDialog()
        {
            InitializeComponent();
        }

        #region

        /// <summary>
        /// If the box is empty, the shared folderBrowserDialog opens at whatever path it last held,
        /// which may be the other SDK's folder. Choosing a folder sets the text, which runs
        /// tbxJavaSDKHome_TextChanged.
        /// </summary>
        private void btnJavaSDKExplorer_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbxJavaSDKHome.Text))
            {
                folderBrowserDialog.SelectedPath = tbxJavaSDKHome.Text;
            }
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                tbxJavaSDKHome.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void btnAndroidSDKExplorer_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbxAndroidSDKHome.Text))
            {
                folderBrowserDialog.SelectedPath = tbxAndroidSDKHome.Text;
            }
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                tbxAndroidSDKHome.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Runs on every text change, whether from the browser, the Shown handler or typing.
        /// </summary>
        private void tbxJavaSDKHome_TextChanged(object sender, EventArgs e)
        {
            string javaHome = tbxJavaSDKHome.Text.Trim();
            if ((javaHome.Length > 0) && !AppUtilities.HasJdkInstalled(javaHome))
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipInvalidJDKHome"));
                // Clearing the text re-enters this handler with an empty string, which matches
                // neither branch and does nothing. The group title loses the designer's trailing "
                // *" and any version suffix.
                tbxJavaSDKHome.Text = string.Empty;
                tbxJavaSDKHome.Focus();
                grpJavaSdk.Text = "Java SDK(JDK)";
            }
            else if (javaHome.Length > 0)
            {
                // For example, C:\jdk becomes C:\jdk\bin\java.exe and the title becomes "Java
                // SDK(JDK) " plus that file's version. If java.exe is absent, the title is left as
                // it was.
                string fileName = javaHome;
                fileName = Path.Combine(fileName, "bin");
                fileName = Path.Combine(fileName, "java.exe");
                if (File.Exists(fileName))
                {
                    grpJavaSdk.Text = "Java SDK(JDK) " + FileHelper.GetFileVersion(fileName);
                }
            }
        }

        /// <summary>
        /// Follows the same clear-and-refocus pattern as the JDK box but shows no version.
        /// </summary>
        private void tbxAndroidSDKHome_TextChanged(object sender, EventArgs e)
        {
            string directory = tbxAndroidSDKHome.Text.Trim();
            if ((directory.Length > 0) && !AppUtilities.HasAndroidSdk(directory))
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipInvalidAndroidSDKHome"));
                tbxAndroidSDKHome.Text = string.Empty;
                tbxAndroidSDKHome.Focus();
            }
        }

        #endregion

        private void btnOk_Click(object sender, EventArgs e)
        {
            string javaSdkHome = tbxJavaSDKHome.Text.Trim();
            string androidSdkHome = tbxAndroidSDKHome.Text.Trim();
            string keystoreFile = tbxKeystoreLocation.Text.Trim();
            if (javaSdkHome.Length > 0)
            {
                AppSession.JavaSdkPath = javaSdkHome;
            }
            if (androidSdkHome.Length > 0)
            {
                AppSession.AndroidSdkPath = androidSdkHome;
            }
            AppSession.Settings.UseJarsigner = rbtnApkSignTool_jarsigner.Checked;
            // The V2 button gives 2 and anything else gives 1. The same value goes to both the
            // settings and the runner.
            ApkToolRunner.ApktoolMajorVersion = AppSession.Settings.ApkToolVersion = rbtnApkToolV2.Checked ? 2 : 1;
            AppSession.Settings.JavaDecompilerUseJad = rbtnJavaDecompiler_jad.Checked;
            // When the JDK box is empty, the checked path is the relative bin\java.exe. The
            // message is only a warning, and saving continues.
            if (!AppUtilities.IsFileVersionCompatible(Path.Combine(javaSdkHome, @"bin\java.exe"), AppSession.Settings.ApkToolVersion))
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipApktoolV2NeedJDK7"));
            }
            // The keystore is validated only for jarsigner. The path is stored before validation,
            // so it is kept even when validation fails and the early return leaves the dialog
            // open.
            if (rbtnApkSignTool_jarsigner.Checked)
            {
                if (keystoreFile.Length > 0)
                {
                    AppSession.Settings.KeystoreFile = keystoreFile;
                }
                if (IsValidKeystore())
                {
                    AppSession.Settings.KeystorePassword = tbxKeystorePassword.Text;
                    AppSession.Settings.KeyAlias = tbxKeyAlias.Text;
                    AppSession.Settings.KeyPassword = tbxKeyPassword.Text;
                }
                else
                {
                    return;
                }
            }
            // btnOk has no designer DialogResult, so this assignment is the only way OK closes the
            // dialog.
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs before Shown, so any default keystore chosen here is what Shown copies into the
        /// text boxes. All four keystore values are replaced together so they stay consistent.
        /// </summary>
        private void OptionsDialog_Load(object sender, EventArgs e)
        {
            LanguageStrings.ApplyLanguage(this, AppSession.Settings.Language, false);
            if ((string.IsNullOrEmpty(AppSession.Settings.KeystoreFile) || !File.Exists(AppSession.Settings.KeystoreFile)) &&
                File.Exists(Path.Combine(Application.StartupPath, "Appres", "test.keystore")))
            {
                AppSession.Settings.KeystoreFile = Path.Combine(Application.StartupPath, "Appres", "test.keystore");
                AppSession.Settings.KeystorePassword = "apkide-test";
                AppSession.Settings.KeyAlias = "apkide";
                AppSession.Settings.KeyPassword = "apkide-test";
            }
            // Called directly with a null EventArgs so the caption starts as the first tab's text,
            // which may have been translated by ApplyLanguage.
            tcSettings_SelectedIndexChanged(tcSettings, null);
        }

        private void tcSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            Text = tcSettings.SelectedTab.Text;
        }

        /// <summary>
        /// Saves immediately instead of in btnOk_Click, so Cancel does not undo this change.
        /// </summary>
        private void chxEnableOnlineTranslation_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == chxEnableOnlineTranslation)
            {
                AppSession.Settings.TranslationEnabled = chxEnableOnlineTranslation.Checked;
            }
        }

        /// <summary>
        /// Checks for jarsigner.exe under the JDK path currently in the text box, not the saved
        /// one. On failure, checking SignApk unchecks JarSigner, which re-enters this handler with
        /// Checked false and disables the keystore controls before the return.
        /// </summary>
        private void rbtnApkSignTool_jarsigner_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnApkSignTool_jarsigner.Checked)
            {
                string fileName = Path.Combine(tbxJavaSDKHome.Text, "bin");
                fileName = Path.Combine(fileName, "jarsigner.exe");
                if (!File.Exists(fileName))
                {
                    MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipInvalidJDKHome"));
                    tcSettings.SelectedIndex = 0;
                    tbxJavaSDKHome.Focus();
                    rbtnApkSignTool_signapk.Checked = true;
                    return;
                }
            }
            // The chained assignment sets all six keystore controls to the JarSigner state; the
            // designer starts them disabled.
            tbxKeyAlias.Enabled =
                tbxKeystoreLocation.Enabled =
                tbxKeystorePassword.Enabled =
                tbxKeyPassword.Enabled = btnSelKeystoreLocation.Enabled = btnCheckKeystore.Enabled =
                                                                          rbtnApkSignTool_jarsigner.Checked;
        }

        /// <summary>
        /// Choosing a file sets tbxKeystoreLocation.Text, which runs its existence check.
        /// </summary>
        private void btnSelKeystoreLocation_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = "*.kestore|*.keystore|*.*|*.*";
            openFileDialog.DefaultExt = "keystore";
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                tbxKeystoreLocation.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// The check applies only while JarSigner is checked. When Shown fills this box, neither
        /// sign radio button is checked yet, so a missing saved keystore is not reported then.
        /// </summary>
        private void tbxKeystoreLocation_TextChanged(object sender, EventArgs e)
        {
            if (rbtnApkSignTool_jarsigner.Checked && (tbxKeystoreLocation.Text.Trim().Length > 0) &&
                !File.Exists(tbxKeystoreLocation.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipInvalidKeystoreFile"));
                tbxKeystoreLocation.Text = string.Empty;
                tbxKeystoreLocation.Focus();
            }
        }

        private void OptionsDialog_Shown(object sender, EventArgs e)
        {
            tbxJavaSDKHome.Text = AppSession.JavaSdkPath;
            tbxAndroidSDKHome.Text = AppSession.AndroidSdkPath;
            tbxKeystoreLocation.Text = AppSession.Settings.KeystoreFile;
            tbxKeystorePassword.Text = AppSession.Settings.KeystorePassword;
            tbxKeyAlias.Text = AppSession.Settings.KeyAlias;
            tbxKeyPassword.Text = AppSession.Settings.KeyPassword;
            chxEnableOnlineTranslation.Checked = AppSession.Settings.TranslationEnabled;
            if (!AppSession.Settings.UseJarsigner)
            {
                rbtnApkSignTool_signapk.Checked = true;
            }
            else
            {
                rbtnApkSignTool_jarsigner.Checked = true;
            }
            if (AppSession.Settings.ApkToolVersion != 2)
            {
                rbtnApkToolV1.Checked = true;
            }
            else
            {
                rbtnApkToolV2.Checked = true;
            }
            if (AppSession.Settings.JavaDecompilerUseJad)
            {
                rbtnJavaDecompiler_jad.Checked = true;
            }
        }

        /// <summary>
        /// Requires all four fields to pass IsValidKeystore. The location is trimmed, but the
        /// password, alias and key password are passed exactly as typed. PATH uses
        /// AppSession.Settings.JavaSdkPath, not the text box, so an unsaved JDK edit is not used
        /// here.
        /// </summary>
        private void btnCheckKeystore_Click(object sender, EventArgs e)
        {
            if (IsValidKeystore())
            {
                if (ContainsQuote(tbxKeystoreLocation.Text) || ContainsQuote(tbxKeystorePassword.Text) ||
                    ContainsQuote(tbxKeyAlias.Text) || ContainsQuote(tbxKeyPassword.Text))
                {
                    MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipInvalidKeystorePwdOrAlias"));
                    return;
                }
                CommandRunner runner = new CommandRunner();
                // Two command lines run in order: the first sets PATH to the bin folder under
                // JavaSdkPath so the second resolves "java". Each argument is wrapped in double
                // quotes, which is why quoted values were rejected above.
                runner.Run(new[]
                                {
                                    "set path=" + Path.Combine(AppSession.Settings.JavaSdkPath, "bin"),
                                    string.Format("java -jar KeystoreVerify.jar \"{0}\" \"{1}\" \"{2}\" \"{3}\"",
                                                  tbxKeystoreLocation.Text.Trim(), tbxKeystorePassword.Text,
                                                  tbxKeyAlias.Text, tbxKeyPassword.Text)
                                });
            }
        }

        /// <summary>
        /// A null value gives false; any string with at least one double quote gives true.
        /// </summary>
        private static bool ContainsQuote(string value)
        {
            return value != null && value.IndexOf('"') >= 0;
        }

        /// <summary>
        /// A whitespace-only field counts as empty. An empty location only refocuses its box. Empty
        /// credentials switch to tab index 1, the Sign Apk page by insertion order, and focus the
        /// first empty field in the order password, alias, key password.
        /// </summary>
        private bool IsValidKeystore()
        {
            if (tbxKeystoreLocation.Text.Trim().Length == 0)
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipInvalidKeystoreFile"));
                tbxKeystoreLocation.Focus();
                return false;
            }
            if ((tbxKeystorePassword.Text.Trim().Length == 0) || (tbxKeyAlias.Text.Trim().Length == 0) ||
                (tbxKeyPassword.Text.Trim().Length == 0))
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipInvalidKeystorePwdOrAlias"));
                tcSettings.SelectedIndex = 1;
                if (tbxKeystorePassword.Text.Trim().Length == 0)
                {
                    tbxKeystorePassword.Focus();
                }
                else if (tbxKeyAlias.Text.Trim().Length == 0)
                {
                    tbxKeyAlias.Focus();
                }
                else
                {
                    tbxKeyPassword.Focus();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Disposes the designer container, if any, before the base form's own controls.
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
        /// Builds three tabs (SDK Config, Sign Apk, Options) in a fill-docked tab control, above a
        /// bottom-docked panel holding OK and Cancel. ControlBox is off, so these buttons close the
        /// form: Cancel through its DialogResult and OK through btnOk_Click. Keystore inputs start
        /// disabled, and JD-GUI and ApkTool 1.x start checked.
        /// </summary>
        private void InitializeComponent()
        {
            btnOk = new Button();
            folderBrowserDialog = new FolderBrowserDialog();
            btnCancel = new Button();
            lblJavaSdk = new Label();
            tbxJavaSDKHome = new TextBox();
            btnJavaSDKExplorer = new Button();
            tcSettings = new TabControl();
            tpSDKConfig = new TabPage();
            grpJavaSdk = new GroupBox();
            grpAndroidSdk = new GroupBox();
            btnAndroidSDKExplorer = new Button();
            tbxAndroidSDKHome = new TextBox();
            lblAndroidSdk = new Label();
            tpSignApk = new TabPage();
            grpKeystoreSettings = new GroupBox();
            lblKeystoreAlias = new Label();
            lblKeystoreAliasPassword = new Label();
            lblKeystorePassword = new Label();
            tbxKeyAlias = new TextBox();
            btnCheckKeystore = new Button();
            btnSelKeystoreLocation = new Button();
            tbxKeyPassword = new TextBox();
            tbxKeystorePassword = new TextBox();
            tbxKeystoreLocation = new TextBox();
            lblKeystoreLocation = new Label();
            grpApkSignSelectTool = new GroupBox();
            rbtnApkSignTool_jarsigner = new RadioButton();
            rbtnApkSignTool_signapk = new RadioButton();
            tpOptions = new TabPage();
            grpOtherOptions = new GroupBox();
            chxEnableOnlineTranslation = new CheckBox();
            grpJavaDecompiler = new GroupBox();
            rbtnJavaDecompiler_jdgui = new RadioButton();
            rbtnJavaDecompiler_jad = new RadioButton();
            panel1 = new Panel();
            openFileDialog = new OpenFileDialog();
            grpApkToolVersion = new GroupBox();
            rbtnApkToolV2 = new RadioButton();
            rbtnApkToolV1 = new RadioButton();
            tcSettings.SuspendLayout();
            tpSDKConfig.SuspendLayout();
            grpJavaSdk.SuspendLayout();
            grpAndroidSdk.SuspendLayout();
            tpSignApk.SuspendLayout();
            grpKeystoreSettings.SuspendLayout();
            grpApkSignSelectTool.SuspendLayout();
            tpOptions.SuspendLayout();
            grpOtherOptions.SuspendLayout();
            grpJavaDecompiler.SuspendLayout();
            panel1.SuspendLayout();
            grpApkToolVersion.SuspendLayout();
            SuspendLayout();
            btnOk.Location = new Point(0x1c7, 6);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(0x4b, 0x17);
            btnOk.TabIndex = 1;
            btnOk.Text = "&OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            folderBrowserDialog.ShowNewFolderButton = false;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(0x176, 6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(0x4b, 0x17);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            lblJavaSdk.AutoSize = true;
            lblJavaSdk.Location = new Point(6, 0x1a);
            lblJavaSdk.Name = "lblJavaSdk";
            lblJavaSdk.Size = new Size(0x3b, 12);
            lblJavaSdk.TabIndex = 0;
            lblJavaSdk.Text = "Location:";
            tbxJavaSDKHome.Location = new Point(0x4d, 0x17);
            tbxJavaSDKHome.Name = "tbxJavaSDKHome";
            tbxJavaSDKHome.Size = new Size(360, 0x15);
            tbxJavaSDKHome.TabIndex = 1;
            tbxJavaSDKHome.TextChanged += new EventHandler(tbxJavaSDKHome_TextChanged);
            btnJavaSDKExplorer.Location = new Point(0x1bb, 0x15);
            btnJavaSDKExplorer.Name = "btnJavaSDKExplorer";
            btnJavaSDKExplorer.Size = new Size(0x42, 0x17);
            btnJavaSDKExplorer.TabIndex = 2;
            btnJavaSDKExplorer.Text = "Select";
            btnJavaSDKExplorer.UseVisualStyleBackColor = true;
            btnJavaSDKExplorer.Click += new EventHandler(btnJavaSDKExplorer_Click);
            tcSettings.Controls.Add(tpSDKConfig);
            tcSettings.Controls.Add(tpSignApk);
            tcSettings.Controls.Add(tpOptions);
            tcSettings.Dock = DockStyle.Fill;
            tcSettings.Location = new Point(0, 0);
            tcSettings.Name = "tcSettings";
            tcSettings.SelectedIndex = 0;
            tcSettings.Size = new Size(0x21b, 0xc7);
            tcSettings.TabIndex = 3;
            tcSettings.SelectedIndexChanged += new EventHandler(tcSettings_SelectedIndexChanged);
            tpSDKConfig.Controls.Add(grpJavaSdk);
            tpSDKConfig.Controls.Add(grpAndroidSdk);
            tpSDKConfig.Location = new Point(4, 0x16);
            tpSDKConfig.Name = "tpSDKConfig";
            tpSDKConfig.Padding = new Padding(3);
            tpSDKConfig.Size = new Size(0x213, 0xad);
            tpSDKConfig.TabIndex = 0;
            tpSDKConfig.Text = "SDK Config";
            tpSDKConfig.UseVisualStyleBackColor = true;
            grpJavaSdk.Controls.Add(btnJavaSDKExplorer);
            grpJavaSdk.Controls.Add(tbxJavaSDKHome);
            grpJavaSdk.Controls.Add(lblJavaSdk);
            grpJavaSdk.Location = new Point(6, 11);
            grpJavaSdk.Name = "grpJavaSdk";
            grpJavaSdk.Size = new Size(0x203, 0x39);
            grpJavaSdk.TabIndex = 0;
            grpJavaSdk.TabStop = false;
            grpJavaSdk.Text = "Java SDK(JDK) *";
            grpAndroidSdk.Controls.Add(btnAndroidSDKExplorer);
            grpAndroidSdk.Controls.Add(tbxAndroidSDKHome);
            grpAndroidSdk.Controls.Add(lblAndroidSdk);
            grpAndroidSdk.Location = new Point(6, 0x4a);
            grpAndroidSdk.Name = "grpAndroidSdk";
            grpAndroidSdk.Size = new Size(0x203, 0x39);
            grpAndroidSdk.TabIndex = 0;
            grpAndroidSdk.TabStop = false;
            grpAndroidSdk.Text = "Android SDK";
            btnAndroidSDKExplorer.Location = new Point(0x1bb, 20);
            btnAndroidSDKExplorer.Name = "btnAndroidSDKExplorer";
            btnAndroidSDKExplorer.Size = new Size(0x42, 0x17);
            btnAndroidSDKExplorer.TabIndex = 2;
            btnAndroidSDKExplorer.Text = "Select";
            btnAndroidSDKExplorer.UseVisualStyleBackColor = true;
            btnAndroidSDKExplorer.Click += new EventHandler(btnAndroidSDKExplorer_Click);
            tbxAndroidSDKHome.Location = new Point(0x4d, 0x16);
            tbxAndroidSDKHome.Name = "tbxAndroidSDKHome";
            tbxAndroidSDKHome.Size = new Size(360, 0x15);
            tbxAndroidSDKHome.TabIndex = 1;
            tbxAndroidSDKHome.TextChanged += new EventHandler(tbxAndroidSDKHome_TextChanged);
            lblAndroidSdk.AutoSize = true;
            lblAndroidSdk.Location = new Point(6, 0x19);
            lblAndroidSdk.Name = "lblAndroidSdk";
            lblAndroidSdk.Size = new Size(0x41, 12);
            lblAndroidSdk.TabIndex = 0;
            lblAndroidSdk.Text = "Location：";
            tpSignApk.Controls.Add(grpKeystoreSettings);
            tpSignApk.Controls.Add(grpApkSignSelectTool);
            tpSignApk.Location = new Point(4, 0x16);
            tpSignApk.Name = "tpSignApk";
            tpSignApk.Size = new Size(0x213, 170);
            tpSignApk.TabIndex = 2;
            tpSignApk.Text = "Sign Apk";
            tpSignApk.UseVisualStyleBackColor = true;
            grpKeystoreSettings.Controls.Add(lblKeystoreAlias);
            grpKeystoreSettings.Controls.Add(lblKeystoreAliasPassword);
            grpKeystoreSettings.Controls.Add(lblKeystorePassword);
            grpKeystoreSettings.Controls.Add(tbxKeyAlias);
            grpKeystoreSettings.Controls.Add(btnCheckKeystore);
            grpKeystoreSettings.Controls.Add(btnSelKeystoreLocation);
            grpKeystoreSettings.Controls.Add(tbxKeyPassword);
            grpKeystoreSettings.Controls.Add(tbxKeystorePassword);
            grpKeystoreSettings.Controls.Add(tbxKeystoreLocation);
            grpKeystoreSettings.Controls.Add(lblKeystoreLocation);
            grpKeystoreSettings.Location = new Point(8, 0x35);
            grpKeystoreSettings.Name = "grpKeystoreSettings";
            grpKeystoreSettings.Size = new Size(0x203, 110);
            grpKeystoreSettings.TabIndex = 0;
            grpKeystoreSettings.TabStop = false;
            grpKeystoreSettings.Text = "Keystore Settings";
            lblKeystoreAlias.AutoSize = true;
            lblKeystoreAlias.Location = new Point(6, 0x52);
            lblKeystoreAlias.Name = "lblKeystoreAlias";
            lblKeystoreAlias.Size = new Size(0x41, 12);
            lblKeystoreAlias.TabIndex = 4;
            lblKeystoreAlias.Text = "Key Alias:";
            lblKeystoreAliasPassword.AutoSize = true;
            lblKeystoreAliasPassword.Location = new Point(0xe2, 0x52);
            lblKeystoreAliasPassword.Name = "lblKeystoreAliasPassword";
            lblKeystoreAliasPassword.Size = new Size(0x53, 12);
            lblKeystoreAliasPassword.TabIndex = 4;
            lblKeystoreAliasPassword.Text = "Key Password:";
            lblKeystorePassword.AutoSize = true;
            lblKeystorePassword.Location = new Point(6, 0x38);
            lblKeystorePassword.Name = "lblKeystorePassword";
            lblKeystorePassword.Size = new Size(0x3b, 12);
            lblKeystorePassword.TabIndex = 4;
            lblKeystorePassword.Text = "Password:";
            tbxKeyAlias.Enabled = false;
            tbxKeyAlias.Location = new Point(0x4d, 0x4f);
            tbxKeyAlias.Name = "tbxKeyAlias";
            tbxKeyAlias.Size = new Size(0x88, 0x15);
            tbxKeyAlias.TabIndex = 2;
            btnCheckKeystore.Enabled = false;
            btnCheckKeystore.Location = new Point(0x1bb, 0x4d);
            btnCheckKeystore.Name = "btnCheckKeystore";
            btnCheckKeystore.Size = new Size(0x42, 0x17);
            btnCheckKeystore.TabIndex = 3;
            btnCheckKeystore.Text = "Verify";
            btnCheckKeystore.UseVisualStyleBackColor = true;
            btnCheckKeystore.Click += new EventHandler(btnCheckKeystore_Click);
            btnSelKeystoreLocation.Enabled = false;
            btnSelKeystoreLocation.Location = new Point(0x1bb, 0x16);
            btnSelKeystoreLocation.Name = "btnSelKeystoreLocation";
            btnSelKeystoreLocation.Size = new Size(0x42, 0x17);
            btnSelKeystoreLocation.TabIndex = 3;
            btnSelKeystoreLocation.Text = "Select";
            btnSelKeystoreLocation.UseVisualStyleBackColor = true;
            btnSelKeystoreLocation.Click += new EventHandler(btnSelKeystoreLocation_Click);
            tbxKeyPassword.Enabled = false;
            tbxKeyPassword.Location = new Point(0x13b, 0x4f);
            tbxKeyPassword.Name = "tbxKeyPassword";
            tbxKeyPassword.PasswordChar = '*';
            tbxKeyPassword.Size = new Size(0x7a, 0x15);
            tbxKeyPassword.TabIndex = 2;
            tbxKeystorePassword.Enabled = false;
            tbxKeystorePassword.Location = new Point(0x4d, 0x34);
            tbxKeystorePassword.Name = "tbxKeystorePassword";
            tbxKeystorePassword.PasswordChar = '*';
            tbxKeystorePassword.Size = new Size(0x88, 0x15);
            tbxKeystorePassword.TabIndex = 2;
            tbxKeystoreLocation.Enabled = false;
            tbxKeystoreLocation.Location = new Point(0x4d, 0x18);
            tbxKeystoreLocation.Name = "tbxKeystoreLocation";
            tbxKeystoreLocation.Size = new Size(360, 0x15);
            tbxKeystoreLocation.TabIndex = 2;
            tbxKeystoreLocation.TextChanged += new EventHandler(tbxKeystoreLocation_TextChanged);
            lblKeystoreLocation.AutoSize = true;
            lblKeystoreLocation.Location = new Point(6, 0x1b);
            lblKeystoreLocation.Name = "lblKeystoreLocation";
            lblKeystoreLocation.Size = new Size(0x3b, 12);
            lblKeystoreLocation.TabIndex = 0;
            lblKeystoreLocation.Text = "Location:";
            grpApkSignSelectTool.Controls.Add(rbtnApkSignTool_jarsigner);
            grpApkSignSelectTool.Controls.Add(rbtnApkSignTool_signapk);
            grpApkSignSelectTool.Location = new Point(8, 3);
            grpApkSignSelectTool.Name = "grpApkSignSelectTool";
            grpApkSignSelectTool.Size = new Size(0x203, 0x2c);
            grpApkSignSelectTool.TabIndex = 0;
            grpApkSignSelectTool.TabStop = false;
            grpApkSignSelectTool.Text = "Sign Tool";
            rbtnApkSignTool_jarsigner.AutoSize = true;
            rbtnApkSignTool_jarsigner.Location = new Point(0x7b, 20);
            rbtnApkSignTool_jarsigner.Name = "rbtnApkSignTool_jarsigner";
            rbtnApkSignTool_jarsigner.Size = new Size(0x4d, 0x10);
            rbtnApkSignTool_jarsigner.TabIndex = 0;
            rbtnApkSignTool_jarsigner.TabStop = true;
            rbtnApkSignTool_jarsigner.Text = "JarSigner";
            rbtnApkSignTool_jarsigner.UseVisualStyleBackColor = true;
            rbtnApkSignTool_jarsigner.CheckedChanged += new EventHandler(rbtnApkSignTool_jarsigner_CheckedChanged);
            rbtnApkSignTool_signapk.AutoSize = true;
            rbtnApkSignTool_signapk.Location = new Point(6, 20);
            rbtnApkSignTool_signapk.Name = "rbtnApkSignTool_signapk";
            rbtnApkSignTool_signapk.Size = new Size(0x41, 0x10);
            rbtnApkSignTool_signapk.TabIndex = 0;
            rbtnApkSignTool_signapk.TabStop = true;
            rbtnApkSignTool_signapk.Text = "SignApk";
            rbtnApkSignTool_signapk.UseVisualStyleBackColor = true;
            tpOptions.Controls.Add(grpApkToolVersion);
            tpOptions.Controls.Add(grpOtherOptions);
            tpOptions.Controls.Add(grpJavaDecompiler);
            tpOptions.Location = new Point(4, 0x16);
            tpOptions.Name = "tpOptions";
            tpOptions.Padding = new Padding(3);
            tpOptions.Size = new Size(0x213, 0xad);
            tpOptions.TabIndex = 1;
            tpOptions.Text = "Options";
            tpOptions.UseVisualStyleBackColor = true;
            grpOtherOptions.Controls.Add(chxEnableOnlineTranslation);
            grpOtherOptions.Location = new Point(8, 0x74);
            grpOtherOptions.Name = "grpOtherOptions";
            grpOtherOptions.Size = new Size(0x203, 0x33);
            grpOtherOptions.TabIndex = 2;
            grpOtherOptions.TabStop = false;
            grpOtherOptions.Text = "Other Options";
            chxEnableOnlineTranslation.AutoSize = true;
            chxEnableOnlineTranslation.Location = new Point(0x13, 0x19);
            chxEnableOnlineTranslation.Name = "chxEnableOnlineTranslation";
            chxEnableOnlineTranslation.Size = new Size(0x108, 0x10);
            chxEnableOnlineTranslation.TabIndex = 1;
            chxEnableOnlineTranslation.Text = "Enable Online Translation(Reboot needed)";
            chxEnableOnlineTranslation.UseVisualStyleBackColor = true;
            chxEnableOnlineTranslation.CheckedChanged += new EventHandler(chxEnableOnlineTranslation_CheckedChanged);
            grpJavaDecompiler.Controls.Add(rbtnJavaDecompiler_jdgui);
            grpJavaDecompiler.Controls.Add(rbtnJavaDecompiler_jad);
            grpJavaDecompiler.Location = new Point(8, 6);
            grpJavaDecompiler.Name = "grpJavaDecompiler";
            grpJavaDecompiler.Size = new Size(0x203, 0x2f);
            grpJavaDecompiler.TabIndex = 2;
            grpJavaDecompiler.TabStop = false;
            grpJavaDecompiler.Text = "Java Decompiler";
            rbtnJavaDecompiler_jdgui.AutoSize = true;
            rbtnJavaDecompiler_jdgui.Checked = true;
            rbtnJavaDecompiler_jdgui.Location = new Point(0x11, 0x15);
            rbtnJavaDecompiler_jdgui.Name = "rbtnJavaDecompiler_jdgui";
            rbtnJavaDecompiler_jdgui.Size = new Size(0x3b, 0x10);
            rbtnJavaDecompiler_jdgui.TabIndex = 0;
            rbtnJavaDecompiler_jdgui.TabStop = true;
            rbtnJavaDecompiler_jdgui.Text = "JD-GUI";
            rbtnJavaDecompiler_jdgui.UseVisualStyleBackColor = true;
            rbtnJavaDecompiler_jad.AutoSize = true;
            rbtnJavaDecompiler_jad.Location = new Point(0x61, 0x15);
            rbtnJavaDecompiler_jad.Name = "rbtnJavaDecompiler_jad";
            rbtnJavaDecompiler_jad.Size = new Size(0x29, 0x10);
            rbtnJavaDecompiler_jad.TabIndex = 0;
            rbtnJavaDecompiler_jad.Text = "JAD";
            rbtnJavaDecompiler_jad.UseVisualStyleBackColor = true;
            panel1.Controls.Add(btnOk);
            panel1.Controls.Add(btnCancel);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 0xc7);
            panel1.Name = "panel1";
            panel1.Size = new Size(0x21b, 0x22);
            panel1.TabIndex = 4;
            grpApkToolVersion.Controls.Add(rbtnApkToolV1);
            grpApkToolVersion.Controls.Add(rbtnApkToolV2);
            grpApkToolVersion.Location = new Point(8, 0x3b);
            grpApkToolVersion.Name = "grpApkToolVersion";
            grpApkToolVersion.Size = new Size(0x203, 0x33);
            grpApkToolVersion.TabIndex = 2;
            grpApkToolVersion.TabStop = false;
            grpApkToolVersion.Text = "ApkTool Version Switcher";
            rbtnApkToolV2.AutoSize = true;
            rbtnApkToolV2.Location = new Point(0xbb, 0x16);
            rbtnApkToolV2.Name = "rbtnApkToolV2";
            rbtnApkToolV2.Size = new Size(0x8f, 0x10);
            rbtnApkToolV2.TabIndex = 0;
            rbtnApkToolV2.Text = "ApkTool 2.x (JDK1.7)";
            rbtnApkToolV2.UseVisualStyleBackColor = true;
            rbtnApkToolV1.AutoSize = true;
            rbtnApkToolV1.Checked = true;
            rbtnApkToolV1.Location = new Point(0x11, 0x16);
            rbtnApkToolV1.Name = "rbtnApkToolV1";
            rbtnApkToolV1.Size = new Size(0x8f, 0x10);
            rbtnApkToolV1.TabIndex = 0;
            rbtnApkToolV1.TabStop = true;
            rbtnApkToolV1.Text = "ApkTool 1.x (JDK1.6)";
            rbtnApkToolV1.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(0x21b, 0xe9);
            ControlBox = false;
            base.Controls.Add(tcSettings);
            base.Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "OptionsDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "SDK Config";
            Load += new EventHandler(OptionsDialog_Load);
            Shown += new EventHandler(OptionsDialog_Shown);
            tcSettings.ResumeLayout(false);
            tpSDKConfig.ResumeLayout(false);
            grpJavaSdk.ResumeLayout(false);
            grpJavaSdk.PerformLayout();
            grpAndroidSdk.ResumeLayout(false);
            grpAndroidSdk.PerformLayout();
            tpSignApk.ResumeLayout(false);
            grpKeystoreSettings.ResumeLayout(false);
            grpKeystoreSettings.PerformLayout();
            grpApkSignSelectTool.ResumeLayout(false);
            grpApkSignSelectTool.PerformLayout();
            tpOptions.ResumeLayout(false);
            grpOtherOptions.ResumeLayout(false);
            grpOtherOptions.PerformLayout();
            grpJavaDecompiler.ResumeLayout(false);
            grpJavaDecompiler.PerformLayout();
            panel1.ResumeLayout(false);
            grpApkToolVersion.ResumeLayout(false);
            grpApkToolVersion.PerformLayout();
            ResumeLayout(false);
        }
    }
}
