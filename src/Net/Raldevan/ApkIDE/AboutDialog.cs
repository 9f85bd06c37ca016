/*
 * Shows the application's About window: product name and version, fixed contact links, and a grid
 * of bundled third-party components with their authors and web pages. InitializeComponent builds
 * the layout, and the Load handler then fills the dynamic text and the grid before applying the UI
 * language. Link clicks go through FileHelper.ExecuteFile, and clicking the logo opens SplashForm
 * modally.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE.Properties;

namespace Net.Raldevan.ApkIDE
{
	public class AboutDialog : Form
	{
		/// <summary>
		/// Owns the components created with it (here the tool tip), so Dispose releases them
		/// together.
		/// </summary>
		private IContainer components;

		private Label lblAppName;

		private Label lblAppInfo;

		private LinkLabel linkLabel1;

		private Label lblCopyRight;

		private Button btnOK;

		private Label lblOtherCopyRight;

		private PictureBox pictureBox1;

		private DataGridView dataGridView1;

		private LinkLabel linkLabel2;

		private LinkLabel linkLabel3;

		private Label label1;

		private Label lblVersion;

		private LinkLabel lnkLangInfo;

		private ToolTip toolTip;

		public AboutDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shared by linkLabel1, linkLabel2 and linkLabel3. The target is read from the clicked
		/// label's Tag rather than its Text, so the shown text can differ from what is opened.
		/// </summary>
		private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string url = (sender as LinkLabel).Tag.ToString();
			FileHelper.ExecuteFile(url);
		}

		private void AboutDialog_Load(object sender, EventArgs e)
		{
			// These values come from the assembly's product and version attributes through
			// Application. Both labels are empty with zero width in the designer until this runs.
			lblAppName.Text = Application.ProductName;
			lblVersion.Text = Application.ProductVersion;
			// There are three string columns: Name, Author and Web. Each NewRow/Rows.Add pair
			// below appends one component, and the grid shows them in insertion order.
			// InitializeComponent stops users from adding or deleting rows.
			DataTable dataTable = new DataTable();
			DataColumn dataColumn = new DataColumn("Name");
			DataColumn dataColumn2 = new DataColumn("Author");
			DataColumn dataColumn3 = new DataColumn("Web");
			dataTable.Columns.AddRange(new DataColumn[]
			{
				dataColumn,
				dataColumn2,
				dataColumn3
			});
			DataRow dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "ApkTool";
			dataRow[dataColumn2] = "Adrian Marek";
			dataRow[dataColumn3] = "http://code.google.com/p/android-apktool/";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "Dex2jar";
			dataRow[dataColumn2] = "Linhao";
			dataRow[dataColumn3] = "http://code.google.com/p/dex2jar/";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "JD-GUI";
			dataRow[dataColumn2] = "Pierre Martin";
			dataRow[dataColumn3] = "http://java.decompiler.free.fr/";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "JAD";
			dataRow[dataColumn2] = "Ivan Petrov";
			dataRow[dataColumn3] = "[×]http://www.kpdus.com/jad.html";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "SignApk";
			dataRow[dataColumn2] = "Google";
			dataRow[dataColumn3] = "http://www.android.com/";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "aapt";
			dataRow[dataColumn2] = "Google";
			dataRow[dataColumn3] = "http://www.android.com/";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "Skin#";
			dataRow[dataColumn2] = "Skin#";
			dataRow[dataColumn3] = "http://www.skinsharp.com/";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "ScintillaNET";
			dataRow[dataColumn2] = "ScintillaNET";
			dataRow[dataColumn3] = "http://scintillanet.codeplex.com/";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "ICSharpCode.SharpZipLib.dll";
			dataRow[dataColumn2] = "SharpDevelop";
			dataRow[dataColumn3] = "http://www.icsharpcode.net/";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "ude";
			dataRow[dataColumn2] = "Marco Rossi";
			dataRow[dataColumn3] = "https://code.google.com/p/ude/";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "GongShell.dll";
			dataRow[dataColumn2] = "Gong Solutions";
			dataRow[dataColumn3] = "http://gong-shell.sourceforge.net/";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "XPanderControls";
			dataRow[dataColumn2] = "Klaus Weber";
			dataRow[dataColumn3] = "http://www.codeproject.com/Articles/18401/XPanderControls";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "ConsoleControl";
			dataRow[dataColumn2] = "Tom Baker";
			dataRow[dataColumn3] = "http://www.codeproject.com/Articles/335909/Embedding-a-Console-in-a-C-Application";
			dataTable.Rows.Add(dataRow);
			dataRow = dataTable.NewRow();
			dataRow[dataColumn] = "QRCode Library";
			dataRow[dataColumn2] = "coder42";
			dataRow[dataColumn3] = "http://www.codeproject.com/Articles/20574/Open-Source-QRCode-Library";
			dataTable.Rows.Add(dataRow);
			// Binding happens after every row is added, so the grid builds its columns from the
			// table's three columns in one pass.
			dataGridView1.DataSource = dataTable;

			// ApplyLanguage runs before the format call, so the {0} placeholder is filled in
			// whatever text the label holds afterwards. A text without a placeholder is left
			// unchanged, while one using an index such as {1} would make string.Format throw.
			LanguageStrings.ApplyLanguage(this, AppSession.Settings.Language, false);
			lnkLangInfo.Text = string.Format(lnkLangInfo.Text, LanguageStrings.GetString("sLANG_AUTHOR_NAME"));
			toolTip.SetToolTip(lnkLangInfo, LanguageStrings.GetString("sLANG_AUTHOR_EMAIL"));
		}

		private void lnkLangInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Any failure to launch the mail handler is swallowed, so the dialog stays open
				// and shows no message.
				FileHelper.ExecuteFile("mailto:" + LanguageStrings.GetString("sLANG_AUTHOR_EMAIL"));
			}
			catch
			{
			}
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{
			// ShowDialog blocks until the splash closes. Clicking is the only close path offered
			// here, because SplashForm has no border or control box.
			SplashForm splashForm = new SplashForm();
			splashForm.Click += delegate(object a, EventArgs b)
			{
				splashForm.Close();
			};
			splashForm.ShowDialog(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. btnOK's DialogResult.OK closes the dialog when it is shown modally, and
		/// ControlBox is off, so that button is the visible way out.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.lblAppName = new Label();
			this.lblAppInfo = new Label();
			this.linkLabel1 = new LinkLabel();
			this.lblCopyRight = new Label();
			this.btnOK = new Button();
			this.lblOtherCopyRight = new Label();
			this.dataGridView1 = new DataGridView();
			this.linkLabel2 = new LinkLabel();
			this.linkLabel3 = new LinkLabel();
			this.pictureBox1 = new PictureBox();
			this.label1 = new Label();
			this.lblVersion = new Label();
			this.lnkLangInfo = new LinkLabel();
			this.toolTip = new ToolTip(this.components);
			((ISupportInitialize)this.dataGridView1).BeginInit();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.lblAppName.AutoSize = true;
			this.lblAppName.Font = new Font("SimSun", 10.5f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.lblAppName.Location = new Point(13, 9);
			this.lblAppName.Name = "lblAppName";
			this.lblAppName.Size = new Size(0, 14);
			this.lblAppName.TabIndex = 0;
			this.lblAppInfo.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblAppInfo.Location = new Point(95, 44);
			this.lblAppInfo.Name = "lblAppInfo";
			this.lblAppInfo.Size = new Size(220, 78);
			this.lblAppInfo.TabIndex = 1;
			this.lblAppInfo.Text = "Version:\r\nProgram:\r\nE-mail:\r\nWeibo:\r\nRaldevan:";
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.linkLabel1.Location = new Point(161, 74);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new Size(127, 15);
			this.linkLabel1.TabIndex = 2;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Tag = "mailto:melvaza@mail.example";
			this.linkLabel1.Text = "melvaza@mail.example";
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			this.lblCopyRight.AutoSize = true;
			this.lblCopyRight.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblCopyRight.Location = new Point(94, 132);
			this.lblCopyRight.Name = "lblCopyRight";
			this.lblCopyRight.Size = new Size(204, 15);
			this.lblCopyRight.TabIndex = 4;
			this.lblCopyRight.Text = "Copy Right © 2011-2013 Melvaza";
			this.btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(97, 337);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.lblOtherCopyRight.AutoSize = true;
			this.lblOtherCopyRight.Location = new Point(95, 183);
			this.lblOtherCopyRight.Name = "lblOtherCopyRight";
			this.lblOtherCopyRight.Size = new Size(395, 12);
			this.lblOtherCopyRight.TabIndex = 5;
			this.lblOtherCopyRight.Text = "All these are owned by the original copyright holders, including:";
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dataGridView1.BackgroundColor = Color.White;
			this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Location = new Point(97, 198);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.Size = new Size(389, 133);
			this.dataGridView1.TabIndex = 7;
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.linkLabel2.Location = new Point(161, 104);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new Size(110, 15);
			this.linkLabel2.TabIndex = 8;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Tag = "http://www.raldevan.example/#apkide";
			this.linkLabel2.Text = "www.raldevan.example";
			this.linkLabel2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			this.linkLabel3.AutoSize = true;
			this.linkLabel3.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.linkLabel3.Location = new Point(162, 89);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new Size(110, 15);
			this.linkLabel3.TabIndex = 8;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Tag = "http://weibo.example/apkide-dev/";
			this.linkLabel3.Text = "weibo.example/apkide-dev";
			this.linkLabel3.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			this.pictureBox1.BackColor = Color.Transparent;
			this.pictureBox1.Cursor = Cursors.Hand;
			this.pictureBox1.Image = Resources.LogoImage;
			this.pictureBox1.Location = new Point(16, 44);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(73, 89);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
			this.label1.AutoSize = true;
			this.label1.ForeColor = Color.FromArgb(0, 64, 0);
			this.label1.Location = new Point(163, 62);
			this.label1.Name = "label1";
			this.label1.Size = new Size(59, 12);
			this.label1.TabIndex = 9;
			this.label1.Text = "Melvaza";
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new Point(163, 46);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new Size(0, 12);
			this.lblVersion.TabIndex = 10;
			this.lnkLangInfo.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lnkLangInfo.Location = new Point(96, 154);
			this.lnkLangInfo.Name = "lnkLangInfo";
			this.lnkLangInfo.Size = new Size(390, 23);
			this.lnkLangInfo.TabIndex = 11;
			this.lnkLangInfo.TabStop = true;
			this.lnkLangInfo.Text = "Current UI Language is translated by {0}, Click to contact";
			this.lnkLangInfo.TextAlign = ContentAlignment.MiddleLeft;
			this.lnkLangInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkLangInfo_LinkClicked);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(499, 369);
			base.ControlBox = false;
			base.Controls.Add(this.lnkLangInfo);
			base.Controls.Add(this.lblVersion);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.linkLabel3);
			base.Controls.Add(this.linkLabel2);
			base.Controls.Add(this.dataGridView1);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.lblOtherCopyRight);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.linkLabel1);
			base.Controls.Add(this.lblCopyRight);
			base.Controls.Add(this.lblAppInfo);
			base.Controls.Add(this.lblAppName);
			base.Name = "AboutDialog";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
			base.Load += new EventHandler(this.AboutDialog_Load);
			((ISupportInitialize)this.dataGridView1).EndInit();
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
