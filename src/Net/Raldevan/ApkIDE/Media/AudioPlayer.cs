/*
 * Wraps one DirectX AudioVideoPlayback Audio object and swallows errors from loading and playback,
 * so a bad or missing file raises no exception for callers.
 */
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;
using System;

namespace Net.Raldevan.ApkIDE.Media {
	public class AudioPlayer {
		public void Open(string path, Action<object> onEnded=null) {
			// The previous sound is disposed first, and the optional callback is attached to the
			// new sound's Ending event.
			if (this.audio != null) {
				if (!this.audio.Disposed) {
					this.audio.Dispose();
				}
			}
			try {
				this.audio = new Audio(path, false);
				if (onEnded != null) {
					this.audio.Ending += delegate(object sender, EventArgs e) {
						onEnded(sender);
					};
				}
			} catch {
			}
		}

		public bool IsPlaying {
			get {
				return this.audio != null && this.audio.Playing;
			}
		}

		public void Pause() {
			try {
				this.audio.Pause();
			} catch {
			}
		}

		public void Play() {
			try {
				this.audio.Play();
			} catch {
			}
		}

		/// <summary>
		/// Makes the same Play call as Play.
		/// </summary>
		public void Resume() {
			try {
				this.audio.Play();
			} catch {
			}
		}

		public void SetVolume(int volume) {
		}

		public int Volume {
			get {
				return this.audio.Volume;
			}
			set {
				this.audio.Volume = value;
			}
		}

		public void Stop() {
			try {
				if (this.audio != null && !this.audio.Stopped) {
					this.audio.Stop();
				}
			} catch {
			}
		}

		private Audio audio;
	}
}
