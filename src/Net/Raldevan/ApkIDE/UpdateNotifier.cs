using System;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// Tells a window, on its own thread, which newer version was found.
    /// </summary>
    internal static class UpdateNotifier
    {
        public static void Notify(Form owner, Action<string> onFound)
        {
            string version = string.Empty;
            AppInfoService.IsNewerVersionAvailable(ref version);
            owner.BeginInvoke(onFound, version);
        }
    }
}
