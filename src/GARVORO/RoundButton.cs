/*
 * Draws a Button as a filled rounded rectangle whose fill colour follows the mouse. Each public
 * property stores its value and calls Invalidate. The mouse overrides set ControlState, so every
 * state change repaints through that same setter. OnPaint clears the whole control, picks a shade
 * of baseColor for the state, fills the path from CreatePath and draws the text centred on top.
 * CreatePath asks AddCorner for each corner clockwise from top-left, so arcs and square corner
 * points join into one closed figure.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARVORO
{
    /// <summary>
    /// 圆角按钮：按 RoundStyle 画圆角，按 ControlState 变色
    /// </summary>
    public class RoundButton : Button
    {
        private Color baseColor = Color.White;
        /// <summary>
        /// Holds the enum's default value until the mouse first enters the control.
        /// </summary>
        private ControlState controlState;
        private int radius = 8;
        private RoundStyle roundStyle = RoundStyle.All;

        public Color BaseColor
        {
            get { return this.baseColor; }
            set { this.baseColor = value; base.Invalidate(); }
        }

        /// <summary>
        /// Hidden from the designer's property grid; the mouse handlers set it at run time.
        /// </summary>
        [Browsable(false)]
        public ControlState ControlState
        {
            get { return this.controlState; }
            set { this.controlState = value; base.Invalidate(); }
        }

        /// <summary>
        /// Used as the width and height of each corner arc's box, so it acts as a diameter.
        /// CreatePath clamps it to between 1 and the smaller side.
        /// </summary>
        public int Radius
        {
            get { return this.radius; }
            set { this.radius = value; base.Invalidate(); }
        }

        /// <summary>
        /// All, Top, Bottom, Left and Right round the corners on that side. Any other value leaves
        /// all four corners square.
        /// </summary>
        public RoundStyle RoundStyle
        {
            get { return this.roundStyle; }
            set { this.roundStyle = value; base.Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.ControlState = ControlState.Hover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.ControlState = ControlState.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button shows the pressed shade; other buttons keep the current state.
            if (e.Button == MouseButtons.Left)
            {
                this.ControlState = ControlState.Pressed;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing outside the client area goes back to Normal. For example, pressing,
            // dragging off and releasing leaves no hover shade.
            this.ControlState = base.ClientRectangle.Contains(e.Location) ? ControlState.Hover : ControlState.Normal;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Painting the parent's back colour first lets the area outside the rounded path blend
            // with the container.
            g.Clear(base.Parent != null ? base.Parent.BackColor : this.BackColor);
            Color color = this.baseColor;
            if (this.controlState == ControlState.Hover)
            {
                color = ControlPaint.Light(this.baseColor);
            }
            else if (this.controlState == ControlState.Pressed)
            {
                color = ControlPaint.Dark(this.baseColor, 0.1f);
            }
            // One pixel less on each side keeps the path's right and bottom edges inside the
            // client area. For example, a 100×30 button gives a rectangle from (0,0) to (99,29).
            Rectangle rect = new Rectangle(0, 0, base.Width - 1, base.Height - 1);
            using (GraphicsPath path = RoundButton.CreatePath(rect, this.radius, this.roundStyle))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.FillPath(brush, path);
            }
            TextRenderer.DrawText(g, this.Text, this.Font, rect, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style)
        {
            // With radius 8 and a 99×29 rectangle, d is 8; radius 50 gives 29; radius 0 or less
            // gives 1, so the arc box is never empty.
            int d = Math.Max(1, Math.Min(radius, Math.Min(rect.Width, rect.Height)));
            bool topLeft = style == RoundStyle.All || style == RoundStyle.Top || style == RoundStyle.Left;
            bool topRight = style == RoundStyle.All || style == RoundStyle.Top || style == RoundStyle.Right;
            bool bottomRight = style == RoundStyle.All || style == RoundStyle.Bottom || style == RoundStyle.Right;
            bool bottomLeft = style == RoundStyle.All || style == RoundStyle.Bottom || style == RoundStyle.Left;
            GraphicsPath path = new GraphicsPath();
            RoundButton.AddCorner(path, topLeft, rect.X, rect.Y, d, 180);
            RoundButton.AddCorner(path, topRight, rect.Right - d, rect.Y, d, 270);
            RoundButton.AddCorner(path, bottomRight, rect.Right - d, rect.Bottom - d, d, 0);
            RoundButton.AddCorner(path, bottomLeft, rect.X, rect.Bottom - d, d, 90);
            path.CloseFigure();
            return path;
        }

        private static void AddCorner(GraphicsPath path, bool round, int x, int y, int d, float startAngle)
        {
            if (round)
            {
                path.AddArc(x, y, d, d, startAngle, 90f);
                return;
            }
            // A square corner adds a zero-length line at the rectangle's real corner. That is (x,
            // y) for 180, (x+d, y) for 270, (x+d, y+d) for 0 and (x, y+d) for 90, so the next
            // segment draws a straight edge to it.
            int cx = (startAngle == 180 || startAngle == 90) ? x : x + d;
            int cy = (startAngle == 180 || startAngle == 270) ? y : y + d;
            path.AddLine(cx, cy, cx, cy);
        }
    }
}
