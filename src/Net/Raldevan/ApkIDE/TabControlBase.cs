using System.Drawing;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// A tab control whose tabs can be closed one by one. With DrawMode OwnerDrawFixed it draws
    /// the tab titles itself.
    /// </summary>
    public class TabControlBase : TabControl
    {
        public TabControlBase()
        {
            this.DrawItem += this.OnDrawTab;
        }

        /// <summary>
        /// Removes and disposes the tab at the index; with no tab left, SelectedIndex is -1.
        /// </summary>
        public virtual void CloseTab(int index)
        {
            if (index < 0 || index >= this.TabCount)
                return;
            TabPage page = this.TabPages[index];
            // Mono moves the active control out of a removed page onto this control, which then
            // asks for the selected tab while the page is gone; so it leaves the page first.
            ContainerControl container = this.GetContainerControl() as ContainerControl;
            if (container != null && page.Contains(container.ActiveControl))
                container.ActiveControl = this;
            this.TabPages.RemoveAt(index);
            page.Dispose();
        }

        private void OnDrawTab(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= this.TabCount)
                return;
            e.Graphics.FillRectangle(e.Index == this.SelectedIndex ? SystemBrushes.Window : SystemBrushes.Control, e.Bounds);
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(this.TabPages[e.Index].Text, this.Font, SystemBrushes.ControlText, e.Bounds, format);
            }
        }
    }
}
