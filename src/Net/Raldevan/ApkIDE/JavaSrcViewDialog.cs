/*
 * Shows Java source files in a separate window built around an EditorPane whose save, undo, redo,
 * cut, paste and Java-source buttons are hidden. The side panel holding the file tree is created
 * hidden, and so is its splitter, so only the editor pane is visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using BSE.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    public class JavaSrcViewDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private BSE.Windows.Forms.Panel panel1;
        private BSE.Windows.Forms.Splitter splitter1;
        private EditorPane edtPane;
        internal FileTreeView CategoryTree;
        private System.Windows.Forms.ImageList ilTvSrcFiles;
        private System.Windows.Forms.ContextMenuStrip cmsOpNode;
        private System.Windows.Forms.ToolStripMenuItem tmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tmiOpenFolder;
        private System.Windows.Forms.ToolStripMenuItem tmiRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tmiShowSysMenus;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tmiDelete;


        public JavaSrcViewDialog()
        {
            InitializeComponent();
        }

        public void OpenFile(string path)
        {
            // Each call opens a new tab with a null Java source path, so HasJavaSource is false in
            // that editor.
            this.edtPane.Editors.AddEditor(new FileEntry(path), null);
        }

        private void JavaSrcViewDialog_Load(object sender, EventArgs e)
        {
            // Runs when the window is first shown and localizes its captions.
            LanguageStrings.ApplyLanguage(this, AppSession.Settings.LanguageFilePath, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JavaSrcViewDialog));
            this.panel1 = new BSE.Windows.Forms.Panel();
            this.splitter1 = new BSE.Windows.Forms.Splitter();
            this.ilTvSrcFiles = new System.Windows.Forms.ImageList(this.components);
            this.cmsOpNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiShowSysMenus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.edtPane = new EditorPane();
            this.CategoryTree = new FileTreeView();
            this.panel1.SuspendLayout();
            this.cmsOpNode.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AssociatedSplitter = null;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.CaptionFont = new System.Drawing.Font("Microsoft YaHei", 11.75F, System.Drawing.FontStyle.Bold);
            this.panel1.CaptionHeight = 27;
            this.panel1.Controls.Add(this.CategoryTree);
            this.panel1.CustomColors.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(184)))), ((int)(((byte)(184)))));
            this.panel1.CustomColors.CaptionCloseIcon = System.Drawing.SystemColors.ControlText;
            this.panel1.CustomColors.CaptionExpandIcon = System.Drawing.SystemColors.ControlText;
            this.panel1.CustomColors.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.panel1.CustomColors.CaptionGradientEnd = System.Drawing.SystemColors.ButtonFace;
            this.panel1.CustomColors.CaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((byte)(248)), ((byte)(248)));
            this.panel1.CustomColors.CaptionSelectedGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.panel1.CustomColors.CaptionSelectedGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.panel1.CustomColors.CaptionText = System.Drawing.SystemColors.ControlText;
            this.panel1.CustomColors.CollapsedCaptionText = System.Drawing.SystemColors.ControlText;
            this.panel1.CustomColors.ContentGradientBegin = System.Drawing.SystemColors.ButtonFace;
            this.panel1.CustomColors.ContentGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((byte)(252)), ((byte)(252)));
            this.panel1.CustomColors.InnerBorderColor = System.Drawing.SystemColors.Window;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Image = null;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.MinimumSize = new System.Drawing.Size(27, 27);
            this.panel1.Name = "panel1";
            this.panel1.ShowExpandIcon = true;
            this.panel1.Size = new System.Drawing.Size(200, 516);
            this.panel1.TabIndex = 0;
            this.panel1.Text = "panel1";
            this.panel1.ToolTipTextCloseIcon = null;
            this.panel1.ToolTipTextExpandIconPanelCollapsed = null;
            this.panel1.ToolTipTextExpandIconPanelExpanded = null;
            this.panel1.Visible = false;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Transparent;
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 516);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.splitter1.Visible = false;
            // 
            // ilTvSrcFiles
            // 
            this.ilTvSrcFiles.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTvSrcFiles.ImageStream")));
            this.ilTvSrcFiles.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTvSrcFiles.Images.SetKeyName(0, "apk.png");
            this.ilTvSrcFiles.Images.SetKeyName(1, "Folder.png");
            this.ilTvSrcFiles.Images.SetKeyName(2, "XmlFile.png");
            this.ilTvSrcFiles.Images.SetKeyName(3, "Image.png");
            this.ilTvSrcFiles.Images.SetKeyName(4, "Library.png");
            this.ilTvSrcFiles.Images.SetKeyName(5, "CodeFile.png");
            // 
            // cmsOpNode
            // 
            this.cmsOpNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEdit,
            this.tmiOpenFolder,
            this.tmiRefresh,
            this.toolStripMenuItem1,
            this.tmiShowSysMenus,
            this.toolStripMenuItem2,
            this.tmiDelete});
            this.cmsOpNode.Name = "cmsOpNode";
            this.cmsOpNode.Size = new System.Drawing.Size(196, 126);
            // 
            // tmiEdit
            // 
            this.tmiEdit.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.EditImage;
            this.tmiEdit.Name = "tmiEdit";
            this.tmiEdit.Size = new System.Drawing.Size(195, 22);
            this.tmiEdit.Text = "&Edit";
            // 
            // tmiOpenFolder
            // 
            this.tmiOpenFolder.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.OpenFolderImage;
            this.tmiOpenFolder.Name = "tmiOpenFolder";
            this.tmiOpenFolder.Size = new System.Drawing.Size(195, 22);
            this.tmiOpenFolder.Text = "Open &Folder";
            // 
            // tmiRefresh
            // 
            this.tmiRefresh.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.RefreshImage;
            this.tmiRefresh.Name = "tmiRefresh";
            this.tmiRefresh.Size = new System.Drawing.Size(195, 22);
            this.tmiRefresh.Text = "&Refresh";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(192, 6);
            // 
            // tmiShowSysMenus
            // 
            this.tmiShowSysMenus.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.SystemMenusImage;
            this.tmiShowSysMenus.Name = "tmiShowSysMenus";
            this.tmiShowSysMenus.Size = new System.Drawing.Size(195, 22);
            this.tmiShowSysMenus.Text = "Show &System Menus";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(192, 6);
            // 
            // tmiDelete
            // 
            this.tmiDelete.Image = global::Net.Raldevan.ApkIDE.Properties.Resources.DeleteImage;
            this.tmiDelete.Name = "tmiDelete";
            this.tmiDelete.Size = new System.Drawing.Size(195, 22);
            this.tmiDelete.Text = "&Delete";
            // 
            // edtPane
            // 
            this.edtPane.CutVisible = false;
            this.edtPane.OpenJavaSrcVisible = false;
            this.edtPane.PasteVisible = false;
            this.edtPane.RedoVisible = false;
            this.edtPane.SaveAllButtonVisible = false;
            this.edtPane.SaveButtonVisible = false;
            this.edtPane.SendToSearchVisible = false;
            this.edtPane.UndoVisible = false;
            this.edtPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtPane.Location = new System.Drawing.Point(203, 0);
            this.edtPane.Name = "edtPane";
            this.edtPane.Size = new System.Drawing.Size(589, 516);
            this.edtPane.TabIndex = 2;
            // 
            // CategoryTree
            // 
            this.CategoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CategoryTree.ShellMenuEnabled = false;
            this.CategoryTree.HideSelection = false;
            this.CategoryTree.Location = new System.Drawing.Point(1, 28);
            this.CategoryTree.Name = "CategoryTree";
            this.CategoryTree.SelectedFileNode = null;
            this.CategoryTree.Size = new System.Drawing.Size(198, 487);
            this.CategoryTree.Sorted = true;
            this.CategoryTree.TabIndex = 18;
            // 
            // JavaSrcViewDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 516);
            this.Controls.Add(this.edtPane);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "JavaSrcViewDialog";
            this.Text = "Java文件查看器";
            this.Load += new System.EventHandler(this.JavaSrcViewDialog_Load);
            this.panel1.ResumeLayout(false);
            this.cmsOpNode.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
