using System;
using System.Collections.Generic;
using System.Drawing;
using DM = System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace App.Shapes
{
    /// <summary>
    /// Holds shapes in Items; ItemCount is a separate field and is not derived from the list.
    /// </summary>
    public class DrawList
    {
        private const string CountKey = "Count";

        private const string TypeKey = "Type";

        public List<ShapeBase> Items;

        public int ItemCount;

        public DrawList()
        {
        }

        public void Draw(Graphics graphics)
        {
        }

        public void Reset()
        {
        }

        public bool IsVisible()
        {
            return true;
        }

        /// <summary>
        /// Reads Items directly, so Items must be assigned first; the constructor leaves it null,
        /// and reading this before then throws NullReferenceException.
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
                return null;
            }
        }

        public ShapeBase FindItem(int index)
        {
            return null;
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
                return null;
            }
        }

        public void Add(ShapeBase shape)
        {
        }

        public void Insert(int index, ShapeBase shape)
        {
        }

        public void Replace(int index, ShapeBase shape)
        {
        }

        public void RemoveAt(int index)
        {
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
            return true;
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
