// Stand-in for the ThoughtWorks QR code library's image types: an image to be decoded.
using System.Drawing;

namespace ThoughtWorks.QRCode.Codec.Data
{
    public abstract class QRCodeImage
    {
        internal abstract Bitmap Bitmap { get; }
    }

    public class QRCodeBitmapImage : QRCodeImage
    {
        private readonly Bitmap bitmap;

        public QRCodeBitmapImage(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        internal override Bitmap Bitmap
        {
            get { return this.bitmap; }
        }
    }
}
