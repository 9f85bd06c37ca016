// Stand-in for the GongSolutions.Shell Explorer context menu: a small menu whose one item opens
// the file or folder with the desktop's default program (xdg-open).
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace GongSolutions.Shell
{
    public class ShellContextMenu
    {
        private readonly ShellItem item;

        public ShellContextMenu(ShellItem item)
        {
            this.item = item;
        }

        /// <summary>
        /// Shows the menu at a point in the control's client coordinates.
        /// </summary>
        public void ShowContextMenu(Control control, Point pos)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Open", null, (sender, e) => this.Open(control));
            menu.Closed += (sender, e) => control.BeginInvoke(new MethodInvoker(menu.Dispose));
            menu.Show(control, pos);
        }

        private void Open(Control control)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("xdg-open", "\"" + this.item.Path + "\"");
                info.UseShellExecute = false;
                Process.Start(info);
            }
            catch (Exception ex)
            {
                MessageBox.Show(control, ex.Message, "Open");
            }
        }
    }
}
