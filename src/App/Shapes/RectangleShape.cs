/*
 * Keeps an axis-aligned rectangle as a shape on top of ShapeBase. It draws the outline with the
 * shape's fill colour and pen width, then the base selection squares. Handles 1 to 4 are the
 * corners clockwise from top-left, and 5 to 8 are the edge midpoints clockwise from the top.
 * GetHandlePoint, HitTestHandle, GetHandleCursor and ResizeHandle all share that numbering.
 * Resizing can leave a negative width or height, which Normalize turns back into a positive
 * rectangle through FromPoints. SaveState stores the bounds under an indexed key and LoadState
 * reads them back, and both let the base class handle the style under the same index.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace App.Shapes
{
    [Serializable]
    public class RectangleShape : ShapeBase
    {
        private const string RectKey = "Rect";
        /// <summary>
        /// The two-point constructor and Normalize keep width and height non-negative, but
        /// SetBounds and ResizeHandle store whatever they are given.
        /// </summary>
        Rectangle rect;

        public Rectangle GetBounds()
        {
            return this.rect;
        }

        public void SetBounds(Rectangle value)
        {
            this.rect = value;
        }

        public RectangleShape() { }

        /// <summary>
        /// Accepts the corners in either order: (30, 5, 10, 20) gives X 10, Y 5, width 20, height
        /// 15.
        /// </summary>
        public RectangleShape(int left, int top, int right, int bottom)
        {
            this.SetBounds(FromPoints(new Point(left, top), new Point(right, bottom)));
        }

        public override ShapeBase Clone()
        {
            RectangleShape shape = new RectangleShape();
            shape.SetBounds(this.GetBounds());
            // Bounds come from this shape and style from CopyStyle; visibility and lock come from
            // the new instance's constructor.
            shape.CopyStyle(this);
            return shape;
        }

        public override void Draw(Graphics g)
        {
            // The outline uses the fill colour as its pen colour, and the interior is not filled.
            using (Pen pen = new Pen(this.GetFillColor(), this.GetPenWidth()))
            {
                g.DrawRectangle(pen, this.GetBounds());
            }
            // Handle squares are drawn after the outline so they sit on top of it.
            base.DrawSelection(g);
        }

        protected void SetBoundsValues(int x, int y, int width, int height)
        {
            this.SetBounds(CreateRect(x, y, width, height));
        }

        public override int HandleCount
        {
            // When either side is 6 or less, only the four corner handles are reported, so
            // DrawSelection draws four squares and HitTestHandle checks corners only; otherwise it
            // reports 8, since the base count is 0.
            get { return this.GetBounds().Width <= 6 || this.GetBounds().Height <= 6 ? 4 : base.HandleCount + 8; }
        }

        /// <summary>
        /// Numbers outside 1 to 8 fall to the base, which returns Point.Empty; midpoints use
        /// integer division, so a width of 9 puts handle 5 at X + 4.
        /// </summary>
        public override Point GetHandlePoint(int handleNumber)
        {
            switch (handleNumber)
            {
                case 1:
                    return new Point(this.GetBounds().X, this.GetBounds().Y);
                case 2:
                    return new Point(this.GetBounds().X + this.GetBounds().Width, this.GetBounds().Y);
                case 3:
                    return new Point(this.GetBounds().X + this.GetBounds().Width, this.GetBounds().Y + this.GetBounds().Height);
                case 4:
                    return new Point(this.GetBounds().X, this.GetBounds().Y + this.GetBounds().Height);
                case 5:
                    return new Point(this.GetBounds().X + this.GetBounds().Width / 2, this.GetBounds().Y);
                case 6:
                    return new Point(this.GetBounds().X + this.GetBounds().Width, this.GetBounds().Y + this.GetBounds().Height / 2);
                case 7:
                    return new Point(this.GetBounds().X + this.GetBounds().Width / 2, this.GetBounds().Y + this.GetBounds().Height);
                case 8:
                    return new Point(this.GetBounds().X, this.GetBounds().Y + this.GetBounds().Height / 2);
            }
            return base.GetHandlePoint(handleNumber);
        }

        public override int HitTestHandle(Point point)
        {
            // Small rectangles accept only an exact hit on a corner point, and anything else falls
            // through to the base, which returns 0. Corners coincide when a side is 0, so the
            // first match in this order wins; with width 0 the top-left test returns 1 before 2 is
            // tried.
            if (this.GetBounds().Width <= 6 || this.GetBounds().Height <= 6)
            {
                if (point.X == this.GetBounds().X && point.Y == this.GetBounds().Y)
                {
                    return 1;
                }
                if (point.X == this.GetBounds().X + this.GetBounds().Width && point.Y == this.GetBounds().Y)
                {
                    return 2;
                }
                if (point.X == this.GetBounds().X && point.Y == this.GetBounds().Y + this.GetBounds().Height)
                {
                    return 4;
                }
                if (point.X == this.GetBounds().X + this.GetBounds().Width && point.Y == this.GetBounds().Y + this.GetBounds().Height)
                {
                    return 3;
                }
            }
            else
            {
                // When handle squares overlap, a later handle replaces an earlier one only if the
                // point lies within one square size of its handle point.
                int handle = -1;
                // Squares come from GetHandleBounds and the test includes Right and Bottom, so
                // each square spans the handle size plus one pixel on each axis; when no square
                // contains the point, -1 is returned rather than the base's 0.
                for (int i = 0; i < 8; i++)
                {
                    Rectangle rectangle = this.GetHandleBounds(i + 1);
                    if (rectangle.X <= point.X && point.X <= rectangle.Right &&
                        rectangle.Top <= point.Y && point.Y <= rectangle.Bottom)
                    {
                        if (handle == -1) handle = i + 1;
                        else
                        {
                            int dx = Math.Abs(this.GetHandlePoint(i + 1).X - point.X);
                            int dy = Math.Abs(this.GetHandlePoint(i + 1).Y - point.Y);
                            // With handle size 8 and width 10, handle 1 at X spans X-4 to X+4 and
                            // handle 5 at X+5 spans X+1 to X+9. A point at X+3 on the top edge is
                            // in both; dx to handle 5 is 2, within 8, so 5 is returned.
                            if (dx <= rectangle.Right - rectangle.Left && dy <= rectangle.Bottom - rectangle.Top)
                                handle = i + 1;
                        }
                    }
                }
                return handle;
            }
            return base.HitTestHandle(point);
        }

        protected override bool ContainsPoint(Point point)
        {
            // Rectangle.Contains includes the left and top edges but excludes the right and bottom
            // ones, and is false for every point when width or height is zero or negative.
            return this.GetBounds().Contains(point);
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Corners 1 and 3 lie on the top-left to bottom-right diagonal and 2 and 4 on the
            // other; midpoints get a vertical or horizontal cursor by the edge they sit on.
            switch (handleNumber)
            {
                case 1:
                    return Cursors.SizeNWSE;
                case 2:
                    return Cursors.SizeNESW;
                case 3:
                    return Cursors.SizeNWSE;
                case 4:
                    return Cursors.SizeNESW;
                case 5:
                    return Cursors.SizeNS;
                case 6:
                    return Cursors.SizeWE;
                case 7:
                    return Cursors.SizeNS;
                case 8:
                    return Cursors.SizeWE;
            }
            return base.GetHandleCursor(handleNumber);
        }

        public override void ResizeHandle(Point point, int handleNumber)
        {
            // Keeping absolute edges lets each handle replace only the edges it touches while the
            // opposite edges stay put.
            int left = this.GetBounds().Left;
            int top = this.GetBounds().Top;
            int right = this.GetBounds().Right;
            int bottom = this.GetBounds().Bottom;
            switch (handleNumber)
            {
                case 1:
                    left = point.X;
                    top = point.Y;
                    break;
                case 2:
                    right = point.X;
                    top = point.Y;
                    break;
                case 3:
                    right = point.X;
                    bottom = point.Y;
                    break;
                case 4:
                    left = point.X;
                    bottom = point.Y;
                    break;
                case 5:
                    top = point.Y;
                    break;
                case 6:
                    right = point.X;
                    break;
                case 7:
                    bottom = point.Y;
                    break;
                case 8:
                    left = point.X;
                    break;
                default:
                    base.ResizeHandle(point, handleNumber);
                    // Unknown handle numbers go to the base, which does nothing, and skip the
                    // bounds update below.
                    return;
            }
            // Dragging past the opposite edge yields a negative size. Bounds at X 10 with width 20
            // (right 30) and handle 6 moved to X 5 give width -5, until Normalize turns it into X
            // 5 with width 5.
            this.SetBoundsValues(left, top, right - left, bottom - top);
        }

        public override bool IntersectsWith(Rectangle frame)
        {
            // Rectangle.IntersectsWith uses strict comparisons, so a frame that only shares an
            // edge with the bounds does not count.
            return frame.IntersectsWith(this.GetBounds());
        }

        public override void MoveHandle(int deltaX, int deltaY)
        {
            Rectangle bounds = this.GetBounds();
            // Only the position changes, so a negative width or height stays negative.
            this.SetBoundsValues(bounds.X + deltaX, bounds.Y + deltaY, bounds.Width, bounds.Height);
        }

        public override void Normalize()
        {
            // Rebuilding from the left/top and right/bottom corners swaps edges as needed, so
            // width and height come out non-negative.
            this.SetBounds(CopyRect(this.GetBounds()));
        }

        public override void Invalidate()
        {
            base.Invalidate();
        }

        public override void SaveState(SerializationInfo info, int index)
        {
            // SerializationInfo rejects a name added twice, so shapes saved into one info need
            // distinct indices. LoadState must then be given the same index to find this key and
            // the base class's colour and pen width keys.
            info.AddValue(RectKey + index.ToString(CultureInfo.InvariantCulture), this.GetBounds());
            base.SaveState(info, index);
        }

        public override void LoadState(SerializationInfo info, int index)
        {
            this.SetBounds((Rectangle)info.GetValue(RectKey + index.ToString(CultureInfo.InvariantCulture), typeof(Rectangle)));
            base.LoadState(info, index);
        }

        public static Rectangle CreateRect(int x, int y, int width, int height)
        {
            return new Rectangle(x, y, width, height);
        }

        public static Rectangle FromPoints(Point first, Point second)
        {
            // The top-left corner takes the smaller coordinate on each axis, and the size is the
            // absolute difference, so corner order does not matter.
            var x = Math.Min(first.X, second.X);
            var y = Math.Min(first.Y, second.Y);
            var width = Math.Abs(first.X - second.X);
            var height = Math.Abs(first.Y - second.Y);
            return CreateRect(x, y, width, height);
        }

        public static Rectangle CopyRect(Rectangle source)
        {
            return FromPoints(new Point(source.Left, source.Top), new Point(source.Right, source.Bottom));
        }
    }
}
