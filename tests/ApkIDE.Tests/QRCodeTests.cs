/*
 * Shows the QR code dialog and presses Create twice. With empty text, no image may appear. With
 * text that includes Chinese characters, the image must decode back to exactly that text through
 * DecodeQRCode.
 */
using System.Drawing;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE;
using Xunit;

namespace ApkIDE.Tests
{
    public class QRCodeTests
    {
        [Fact]
        public void CreatedCodeDecodesBackAndEmptyTextIsRefused()
        {
            Ui.Run(() =>
            {
                TestEnvironment.FreshSettings();
                using (QRCodeBuilderDialog dialog = new QRCodeBuilderDialog())
                {
                    dialog.Show();
                    TextBox message = Ui.Find<TextBox>(dialog, "tbxTextMsg");
                    PictureBox picture = Ui.Find<PictureBox>(dialog, "picQRCode");
                    Button create = Ui.Find<Button>(dialog, "btnCreate");

                    message.Text = "";
                    create.PerformClick();
                    // Nothing had been drawn before, so a null image shows that the empty text was
                    // refused.
                    Assert.Null(picture.Image);

                    message.Text = "http://www.visual-apktool.example/download/ 中文";
                    create.PerformClick();
                    Image code = picture.Image;
                    Assert.NotNull(code);
                    Assert.Equal(message.Text, QRCodeBuilderDialog.DecodeQRCode(code));
                    dialog.Close();
                }
            });
        }
    }
}
