/*
 * Collects Win32 constants and user32 and wininet P/Invoke declarations for driving scroll bars,
 * carets and window messages, plus static helpers. Scroll request codes, scroll-bar selectors,
 * message numbers and mouse-key flags are plain integers that callers pass to SendMessage,
 * SetScrollPos and the other imports. GetScrollCode links the two sides: it turns a Windows Forms
 * scroll event into the matching request code, so a handler for ScrollEventArgs can forward the
 * same request to a native window.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Editor
{
public class NativeMethods
{
		/// <summary>
		/// Scroll request codes go in the low word of wParam with WmHScroll or WmVScroll. The
		/// values follow the Win32 SB_ codes, so renumbering them changes what a native window
		/// does.
		/// </summary>
		public const int ScrollLineUp = 0x0;
		public const int ScrollLineDown = 0x1;
		public const int ScrollPageUp = 0x2;
		public const int ScrollPageDown = 0x3;
		public const int ScrollThumbPosition = 0x4;
		public const int ScrollThumbTrack = 0x5;
		public const int ScrollTop = 0x6;
		public const int ScrollBottom = 0x7;
		public const int ScrollEnd = 0x8;
		public const int WmHScroll = 0x0114;
		public const int WmVScroll = 0x0115;
		public const int WmMouseWheel = 0x020A;

		public const int WmNcCalcSize = 0x0083;
		public const int WmPaint = 15;
		public const int WmSize = 5;
		/// <summary>
		/// Selectors for the nBar or wBar argument of the scroll-bar imports: a window's horizontal
		/// bar, its vertical bar, a scroll-bar control itself, or both bars at once.
		/// </summary>
		public const uint ScrollBarHorizontal = 0;
		public const uint ScrollBarVertical = 1;
		public const uint ScrollBarControl = 2;
		public const uint ScrollBarBoth = 3;
		/// <summary>
		/// The aliases carry the same values, 3 and 0, so either name can be passed.
		/// </summary>
		public const uint ScrollBarBothAlias = ScrollBarBoth;
		public const uint ScrollBarHorizontalAlias = ScrollBarHorizontal;
		/// <summary>
		/// Each mouse-key flag is a single bit, so flags are combined with | and tested with &amp;.
		/// For example, the left button with Shift held is 0x1 | 0x4 = 0x5.
		/// </summary>
		public const int MouseKeyLeft = 0x1;
		public const int MouseKeyRight = 0x2;
		public const int MouseKeyShift = 0x4;
		public const int MouseKeyControl = 0x8;
		public const int MouseKeyMiddle = 0x10;
		public const int MouseKeyXButton1 = 0x20;
		public const int MouseKeyXButton2 = 0x40;

		[DllImport("user32.dll", EntryPoint = "GetSystemMetrics", CharSet = CharSet.Auto)]
		public static extern int GetSystemMetrics(int nIndex);

		[DllImport("user32.dll")]
		public static extern bool EnableScrollBar(IntPtr hWnd, uint wSBflags, uint wArrows);

		[DllImport("user32.dll")]
		public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

		/// <summary>
		/// The bar is repainted only when bRedraw is true, so a caller that sets the range and then
		/// the position can pass true on the last call only.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int SetScrollRange(IntPtr hWnd, int nBar, int nMinPos, int nMaxPos, bool bRedraw);

		[DllImport("user32.dll")]
		public static extern int GetScrollPos(IntPtr hWnd, int nBar);

		[DllImport("user32.dll")]
		public static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

		[DllImport("user32.dll")]
		public static extern int HideCaret(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern int DestroyCaret();

		[DllImport("User32")]
		public static extern bool SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		
		/// <summary>
		/// Wraps InternetGetConnectedState. The return value says whether a connection is reported,
		/// Description receives the connection flags, and ReservedValue must be 0.
		/// </summary>
		[DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
		public static extern bool IsInternetConnected(out int Description, int ReservedValue);

		#region main public member

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetText(object val)
		{ return default(string); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string FormatText(object str, object startIndex, object strlen)
		{ return default(string); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Clear(object value)
        { }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Refresh(object value)
		{ }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void Commit(object value)
		{ }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetName(object urlStr)
		{ return default(string); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetLabel(object urlStr)
		{ return default(string); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetTitle(object urlStr)
		{ return default(string); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetDescription(object url)
		{ return default(string); }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static MemoryStream OpenStream(object str)
		{ return default(MemoryStream); }
		
		/// <summary>
		/// Maps each ScrollEventType member to the SB_ request code with the same meaning; for
		/// example, SmallIncrement becomes 1, which is ScrollLineDown. All nine enum members are
		/// handled, so only a value outside the enum reaches the final return. That value gives 0,
		/// which equals ScrollLineUp.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int GetScrollCode(ScrollEventType pEventType)
        {
			switch (pEventType)
			{
				case ScrollEventType.SmallDecrement: return ScrollLineUp;
				case ScrollEventType.SmallIncrement: return ScrollLineDown;
				case ScrollEventType.LargeDecrement: return ScrollPageUp;
				case ScrollEventType.LargeIncrement: return ScrollPageDown;
				case ScrollEventType.ThumbPosition: return ScrollThumbPosition;
				case ScrollEventType.ThumbTrack: return ScrollThumbTrack;
				case ScrollEventType.First: return ScrollTop;
				case ScrollEventType.Last: return ScrollBottom;
				case ScrollEventType.EndScroll: return ScrollEnd;
			}
			return default(int);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Release(object value)
        { }
		#endregion

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NativeMethods()
		{ }
}
}
