/*
 * Puts a ConsoleControl below a toolbar and starts a cmd shell in it when the pane loads, with the
 * Java SDK's bin folder as the shell's path. The toolbar buttons open a separate system console,
 * restart the embedded shell, send adb commands to it, or clear its output.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE.Properties;

namespace Net.Raldevan.ApkIDE
{
	public class CommandPane : UserControl
	{
		private IContainer components;
		private ToolStrip tbrMain;
		private ToolStripButton tbtnSyscmd;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton tbtnRunAdbShell;
		private ToolStripButton tbtnRunAdbLog;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton tbtnClearOutput;
		internal ConsoleControl.ConsoleControl Commander;
		private ToolStripButton tbtnReboot;
		private ToolStripDropDownButton tsmiQuickCmds;

		public CommandPane()
		{
			this.InitializeComponent();
		}

		private void CommandPane_Load(object sender, EventArgs e)
		{
			this.StartCommandShell();
		}

		/// <summary>
		/// With a workspace of C:\W, the argument is "/k set path=C:\W\bin": /k runs the command and keeps the shell.
		/// </summary>
		private void StartCommandShell()
		{
			// "set path=" replaces the shell's whole PATH with that one folder rather than adding
			// to it.
			this.Commander.StartProcess("cmd", string.Format("/k set path={0}", Path.Combine(AppSession.JavaSdkPath, "bin")));
		}

		private void tbtnClearOutput_Click(object sender, EventArgs e)
		{
			this.Commander.ClearOutput();
		}

		private void tbtnSyscmd_Click(object sender, EventArgs e)
		{
			FileHelper.ExecuteFile("cmd.exe");
		}

		private void tbtnReboot_Click(object sender, EventArgs e)
		{
			// Restarting acts only on a running shell: it clears the text, kills the process,
			// restores input, and StartCommandShell then starts a fresh wrapper.
			if (!this.Commander.IsProcessRunning)
			{
				return;
			}
			this.Commander.ClearOutput();
			this.Commander.StopProcess();
			this.Commander.AcceptInput = true;
			this.StartCommandShell();
		}

		private void tbtnRunAdbLog_Click(object sender, EventArgs e)
		{
			// Shared by the ADB shell and ADB log buttons; the sender picks the command, which is
			// sent with echo so that it appears in the console.
			if (sender == this.tbtnRunAdbLog)
			{
				this.Commander.SendCommand("adb logcat", Color.White, true);
			}
			else
			{
				if (sender != this.tbtnRunAdbShell)
					return;
				this.Commander.SendCommand("adb shell", Color.White, true);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CommandPane));
			this.Commander = new ConsoleControl.ConsoleControl();
			this.tbrMain = new ToolStrip();
			this.tbtnSyscmd = new ToolStripButton();
			this.tbtnReboot = new ToolStripButton();
			this.toolStripSeparator7 = new ToolStripSeparator();
			this.tbtnRunAdbShell = new ToolStripButton();
			this.tbtnRunAdbLog = new ToolStripButton();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.tbtnClearOutput = new ToolStripButton();
			this.tsmiQuickCmds = new ToolStripDropDownButton();
			this.tbrMain.SuspendLayout();
			this.SuspendLayout();
			this.Commander.Dock = DockStyle.Fill;
			this.Commander.Font = new Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.Commander.AcceptInput = true;
			this.Commander.Location = new Point(0, 25);
			this.Commander.Margin = new Padding(4, 3, 4, 3);
			this.Commander.Name = "Commander";
			this.Commander.SendSpecialKeys = false;
			this.Commander.ShowDiagnostics = false;
			this.Commander.Size = new Size(397, 240);
			this.Commander.TabIndex = 2;
			this.tbrMain.Items.AddRange(new ToolStripItem[]
            {
                this.tbtnSyscmd,
                this.tbtnReboot,
                this.toolStripSeparator7,
                this.tbtnRunAdbShell,
                this.tbtnRunAdbLog,
                this.toolStripSeparator5,
                this.tbtnClearOutput,
                this.tsmiQuickCmds
            });
			this.tbrMain.Location = new Point(0, 0);
			this.tbrMain.Name = "tbrMain";
			this.tbrMain.Size = new Size(397, 25);
			this.tbrMain.TabIndex = 3;
			this.tbtnSyscmd.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnSyscmd.Image = Resources.CmdImage;
			this.tbtnSyscmd.ImageTransparentColor = Color.Magenta;
			this.tbtnSyscmd.Name = "tbtnSyscmd";
			this.tbtnSyscmd.Size = new Size(23, 22);
			this.tbtnSyscmd.Text = "Open System cmd";
			this.tbtnSyscmd.Click += new EventHandler(this.tbtnSyscmd_Click);
			this.tbtnReboot.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnReboot.Image = Resources.RebootImage;
			this.tbtnReboot.ImageTransparentColor = Color.Magenta;
			this.tbtnReboot.Name = "tbtnReboot";
			this.tbtnReboot.Size = new Size(23, 22);
			this.tbtnReboot.Text = "Reboot";
			this.tbtnReboot.Click += new EventHandler(this.tbtnReboot_Click);
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new Size(6, 25);
			this.tbtnRunAdbShell.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnRunAdbShell.Image = Resources.AdbImage;
			this.tbtnRunAdbShell.ImageTransparentColor = Color.Magenta;
			this.tbtnRunAdbShell.Name = "tbtnRunAdbShell";
			this.tbtnRunAdbShell.Size = new Size(23, 22);
			this.tbtnRunAdbShell.Text = "Run ADB Shell";
			this.tbtnRunAdbShell.Click += new EventHandler(this.tbtnRunAdbLog_Click);
			this.tbtnRunAdbLog.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnRunAdbLog.Image = Resources.LogImage;
			this.tbtnRunAdbLog.ImageTransparentColor = Color.Magenta;
			this.tbtnRunAdbLog.Name = "tbtnRunAdbLog";
			this.tbtnRunAdbLog.Size = new Size(23, 22);
			this.tbtnRunAdbLog.Text = "Run ADB Log";
			this.tbtnRunAdbLog.Click += new EventHandler(this.tbtnRunAdbLog_Click);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new Size(6, 25);
			this.tbtnClearOutput.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tbtnClearOutput.Image = Resources.ClearOutputImage;
			this.tbtnClearOutput.ImageTransparentColor = Color.Magenta;
			this.tbtnClearOutput.Name = "tbtnClearOutput";
			this.tbtnClearOutput.Size = new Size(23, 22);
			this.tbtnClearOutput.Text = "Clear Output";
			this.tbtnClearOutput.Click += new EventHandler(this.tbtnClearOutput_Click);
			this.tsmiQuickCmds.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsmiQuickCmds.Image = (Image)componentResourceManager.GetObject("tsmiQuickCmds.Image");
			this.tsmiQuickCmds.ImageTransparentColor = Color.Magenta;
			this.tsmiQuickCmds.Name = "tsmiQuickCmds";
			this.tsmiQuickCmds.Size = new Size(29, 22);
			this.tsmiQuickCmds.Text = "toolStripDropDownButton1";
			this.tsmiQuickCmds.Visible = false;
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.Commander);
			this.Controls.Add(this.tbrMain);
			this.Name = "CommandPane";
			this.Size = new Size(397, 265);
			this.Load += new EventHandler(this.CommandPane_Load);
			this.tbrMain.ResumeLayout(false);
			this.tbrMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
