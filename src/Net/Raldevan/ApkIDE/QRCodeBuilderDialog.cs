/*
 * Turns the typed message into a QR code image, may stamp a small icon at its centre, shows it
 * centred in a panel, and can save it or decode it back for comparison. btnCreate_Click drives the
 * work: it checks the text, calls EncodeQRCode with the chosen scale, calls AddQRImage when the
 * icon file exists, then hands the result to DrawQRCodeImage. DrawQRCodeImage takes ownership of
 * each image it shows and disposes the one it replaces. On load the dialog sets the default scale
 * and applies the translated texts. It then overrides the labels with any texts the caller gave,
 * which must therefore be set before the dialog is shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;
using ThoughtWorks.QRCode.Codec.Data;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// QRCode Builder Dialog
    /// </summary>
    public partial class QRCodeBuilderDialog : Form
    {
        /// <summary>
        /// Caller-supplied label texts, read only during Load; null or empty keeps the translated
        /// text.
        /// </summary>
        private string imageIconLabelText;
        private string messageLabelText;

        public QRCodeBuilderDialog()
        {
            InitializeComponent();
        }
        public void SetImageIconPath(string imgFilePath)
        {
            // A path to a missing file leaves the box unchanged rather than clearing it.
            if (File.Exists(imgFilePath))
            {
                this.tbxImageIcon.Text = imgFilePath;
            }
        }
        public string ImageIconLabelText
        {
            private get { return this.imageIconLabelText; }
            set { this.imageIconLabelText = value; }
        }
        public string MessageLabelText
        {
            private get { return this.messageLabelText; }
            set { this.messageLabelText = value; }
        }

        /// <summary>  
        /// 解码  
        /// </summary>  
        /// <param name="image"></param>  
        /// <returns></returns>  
        public static string DecodeQRCode(Image image)
        {
            QRCodeDecoder decoder = new QRCodeDecoder();
            // The decoder works on a bitmap copy that this method owns and disposes, so the
            // caller's image is left untouched.
            using (Bitmap bmp = new Bitmap(image))
            {
                return decoder.decode(new QRCodeBitmapImage(bmp), Encoding.UTF8);
            }
        }
        /// <summary>  
        /// 创建二维码  
        /// </summary>  
        /// <param name="content"></param>  
        /// <param name="scale"></param>  
        /// <returns></returns>  
        public static Image EncodeQRCode(string content, int scale, int version, QRCodeEncoder.ERROR_CORRECTION errorCorrection)
        {
            QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
            //设置二维码中信息的编码模式
            qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            //设置二维码点(可以理解为最小黑块的像素点)的象素(例设为1时，若生成的二维码是200×200，则：1点=1个像素)  
            qrCodeEncoder.QRCodeScale = scale;
            //设置对应的版本号(有40种尺寸的二维码，用这个属性设置成不同的版本号，数值越大越复杂)  
            qrCodeEncoder.QRCodeVersion = version;
            //设置纠错等级  
            qrCodeEncoder.QRCodeErrorCorrect = errorCorrection;
            Bitmap image = null;
            try
            {
                // Encode throws when the content does not fit the chosen version and
                // error-correction level; the user is told and null is returned, so callers must
                // check for null.
                image = qrCodeEncoder.Encode(content, Encoding.UTF8);
            }
            catch
            {
                MessageBoxHelper.ShowMessage(LanguageStrings.GetString("sTipQRCodeHasTooMuchInfo"));
                return null;
            }
            // Adds a one-pixel white border on every side: a 200×200 code becomes 202×202, with
            // the code drawn at (1,1).
            Bitmap qrCode = new Bitmap(image.Width + 2, image.Height + 2);
            Graphics g = Graphics.FromImage(qrCode);
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                g.FillRectangle(brush, 0, 0, image.Width + 2, image.Height + 2);
            }
            g.DrawImage(image, 1, 1);
            g.Dispose();
            image.Dispose();
            return qrCode;
        }
        /// <summary>  
        /// 添加QR图片  
        /// </summary>  
        /// <param name="image">二维码图片</param>  
        /// <param name="iconPath">小图片路径</param>  
        /// <returns></returns>  
        static Image AddQRImage(Image image, string iconPath)
        {
            try
            {
                // Draws onto the passed image in place and returns that same object; any failure,
                // such as an unreadable icon file, returns the image as it was.
                Image logo = Image.FromFile(iconPath);//取得Logo图片
                //设置Logo大小
                int logoWidth = (int)Math.Min(image.Width * 0.3, 24);
                int logoHeight = (int)Math.Min(image.Height * 0.3, 24);
                if (logo.Height != logoWidth || logo.Width != logoHeight)
                {
                    // ResizeImage draws into a new bitmap, so the file-loaded original can be
                    // disposed at once and its file released.
                    Image original = logo;
                    logo = ResizeImage(logo, logoWidth, logoHeight, 0);
                    original.Dispose();
                }

                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image);//画图片  
                g.DrawImage(image, 0, 0, image.Width, image.Height);//重绘二维码图片  
                //计算Logo图片放置位置(在二维码正中间放置)  
                g.DrawImage(logo, (image.Width - logo.Width) / 2, (image.Width - logo.Width) / 2, logo.Width, logo.Height);//logo   
                g.Dispose();
                logo.Dispose();
                System.GC.Collect();
                return image;
            }
            catch
            {
                return image;
            }
        }
        //改变图片尺寸  
        static Image ResizeImage(Image imgToResize, int destWidth, int destHeight, int level)
        {
            // Stretches the whole source onto the target size, ignoring its aspect ratio; null is
            // returned on failure.
            try
            {
                Image resized = new System.Drawing.Bitmap(destWidth, destHeight);
                Graphics g = Graphics.FromImage(resized);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(imgToResize
                    , new Rectangle(0, 0, destWidth, destHeight)
                    , new Rectangle(0, 0, imgToResize.Width, imgToResize.Height)
                    , GraphicsUnit.Pixel
                    );
                g.Dispose();

                return resized;
            }
            catch
            {
                return null;
            }
        }
        private void DrawQRCodeImage(Image image)
        {
            // The box is two pixels larger than the image and centred in the panel: a 493×277
            // panel with a 202-pixel image gives left (493 − 204) / 2 = 144 and top (277 − 204) /
            // 2 = 36.
            picQRCode.Width = image.Width + 2;
            picQRCode.Height = image.Height + 2;
            picQRCode.Left = (pnlQRCode.Width - picQRCode.Width) / 2;
            picQRCode.Top = (pnlQRCode.Height - picQRCode.Height) / 2;
            // The old image is disposed only after it has been replaced, so the picture box never
            // holds a disposed image.
            Image old = picQRCode.Image;
            picQRCode.Image = image;
            if (old != null)
            {
                old.Dispose();
            }
        }
        private void btnCreate_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            string text = tbxTextMsg.Text;
            if (text.Length == 0)
            {
                errorProvider1.SetError(this.tbxTextMsg, LanguageStrings.GetString("sTipQRCodeDataCantEmpty"));
                tbxTextMsg.Focus();
                return;
            }
            // Combo indexes 0–9 map to scales 1–10 (the default index 5 gives scale 6); error
            // correction is fixed at level L.
            Image img = EncodeQRCode(text, cbxScale.SelectedIndex + 1, 0, QRCodeEncoder.ERROR_CORRECTION.L);
            if (img == null)
            {
                return;
            }
            string iconPath = tbxImageIcon.Text.Trim();
            if (File.Exists(iconPath))  //加Logo  
            {
                img = AddQRImage(img, iconPath);
            }

            DrawQRCodeImage(img);

            // Saving is enabled only after a code has been created.
            btnSaveQRCodeImage.Enabled = true;

        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.tbxImageIcon.Text = openFileDialog1.FileName;
            }
        }

        private void QRCodeBuilderDialog_Load(object sender, EventArgs e)
        {
            cbxScale.SelectedIndex = 5;
            // The label overrides below must come after ApplyLanguage, or the translated texts
            // would replace them.
            LanguageStrings.ApplyLanguage(this, AppSession.Settings.LanguageFilePath, false);
            // The caller's label texts are applied after ApplyLanguage so that they override the
            // translated texts.
            if (!string.IsNullOrEmpty(this.ImageIconLabelText))
            {
                lblImageIcon.Text = this.ImageIconLabelText;
            }
            if (!string.IsNullOrEmpty(this.MessageLabelText))
            {
                this.lblTextMsg.Text = this.MessageLabelText;
            }
            // The relative path is resolved against the process's current directory.
            string qrCodeImagePath = "Appres\\ApkIDE_QRCode.png";
            if (File.Exists(qrCodeImagePath))
            {
                // A copy is shown, so the file is not held open while the dialog shows it.
                using (Image image = Image.FromFile(qrCodeImagePath))
                {
                    DrawQRCodeImage(new Bitmap(image));
                }
            }
        }

        private void btnSaveQRCodeImage_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                picQRCode.Image.Save(saveFileDialog1.FileName);
            }
        }

        private void QRCodeBuilderDialog_Resize(object sender, EventArgs e)
        {
            Console.WriteLine(pnlQRCode.Width + "," + pnlQRCode.Height);
            // Re-centres the picture box, keeping its size, whenever the form is resized.
            picQRCode.Left = (pnlQRCode.Width - picQRCode.Width) / 2;
            picQRCode.Top = (pnlQRCode.Height - picQRCode.Height) / 2;
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            // Succeeds only when the decoded text equals the message box text exactly.
            string result = DecodeQRCode(picQRCode.Image);
            MessageBoxHelper.ShowMessage(result == tbxTextMsg.Text ?
                LanguageStrings.GetString("sTipSuccessfully") : LanguageStrings.GetString("sTipFailed"));
        }
    }
}
