/*
 * Turns a WinForms SplitContainer into one whose splitter carries a clickable grip that collapses
 * a panel and later restores it. OnPaint clears the splitter and draws an arrow image from
 * CreateGripImage into GripRectangle. Mouse moves swap the cursor and take a short lock, so
 * pressing on the grip gives a click instead of a drag. A click on the grip calls ToggleCollapse,
 * which saves the splitter distance on collapse and restores it on the next call. Grip chooses
 * which panel collapses and which way the arrow points.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Net.Raldevan.ApkIDE {
	[ToolboxBitmap(typeof(SplitContainer))]
	public class CollapsibleSplitContainer : SplitContainer {
		public CollapsibleSplitContainer() {
			// User painting lets OnPaint draw the splitter and grip itself, and double buffering
			// keeps the repaint on each mouse move from flickering.
			base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// The splitter stays 9 pixels thick, the thickness that GripRectangle and the
			// collapsed splitter distance also use.
			SplitterThickness = 9;
			// Zero minimum sizes let ToggleCollapse move the splitter right up to either edge.
			Panel1MinimumSize = 0;
			Panel2MinimumSize = 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public int SplitterThickness {
			get {
				return base.SplitterWidth;
			}
			set {
				base.SplitterWidth = 9;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public int Panel1MinimumSize {
			get {
				return base.Panel1MinSize;
			}
			set {
				base.Panel1MinSize = 0;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Panel2MinimumSize {
			get {
				return base.Panel2MinSize;
			}
			set {
				base.Panel2MinSize = 0;
			}
		}

		/// <summary>
		/// Hidden collapses the first panel by moving the splitter to 0, and Visible collapses the
		/// second by moving it to the far edge. A change repaints only the grip area.
		/// </summary>
		public CollapsibleSplitContainer.GripStyle Grip {
			get {
				return this.grip;
			}
			set {
				if (value != this.grip) {
					this.grip = value;
					base.Invalidate(this.GripRectangle);
				}
			}
		}

		public bool IsCollapsed {
			get {
				return this.isCollapsed;
			}
		}

		/// <summary>
		/// Recomputed on every read from the current size and SplitterDistance, so it follows the
		/// splitter as it moves. The 80-pixel grip is centred along the splitter: a horizontal
		/// container 300 pixels wide gives X = 150 - 40 = 110, and one 80 pixels wide or less gives
		/// X = 0.
		/// </summary>
		private Rectangle GripRectangle {
			get {
				if (base.Orientation == Orientation.Horizontal) {
					this.gripRectangle.X = (this.Width <= 80) ? 0 : (this.Width / 2 - 40);
					this.gripRectangle.Y = base.SplitterDistance;
					this.gripRectangle.Width = 80;
					this.gripRectangle.Height = 9;
				} else {
					this.gripRectangle.X = base.SplitterDistance;
					this.gripRectangle.Y = ((this.Height <= 80) ? 0 : (this.Height / 2 - 40));
					this.gripRectangle.Width = 9;
					this.gripRectangle.Height = 80;
				}
				return this.gripRectangle;
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			bool pointUp = false;
			// The arrow points the way the next click will move the splitter: toward 0 when Hidden
			// and expanded or Visible and collapsed, and toward the far edge otherwise.
			if ((this.Grip == CollapsibleSplitContainer.GripStyle.Hidden && !this.isCollapsed) || (this.Grip == CollapsibleSplitContainer.GripStyle.Visible && this.isCollapsed)) {
				pointUp = true;
			}
			Color color = (this.hoverState == CollapsibleSplitContainer.HoverState.None) ? SystemColors.ButtonShadow : SystemColors.ControlDarkDark;
			Bitmap bitmap = this.CreateGripImage(pointUp, color);
			if (base.Orientation == Orientation.Vertical) {
				// The image is drawn for a horizontal splitter, and this rotation and flip turn an
				// up arrow into a left arrow, toward distance 0.
				bitmap.RotateFlip(RotateFlipType.Rotate90FlipX);
			}
			e.Graphics.SetClip(base.SplitterRectangle);
			e.Graphics.Clear(this.BackColor);
			e.Graphics.DrawImage(bitmap, this.GripRectangle);
			bitmap.Dispose();
		}

		public bool LockSplitter {
			get {
				return base.IsSplitterFixed;
			}
			set {
				base.IsSplitterFixed = value;
				// lockedByUser separates a lock set through this property from the short lock
				// OnMouseMove takes over the grip, and OnMouseMove sets it back to false right
				// after its own set.
				if (value && !this.lockedByUser) {
					this.lockedByUser = true;
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			if (base.SplitterRectangle.Contains(e.Location)) {
				if (this.GripRectangle.Contains(e.Location)) {
					// Locking while the pointer is over the grip stops a press there from starting
					// a drag, so the press reaches OnMouseClick as a click.
					if (!this.LockSplitter) {
						this.LockSplitter = true;
						this.lockedByUser = false;
					}
					base.Cursor = Cursors.Hand;
					this.hoverState = CollapsibleSplitContainer.HoverState.Hover;
					base.Invalidate(this.GripRectangle);
				} else {
					// Off the grip, a lock the user set stays in place with a plain cursor, while
					// a hover lock is released and the split cursor comes back.
					if (this.lockedByUser) {
						base.Cursor = Cursors.Default;
					} else {
						this.LockSplitter = false;
						if (base.Orientation == Orientation.Horizontal) {
							base.Cursor = Cursors.HSplit;
						} else {
							base.Cursor = Cursors.VSplit;
						}
					}
					this.hoverState = CollapsibleSplitContainer.HoverState.None;
					base.Invalidate(this.GripRectangle);
				}
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e) {
			base.Cursor = Cursors.Default;
			this.hoverState = CollapsibleSplitContainer.HoverState.None;
			base.Invalidate(this.GripRectangle);
			base.OnMouseLeave(e);
		}

		protected override void OnMouseClick(MouseEventArgs e) {
			if (this.GripRectangle.Contains(e.Location)) {
				this.ToggleCollapse();
			}
			base.OnMouseClick(e);
		}

		/// <summary>
		/// Collapsing saves SplitterDistance before moving the splitter, and expanding puts the
		/// saved value back; the grip is then repainted at its new place.
		/// </summary>
		public void ToggleCollapse() {
			if (this.isCollapsed) {
				this.isCollapsed = false;
				base.SplitterDistance = this.savedSplitterDistance;
			} else {
				this.isCollapsed = true;
				this.savedSplitterDistance = base.SplitterDistance;
				if (this.Grip == CollapsibleSplitContainer.GripStyle.Hidden) {
					base.SplitterDistance = 0;
				} else if (base.Orientation == Orientation.Vertical) {
					base.SplitterDistance = this.Width - 9;
				} else {
					base.SplitterDistance = this.Height - 9;
				}
			}
			base.Invalidate(this.GripRectangle);
		}

		private Bitmap CreateGripImage(bool pointUp, Color color) {
			// An 80 by 9 image holds two groups of dots, at x 5..30 and 50..75 on rows 1, 4 and 7,
			// and between them a triangle at x 35..45 that loses one pixel per side each row, from
			// 11 pixels down to 1 over six rows.
			Bitmap bitmap = new Bitmap(80, 9);
			for (int i = 5; i <= 30; i += 5) {
				for (int j = 1; j <= 7; j += 3) {
					bitmap.SetPixel(i, j, color);
				}
			}
			for (int x = 50; x <= 75; x += 5) {
				for (int y = 1; y <= 7; y += 3) {
					bitmap.SetPixel(x, y, color);
				}
			}
			if (!pointUp) {
				int inset = 0;
				for (int y = 1; y <= 7; y++) {
					for (int x = 35 + inset; x <= 45 - inset; x++) {
						bitmap.SetPixel(x, y, color);
					}
					inset++;
				}
			} else {
				int inset = 0;
				for (int y = 7; y >= 1; y--) {
					for (int x = 35 + inset; x <= 45 - inset; x++) {
						bitmap.SetPixel(x, y, color);
					}
					inset++;
				}
			}
			return bitmap;
		}

		private bool isCollapsed;

		private CollapsibleSplitContainer.HoverState hoverState;

		private int savedSplitterDistance;

		private CollapsibleSplitContainer.GripStyle grip = CollapsibleSplitContainer.GripStyle.Visible;

		private Rectangle gripRectangle = new Rectangle(0, 0, 0, 0);

		private bool lockedByUser = true;

		private enum HoverState {
			None,
			Hover
		}

		public enum GripStyle {
			Hidden,
			Visible
		}

	}
}
