/*
 * Checks that clicking the about dialog's logo opens a splash form, that clicking the splash
 * closes it, and that the dialog is enabled again with no splash form left open. The logo click
 * does not return while the splash is up, so a timer started beforehand finds the visible splash
 * and clicks it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Net.Raldevan.ApkIDE;
using Xunit;

namespace ApkIDE.Tests
{
    public class AboutTests
    {
        [Fact]
        public void ClickedSplashClosesAndLeavesTheAboutDialogUsable()
        {
            Ui.Run(() =>
            {
                TestEnvironment.FreshSettings();
                // OnClick is protected on Control, so reflection is used to raise clicks without a
                // mouse.
                MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                using (AboutDialog about = new AboutDialog())
                using (Timer clickSplash = new Timer { Interval = 300 })
                {
                    about.Show();
                    // The tick handler runs on the UI thread while the splash's modal loop is
                    // pumping messages, so it can reach the splash.
                    clickSplash.Tick += delegate
                    {
                        Form splash = Application.OpenForms.OfType<SplashForm>().FirstOrDefault();
                        if (splash != null && splash.Visible)
                            onClick.Invoke(splash, new object[] { EventArgs.Empty });
                    };
                    clickSplash.Start();
                    // The logo shows the splash as a modal window; clicking the splash ends it.
                    onClick.Invoke(Ui.Find<PictureBox>(about, "pictureBox1"), new object[] { EventArgs.Empty });
                    // The timer is stopped before the asserts so a later tick clicks nothing else.
                    clickSplash.Stop();
                    Assert.True(about.Enabled);
                    Assert.Empty(Application.OpenForms.OfType<SplashForm>());
                }
            });
        }
    }
}
