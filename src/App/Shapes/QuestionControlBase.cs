/*
 * Abstract base for shape canvas tools built on MouseTrackingBase that keeps a cursor for
 * subclasses, starting at Cursors.Arrow.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace App.Shapes
{
    public abstract class QuestionControlBase : MouseTrackingBase
    {
        Cursor currentCursor = Cursors.Arrow;
        protected Cursor CurrentCursor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return currentCursor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                currentCursor = value;
            }
        }

        /// <summary>
        /// Empty, so releasing the mouse does nothing unless a subclass overrides it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void HandleMouseUp(ShapeCanvas canvas, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Has no body, so calling it leaves the canvas and the shape as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ApplyShape(ShapeCanvas canvas, ShapeBase shape)
        {
        }
    }
}
