/*
 * Keeps shapes in one ordered list that is both the painting order and the index space for lookups
 * and edits. The editing methods pass straight through to that list, so indexes shift after Insert
 * or RemoveAt. Draw paints from the front of the list, which leaves later shapes on top of earlier
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DM = System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace App.Shapes
{
    public class DrawList
    {
        private const string CountKey = "Count";

        private const string TypeKey = "Type";

        public List<ShapeBase> Items;

        public int ItemCount;

        public DrawList()
        {
            this.Items = new List<ShapeBase>();
        }

        /// <summary>
        /// Each visible shape draws itself, in list order.
        /// </summary>
        public void Draw(Graphics graphics)
        {
            foreach (ShapeBase shape in this.Items)
            {
                // Hidden shapes keep their place and index; they are only skipped while painting.
                if (shape.GetIsVisible())
                    shape.Draw(graphics);
            }
        }

        public void Reset()
        {
            this.Items.Clear();
        }

        public bool IsVisible()
        {
            return true;
        }

        /// <summary>
        /// Reads Items directly, which the constructor creates.
        /// </summary>
        public int LayerCount
        {
            get
            {
                return this.Items.Count;
            }
        }

        public ShapeBase this[int index]
        {
            get
            {
                // Unlike FindItem, an out-of-range index here throws ArgumentOutOfRangeException
                // from the list.
                return this.Items[index];
            }
        }

        /// <summary>
        /// Returns null instead of throwing for a bad index.
        /// </summary>
        public ShapeBase FindItem(int index)
        {
            if (index < 0 || index >= this.Items.Count)
            {
                return null;
            }

            return this.Items[index];
        }

        public int SelectedIndex
        {
            get
            {
                return 0;
            }
        }

        public IEnumerable<ShapeBase> Entries
        {
            get
            {
                // Hands out the live list, so adding or removing shapes while enumerating it
                // throws InvalidOperationException.
                return this.Items;
            }
        }

        public void Add(ShapeBase shape)
        {
            this.Items.Add(shape);
        }

        public void Insert(int index, ShapeBase shape)
        {
            // An index equal to Items.Count appends, and the shapes from index onward move up one:
            // inserting at 1 into [A, B] gives [A, new, B].
            this.Items.Insert(index, shape);
        }

        public void Replace(int index, ShapeBase shape)
        {
            this.Items[index] = shape;
        }

        public void RemoveAt(int index)
        {
            // Later shapes move down one, so a saved index of a later shape then points at the
            // shape after it.
            this.Items.RemoveAt(index);
        }

        public void Flush()
        {
        }

        public void Invalidate(Rectangle area)
        {
        }

        public void Refresh()
        {
        }

        public void Commit()
        {
        }

        public bool HasItems()
        {
            return this.Items.Count > 0;
        }

        public bool IsEnabled()
        {
            return true;
        }

        public bool CanDraw()
        {
            return true;
        }
    }
}
