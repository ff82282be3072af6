/*
 * Extends RichTextBox so its text can be laid out on a printer page with the EM_FORMATRANGE
 * message. FormatRange converts the page and margin bounds of a PrintPageEventArgs from hundredths
 * of an inch to twips through ScaleValue. It then packs them, the device context and a character
 * range into the sequential PrintState struct and sends it to the control. The returned index
 * tells a print loop where the next page starts. ClearFormatCache sends the same message with no
 * struct, which releases the layout data the control cached during the job.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace App.Editor
{
public class PrintingRichTextBox : System.Windows.Forms.RichTextBox
{
    /// <summary>
    /// EmFormatRange, EmGetCharFormat and EmSetCharFormat are WmUser plus 0x39, 0x3A and 0x44.
    /// </summary>
    private const int WmUser = 0x0400;
	private const int EmFormatRange = 0x0439;
	private const int EmGetCharFormat = 0x043A;
	private const int EmSetCharFormat = 0x0444;

	private const int ScfSelection = 0x0001;
	private const int ScfWord = 0x0002;
	private const int ScfAll = 0x0004;
	
	/// <summary>
	/// CFM mask bits say which character attributes a format struct carries. The high ones are
	/// single bits; for example, CfmSize is 0x80000000 and CfmCharset is 0x08000000.
	/// </summary>
	private const uint CfmBold = 1;
	private const uint CfmItalic = 2;
	private const uint CfmUnderline = 4;
	private const uint CfmStrikeout = 8;
	private const uint CfmProtected = 16;
	private const uint CfmLink = 32;
	private const uint CfmSize = 2147483648;
	private const uint CfmColor = 1073741824;
	private const uint CfmFace = 536870912;
	private const uint CfmOffset = 268435456;
	private const uint CfmCharset = 134217728;
	
	/// <summary>
	/// CFE effect bits give the on or off state of those attributes and reuse the values of the
	/// matching CFM bits; for example, CfeBold and CfmBold are both 1.
	/// </summary>
	private const uint CfeBold = 1;
	private const uint CfeItalic = 2;
	private const uint CfeUnderline = 4;				
	private const uint CfeStrikeout = 8;
	private const uint CfeProtected = 16;
	private const uint CfeLink = 32;
	private const uint CfeAutoColor = 1073741824;

	[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
	private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public int FormatRange(bool measureOnly, PrintPageEventArgs e, int charFrom, int charTo)
	{
		// Lays out or measures the characters charFrom to charTo on the page, and gives the first
		// character that did not fit.
		IntPtr hdc = e.Graphics.GetHdc();
		// One HDC serves as both the render device and the target device, so text is measured
		// against the same printer it is drawn on.
		PrintState state = new PrintState();
		state.Hdc = hdc;
		state.TargetHdc = hdc;
		// Margins set the area text is laid into and PageBounds sets the whole page, both in
		// twips. For example, a left margin of 100 becomes 1440 and a margin of 1 becomes 14,
		// because the cast truncates 14.4.
		state.Margins.Left = ScaleValue(e.MarginBounds.Left);
		state.Margins.Top = ScaleValue(e.MarginBounds.Top);
		state.Margins.Right = ScaleValue(e.MarginBounds.Right);
		state.Margins.Bottom = ScaleValue(e.MarginBounds.Bottom);
		state.PageBounds.Left = ScaleValue(e.PageBounds.Left);
		state.PageBounds.Top = ScaleValue(e.PageBounds.Top);
		state.PageBounds.Right = ScaleValue(e.PageBounds.Right);
		state.PageBounds.Bottom = ScaleValue(e.PageBounds.Bottom);
		state.CharSpan.Start = charFrom;
		state.CharSpan.End = charTo;
		// The message takes a pointer, so the struct is copied into unmanaged memory. fDeleteOld
		// is false because the block is freshly allocated and holds nothing to release.
		IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(state));
		Marshal.StructureToPtr(state, lParam, false);
		// A wParam of 1 renders the range and 0 only measures it. In both cases the result is the
		// index of the first character that did not fit, and the next page starts there.
		int res = SendMessage(Handle, EmFormatRange, measureOnly ? 0 : 1, lParam);
		// The message is handled synchronously, so the control no longer needs the block once
		// SendMessage returns.
		Marshal.FreeCoTaskMem(lParam);
		// The HDC has to be released before the Graphics object can be used again.
		e.Graphics.ReleaseHdc(hdc);
		return res;
	}

		/// <summary>
		/// Hundredths of an inch to twips.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int ScaleValue(int value)
		{ return (int)(value * 14.4); }

		/// <summary>
		/// An lParam of zero tells the control to free the layout data it cached across FormatRange
		/// calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ClearFormatCache() {
			SendMessage(Handle, EmFormatRange, 0, IntPtr.Zero);
		}

		#region properties
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CanScrollTo(int position) { return true; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool ApplyWrapMode(bool enabled) { return true; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool ApplySelectionMode(bool enabled) { return true; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool ApplyReadOnlyMode(bool enabled) { return true; }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool HasFlag(uint value, uint mask) { return true; }
    #endregion
		
		#region formatting private struct
		private struct PrintRect
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		private struct CharRange
		{
			public int Start;
			public int End;
		}

		/// <summary>
		/// The field order matches the native FORMATRANGE layout: hdc, target hdc, render
		/// rectangle, page rectangle, then character range. C# structs marshal sequentially, so
		/// reordering these fields would break the message.
		/// </summary>
		private struct PrintState
		{
			public IntPtr Hdc;
			public IntPtr TargetHdc;
			public PrintingRichTextBox.PrintRect Margins;
			public PrintingRichTextBox.PrintRect PageBounds;
			public PrintingRichTextBox.CharRange CharSpan;
		}

		/// <summary>
		/// FaceName is marshalled as an inline, fixed array of 32 chars inside the struct, not as a
		/// pointer.
		/// </summary>
		private struct FontInfo
		{
			/// UINT->unsigned int
			public int Height;
			/// UINT->unsigned int
			public uint Width;
			/// UINT->unsigned int
			public uint Effects;
			/// int
			public int Orientation;
			/// int
			public int Weight;
			/// int
			public int Charset;
			/// BYTE->unsigned char
			public byte Italic;
			/// BYTE->unsigned char
			public byte Underline;
			/// char[32]
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
			public char[] FaceName;
		}
		#endregion

		#region public member

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PrintingRichTextBox()
		{}
		#endregion
}
}
