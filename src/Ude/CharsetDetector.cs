/*
 * Adapts Ude's UniversalDetector to streams, keeping the charset name and confidence that the base
 * class reports through Report.
 */
using Ude.Core;

namespace Ude
{
	public class CharsetDetector : UniversalDetector, ICharsetDetector
	{
		private string charset;
		private float confidence;

		public CharsetDetector() : base(UniversalDetector.FILTER_ALL)
		{
		}

		public void Feed(System.IO.Stream stream)
		{
			byte[] buf = new byte[1024];
			int len;
			// Reads 1 KB blocks and stops early once the base detector is done.
			while ((len = stream.Read(buf, 0, buf.Length)) > 0)
			{
				if (done) break;
				this.Feed(buf, 0, len);
			}
		}
		
		public bool IsDone()
		{
			return done;
		}

		public override void Reset()
		{
			this.charset = null;
			this.confidence = 0;
			base.Reset ();
		}

		public string Charset
		{
			get
			{
				return charset;
			}
		}

		public float Confidence
		{
			get
			{
				return confidence;
			}
		}

		/// <summary>
		/// Called by the base detector. The last report wins, and Reset clears both values.
		/// </summary>
		protected override void Report(string charset, float confidence)
		{
			this.charset = charset;
			this.confidence = confidence;
		}
	}
}
