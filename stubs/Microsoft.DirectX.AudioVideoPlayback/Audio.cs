// Stand-in for the DirectX AudioVideoPlayback sound player: it opens the file but has no sound
// device, so it only keeps the playing, paused and stopped state and the volume. Ending is never
// raised, as nothing is played to an end.
using System;
using System.IO;

namespace Microsoft.DirectX.AudioVideoPlayback
{
    public class Audio : IDisposable
    {
        private enum State
        {
            Stopped,
            Playing,
            Paused
        }

        private readonly string fileName;
        private State state = State.Stopped;
        private int volume;

        /// <summary>
        /// Throws FileNotFoundException when the file does not exist.
        /// </summary>
        public Audio(string fileName, bool autoRun)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("The audio file was not found.", fileName);
            }
            this.fileName = fileName;
            if (autoRun)
            {
                this.Play();
            }
        }

        public event EventHandler Ending;

        public bool Disposed { get; private set; }

        public bool Playing
        {
            get { return this.state == State.Playing; }
        }

        public bool Stopped
        {
            get { return this.state == State.Stopped; }
        }

        /// <summary>
        /// Kept only, as no sound is made.
        /// </summary>
        public int Volume
        {
            get
            {
                this.CheckDisposed();
                return this.volume;
            }
            set
            {
                this.CheckDisposed();
                this.volume = value;
            }
        }

        /// <summary>
        /// Starts, or goes on from where Pause left off.
        /// </summary>
        public void Play()
        {
            this.CheckDisposed();
            this.state = State.Playing;
        }

        public void Pause()
        {
            this.CheckDisposed();
            if (this.state == State.Playing)
            {
                this.state = State.Paused;
            }
        }

        public void Stop()
        {
            this.CheckDisposed();
            this.state = State.Stopped;
        }

        public void Dispose()
        {
            this.state = State.Stopped;
            this.Disposed = true;
        }

        private void CheckDisposed()
        {
            if (this.Disposed)
            {
                throw new ObjectDisposedException(this.fileName);
            }
        }
    }
}
