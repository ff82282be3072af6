using System.Collections.Generic;

namespace App.Shapes
{
    /// <summary>
    /// The shapes of a canvas style by key; a key with no shape gives null.
    /// </summary>
    public class ShapeStyle
    {
        Dictionary<int, ShapeBase> shapes = new Dictionary<int, ShapeBase>();

        public ShapeBase this[int key]
        {
            get
            {
                ShapeBase shape;
                this.shapes.TryGetValue(key, out shape);
                return shape;
            }
            set
            {
                this.shapes[key] = value;
            }
        }
    }

    public class DragState
    {
    }
}
