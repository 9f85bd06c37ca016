/*
 * Shows a preview and a size line for one file entry, with a button that overwrites an image or
 * MP3 with another file of the same kind and a small play/stop panel for MP3s. ShowFileInfo fills
 * the picture, label and panel, and it stores the entry that the button handlers act on later. All
 * panes share one static AudioPlayer. The play/pause button's Tag holds its state as text: "0"
 * stopped, "1" playing, "2" paused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE.Media;
using Net.Raldevan.ApkIDE.Properties;
namespace Net.Raldevan.ApkIDE.Components
{
	public class MFileInfoPane : UserControl
	{
		public MFileInfoPane()
		{
			this.InitializeComponent();
		}

		public bool CanReplaceImage
		{
			get
			{
				return this.btnReplaceImage.Enabled;
			}
			set
			{
				this.btnReplaceImage.Enabled = value;
			}
		}

		/// <summary>
		/// The replace button is disabled and the picture cleared first, so folders and other kinds
		/// leave both off. Images show their own file, and MP3s show a fixed play icon.
		/// </summary>
		public void ShowFileInfo(FileEntry entry)
		{
			this.currentEntry = entry;
			this.btnReplaceImage.Enabled = false;
			this.picMFileInfo.Image = null;
			switch (entry.FileType)
			{
			case EntryKind.File:
				switch (entry.FileStructType)
				{
				case FileKind.MP3:
					this.picMFileInfo.ImageLocation = Path.Combine("Appres", "PlayAudio.png");
					this.lblMFileInfo.Text = this.GetFileDescription(entry);
					this.btnReplaceImage.Enabled = true;
					this.isImage = false;
					this.isAudio = true;
					break;
				case FileKind.JPG:
				case FileKind.JPEG:
				case FileKind.PNG:
				case FileKind.GIF:
				case FileKind.BMP:
				case FileKind.ICO:
				{
					// For example, a 48 by 48 PNG shows its extension followed by 48×48.
					int[] size = this.GetImageSize(entry);
					this.lblMFileInfo.Text = string.Format("{0} {1}×{2}", entry.Extension, size[0], size[1]);
					this.picMFileInfo.ImageLocation = entry.Path;
					this.btnReplaceImage.Enabled = true;
					this.isImage = true;
					this.isAudio = false;
					break;
				}
				default:
					this.lblMFileInfo.Text = this.GetFileDescription(entry);
					this.isAudio = false;
					this.isImage = false;
					break;
				}
				break;
			case EntryKind.Directory:
				this.lblMFileInfo.Text = this.GetFolderDescription(entry);
				this.isAudio = false;
				this.isImage = false;
				break;
			}
			// Mono leaves a hidden anchored panel where it was while the pane resized, so it is put
			// back at the top right, as designed, before it shows.
			this.pnlPlayAudio.Left = base.ClientSize.Width - this.pnlPlayAudio.Width - 3;
			this.pnlPlayAudio.Visible = this.isAudio;
			// Any playback from the shared player is stopped whenever an entry is shown, and the
			// button goes back to "0", so the next press opens the new file.
			if (MFileInfoPane.audioPlayer != null && MFileInfoPane.audioPlayer.IsPlaying)
			{
				MFileInfoPane.audioPlayer.Stop();
			}
			if (this.pnlPlayAudio.Visible)
			{
				this.btnPlayPauseAudio.Image = Resources.PlayImage;
				this.btnPlayPauseAudio.Tag = "0";
			}
		}

		private int[] GetImageSize(FileEntry entry)
		{
			int[] result;
			// Disposing the image releases the file that Image.FromFile holds open, and the
			// replace button may overwrite that file later.
			using (Image image = Image.FromFile(entry.Path))
			{
				result = new int[]
				{
					image.Width,
					image.Height
				};
			}
			return result;
		}

		private string GetFileDescription(FileEntry entry)
		{
			return this.FormatFileSize(entry);
		}

		private string GetFolderDescription(FileEntry entry)
		{
			return "Folder";
		}

		/// <summary>
		/// Uses the largest unit the length reaches and rounds to two places: 1536 bytes gives
		/// 1.5KB, 5000000 gives 4.77MB, and an empty file gives 0bytes.
		/// </summary>
		private string FormatFileSize(FileEntry entry)
		{
			FileInfo fileInfo = new FileInfo(entry.Path);
			long length = fileInfo.Length;
			string text = "";
			if (length != 0L)
			{
				if (length >= 1073741824L)
				{
					text = Math.Round(length / 1073741824.0, 2).ToString() + "GB";
				}
				else if (length < 1048576L)
				{
					if (length < 1024L)
					{
						text = length.ToString() + "bytes";
					}
					else
					{
						text = Math.Round(length / 1024.0, 2).ToString() + "KB";
					}
				}
				else
				{
					text = Math.Round(length / 1048576.0, 2).ToString() + "MB";
				}
			}
			else
			{
				text = length.ToString() + "bytes";
			}
			return text;
		}

		private void btnReplaceImage_Click(object sender, EventArgs e)
		{
			// The dialog offers only files with the current entry's extension, and the same
			// pattern serves as both the filter text and the mask.
			string filter = "*" + FileKindHelper.GetExtension(this.currentEntry.FileStructType);
			this.openFileDialog.Filter = filter + "|" + filter;
			this.openFileDialog.DefaultExt = filter;
			if (this.openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			string fileName = this.openFileDialog.FileName;
			try
			{
				// Overwrites the entry's file in place and redraws the pane from it; if the copy
				// fails, the exception message appears in an alert.
				File.Copy(fileName, this.currentEntry.Path, true);
				this.ShowFileInfo(this.currentEntry);
			}
			catch (Exception ex)
			{
				MessageBoxHelper.ShowAlert(this, LanguageStrings.GetString("sTipFailedInfo") + ex.Message, LanguageStrings.GetString("sTipFailed"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnStopPlayAudio_Click(object sender, EventArgs e)
		{
			// Both audio buttons use this handler, and the shared player is created on first use.
			if (MFileInfoPane.audioPlayer == null)
			{
				MFileInfoPane.audioPlayer = new AudioPlayer();
			}
			if (sender != this.btnStopPlayAudio)
			{
				if (sender != this.btnPlayPauseAudio)
				{
					return;
				}
				// Steps the Tag state: "0" opens the current file with OnAudioEnded as the end
				// callback and plays it, "1" pauses, and "2" resumes.
				switch (int.Parse(this.btnPlayPauseAudio.Tag.ToString()))
				{
				case 0:
					MFileInfoPane.audioPlayer.Open(this.currentEntry.AbsolutePath, this.OnAudioEnded);
					MFileInfoPane.audioPlayer.Play();
					this.btnPlayPauseAudio.Tag = "1";
					this.btnPlayPauseAudio.Image = Resources.PausePlayImage;
					break;
				case 1:
					MFileInfoPane.audioPlayer.Pause();
					this.btnPlayPauseAudio.Tag = "2";
					this.btnPlayPauseAudio.Image = Resources.PlayImage;
					break;
				case 2:
					MFileInfoPane.audioPlayer.Resume();
					this.btnPlayPauseAudio.Tag = "1";
					this.btnPlayPauseAudio.Image = Resources.PausePlayImage;
					break;
				}
				return;
			}
			// Stopping returns the button to "0", so the next press opens the file again from the
			// start.
			MFileInfoPane.audioPlayer.Stop();
			this.btnPlayPauseAudio.Image = Resources.PlayImage;
			this.btnPlayPauseAudio.Tag = "0";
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
		/// Lays out the picture so it fills the pane above a bottom strip holding the label and the
		/// replace button. A hidden audio panel is anchored top right, and both of its buttons are
		/// wired to one click handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMFileInfo = new Label();
			this.picMFileInfo = new PictureBox();
			this.panel1 = new Panel();
			this.btnReplaceImage = new Button();
			this.openFileDialog = new OpenFileDialog();
			this.pnlPlayAudio = new Panel();
			this.btnPlayPauseAudio = new Button();
			this.btnStopPlayAudio = new Button();
			((ISupportInitialize)this.picMFileInfo).BeginInit();
			this.panel1.SuspendLayout();
			this.pnlPlayAudio.SuspendLayout();
			base.SuspendLayout();
			this.lblMFileInfo.Dock = DockStyle.Fill;
			this.lblMFileInfo.Location = new System.Drawing.Point(0, 0);
			this.lblMFileInfo.Name = "lblMFileInfo";
			this.lblMFileInfo.Size = new System.Drawing.Size(217, 23);
			this.lblMFileInfo.TabIndex = 3;
			this.lblMFileInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.picMFileInfo.Dock = DockStyle.Fill;
			this.picMFileInfo.Location = new System.Drawing.Point(0, 0);
			this.picMFileInfo.Name = "picMFileInfo";
			this.picMFileInfo.Size = new System.Drawing.Size(297, 127);
			this.picMFileInfo.SizeMode = PictureBoxSizeMode.Zoom;
			this.picMFileInfo.TabIndex = 1;
			this.picMFileInfo.TabStop = false;
			this.picMFileInfo.WaitOnLoad = true;
			this.panel1.Controls.Add(this.lblMFileInfo);
			this.panel1.Controls.Add(this.btnReplaceImage);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 127);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(297, 23);
			this.panel1.TabIndex = 4;
			this.btnReplaceImage.Dock = DockStyle.Right;
			this.btnReplaceImage.Enabled = false;
			this.btnReplaceImage.FlatStyle = FlatStyle.Popup;
			this.btnReplaceImage.Location = new System.Drawing.Point(217, 0);
			this.btnReplaceImage.Name = "btnReplaceImage";
			this.btnReplaceImage.Size = new System.Drawing.Size(80, 23);
			this.btnReplaceImage.TabIndex = 5;
			this.btnReplaceImage.Text = "Replace...";
			this.btnReplaceImage.UseVisualStyleBackColor = true;
			this.btnReplaceImage.Click += new EventHandler(this.btnReplaceImage_Click);
			this.openFileDialog.RestoreDirectory = true;
			this.pnlPlayAudio.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.pnlPlayAudio.Controls.Add(this.btnPlayPauseAudio);
			this.pnlPlayAudio.Controls.Add(this.btnStopPlayAudio);
			this.pnlPlayAudio.Location = new System.Drawing.Point(240, 3);
			this.pnlPlayAudio.Name = "pnlPlayAudio";
			this.pnlPlayAudio.Size = new System.Drawing.Size(54, 26);
			this.pnlPlayAudio.TabIndex = 5;
			this.pnlPlayAudio.Visible = false;
			this.btnPlayPauseAudio.Image = Resources.PlayImage;
			this.btnPlayPauseAudio.Location = new System.Drawing.Point(27, 2);
			this.btnPlayPauseAudio.Name = "btnPlayPauseAudio";
			this.btnPlayPauseAudio.Size = new System.Drawing.Size(21, 21);
			this.btnPlayPauseAudio.TabIndex = 1;
			this.btnPlayPauseAudio.Tag = "0";
			this.btnPlayPauseAudio.UseVisualStyleBackColor = true;
			this.btnPlayPauseAudio.Click += new EventHandler(this.btnStopPlayAudio_Click);
			this.btnStopPlayAudio.Image = Resources.StopPlayImage;
			this.btnStopPlayAudio.Location = new System.Drawing.Point(4, 2);
			this.btnStopPlayAudio.Name = "btnStopPlayAudio";
			this.btnStopPlayAudio.Size = new System.Drawing.Size(21, 21);
			this.btnStopPlayAudio.TabIndex = 0;
			this.btnStopPlayAudio.UseVisualStyleBackColor = true;
			this.btnStopPlayAudio.Click += new EventHandler(this.btnStopPlayAudio_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.pnlPlayAudio);
			base.Controls.Add(this.picMFileInfo);
			base.Controls.Add(this.panel1);
			base.Name = "MFileInfoPane";
			base.Size = new System.Drawing.Size(297, 150);
			((ISupportInitialize)this.picMFileInfo).EndInit();
			this.panel1.ResumeLayout(false);
			this.pnlPlayAudio.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Runs when playback reaches the end and puts the button back to state "0".
		/// </summary>
		private void OnAudioEnded(object sender)
		{
			this.btnPlayPauseAudio.Image = Resources.PlayImage;
			this.btnPlayPauseAudio.Tag = "0";
		}

		private FileEntry currentEntry;

		private bool isImage;

		private bool isAudio;

		private static AudioPlayer audioPlayer;

		private IContainer components;

		private PictureBox picMFileInfo;

		private Label lblMFileInfo;

		private Panel panel1;

		private Button btnReplaceImage;

		private OpenFileDialog openFileDialog;

		private Panel pnlPlayAudio;

		private Button btnStopPlayAudio;

		private Button btnPlayPauseAudio;
	}
}
