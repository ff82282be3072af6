/*
 * Holds Win32 message and flag constants, with P/Invoke declarations for window device contexts,
 * clipping, visual-style theming and the common-controls version. A RECT struct is filled by those
 * calls and converts to and from System.Drawing.Rectangle. QuestionSet keeps an ordered list of
 * Question objects that is created on first use. It converts to and from a ὧὧὧὧὧὧ record and
 * builds new sets from filtered, skipped or truncated runs of the same Question objects.
 * MarqueeSelector records the canvas and start point on a left-button press, moves the end point
 * while the button is held, and on release selects the visible shapes that the dragged frame
 * intersects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;

using ELLEVIK.Common;

namespace App.Editor
{
	internal sealed class NativeMethods2
	{
		public const int ZeroFlag = 0;

		public const int OneFlag = 1;

		public const int FourFlag = 4;

		public const int DefaultFlag = 1;

		public const int SixFlag = 6;

		public const int ThemeChangedMessage = 794;

		public const int NcPaintMessage = 133;

		public const int NcCalcSizeMessage = 131;

		public const int MouseMoveMessage = 512;

		public const int KeyDownMessage = 256;

		public const int MouseMoveAltMessage = MouseMoveMessage;

		public const int CutMessage = 768;

		/// <summary>
		/// A DC returned by GetWindowDC covers the whole window, including the non-client area, and
		/// must be given back through ReleaseDC with the same window handle.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetWindowDC")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "ReleaseDC")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("user32.dll", EntryPoint = "GetWindowRect")]
		public static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

		[DllImport("gdi32.dll", EntryPoint = "ExcludeClipRect")]
		public static extern int ExcludeClipRect(IntPtr hDC, int left, int top, int right, int bottom);

		[DllImport("UxTheme.dll", EntryPoint = "IsAppThemed", CharSet = CharSet.Auto)]
		public static extern bool IsAppThemed();

		[DllImport("UxTheme.dll", EntryPoint = "IsThemeActive", CharSet = CharSet.Auto)]
		public static extern bool IsThemeActive();

		[DllImport("comctl32.dll", EntryPoint = "DllGetVersion", CharSet = CharSet.Auto)]
		public static extern int DllGetVersion(ref DllVersionInfo versionInfo);

		[DllImport("uxtheme.dll", EntryPoint = "OpenThemeData", ExactSpelling = true, CharSet = CharSet.Unicode)]
		public static extern IntPtr OpenThemeData(IntPtr hWnd, string classList);

		[DllImport("uxtheme.dll", EntryPoint = "CloseThemeData", ExactSpelling = true)]
		public static extern int CloseThemeData(IntPtr hTheme);

		/// <summary>
		/// This overload takes the clip as a raw pointer, so a caller can pass IntPtr.Zero rather
		/// than a rectangle; the overload further down takes a RECT by reference instead.
		/// </summary>
		[DllImport("uxtheme", EntryPoint = "DrawThemeBackground", ExactSpelling = true)]
		public static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT rect, IntPtr clipRect);

		[DllImport("uxtheme", EntryPoint = "IsThemeBackgroundPartiallyTransparent", ExactSpelling = true)]
		public static extern int IsThemeBackgroundPartiallyTransparent(IntPtr hTheme, int partId, int stateId);

		[DllImport("uxtheme", EntryPoint = "GetThemeBackgroundContentRect", ExactSpelling = true)]
		public static extern int GetThemeBackgroundContentRect(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT boundingRect, out RECT contentRect);

		[DllImport("uxtheme", EntryPoint = "DrawThemeParentBackground", ExactSpelling = true)]
		public static extern int DrawThemeParentBackground(IntPtr hWnd, IntPtr hDC, ref RECT rect);

		[DllImport("uxtheme", EntryPoint = "DrawThemeBackground", ExactSpelling = true)]
		public static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hDC, int partId, int stateId, ref RECT rect, ref RECT clipRect);

		/// <summary>
		/// Size comes first, matching the layout DllGetVersion reads. Callers set it to the struct
		/// size before the call.
		/// </summary>
		public struct DllVersionInfo
		{
			public int Size;

			public int MajorVersion;

			public int MinorVersion;

			public int BuildNumber;

			public int PlatformId;
		}

		public struct ThemeDrawParams
		{
			public RECT Bounds;

			public RECT ClipRect;

			public RECT ParentRect;

			public IntPtr Handle;
		}

		/// <summary>
		/// Sequential layout keeps the four ints in Left, Top, Right, Bottom order so the struct
		/// can be passed to the native calls above; Right and Bottom are edges, not a width and
		/// height.
		/// </summary>
		[StructLayout(LayoutKind.Sequential), Serializable()]
		public struct RECT
		{

			public int Left;

			public int Top;

			public int Right;

			public int Bottom;

			public RECT(int left_, int top_, int right_, int bottom_)
			{
				Left = left_;
				Top = top_;
				Right = right_;
				Bottom = bottom_;
			}

			public int Height
			{
				get
				{ 
					return Bottom - Top; 
				}
			}

			/// <summary>
			/// Width and Height are derived from the edges, so a RECT of (10, 5, 30, 25) gives
			/// Width 20 and Height 20; either goes negative if the far edge lies before the near
			/// one.
			/// </summary>
			public int Width
			{
				get 
				{ 
					return Right - Left; 
				}
			}

			public Size Size
			{
				get 
				{ 
					return new Size(Width, Height); 
				}
			}

			public Point Location
			{
				get 
				{ 
					return new Point(Left, Top); 
				}
			}

			// Handy method for converting to a System.Drawing.Rectangle
			public Rectangle ToRectangle()
			{ 
				return Rectangle.FromLTRB(Left, Top, Right, Bottom); 
			}
			public static RECT FromRectangle(Rectangle rectangle)
			{
				return new RECT(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
			}
			/// <summary>
			/// Grows each side outward by the given amounts, so the total width grows by twice
			/// width: Inflate(2, 1) on (10, 10, 30, 20) gives (8, 9, 32, 21), and negative amounts
			/// shrink it.
			/// </summary>
			public void Inflate(int width, int height)
			{
				Left -= width;
				Right += width;
				Top -= height;
				Bottom += height;
			}

			/// <summary>
			/// Mixes Left with bit-rotated Top, Width and Height so that rectangles differing in
			/// one field rarely collide; for Left 1, Top 0, Right 3, Bottom 2 the result is 1 ^ (3
			/// &lt;&lt; 26) ^ (2 &lt;&lt; 7) = 201326849.
			/// </summary>
			public override int GetHashCode()
			{
				return Left ^ ((Top << 13) | (Top >> 19)) ^ 
					((Width << 26) | (Width >> 6)) ^ ((Height << 7) | (Height >> 25));
			}

			/// <summary>
			/// Both implicit conversions go through the four edges, so a RECT and a Rectangle can
			/// stand in for each other without losing a value either way.
			/// </summary>
			public static implicit operator Rectangle(RECT rect)
			{
				return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
			}
			public static implicit operator RECT(Rectangle rect)
			{
				return new RECT(rect.Left, rect.Top, rect.Right, rect.Bottom);
			}
		}
	}

	public class QuestionSet : IDisposable
	{
		public int Position;

		private object mELLEVIKQuestionSetTitlefield;

		private int mRevisionfield;

		public List<Question> Questions;

		private int mELLEVIKQuestionSetTimeLimitationfield;

		private bool mDisposedfield;

		public QuestionSet()
		{
		}

		/// <summary>
		/// Copies the title, time limit and revision, then wraps each ὨὨὨὨὨὨ in a new Question in
		/// source order; if the source has no question list, Questions stays null.
		/// </summary>
		public QuestionSet(ὧὧὧὧὧὧ other)
		{
			ELLEVIKQuestionSetTitle = other.Title;
			ELLEVIKQuestionSetTimeLimitation = other.TimeLimit;
			Revision = other.Revision;
			if (other.Questions != null)
				foreach (ὨὨὨὨὨὨ ro in other.Questions)
					AddQuestion(new Question(ro));
		}

		[Category("Information")]
		public string ELLEVIKQuestionSetTitle
		{
			get
			{
				// The backing field is typed object, but the setter only stores a string or null,
				// so this cast returns the stored title.
				return mELLEVIKQuestionSetTitlefield as string;
			}
			set
			{
				mELLEVIKQuestionSetTitlefield = value;
			}
		}

		[Category("Information")]
		public int questionQuantity 
		{
			get
			{
				// A null list counts as zero questions, which lets ContainsIndex and HasQuestions
				// work before the first AddQuestion.
				return Questions == null ? 0 : Questions.Count;
			}
		}

		[Browsable(false), Category("Information")]
		public int Revision 
		{
			get 
			{ 
				return mRevisionfield; 
			}
			set 
			{ 
				mRevisionfield = value; 
			}
		}

		[Browsable(false), Category("Information")]
		public int ELLEVIKQuestionSetTimeLimitation
		{
			get
			{
				return mELLEVIKQuestionSetTimeLimitationfield;
			}
			set
			{
				mELLEVIKQuestionSetTimeLimitationfield = value;
			}
		}

		/// <summary>
		/// Questions are converted with ToOption in list order; when the set is empty or its list
		/// is null, data.Questions is left as the new ὧὧὧὧὧὧ holds it.
		/// </summary>
		public ὧὧὧὧὧὧ ExportData()
		{
			ὧὧὧὧὧὧ data = new ὧὧὧὧὧὧ();
			data.Title = ELLEVIKQuestionSetTitle;
			data.TimeLimit = ELLEVIKQuestionSetTimeLimitation;
			data.Revision = Revision;
			if (HasQuestions())
				data.Questions = Questions.ConvertAll(q => q.ToOption());
			return data;
		}

		/// <summary>
		/// Creates the list on first use and returns the new question's index, so the first call
		/// returns 0 and the third returns 2.
		/// </summary>
		public int AddQuestion(Question q)
		{
			if (Questions == null)
				Questions = new List<Question>();
			Questions.Add(q);
			return Questions.Count - 1;
		}

		public int AddQuestion(Question q, bool showLink)
		{
			return AddQuestion(q);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			mDisposedfield = true;
		}

		/// <summary>
		/// Out-of-range indices yield null instead of throwing, as does any index while Questions
		/// is null.
		/// </summary>
		public Question GetQuestion(int index)
		{
			return ContainsIndex(index) ? Questions[index] : null;
		}

		/// <summary>
		/// Orders sets by Position ascending, so it can serve as a Comparison delegate for
		/// List.Sort.
		/// </summary>
		public int CompareWith(QuestionSet q)
		{
			return Position.CompareTo(q.Position);
		}

		public bool HasQuestions()
		{
			return questionQuantity > 0;
		}

		/// <summary>
		/// Empties the list but keeps the instance, so Questions stays non-null after a clear.
		/// </summary>
		public void Clear()
		{
			if (Questions != null)
				Questions.Clear();
		}

		public void Reload()
		{
		}

		public bool ContainsIndex(int index)
		{
			return index >= 0 && index < questionQuantity;
		}

		public QuestionSet Filter(ExamQuestionKey key)
		{
			return Pick(all => all.Where(q => q.QuestionType == key));
		}

		/// <summary>
		/// A count of zero or less keeps every question; a count past the end gives an empty set.
		/// </summary>
		public QuestionSet Skip(int count)
		{
			return Pick(all => all.Skip(count));
		}

		/// <summary>
		/// A count of zero or less gives an empty set; a count past the end keeps all questions.
		/// </summary>
		public QuestionSet Truncate(int count)
		{
			return Pick(all => all.Take(count));
		}

		/// <summary>
		/// A new set with this set's title, holding the same Question objects that pick keeps.
		/// </summary>
		private QuestionSet Pick(Func<IEnumerable<Question>, IEnumerable<Question>> pick)
		{
			QuestionSet set = new QuestionSet();
			// Only the title is carried over; revision, time limit and Position stay at their
			// defaults in the new set.
			set.ELLEVIKQuestionSetTitle = ELLEVIKQuestionSetTitle;
			// A null list is treated as empty, and the picked sequence is copied into a new list,
			// so later adds or removes on either set do not affect the other, though the Question
			// objects themselves are shared.
			set.Questions = new List<Question>(pick(Questions ?? new List<Question>()));
			return set;
		}
	}
}

namespace App.Shapes
{
	public partial class MarqueeSelector : MouseTrackingBase
	{
		private DragState mDragStatefield;

		private object mCanvasfield;

		private int mLineThicknessfield;

		private Point mStartfield;

		private Point mEndfield;

		public MarqueeSelector()
		{
		}

		/// <summary>
		/// Only a left-button press starts a drag; it remembers the canvas and puts both corners at
		/// the press point, so a click without movement yields a zero-size frame.
		/// </summary>
		public override void HandleMouseDown(ShapeCanvas canvas, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			mCanvasfield = canvas;
			mStartfield = e.Location;
			mEndfield = e.Location;
		}

		/// <summary>
		/// The end corner follows the pointer only after a drag has started and while the left
		/// button is still down.
		/// </summary>
		public override void HandleMouseMove(ShapeCanvas canvas, MouseEventArgs e)
		{
			if (mCanvasfield != null && e.Button == MouseButtons.Left)
				mEndfield = e.Location;
		}

		/// <summary>
		/// Selects every shape that the canvas paints and that the dragged frame touches.
		/// </summary>
		public override void HandleMouseUp(ShapeCanvas canvas, MouseEventArgs e)
		{
			// The canvas saved at mouse-down is used rather than the argument, and a release with
			// no recorded press does nothing.
			ShapeCanvas target = mCanvasfield as ShapeCanvas;
			if (target == null)
				return;
			Rectangle frame = RectangleShape.FromPoints(mStartfield, mEndfield);
			DrawList selection = new DrawList();
			// Shape keys come from the handle map, falling back to the handle indexes when the map
			// is null; each key indexes the collection returned by GetStyle.
			Dictionary<int, int> source = target.GetHandleMap() ?? target.GetHandleIndexes();
			if (source != null && target.GetStyle() != null)
				foreach (int key in source.Keys)
				{
					ShapeBase shape = target.GetStyle()[key];
					if (shape != null && shape.GetIsVisible() && shape.IntersectsWith(frame))
						selection.Add(shape);
				}
			// The selection is replaced even when empty, so a drag over blank space clears the
			// previous selection; Invalidate then repaints the canvas.
			target.SetSelection(selection);
			target.Invalidate();
			// Clearing the saved canvas ends the drag, so later moves and releases are ignored
			// until the next left press.
			mCanvasfield = null;
		}
	}
}
