/*
 * Drives the shape classes directly: ShapeCanvas tests paint a 200 by 200 canvas into a throwaway
 * bitmap and then read the colours and pen widths painting left on each shape, DrawList tests
 * ordering, lookup and drawing of layers, and RectangleShape tests handles, resizing, cloning and
 * saved state. The canvas takes its shapes from a ShapeStyle keyed by int, filtered by the handle
 * indexes and handle map set before painting.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using App.Shapes;
using Xunit;

// The shapes' default colour and pen width, and RCUtils' check count, are shared by the whole
// program, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    public class ShapeCanvasTests
    {
        /// <summary>
        /// Maps each key to itself, the form SetHandleIndexes and SetHandleMap take here; a
        /// repeated key just overwrites its entry, and no keys give an empty map.
        /// </summary>
        static Dictionary<int, int> Keys(params int[] keys)
        {
            Dictionary<int, int> map = new Dictionary<int, int>();
            foreach (int key in keys)
                map[key] = key;
            return map;
        }

        static ShapeCanvas Canvas(ShapeStyle style)
        {
            ShapeCanvas canvas = new ShapeCanvas();
            // The size matters because Paint builds its bitmap from the canvas's width and height,
            // and a zero-sized Bitmap cannot be created.
            canvas.Size = new Size(200, 200);
            canvas.SetStyle(style);
            return canvas;
        }

        static void Paint(ShapeCanvas canvas)
        {
            // DrawToBitmap runs a full paint of the control; the image is discarded, since the
            // tests look only at what painting did to the shapes.
            using (Bitmap bitmap = new Bitmap(canvas.Width, canvas.Height))
                canvas.DrawToBitmap(bitmap, new Rectangle(0, 0, canvas.Width, canvas.Height));
        }

        [Fact]
        public void Paint_GreysTheShapesThatAreNotListed()
        {
            ShapeStyle style = new ShapeStyle();
            style[1] = new RectangleShape(10, 10, 50, 50);
            style[2] = new RectangleShape(60, 60, 90, 90);
            using (ShapeCanvas canvas = Canvas(style))
            {
                // Key 2 is in the handle map but not in the indexes, so it is expected to be
                // greyed to Silver with pen width 1, while key 1 keeps the default colour.
                canvas.SetHandleIndexes(Keys(1));
                canvas.SetHandleMap(Keys(1, 2));
                Paint(canvas);
            }
            Assert.Equal(ShapeBase.GetDefaultColor(), style[1].GetFillColor());
            Assert.Equal(Color.Silver, style[2].GetFillColor());
            Assert.Equal(1, style[2].GetPenWidth());
        }

        [Fact]
        public void Paint_RestoresColourAndPenWidthOfAShapeListedAgain()
        {
            int penWidth = ShapeBase.GetDefaultPenWidth();
            // A default width of 3 keeps a restored width apart from the greyed width of 1; the
            // finally block puts back the shared default.
            ShapeBase.SetDefaultPenWidth(3);
            try
            {
                ShapeStyle style = new ShapeStyle();
                style[1] = new RectangleShape(10, 10, 50, 50);
                style[2] = new RectangleShape(60, 60, 90, 90);
                using (ShapeCanvas canvas = Canvas(style))
                {
                    canvas.SetHandleMap(Keys(1, 2));
                    canvas.SetHandleIndexes(Keys(1));
                    Paint(canvas);
                    // Listing key 2 again is expected to return the shape greyed by the first
                    // paint to the default colour and pen width.
                    canvas.SetHandleIndexes(Keys(1, 2));
                    Paint(canvas);
                }
                Assert.Equal(ShapeBase.GetDefaultColor(), style[2].GetFillColor());
                Assert.Equal(3, style[2].GetPenWidth());
            }
            finally
            {
                ShapeBase.SetDefaultPenWidth(penWidth);
            }
        }

        [Fact]
        public void Paint_WithNoOrEmptyIndexes_EveryShapeIsActive()
        {
            // A null and an empty index map are both expected to mean no filter, so the shape
            // filled Red is repainted with the default colour.
            foreach (Dictionary<int, int> indexes in new[] { null, Keys() })
            {
                ShapeStyle style = new ShapeStyle();
                style[1] = new RectangleShape(10, 10, 50, 50);
                style[1].SetFillColor(Color.Red);
                using (ShapeCanvas canvas = Canvas(style))
                {
                    canvas.SetHandleMap(Keys(1));
                    canvas.SetHandleIndexes(indexes);
                    Paint(canvas);
                }
                Assert.Equal(ShapeBase.GetDefaultColor(), style[1].GetFillColor());
            }
        }

        [Fact]
        public void Paint_TheHandleMapDecidesWhichKeysArePainted_AndMissingKeysAreSkipped()
        {
            ShapeStyle style = new ShapeStyle();
            style[1] = new RectangleShape(10, 10, 50, 50);
            style[2] = new RectangleShape(60, 60, 90, 90);
            style[2].SetFillColor(Color.Red);
            using (ShapeCanvas canvas = Canvas(style))
            {
                // Key 3 has no shape in the style and is skipped without error; key 1 is mapped
                // but not indexed, so it turns Silver, while key 2 is indexed but not mapped, so
                // painting leaves its Red alone.
                canvas.SetHandleIndexes(Keys(2));
                canvas.SetHandleMap(Keys(1, 3));
                Paint(canvas);
            }
            Assert.Equal(Color.Silver, style[1].GetFillColor());
            Assert.Equal(Color.Red, style[2].GetFillColor());
        }
    }

    public class DrawListTests
    {
        [Fact]
        public void Shapes_AreKeptInOrder_AndOnlyTheVisibleOnesDraw()
        {
            DrawList list = new DrawList();
            Assert.False(list.HasItems());
            RectangleShape first = new RectangleShape(0, 0, 5, 5), shown = new RectangleShape(50, 10, 70, 30),
                last = new RectangleShape(0, 90, 5, 95), hidden = new RectangleShape(10, 50, 30, 70);
            list.Add(first);
            list.Add(last);
            // Insert(1, shown) places shown between the two added shapes, giving first, shown,
            // last; Replace(2, hidden) then swaps out last and RemoveAt(0) drops first, leaving
            // shown at 0 and hidden at 1.
            list.Insert(1, shown);
            Assert.Equal(new ShapeBase[] { first, shown, last }, list.Entries);
            list.Replace(2, hidden);
            list.RemoveAt(0);
            Assert.Same(shown, list[0]);
            Assert.Same(hidden, list.FindItem(1));
            // An index past the end or below zero gives null instead of throwing.
            Assert.Null(list.FindItem(2));
            Assert.Null(list.FindItem(-1));
            Assert.Equal(2, list.LayerCount);

            shown.SetFillColor(Color.Red);
            hidden.SetFillColor(Color.Red);
            hidden.SetIsVisible(false);
            using (Bitmap bitmap = new Bitmap(100, 100))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    list.Draw(graphics);
                // Pixel (60,10) is on the top edge of shown, so it is Red; pixel (20,50) is on the
                // top edge of hidden, which is not drawn, so it keeps the new bitmap's zero value.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(60, 10).ToArgb());
                Assert.Equal(0, bitmap.GetPixel(20, 50).ToArgb());
            }
            list.Reset();
            Assert.False(list.HasItems());
        }
    }

    public class RectangleShapeTests
    {
        [Fact]
        public void Handles_ResizeNormalizeMoveAndClone()
        {
            RectangleShape shape = new RectangleShape(10, 20, 110, 70);
            // Handles are numbered from 1: the corners clockwise from top-left, then the midpoints
            // of the top, right, bottom and left sides, with diagonal cursors at corners and
            // straight ones at sides.
            Point[] points = { new Point(10, 20), new Point(110, 20), new Point(110, 70), new Point(10, 70),
                new Point(60, 20), new Point(110, 45), new Point(60, 70), new Point(10, 45) };
            Cursor[] cursors = { Cursors.SizeNWSE, Cursors.SizeNESW, Cursors.SizeNWSE, Cursors.SizeNESW,
                Cursors.SizeNS, Cursors.SizeWE, Cursors.SizeNS, Cursors.SizeWE };
            Assert.Equal(8, shape.HandleCount);
            for (int i = 0; i < 8; i++)
            {
                Assert.Equal(points[i], shape.GetHandlePoint(i + 1));
                Assert.Same(cursors[i], shape.GetHandleCursor(i + 1));
            }

            // Handle 6 is the right midpoint; dragging it to x 0 puts the right edge left of the
            // left edge at 10, so the width is 0 minus 10, which is -10, until Normalize flips it
            // to span 0 to 10.
            shape.ResizeHandle(new Point(0, 20), 6);
            Assert.Equal(-10, shape.GetBounds().Width);
            shape.Normalize();
            Assert.Equal(new Rectangle(0, 20, 10, 50), shape.GetBounds());
            // MoveHandle shifts the whole rectangle by the offset, taking its corner from (0,20)
            // to (5,15) with the size unchanged.
            shape.MoveHandle(5, -5);
            Assert.Equal(new Rectangle(5, 15, 10, 50), shape.GetBounds());

            shape.SetFillColor(Color.Red);
            shape.SetPenWidth(4);
            RectangleShape clone = (RectangleShape)shape.Clone();
            Assert.NotSame(shape, clone);
            Assert.Equal(shape.GetBounds(), clone.GetBounds());
            Assert.Equal(Color.Red, clone.GetFillColor());
            Assert.Equal(4, clone.GetPenWidth());
        }

        [Fact]
        public void SaveState_ThenLoadState_GivesTheSameShape()
        {
            RectangleShape shape = new RectangleShape(5, 6, 30, 40);
            shape.SetFillColor(Color.Red);
            shape.SetPenWidth(3);
            SerializationInfo info = new SerializationInfo(typeof(RectangleShape), new FormatterConverter());
            shape.SaveState(info, 2);

            RectangleShape loaded = new RectangleShape();
            loaded.LoadState(info, 2);
            Assert.Equal(shape.GetBounds(), loaded.GetBounds());
            // Colours are compared through ToArgb because Color equality also compares whether a
            // colour is named, which a colour rebuilt from stored values may not be.
            Assert.Equal(Color.Red.ToArgb(), loaded.GetFillColor().ToArgb());
            Assert.Equal(3, loaded.GetPenWidth());
        }

        [Fact]
        public void Constructor_WithReversedCorners_CoversTheSpanBetweenThem()
        {
            // Corners (50,30) and (10,5) are expected to give left 10, top 5, width 50 minus 10
            // equals 40, and height 30 minus 5 equals 25.
            Assert.Equal(new Rectangle(10, 5, 40, 25), new RectangleShape(50, 30, 10, 5).GetBounds());
        }

        [Fact]
        public void SmallRectangle_HasFourHandles_HitOnlyOnExactCorners()
        {
            RectangleShape shape = new RectangleShape(0, 0, 5, 5);
            shape.SetHandleSize(7);
            // With handle size 7, a 5 by 5 rectangle is expected to keep only its four corner
            // handles.
            Assert.Equal(4, shape.HandleCount);
            // Handle 3 is the bottom-right corner at (5,5); one pixel to its left the result is 0,
            // meaning no handle.
            Assert.Equal(3, shape.HitTestHandle(new Point(5, 5)));
            Assert.Equal(0, shape.HitTestHandle(new Point(4, 5)));
        }

        [Fact]
        public void HitTestHandle_OverlappingHandles_GivesTheNearerMidpoint()
        {
            RectangleShape shape = new RectangleShape(0, 0, 8, 8);
            shape.SetHandleSize(7);
            // On an 8 by 8 rectangle, (3,0) is 3 pixels from the top-left corner and 1 pixel from
            // the top midpoint at (4,0), so the nearer midpoint, handle 5, is expected.
            Assert.Equal(5, shape.HitTestHandle(new Point(3, 0)));
        }
    }
}
