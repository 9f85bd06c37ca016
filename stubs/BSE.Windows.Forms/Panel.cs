// Stand-in for the BSE.Windows.Forms caption panel: a container with a gradient caption strip
// (image, text and an expand icon) above its content area, which collapses to its caption.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    public class Panel : System.Windows.Forms.Panel
    {
        private readonly ToolTip toolTip = new ToolTip();
        private Font captionFont = new Font(Control.DefaultFont, FontStyle.Bold);
        private int captionHeight = 25;
        private Image image;
        private bool showExpandIcon;
        private bool expand = true;
        private int expandedExtent;
        private bool overExpandIcon;

        public Panel()
        {
            this.CustomColors = new PanelColors();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Hidden while the panel is collapsed and shown again when it expands.
        /// </summary>
        public Splitter AssociatedSplitter { get; set; }

        public PanelColors CustomColors { get; private set; }

        public string ToolTipTextCloseIcon { get; set; }
        public string ToolTipTextExpandIconPanelCollapsed { get; set; }
        public string ToolTipTextExpandIconPanelExpanded { get; set; }

        public Font CaptionFont
        {
            get { return this.captionFont; }
            set
            {
                this.captionFont = value ?? new Font(Control.DefaultFont, FontStyle.Bold);
                this.Invalidate();
            }
        }

        public int CaptionHeight
        {
            get { return this.captionHeight; }
            set
            {
                this.captionHeight = Math.Max(0, value);
                this.PerformLayout();
                this.Invalidate();
            }
        }

        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                this.Invalidate();
            }
        }

        public bool ShowExpandIcon
        {
            get { return this.showExpandIcon; }
            set
            {
                this.showExpandIcon = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// False collapses the panel to its caption: the height shrinks to CaptionHeight, or for a
        /// panel docked Left or Right the width shrinks to a strip CaptionHeight wide. True
        /// restores the size it had before.
        /// </summary>
        public bool Expand
        {
            get { return this.expand; }
            set
            {
                if (value == this.expand)
                {
                    return;
                }
                bool sideways = this.IsSideways;
                if (!value)
                {
                    this.expandedExtent = sideways ? this.Width : this.Height;
                }
                this.expand = value;
                if (sideways)
                {
                    this.Width = value ? this.expandedExtent : this.captionHeight;
                }
                else
                {
                    this.Height = value ? this.expandedExtent : this.captionHeight;
                }
                if (this.AssociatedSplitter != null)
                {
                    this.AssociatedSplitter.Visible = value;
                }
                this.PerformLayout();
                this.Invalidate();
            }
        }

        /// <summary>
        /// The content area under the caption and inside the 1-pixel border; empty when collapsed.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                if (!this.expand)
                {
                    return Rectangle.Empty;
                }
                return new Rectangle(1, this.captionHeight + 1,
                    Math.Max(0, this.Width - 2), Math.Max(0, this.Height - this.captionHeight - 2));
            }
        }

        private bool IsSideways
        {
            get { return this.Dock == DockStyle.Left || this.Dock == DockStyle.Right; }
        }

        private bool IsVerticalCaption
        {
            get { return !this.expand && this.IsSideways; }
        }

        private Rectangle CaptionRectangle
        {
            get
            {
                if (this.IsVerticalCaption)
                {
                    return new Rectangle(0, 0, this.Width, this.Height);
                }
                return new Rectangle(0, 0, this.Width, this.captionHeight);
            }
        }

        private Rectangle ExpandIconRectangle
        {
            get
            {
                if (!this.showExpandIcon)
                {
                    return Rectangle.Empty;
                }
                if (this.IsVerticalCaption)
                {
                    return new Rectangle(0, 0, this.Width, this.captionHeight);
                }
                return new Rectangle(this.Width - this.captionHeight, 0, this.captionHeight, this.captionHeight);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            PanelColors colors = this.CustomColors;

            Rectangle content = this.DisplayRectangle;
            if (content.Width > 0 && content.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(content,
                    colors.ContentGradientBegin, colors.ContentGradientEnd, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, content);
                }
            }

            this.PaintCaption(g, colors);

            using (Pen pen = new Pen(colors.BorderColor))
            {
                g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                if (this.expand)
                {
                    g.DrawLine(pen, 0, this.captionHeight, this.Width - 1, this.captionHeight);
                }
            }
        }

        private void PaintCaption(Graphics g, PanelColors colors)
        {
            Rectangle caption = this.CaptionRectangle;
            if (caption.Width <= 0 || caption.Height <= 0)
            {
                return;
            }
            bool selected = this.ContainsFocus;
            Color begin = selected ? colors.CaptionSelectedGradientBegin : colors.CaptionGradientBegin;
            Color middle = selected ? colors.CaptionSelectedGradientBegin : colors.CaptionGradientMiddle;
            Color end = selected ? colors.CaptionSelectedGradientEnd : colors.CaptionGradientEnd;
            LinearGradientMode mode = this.IsVerticalCaption ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
            using (LinearGradientBrush brush = new LinearGradientBrush(caption, begin, end, mode))
            {
                ColorBlend blend = new ColorBlend();
                blend.Colors = new Color[] { begin, middle, end };
                blend.Positions = new float[] { 0f, 0.5f, 1f };
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, caption);
            }
            using (Pen pen = new Pen(colors.InnerBorderColor))
            {
                g.DrawLine(pen, 1, 1, caption.Width - 2, 1);
            }

            Rectangle icon = this.ExpandIconRectangle;
            if (!icon.IsEmpty)
            {
                this.PaintExpandIcon(g, icon, colors.CaptionExpandIcon);
            }

            Color textColor = this.expand ? colors.CaptionText : colors.CollapsedCaptionText;
            if (this.IsVerticalCaption)
            {
                // The text runs top to bottom below the icon, drawn turned a quarter turn.
                GraphicsState state = g.Save();
                g.TranslateTransform(this.Width, this.captionHeight);
                g.RotateTransform(90f);
                RectangleF textRect = new RectangleF(0, 0, this.Height - this.captionHeight, this.Width);
                using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                using (Brush brush = new SolidBrush(textColor))
                {
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    format.Trimming = StringTrimming.EllipsisCharacter;
                    g.DrawString(this.Text, this.captionFont, brush, textRect, format);
                }
                g.Restore(state);
                return;
            }

            int x = 4;
            if (this.image != null)
            {
                int size = Math.Max(0, Math.Min(this.image.Height, this.captionHeight - 4));
                int width = this.image.Height > 0 ? this.image.Width * size / this.image.Height : size;
                g.DrawImage(this.image, new Rectangle(x, (this.captionHeight - size) / 2, width, size));
                x += width + 4;
            }
            int right = icon.IsEmpty ? caption.Width - 2 : icon.Left;
            Rectangle textBounds = new Rectangle(x, 0, Math.Max(0, right - x), this.captionHeight);
            TextRenderer.DrawText(g, this.Text, this.captionFont, textBounds, textColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
                TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
        }

        /// <summary>
        /// Draws a triangle pointing the way the panel will move: towards its docked edge to
        /// collapse, away from it to expand.
        /// </summary>
        private void PaintExpandIcon(Graphics g, Rectangle icon, Color color)
        {
            int cx = icon.Left + icon.Width / 2;
            int cy = icon.Top + icon.Height / 2;
            int r = Math.Max(2, Math.Min(icon.Width, icon.Height) / 5);
            DockStyle edge = this.Dock == DockStyle.Left || this.Dock == DockStyle.Right || this.Dock == DockStyle.Bottom
                ? this.Dock : DockStyle.Top;
            if (!this.expand)
            {
                edge = edge == DockStyle.Left ? DockStyle.Right : edge == DockStyle.Right ? DockStyle.Left
                    : edge == DockStyle.Top ? DockStyle.Bottom : DockStyle.Top;
            }
            Point[] points;
            switch (edge)
            {
                case DockStyle.Left:
                    points = new Point[] { new Point(cx + r, cy - 2 * r), new Point(cx + r, cy + 2 * r), new Point(cx - r, cy) };
                    break;
                case DockStyle.Right:
                    points = new Point[] { new Point(cx - r, cy - 2 * r), new Point(cx - r, cy + 2 * r), new Point(cx + r, cy) };
                    break;
                case DockStyle.Bottom:
                    points = new Point[] { new Point(cx - 2 * r, cy - r), new Point(cx + 2 * r, cy - r), new Point(cx, cy + r) };
                    break;
                default:
                    points = new Point[] { new Point(cx - 2 * r, cy + r), new Point(cx + 2 * r, cy + r), new Point(cx, cy - r) };
                    break;
            }
            using (Brush brush = new SolidBrush(color))
            {
                g.FillPolygon(brush, points);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && this.ExpandIconRectangle.Contains(e.Location))
            {
                this.Expand = !this.Expand;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool over = this.ExpandIconRectangle.Contains(e.Location);
            if (over == this.overExpandIcon)
            {
                return;
            }
            this.overExpandIcon = over;
            string text = this.expand ? this.ToolTipTextExpandIconPanelExpanded : this.ToolTipTextExpandIconPanelCollapsed;
            this.toolTip.SetToolTip(this, over ? text : null);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            this.Invalidate(this.CaptionRectangle);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            this.Invalidate(this.CaptionRectangle);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate(this.CaptionRectangle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The colours the panel draws with; changes show at the next repaint.
    /// </summary>
    public class PanelColors
    {
        public PanelColors()
        {
            this.BorderColor = SystemColors.ControlDark;
            this.CaptionCloseIcon = SystemColors.ControlText;
            this.CaptionExpandIcon = SystemColors.ControlText;
            this.CaptionGradientBegin = SystemColors.ControlLightLight;
            this.CaptionGradientEnd = SystemColors.Control;
            this.CaptionGradientMiddle = SystemColors.ControlLight;
            this.CaptionSelectedGradientBegin = SystemColors.GradientInactiveCaption;
            this.CaptionSelectedGradientEnd = SystemColors.GradientInactiveCaption;
            this.CaptionText = SystemColors.ControlText;
            this.CollapsedCaptionText = SystemColors.ControlText;
            this.ContentGradientBegin = SystemColors.Control;
            this.ContentGradientEnd = SystemColors.Control;
            this.InnerBorderColor = SystemColors.Window;
        }

        public Color BorderColor { get; set; }
        public Color CaptionCloseIcon { get; set; }
        public Color CaptionExpandIcon { get; set; }
        public Color CaptionGradientBegin { get; set; }
        public Color CaptionGradientEnd { get; set; }
        public Color CaptionGradientMiddle { get; set; }
        public Color CaptionSelectedGradientBegin { get; set; }
        public Color CaptionSelectedGradientEnd { get; set; }
        public Color CaptionText { get; set; }
        public Color CollapsedCaptionText { get; set; }
        public Color ContentGradientBegin { get; set; }
        public Color ContentGradientEnd { get; set; }
        public Color InnerBorderColor { get; set; }
    }
}
