/*
 * Holds sizing, color, image and location fields, and exposes drawing methods with one shared
 * parameter shape: an origin point, a box given as left, top, right and bottom edges, a line width
 * and height, and an integer value. DrawCaret takes only the origin and a top-left corner, and
 * RenderImage returns an Image.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace App.Editor
{
public class SelectionOverlay
{
    private int padding;
    private int spacing;
    private int radius;
    private int width;
    private int height;
    private int maxWidth;
    private int maxHeight;
    private Color textColor;
    private Color backColor;
    private Color highlightColor;
    private Color borderColor;
    /// <summary>
    /// Typed as object rather than Image, so any use as a bitmap needs a cast.
    /// </summary>
    private object image;
    private Point location;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SelectionOverlay()
    {
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DrawOverlay(Point origin, int left, int top, int right, int bottom, int lineWidth, int lineHeight, int value)
    {
    }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DrawHighlight(Point origin, int left, int top, int right, int bottom, int lineWidth, int lineHeight, int value)
    {
    }

		#region public member
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DrawCaret(Point origin, int left, int top)
        {
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Image RenderImage()
		{ return null; }
		#endregion
}
}
