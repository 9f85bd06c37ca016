/*
 * Hosts a ScintillaNET control that edits one file as text, and maps the editor commands declared
 * by the base class onto the control's clipboard, undo, find and go-to features. OnOpened reads
 * the file in its detected encoding. Save writes it back in that encoding, or in UTF-8 when the
 * text no longer fits it. The two open arguments, an optional Java source path and a lexer
 * language name, are kept so Reload can reopen with the same values and ViewAsJava can show the
 * Java source in one viewer window.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ScintillaNET;

namespace Net.Raldevan.ApkIDE
{
    public class CodeEditor : EditorControlBase
    {
        /// <summary>
        /// Null when the file has no Java counterpart; HasJavaSource and ViewAsJava read it.
        /// </summary>
        private string javaSourcePath;
        /// <summary>
        /// Language name handed to the control's ConfigurationManager, such as one of the Lang
        /// constants below.
        /// </summary>
        private string originLanguage;

        public const string LangAsm = "asm";
        public const string LangCs = "cs";
        public const string LangHtml = "html";
        public const string LangJs = "js";
        public const string LangMssql = "mssql";
        public const string LangPsql = "psql";
        public const string LangPython = "python";
        public const string LangVbscript = "vbscript";
        public const string LangXml = "xml";

        public const string LangCSharp = "cs";
        public const string LangSmali = "smali";

        /// <summary>
        /// Static, so every editor reuses one viewer window and each ViewAsJava call adds to it.
        /// </summary>
        private static JavaSrcViewDialog javaSrcViewDialog;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal so that EditorTabs can subscribe to its TextChanged event for dirty tracking.
        /// </summary>
        internal ScintillaNET.Scintilla CodeEdit;

        public CodeEditor()
        {
            InitializeComponent();
            // Turns off the control's built-in right-click menu.
            this.CodeEdit.NativeInterface.UsePopUp(false);
        }

        public override void Save()
        {
            var code = this.CodeEdit.Text;
            // Fewer characters than bytes under the system default encoding means some character
            // needs more than one byte there. For example, a 3-character string that counts 4
            // bytes triggers the switch to UTF-8 without a byte-order mark, while plain ASCII text
            // keeps the detected encoding.
            if (this.currentFile.TextEncoding != Encoding.UTF8 && 
                Encoding.Default.GetByteCount(code) > code.Length)
            {
                // 根据文件大小的判断也不准，使用更准确的方法判断编码
                this.currentFile.TextEncoding = new UTF8Encoding(false);
            }

            FileHelper.ModifyString(this.currentFile.Path, code, this.currentFile.TextEncoding);
            // If the write throws, this line is not reached and the editor stays marked as
            // changed.
            base.IsDirty = false;
        }

        public override void Reload(bool isOutEdited=false)
        {
            // Only Yes reloads; No and Cancel both leave the text and dirty state as they are.
            if (MessageBoxHelper.ShowQuestion(this, isOutEdited ? LanguageStrings.GetString("sTipExternalFileEdited") : LanguageStrings.GetString("sAskReloadTheFile"),
                LanguageStrings.GetString("sTipConfirm") + ":" + this.currentFile.MFileName, MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                this.Open(this.currentFile, new object[] { this.javaSourcePath, this.originLanguage });
                // Setting the text while reopening can raise TextChanged, which EditorTabs turns
                // into a dirty mark, so the mark is cleared afterwards.
                base.IsDirty = false;
            }
        }

        public override void Copy()
        {
            this.CodeEdit.Clipboard.Copy();
        }

        public override void Paste()
        {
            if (this.CodeEdit.Clipboard.CanPaste)
            {
                this.CodeEdit.Clipboard.Paste();
            }
        }

        public override void Undo()
        {
            if (this.CodeEdit.UndoRedo.CanUndo)
            {
                this.CodeEdit.UndoRedo.Undo();
            }
        }

        public override void Redo()
        {
            if (this.CodeEdit.UndoRedo.CanRedo)
            {
                this.CodeEdit.UndoRedo.Redo();
            }
        }

        public override void Cut()
        {
            this.CodeEdit.Clipboard.Cut();
        }

        public override void SetSelectedText(string text)
        {
            this.CodeEdit.Selection.Text = text;
        }

        public override void ShowFindAndReplaceDialog()
        {
            var findForm = this.CodeEdit.FindReplace.Window;
            // The Tag marks a find window whose captions are already localized, so ApplyLanguage
            // runs once per window instance.
            if (findForm.Tag == null || findForm.Tag.ToString() != "true")
            {
                // 第一次查找窗口需要设置
                LanguageStrings.ApplyLanguage(findForm, AppSession.Settings.LanguageFilePath, false);
                findForm.Tag = "true";
            }
            this.CodeEdit.FindReplace.ShowFind();
        }

        public override void ShowGotoLineDialog()
        {
            this.CodeEdit.GoTo.ShowGoToDialog();
        }

        public override void OpenFolder()
        {
            if (String.IsNullOrEmpty(this.currentFile.Path)) return;
            if (!File.Exists(this.currentFile.Path)) return;
            FileHelper.OpenContainingFolder(this.currentFile.Path);
        }

        public override void OpenInSysEditor()
        {
            FileHelper.ExecuteFile(this.currentFile.Path);
        }

        public override void OnOpened(params object[] args)
        {
            // args[0] may be null, meaning there is no Java source, but args[1] must be non-null
            // because ToString is called on it.
            if (args.Length < 2)
            {
                throw new ApplicationException("CodeEditor: Need 2 params");
            }
            javaSourcePath = args[0] == null ? null : args[0].ToString();
            this.originLanguage = args[1].ToString();

            // When the file is missing, the editor keeps its current text and encoding.
            if (File.Exists(this.currentFile.AbsolutePath))
            {
                this.currentFile.TextEncoding = EncodingDetector.DetectEncoding(this.currentFile.AbsolutePath);

                string text = FileHelper.GetString(this.currentFile.Path, this.currentFile.TextEncoding);
                CodeEdit.ConfigurationManager.Language = originLanguage;
                // The control always works in UTF-8 whatever the file's encoding. SelectText
                // converts offsets with this encoding, while Save uses the file's own
                // TextEncoding.
                CodeEdit.Encoding = Encoding.UTF8;
                this.CodeEdit.Text = text;
                // Loading the file is not an undoable step, so Undo cannot empty the editor.
                this.CodeEdit.UndoRedo.EmptyUndoBuffer();
            }
        }


        public override string GetSelectedText()
        {
            return CodeEdit.Selection.Text;
        }

        public override void SelectAll()
        {
            this.CodeEdit.Selection.SelectAll();
        }

        /// <summary>
        /// start and len are character indices into Text, and Substring throws if they run past its
        /// end. With text "éab", start 1 and len 2 give byteStart 2 and byteLen 2, because "é" is
        /// two bytes in UTF-8.
        /// </summary>
        public override void SelectText(int start, int len)
        {
            string text = this.CodeEdit.Text;

            // 编辑器使用字节位置，需要把字符位置换算成字节位置
            int byteStart = this.CodeEdit.Encoding.GetByteCount(text.Substring(0, start));
            int byteLen = this.CodeEdit.Encoding.GetByteCount(text.Substring(start, len));

            this.CodeEdit.Selection.Start = byteStart;
            this.CodeEdit.Selection.Length = byteLen;
            this.CodeEdit.Scrolling.ScrollToCaret();
        }

        public bool HasJavaSource
        {
            get
            {
                return this.javaSourcePath != null;
            }
        }

        public void ViewAsJava()
        {
            // javaSourcePath must be set. Class files go to jd-gui.exe, which is started by name
            // alone and so must be found by the shell.
            if (this.javaSourcePath.ToLower().EndsWith(".class"))
            {
                System.Diagnostics.Process.Start("jd-gui.exe", "\"" + this.javaSourcePath + "\"");
                return;
            }

            // Closing a modeless form disposes it, so a closed viewer is replaced by a new one on
            // the next call.
            if (javaSrcViewDialog == null || javaSrcViewDialog.IsDisposed)
            {
                javaSrcViewDialog = new JavaSrcViewDialog();
                javaSrcViewDialog.Icon = this.ParentForm.Icon;
            }
            javaSrcViewDialog.OpenFile(this.javaSourcePath);
            if (!javaSrcViewDialog.Visible)
            {
                javaSrcViewDialog.Visible = true;
            }
            javaSrcViewDialog.BringToFront();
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
            this.CodeEdit = new ScintillaNET.Scintilla();
            ((System.ComponentModel.ISupportInitialize)(this.CodeEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // CodeEdit
            // 
            this.CodeEdit.AutoComplete.IsCaseSensitive = false;
            this.CodeEdit.AutoComplete.ListString = "";
            this.CodeEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CodeEdit.Location = new System.Drawing.Point(0, 0);
            this.CodeEdit.Margins.Margin0.Width = 40;
            this.CodeEdit.Margins.Margin2.Width = 20;
            this.CodeEdit.Name = "CodeEdit";
            this.CodeEdit.Size = new System.Drawing.Size(530, 399);
            this.CodeEdit.Styles.BraceBad.FontName = "Verdana";
            this.CodeEdit.Styles.BraceLight.FontName = "Verdana";
            this.CodeEdit.Styles.ControlChar.FontName = "Verdana";
            this.CodeEdit.Styles.Default.FontName = "Verdana";
            this.CodeEdit.Styles.IndentGuide.FontName = "Verdana";
            this.CodeEdit.Styles.LastPredefined.FontName = "Verdana";
            this.CodeEdit.Styles.LineNumber.FontName = "Verdana";
            this.CodeEdit.Styles.Max.FontName = "Verdana";
            this.CodeEdit.TabIndex = 0;
            // 
            // CodeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CodeEdit);
            this.Name = "CodeEditor";
            this.Size = new System.Drawing.Size(530, 399);
            ((System.ComponentModel.ISupportInitialize)(this.CodeEdit)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
