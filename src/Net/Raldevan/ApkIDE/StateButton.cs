using System;
using System.Windows.Forms;

namespace Net.Raldevan.ApkIDE
{
    /// <summary>
    /// A button whose ImageKey follows its state (normal, hover, focused, clicked, disabled) and
    /// that can show its ContextMenuStrip below itself when clicked.
    /// </summary>
    internal class StateButton : Button
    {
        private bool hovered;
        private bool pressed;

        public bool ShowMenuOnClick { get; set; }

        public string NormalImageKey { get; set; }

        public string HoverImageKey { get; set; }

        public string FocusedImageKey { get; set; }

        public string ClickedImageKey { get; set; }

        public string DisabledImageKey { get; set; }

        protected override void OnClick(EventArgs e)
        {
            // The menu opens only after the Click handlers have run.
            base.OnClick(e);
            if (this.ShowMenuOnClick && this.ContextMenuStrip != null)
                this.ContextMenuStrip.Show(this, 0, this.Height);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // The flag is set before UpdateImageKey, which reads it.
            this.hovered = true;
            this.UpdateImageKey();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.hovered = false;
            this.UpdateImageKey();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.pressed = true;
            this.UpdateImageKey();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.pressed = false;
            this.UpdateImageKey();
            base.OnMouseUp(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            this.UpdateImageKey();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.UpdateImageKey();
            base.OnLostFocus(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            this.UpdateImageKey();
            base.OnEnabledChanged(e);
        }

        private void UpdateImageKey()
        {
            // Precedence is disabled, pressed, hovered, focused, then normal. Each key picks an
            // image from the button's ImageList.
            if (!this.Enabled)
                this.ImageKey = this.DisabledImageKey;
            else if (this.pressed)
                this.ImageKey = this.ClickedImageKey;
            else if (this.hovered)
                this.ImageKey = this.HoverImageKey;
            else if (this.Focused)
                this.ImageKey = this.FocusedImageKey;
            else
                this.ImageKey = this.NormalImageKey;
        }
    }
}
