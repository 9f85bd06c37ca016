// Stand-in for the ThoughtWorks QR code library's encoder: the encoding itself is done by
// ZXing.Net, and the code is drawn here with QRCodeScale pixels per module and no quiet zone.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE
        {
            BYTE
        }

        public enum ERROR_CORRECTION
        {
            L,
            M,
            Q,
            H
        }

        public QRCodeEncoder()
        {
            this.QRCodeEncodeMode = ENCODE_MODE.BYTE;
            this.QRCodeScale = 4;
            this.QRCodeVersion = 0;
            this.QRCodeErrorCorrect = ERROR_CORRECTION.M;
        }

        /// <summary>
        /// Kept only; ZXing.Net picks the segment mode from the text.
        /// </summary>
        public ENCODE_MODE QRCodeEncodeMode { get; set; }

        /// <summary>
        /// Pixels per module in the bitmap that Encode returns.
        /// </summary>
        public int QRCodeScale { get; set; }

        /// <summary>
        /// 1 to 40 forces that symbol version; 0 picks the smallest that fits.
        /// </summary>
        public int QRCodeVersion { get; set; }

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        /// <summary>
        /// Encodes the text's bytes in the given encoding, without an ECI marker. Throws when the
        /// text does not fit the chosen version.
        /// </summary>
        public Bitmap Encode(string content, Encoding encoding)
        {
            QrCodeEncodingOptions options = new QrCodeEncodingOptions();
            options.CharacterSet = encoding.WebName;
            options.DisableECI = true;
            options.ErrorCorrection = ToZXing(this.QRCodeErrorCorrect);
            options.Margin = 0;
            if (this.QRCodeVersion > 0)
            {
                options.QrVersion = this.QRCodeVersion;
            }
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.QR_CODE;
            writer.Options = options;
            BitMatrix matrix = writer.Encode(content);

            int scale = Math.Max(1, this.QRCodeScale);
            Bitmap bitmap = new Bitmap(matrix.Width * scale, matrix.Height * scale);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                for (int y = 0; y < matrix.Height; y++)
                {
                    for (int x = 0; x < matrix.Width; x++)
                    {
                        if (matrix[x, y])
                        {
                            g.FillRectangle(Brushes.Black, x * scale, y * scale, scale, scale);
                        }
                    }
                }
            }
            return bitmap;
        }

        private static ErrorCorrectionLevel ToZXing(ERROR_CORRECTION level)
        {
            switch (level)
            {
                case ERROR_CORRECTION.L: return ErrorCorrectionLevel.L;
                case ERROR_CORRECTION.Q: return ErrorCorrectionLevel.Q;
                case ERROR_CORRECTION.H: return ErrorCorrectionLevel.H;
                default: return ErrorCorrectionLevel.M;
            }
        }
    }
}
