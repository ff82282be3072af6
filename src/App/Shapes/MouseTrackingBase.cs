/*
 * Abstract base for objects that react to mouse input on a ShapeCanvas. A caller forwards down,
 * move and up events to the three virtual handlers, and each handler receives the canvas and the
 * MouseEventArgs. The base handlers are empty, so a subclass overrides only the events it needs.
 */
using System.Web;
using System.Windows.Forms;

/// <remarks>
/// 图形设置器类
/// </remarks>
namespace App.Shapes
{
	public abstract class MouseTrackingBase
	{
        private object owner;

		protected Cursor HoverCursor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
		}

        #region public events
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void HandleMouseDown(ShapeCanvas canvas, MouseEventArgs e)
		{ }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void HandleMouseMove(ShapeCanvas canvas, MouseEventArgs e)
		{ }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void HandleMouseUp(ShapeCanvas canvas, MouseEventArgs e)
		{ }
		#endregion

		/// <summary>
		/// The constructor is protected, so instances can only be created through derived classes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected MouseTrackingBase()
		{ }
}
}
