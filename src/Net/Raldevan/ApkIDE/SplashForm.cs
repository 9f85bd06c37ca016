/*
 * Displays the splash image centred in a borderless 450 by 320 window, placed at screen centre and
 * kept out of the taskbar. On Windows NT-family systems the constructor also gives the window a
 * drop shadow.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE.Properties;

namespace Net.Raldevan.ApkIDE
{
	public class SplashForm : Form
	{
		private const int CS_DROPSHADOW = 131072;

		private const int GCL_STYLE = -26;

		private IContainer components;

		[DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = CharSet.Auto)]
		public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

		[DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = CharSet.Auto)]
		public static extern int GetClassLong(IntPtr hwnd, int nIndex);

		public SplashForm()
		{
			this.InitializeComponent();
			// Reading Handle forces the window to be created first. The shadow bit is ORed into
			// the existing class style, so it affects every window of this class, not just this
			// one.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				SplashForm.SetClassLong(base.Handle, GCL_STYLE, SplashForm.GetClassLong(base.Handle, GCL_STYLE) | CS_DROPSHADOW);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = Resources.SplashImage;
			this.BackgroundImageLayout = ImageLayout.Center;
			base.ClientSize = new System.Drawing.Size(450, 320);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "SplashForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "SplashForm";
			base.ResumeLayout(false);
		}
	}
}
