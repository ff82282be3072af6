/*
 * Holds the state and default behaviour shared by drawable shapes: fill colour, pen width,
 * visibility, lock, z-order, thumbnail and handle size. It also provides virtual hooks for
 * drawing, handle hit testing, resizing, moving and state saving that subclasses override. Style
 * starts from static defaults shared by every instance; the static constructor sets them once, and
 * SetDefaultColor and SetDefaultPenWidth change them. GetHandleBounds turns a subclass's handle
 * point into a square of the handle size, and DrawSelection fills one such square per handle.
 * SaveState and LoadState persist only colour and pen width, under keys suffixed with the caller's
 * index.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace App.Shapes
{
    [Serializable]
    public abstract class ShapeBase
    {
        private const string ColorKey = "Color";
        private const string PenWidthKey = "PenWidth";
        bool isVisible;
        Color fillColor;
        int penWidth;
        /// <summary>
        /// Thumbnail and z-order are left out of binary serialization, so a deserialized shape has
        /// no thumbnail and z-order 0.
        /// </summary>
        [NonSerialized]
        object thumbnail;
        [NonSerialized]
        int zOrder;
        bool isLocked;
        /// <summary>
        /// The constructor does not set this, so it is 0 until SetHandleSize is called, and every
        /// handle square is then empty.
        /// </summary>
        int handleSize;
        /// <summary>
        /// Shared by every shape: changing these affects shapes created afterwards and later
        /// RefreshLayout calls or canvas paints, not the values existing shapes already hold.
        /// </summary>
        static Color defaultColor;
        static int defaultPenWidth;

        static ShapeBase()
        {
            defaultColor = ResolveColor();
            defaultPenWidth = 1;
        }

        /// <summary>
        /// New shapes start visible and locked, taking the current static default colour and using
        /// GetDefaultPenWidth as their pen width.
        /// </summary>
        public ShapeBase()
        {
            this.SetIsVisible(true);
            this.SetIsLocked(true);
            this.SetFillColor(GetDefaultColor());
            this.SetPenWidth(GetDefaultPenWidth());
        }

        public abstract ShapeBase Clone();

        public Bitmap GetThumbnail()
        {
            // Returns null when no thumbnail has been set.
            return this.thumbnail as Bitmap;
        }

        public void SetThumbnail(Bitmap value)
        {
            this.thumbnail = value;
        }

        public int GetZOrder()
        {
            return this.zOrder;
        }

        public void SetZOrder(int value)
        {
            this.zOrder = value;
        }

        public bool GetIsVisible()
        {
            return this.isVisible;
        }

        public void SetIsVisible(bool value)
        {
            this.isVisible = value;
        }

        public bool GetIsLocked()
        {
            return this.isLocked;
        }

        public void SetIsLocked(bool value)
        {
            this.isLocked = value;
        }

        public Color GetFillColor()
        {
            return this.fillColor;
        }

        public void SetFillColor(Color value)
        {
            this.fillColor = value;
        }

        public int GetPenWidth()
        {
            return this.penWidth;
        }

        public void SetPenWidth(int value)
        {
            this.penWidth = value;
        }

        public virtual int HandleCount { get { return 0; } }

        public int GetHandleSize()
        {
            return this.handleSize;
        }

        public void SetHandleSize(int value)
        {
            this.handleSize = value;
        }

        public static Color GetDefaultColor()
        {
            return defaultColor;
        }

        public static void SetDefaultColor(Color value)
        {
            defaultColor = value;
        }

        public static int GetDefaultPenWidth()
        {
            return defaultPenWidth;
        }

        public static void SetDefaultPenWidth(int value)
        {
            defaultPenWidth = value;
        }

        public virtual void Draw(Graphics g) { }

        public virtual Point GetHandlePoint(int handleNumber) { return Point.Empty; }

        public virtual Rectangle GetHandleBounds(int handleNumber)
        {
            Point point = this.GetHandlePoint(handleNumber);
            int size = this.GetHandleSize();
            // The integer halving centres the square: size 7 at (10, 10) spans 7 to 14 on each
            // axis, so odd sizes lean one pixel right and down.
            return new Rectangle(point.X - size / 2, point.Y - size / 2, size, size);
        }

        public virtual void DrawSelection(Graphics g)
        {
            // Handle numbers start at 1 to match the subclasses' GetHandlePoint switches; with the
            // base count of 0 nothing is drawn.
            for (int i = 1; i <= this.HandleCount; i++)
            {
                g.FillRectangle(Brushes.Black, this.GetHandleBounds(i));
            }
        }

        /// <summary>
        /// The default of 0 means no handle was hit.
        /// </summary>
        public virtual int HitTestHandle(Point point) { return 0; }

        /// <summary>
        /// Base shapes treat every point, and every frame in IntersectsWith, as a hit.
        /// </summary>
        protected virtual bool ContainsPoint(Point point) { return true; }

        public virtual Cursor GetHandleCursor(int handleNumber)
        {
            return Cursors.Default;
        }

        public virtual bool IntersectsWith(Rectangle frame)
        {
            return true;
        }

        public virtual void MoveHandle(int deltaX, int deltaY) { }

        public virtual void ResizeHandle(Point point, int handleNumber) { }

        public virtual void Normalize() { }

        public virtual void Invalidate() { }

        public virtual void SaveState(SerializationInfo info, int index)
        {
            // Colour is stored as an ARGB integer, so after LoadState a named or system colour
            // comes back as a plain colour with the same ARGB value.
            info.AddValue(ColorKey + index.ToString(CultureInfo.InvariantCulture), this.GetFillColor().ToArgb());
            info.AddValue(PenWidthKey + index.ToString(CultureInfo.InvariantCulture), this.GetPenWidth());
        }

        public virtual void LoadState(SerializationInfo info, int index)
        {
            this.SetFillColor(Color.FromArgb(info.GetInt32(ColorKey + index.ToString(CultureInfo.InvariantCulture))));
            this.SetPenWidth(info.GetInt32(PenWidthKey + index.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Resets this shape's style to the current static defaults, the same values a new shape
        /// starts with.
        /// </summary>
        protected void RefreshLayout()
        {
            this.SetFillColor(GetDefaultColor());
            this.SetPenWidth(GetDefaultPenWidth());
        }

        /// <summary>
        /// Copies only colour and pen width; visibility, lock, handle size, z-order and thumbnail
        /// stay as they are on this shape.
        /// </summary>
        protected void CopyStyle(ShapeBase source)
        {
            this.SetFillColor(source.GetFillColor());
            this.SetPenWidth(source.GetPenWidth());
        }

        static Color ResolveColor()
        {
            return SystemColors.ButtonFace;
        }
    }
}
