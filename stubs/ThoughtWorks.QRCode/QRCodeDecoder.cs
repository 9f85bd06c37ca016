// Stand-in for the ThoughtWorks QR code library's decoder: the decoding is done by ZXing.Net.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using ThoughtWorks.QRCode.Codec.Data;
using ZXing;
using ZXing.Common;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeDecoder
    {
        /// <summary>
        /// Reads the QR code in the image, taking its bytes as text in the given encoding (an ECI
        /// marker in the code wins). Returns null when no code is found.
        /// </summary>
        public string decode(QRCodeImage image, Encoding encoding)
        {
            BarcodeReader reader = new BarcodeReader();
            reader.AutoRotate = true;
            reader.Options = new DecodingOptions();
            reader.Options.PossibleFormats = new[] { BarcodeFormat.QR_CODE };
            reader.Options.CharacterSet = encoding.WebName;
            reader.Options.TryHarder = true;

            // A white border is added first, as the code may be drawn right up to the edge, and a
            // small image is enlarged, as the reader misses codes of one pixel per module.
            Bitmap source = image.Bitmap;
            int zoom = Math.Max(1, 400 / Math.Max(1, Math.Max(source.Width, source.Height)));
            int width = source.Width * zoom;
            int height = source.Height * zoom;
            int border = 4 * zoom + width / 20;
            using (Bitmap padded = new Bitmap(width + 2 * border, height + 2 * border))
            {
                using (Graphics g = Graphics.FromImage(padded))
                {
                    g.Clear(Color.White);
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.PixelOffsetMode = PixelOffsetMode.Half;
                    g.DrawImage(source, border, border, width, height);
                }
                Result result = reader.Decode(padded);
                return result == null ? null : result.Text;
            }
        }
    }
}
