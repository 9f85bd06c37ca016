/*
 * Holds the IDE's user options in memory and moves them to and from IDEConfig.xml through
 * XmlConfig and XmlConfigNode. Load creates the four lists, then reads each section by element
 * path and falls back to defaults for missing values. Save writes every field back to the same
 * paths and saves the file. The keystore and key passwords are held only as Base64 ciphertext, and
 * their properties run DesCipher on every get and set. Save needs the lists to be non-null, and
 * Load is what creates them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

namespace Net.Raldevan.ApkIDE
{
	internal class AppSettings
	{
		/// <summary>
		/// Base64 ciphertext exactly as stored under ApkSignTool/KeystorePassword; only the
		/// KeystorePassword property turns it into plain text.
		/// </summary>
		private string encryptedKeystorePassword;

		/// <summary>
		/// Ciphertext for ApkSignTool/KeyPassword, handled the same way as
		/// encryptedKeystorePassword.
		/// </summary>
		private string encryptedKeyPassword;

		private string searchExtensions;

		private string selectedSearchExtensions;

		private string skinName;

		private bool skinAero;

		private bool skinEnabled;

		private string javaSdkPath;

		private string jvmOptions;

		private string androidSdkPath;

		private string language;

		/// <summary>
		/// Null until Load or the setter assigns it. Save writes it back in list order.
		/// </summary>
		private List<string> recentApks;

		private bool translationEnabled;

		private bool useJarsigner;

		private bool javaDecompilerUseJad;

		private int apkToolVersion;

		private string keystoreFile;

		private string keyAlias;

		private string translateFrom;

		private string translateTo;

		private bool realTimeTranslation;

		private List<string> searchLog;

		private List<string> replaceLog;

		private List<RegexEntry> regexEntries;

		public string SearchExtensions
		{
			get
			{
				return this.searchExtensions;
			}
			set
			{
				this.searchExtensions = value;
			}
		}

		public string SelectedSearchExtensions
		{
			get
			{
				return this.selectedSearchExtensions;
			}
			set
			{
				this.selectedSearchExtensions = value;
			}
		}

		public string SkinName
		{
			get
			{
				return this.skinName;
			}
			set
			{
				this.skinName = value;
			}
		}

		public bool SkinAero
		{
			get
			{
				return this.skinAero;
			}
			set
			{
				this.skinAero = value;
			}
		}

		public bool SkinEnabled
		{
			get
			{
				return this.skinEnabled;
			}
			set
			{
				this.skinEnabled = value;
			}
		}

		public string JavaSdkPath
		{
			get
			{
				return this.javaSdkPath;
			}
			set
			{
				this.javaSdkPath = value;
			}
		}

		public string JvmOptions
		{
			get
			{
				return this.jvmOptions;
			}
			set
			{
				this.jvmOptions = value;
			}
		}

		public string AndroidSdkPath
		{
			get
			{
				return this.androidSdkPath;
			}
			set
			{
				this.androidSdkPath = value;
			}
		}

		/// <summary>
		/// Path relative to the Langs folder, e.g. Language "English.xml" gives Langs\English.xml;
		/// a null Language leaves just the folder prefix.
		/// </summary>
		public string LanguageFilePath
		{
			get
			{
				return "Langs\\" + this.Language;
			}
		}

		public string Language
		{
			get
			{
				return this.language;
			}
			set
			{
				this.language = value;
			}
		}

		public List<string> RecentApks
		{
			get
			{
				return this.recentApks;
			}
			set
			{
				this.recentApks = value;
			}
		}

		public bool TranslationEnabled
		{
			get
			{
				return this.translationEnabled;
			}
			set
			{
				this.translationEnabled = value;
			}
		}

		public bool UseJarsigner
		{
			get
			{
				return this.useJarsigner;
			}
			set
			{
				this.useJarsigner = value;
			}
		}

		public bool JavaDecompilerUseJad
		{
			get
			{
				return this.javaDecompilerUseJad;
			}
			set
			{
				this.javaDecompilerUseJad = value;
			}
		}

		public int ApkToolVersion
		{
			get
			{
				return this.apkToolVersion;
			}
			set
			{
				this.apkToolVersion = value;
			}
		}

		public string KeystoreFile
		{
			get
			{
				return this.keystoreFile;
			}
			set
			{
				this.keystoreFile = value;
			}
		}

		/// <summary>
		/// Builds a new cipher on every access, so the plain password is never kept in a field. A
		/// null or empty stored value reads back as an empty string, stored text that is not Base64
		/// makes the getter throw, and the setter needs a non-null string.
		/// </summary>
		public string KeystorePassword
		{
			get
			{
				// Substring(1, 8) yields exactly 8 characters, which is the IV length DES
				// requires.
				DesCipher cipher = new DesCipher("KEY_HERE", "_IV_HERE_".Substring(1, 8));
				return cipher.Decrypt(this.encryptedKeystorePassword);
			}
			set
			{
				DesCipher cipher = new DesCipher("KEY_HERE", "_IV_HERE_".Substring(1, 8));
				this.encryptedKeystorePassword = cipher.Encrypt(value);
			}
		}

		/// <summary>
		/// Same scheme as KeystorePassword, applied to the key entry's password.
		/// </summary>
		public string KeyPassword
		{
			get
			{
				DesCipher cipher = new DesCipher("KEY_HERE", "_IV_HERE_".Substring(1, 8));
				return cipher.Decrypt(this.encryptedKeyPassword);
			}
			set
			{
				DesCipher cipher = new DesCipher("KEY_HERE", "_IV_HERE_".Substring(1, 8));
				this.encryptedKeyPassword = cipher.Encrypt(value);
			}
		}

		public string KeyAlias
		{
			get
			{
				return this.keyAlias;
			}
			set
			{
				this.keyAlias = value;
			}
		}

		public string TranslateFrom
		{
			get
			{
				return this.translateFrom;
			}
			set
			{
				this.translateFrom = value;
			}
		}

		public string TranslateTo
		{
			get
			{
				return this.translateTo;
			}
			set
			{
				this.translateTo = value;
			}
		}

		public bool RealTimeTranslation
		{
			get
			{
				return this.realTimeTranslation;
			}
			set
			{
				this.realTimeTranslation = value;
			}
		}

		public List<string> SearchLog
		{
			get
			{
				return this.searchLog;
			}
			set
			{
				this.searchLog = value;
			}
		}

		public List<string> ReplaceLog
		{
			get
			{
				return this.replaceLog;
			}
			set
			{
				this.replaceLog = value;
			}
		}

		public List<RegexEntry> RegexEntries
		{
			get
			{
				return this.regexEntries;
			}
			set
			{
				this.regexEntries = value;
			}
		}

		/// <summary>
		/// Rebuilds all settings from IDEConfig.xml, creating the file with an empty root if it
		/// cannot be loaded. The node indexer creates any missing elements, so on a fresh file
		/// every lookup still succeeds with an empty Value and the Get...Or defaults apply.
		/// </summary>
		public void Load()
		{
			this.RecentApks = new List<string>();
			this.SearchLog = new List<string>();
			this.ReplaceLog = new List<string>();
			this.RegexEntries = new List<RegexEntry>();
			XmlConfig config = new XmlConfig("IDEConfig.xml", true);
			XmlConfigNode section = config.Root["Options"];
			this.SearchExtensions = section["ExtsForSearch"].Value;
			// GetStringOr treats a missing and an empty attribute alike and returns the default
			// list for both.
			this.SelectedSearchExtensions = section["SelExtsForSearch"].GetStringOr(".smali|.xml|.html|.htm|.txt");
			this.SkinName = section["SkinName"].Value;
			// The key is spelled SkinAreo both here and in Save; both spellings must match, or the
			// setting is lost between runs.
			this.SkinAero = section["SkinAreo"].GetBoolOr(false);
			this.SkinEnabled = section["SkinEnabled"].GetBoolOr(false);
			// With a UI culture LCID of 2052 the first file name becomes the default, and any
			// other culture gets English.xml. A stored Language takes precedence over both.
			string defaultLanguage = (CultureInfo.CurrentUICulture.LCID == 2052) ? "简体中文.xml" : "English.xml";
			this.Language = section["Language"].GetStringOr(defaultLanguage);
			section = config.Root["SDK"];
			this.JavaSdkPath = section["JavaSDK"].Value;
			this.JvmOptions = section["JVMOptions"].Value;
			this.AndroidSdkPath = section["AndroidSDK"].Value;
			section = config.Root["ApkSignTool"];
			this.UseJarsigner = section["UseJarsigner"].GetBoolOr(false);
			this.KeystoreFile = section["KeystoreFile"].Value;
			// Copied verbatim, with no decryption here; the text is decrypted only when
			// KeystorePassword is read.
			this.encryptedKeystorePassword = section["KeystorePassword"].Value;
			this.KeyAlias = section["KeyAlias"].Value;
			this.encryptedKeyPassword = section["KeyPassword"].Value;
			section = config.Root["RecentApks"];
			// GetChildren returns null rather than an empty list when the section has no children,
			// which is why the check is needed. Values are added in document order.
			IList<XmlConfigNode> nodes = section.GetChildren();
			if (nodes != null)
			{
				for (int i = 0; i < nodes.Count; i++)
				{
					this.RecentApks.Add(nodes[i].Value);
				}
			}
			section = config.Root["OnlineTranslation"];
			this.TranslationEnabled = section["Enabled"].GetBoolOr(false);
			this.RealTimeTranslation = section["RealTimeEnabled"].GetBoolOr(false);
			this.TranslateFrom = section["TranslateFrom"].GetStringOr("en");
			this.TranslateTo = section["TranslateTo"].GetStringOr("zh-CN");
			section = config.Root["SearchAndReplaceLog"];
			XmlConfigNode logNode = section["SearchLog"];
			nodes = logNode.GetChildren();
			if (nodes != null)
			{
				for (int j = 0; j < nodes.Count; j++)
				{
					this.SearchLog.Add(nodes[j].Value);
				}
			}
			logNode = section["ReplaceLog"];
			nodes = logNode.GetChildren();
			if (nodes != null)
			{
				for (int k = 0; k < nodes.Count; k++)
				{
					this.ReplaceLog.Add(nodes[k].Value);
				}
			}
			section = config.Root["RegularExpression"];
			nodes = section.GetChildren();
			if (nodes != null)
			{
				for (int l = 0; l < nodes.Count; l++)
				{
					XmlConfigNode itemNode = nodes[l];
					// An item without Desc or Content gets that child created empty by the
					// indexer, so the entry receives an empty string.
					this.RegexEntries.Add(new RegexEntry(itemNode["Desc"].Value, itemNode["Content"].Value));
				}
			}
			// The built-in list is used only when the config holds no entries. Each resource line
			// must contain the separator character, because parts[1] is read.
			if (this.RegexEntries.Count == 0)
			{
				// Splitting on both CR and LF with RemoveEmptyEntries drops the empty piece
				// between the two characters of each CRLF.
				string[] lines = Net.Raldevan.ApkIDE.Properties.Resources.NmlRegularText.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				char[] separator = "｜".ToCharArray();
				foreach (string line in lines)
				{
					string[] parts = line.Split(separator);
					this.RegexEntries.Add(new RegexEntry(parts[0], parts[1]));
				}
			}
			section = config.Root["OtherOptions"];
			this.JavaDecompilerUseJad = section["JavaDecompilerUseJad"].GetBoolOr(false);
			// A missing or non-integer value gives 2. The same number is also assigned to
			// ApkToolRunner.ApktoolMajorVersion.
			ApkToolRunner.ApktoolMajorVersion = this.ApkToolVersion = section["ApkToolVersion"].GetIntOr(2);
		}

		/// <summary>
		/// Reopens the file and overwrites each known value in place, so elements this class never
		/// touches are kept. List sections are cleared and rewritten with numbered names
		/// (RecentApk0, RecentApk1, ...). Load reads them back by position, so the names only need
		/// to be distinct.
		/// </summary>
		public void Save()
		{
			XmlConfig config = new XmlConfig("IDEConfig.xml", true);
			XmlConfigNode section = config.Root["Options"];
			section["ExtsForSearch"].Value = this.SearchExtensions;
			section["SelExtsForSearch"].Value = this.SelectedSearchExtensions;
			section["SkinName"].Value = this.SkinName;
			// BoolValue stores True or False, which GetBoolOr in Load parses back.
			section["SkinAreo"].BoolValue = this.SkinAero;
			section["SkinEnabled"].BoolValue = this.SkinEnabled;
			section["Language"].Value = this.Language;
			section = config.Root["SDK"];
			section["JavaSDK"].Value = this.JavaSdkPath;
			section["JVMOptions"].Value = this.JvmOptions;
			section["AndroidSDK"].Value = this.AndroidSdkPath;
			section = config.Root["ApkSignTool"];
			section["UseJarsigner"].BoolValue = this.UseJarsigner;
			section["KeystoreFile"].Value = this.KeystoreFile;
			// Ciphertext is written as-is, the same form Load read.
			section["KeystorePassword"].Value = this.encryptedKeystorePassword;
			section["KeyAlias"].Value = this.KeyAlias;
			section["KeyPassword"].Value = this.encryptedKeyPassword;
			section = config.Root["RecentApks"];
			// RemoveAll drops the old child elements (and any attributes), so entries removed from
			// the list disappear from the file.
			section.ClearChildren();
			for (int i = 0; i < this.RecentApks.Count; i++)
			{
				section["RecentApk" + i.ToString()].Value = this.RecentApks[i];
			}
			section = config.Root["OnlineTranslation"];
			section["Enabled"].BoolValue = this.TranslationEnabled;
			section["RealTimeEnabled"].BoolValue = this.RealTimeTranslation;
			section["TranslateFrom"].Value = this.TranslateFrom;
			section["TranslateTo"].Value = this.TranslateTo;
			section = config.Root["SearchAndReplaceLog"];
			XmlConfigNode logNode = section["SearchLog"];
			logNode.ClearChildren();
			for (int j = 0; j < this.SearchLog.Count; j++)
			{
				logNode["Search" + j.ToString()].Value = this.SearchLog[j];
			}
			logNode = section["ReplaceLog"];
			logNode.ClearChildren();
			for (int k = 0; k < this.ReplaceLog.Count; k++)
			{
				logNode["Replace" + k.ToString()].Value = this.ReplaceLog[k];
			}
			section = config.Root["RegularExpression"];
			section.ClearChildren();
			for (int l = 0; l < this.RegexEntries.Count; l++)
			{
				XmlConfigNode itemNode = section["Item" + l.ToString()];
				itemNode["Desc"].Value = this.RegexEntries[l].Description;
				itemNode["Content"].Value = this.RegexEntries[l].Content;
			}
			section = config.Root["OtherOptions"];
			section["JavaDecompilerUseJad"].BoolValue = this.JavaDecompilerUseJad;
			section["ApkToolVersion"].IntValue = this.ApkToolVersion;
			// Save validates first and throws if any element name is not letters or digits.
			config.Save("IDEConfig.xml");
		}

		/// <summary>
		/// Uses the same cipher as the password properties, but any exception gives an empty string
		/// instead of propagating.
		/// </summary>
		private string TryEncrypt(string text)
		{
			string result;
			try
			{
				result = new DesCipher("KEY_HERE", "_IV_HERE_".Substring(1, 8)).Encrypt(text);
			}
			catch
			{
				result = string.Empty;
			}
			return result;
		}

		/// <summary>
		/// For example, malformed Base64 or a bad padding check gives an empty string rather than
		/// an exception.
		/// </summary>
		private string TryDecrypt(string text)
		{
			string result;
			try
			{
				result = new DesCipher("KEY_HERE", "_IV_HERE_".Substring(1, 8)).Decrypt(text);
			}
			catch
			{
				result = string.Empty;
			}
			return result;
		}
	}
}
