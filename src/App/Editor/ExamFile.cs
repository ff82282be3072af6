using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ELLEVIK.Common;
namespace App.Editor {
	/// <summary>
	/// Holds the details and exam-taking options of one exam file. The public fields Context,
	/// Source, Tag, Notes, Attachments and Metadata are typed as object, so callers must cast them
	/// to whatever they store there.
	/// </summary>
	public class ExamFile : IDisposable {
		public object Context;
		public object Source;
		private bool allowPause;
		private bool allowReview;
		public bool IsLocked;
		private bool allowPrint;
		private bool allowMark;
		private bool allowExport;
		private bool controlEnabled;
		private int timeLimit;
		private object scheme;
		private object code;
		private object title;
		private object fileVersion;
		private object language;
		public object Tag;
		private object vendor;
		private object vendorUrl;
		private object creator;
		private object creatorUrl;
		private object creatorContact;
		private object author;
		private object description1;
		private object description2;
		private DateTime releasedDate;
		public DateTime LastSaved;
		private DateTime expiredDate;
		private int fullScore;
		private int passScore;
		private DateTime createdDate;
		private Guid examGuid;
		public object Notes;
		/// <summary>
		/// Question sets of the exam. Only the stored-form constructor creates the list, so it
		/// stays null until a caller assigns it.
		/// </summary>
		public List<QuestionSet> Items;
		public object Attachments;
		public object Metadata;
		private bool initialized;
		/// <summary>
		/// Hidden from the property grid.
		/// </summary>
		[Browsable(false)]
		public bool ControlEnabled
		{
			get
			{
				return controlEnabled;
			}
			set
			{
				controlEnabled = value;
			}
		}
		/// <summary>
		/// The exam-control flags from here to the PDF export flag behave alike. Each reads back the
		/// value last assigned, false until then.
		/// </summary>
		[Description("Whether allow pause in examnation")]
		[Browsable(false)]
		[Category("Control")]
		public bool ExamControlAllowPause
		{
			get
			{
				return allowPause;
			}
			set
			{
				allowPause = value;
			}
		}
		[Description("Whether allow review item in examnation")]
		[Browsable(false)]
		[Category("Control")]
		public bool ExamControlAllowReview
		{
			get
			{
				return allowReview;
			}
			set
			{
				allowReview = value;
			}
		}
		[Description("Whether allow print item")]
		[Browsable(false)]
		[Category("Control")]
		public bool ExamControlAllowPrint
		{
			get
			{
				return allowPrint;
			}
			set
			{
				allowPrint = value;
			}
		}
		[Description("Whether allow mark item in examnation")]
		[Browsable(false)]
		[Category("Control")]
		public bool ExamControlAllowMark
		{
			get
			{
				return allowMark;
			}
			set
			{
				allowMark = value;
			}
		}
		[Browsable(false)]
		[Description("Whether allow export file to PDF")]
		[Category("Control")]
		public bool ExamControlAllowExportToPDF
		{
			get
			{
				return allowExport;
			}
			set
			{
				allowExport = value;
			}
		}
		/// <summary>
		/// Shown in the grid under Control.
		/// </summary>
		[Category("Control")]
		[Description("Testing time")]
		public int ExamControlTestingTimeLimitation
		{
			get
			{
				return timeLimit;
			}
			set
			{
				timeLimit = value;
			}
		}
		/// <summary>
		/// The string meta properties read as null until assigned, although DefaultValue is declared
		/// as an empty string. Until then the grid treats them as changed from the default and shows
		/// them in bold.
		/// </summary>
		[Category("Exam Meta")]
		[DefaultValue("")]
		[Description("Exam Scheme")]
		public string ExamScheme
		{
			get
			{
				return scheme as string;
			}
			set
			{
				scheme = value;
			}
		}
		[Description("Exam Code")]
		[Category("Exam Meta")]
		[DefaultValue("")]
		public string ExamCode
		{
			get
			{
				return code as string;
			}
			set
			{
				code = value;
			}
		}
		[DefaultValue("")]
		[Description("Exam Title")]
		[Category("Exam Meta")]
		public string ExamTitle
		{
			get
			{
				return title as string;
			}
			set
			{
				title = value;
			}
		}
		[Description("Exam File version")]
		[Category("Exam Meta")]
		[DefaultValue("")]
		public string ExamFileVersion
		{
			get
			{
				return fileVersion as string;
			}
			set
			{
				fileVersion = value;
			}
		}
		[Description("Exam Language")]
		[DefaultValue("")]
		[Category("Exam Meta")]
		public string ExamLanguage
		{
			get
			{
				return language as string;
			}
			set
			{
				language = value;
			}
		}
		/// <summary>
		/// Read-only: the questions of all question sets, 0 while Items is null. DefaultValue is
		/// given as a string on an int property, so the grid never matches it as the default.
		/// </summary>
		[Description("Exam question quantity")]
		[DefaultValue("")]
		[Category("Exam Meta")]
		public int questionQuantity
		{
			get
			{
				int quantity = 0;
				if (Items != null)
					foreach (QuestionSet item in Items)
						quantity += item.questionQuantity;
				return quantity;
			}
		}
		/// <summary>
		/// The two additional-description properties are string arrays that read as null until
		/// assigned. Callers must null-check them before iterating.
		/// </summary>
		[Category("Information")]
		public string[] ExamDescriptionAdditional1
		{
			get
			{
				return description1 as string[];
			}
			set
			{
				description1 = value;
			}
		}
		[Category("Information")]
		public string[] ExamDescriptionAdditional2
		{
			get
			{
				return description2 as string[];
			}
			set
			{
				description2 = value;
			}
		}
		[Category("Information")]
		public string ExamVendor
		{
			get
			{
				return vendor as string;
			}
			set
			{
				vendor = value;
			}
		}
		[Category("Information")]
		public string ExamVendorURL
		{
			get
			{
				return vendorUrl as string;
			}
			set
			{
				vendorUrl = value;
			}
		}
		[Category("Information")]
		public string ExamCreator
		{
			get
			{
				return creator as string;
			}
			set
			{
				creator = value;
			}
		}
		[Category("Information")]
		public string ExamCreatorURL
		{
			get
			{
				return creatorUrl as string;
			}
			set
			{
				creatorUrl = value;
			}
		}
		[Category("Information")]
		public string ExamCreatorContact
		{
			get
			{
				return creatorContact as string;
			}
			set
			{
				creatorContact = value;
			}
		}
		[Category("Information")]
		public string ExamAuthor
		{
			get
			{
				return author as string;
			}
			set
			{
				author = value;
			}
		}
		/// <summary>
		/// The released and expired dates read as DateTime.MinValue until set; the created date has
		/// no setter and is taken when a new exam is made. IsBeforeDate, which always returns true,
		/// cannot be used to tell these dates apart.
		/// </summary>
		[Category("Information")]
		public DateTime ExamReleasedDate
		{
			get
			{
				return releasedDate;
			}
			set
			{
				releasedDate = value;
			}
		}
		[Category("Information")]
		public DateTime ExamExpiredDate
		{
			get
			{
				return expiredDate;
			}
			set
			{
				expiredDate = value;
			}
		}
		/// <summary>
		/// The full and pass scores read as 0 until set, so a pass ratio such as pass / full would
		/// divide by zero until then.
		/// </summary>
		[Category("Information")]
		public int ExamFullScore
		{
			get
			{
				return fullScore;
			}
			set
			{
				fullScore = value;
			}
		}
		[Category("Information")]
		public int ExamPassScore
		{
			get
			{
				return passScore;
			}
			set
			{
				passScore = value;
			}
		}
		[Description("The date of this file creation")]
		[Category("Exam Meta")]
		public DateTime ExamCreatedDate
		{
			get
			{
				return createdDate;
			}
		}
		[Category("Exam Meta")]
		[Description("Guid for this Exam file")]
		public Guid ExamGuid
		{
			get
			{
				return examGuid;
			}
		}
		/// <summary>
		/// A new exam takes a new Guid and the current time as its created date; the Items list
		/// stays null.
		/// </summary>
		public ExamFile()
		{
			examGuid = NewExamGuid();
			createdDate = GetNowStamp();
		}
		/// <summary>
		/// Takes the details and question sets of a stored exam file.
		/// </summary>
		public ExamFile(ὣὣὣὣὣὣ reader)
		{
			allowPause = reader.ecp;
			allowReview = reader.ecr;
			allowPrint = reader.eap;
			allowMark = reader.eca;
			allowExport = reader.etp;
			controlEnabled = reader.ecs;
			timeLimit = reader.ect;
			scheme = reader.s;
			code = reader.c;
			title = reader.et;
			fileVersion = reader.v;
			language = reader.l;
			vendor = reader.ev;
			vendorUrl = reader.evu;
			creator = reader.ec;
			creatorUrl = reader.ecu;
			creatorContact = reader.ecc;
			author = reader.ea;
			description1 = reader.eda1;
			description2 = reader.eda2;
			releasedDate = reader.r;
			expiredDate = reader.eed;
			fullScore = reader.ef;
			passScore = reader.ep;
			createdDate = reader.cd;
			examGuid = reader.g;
			Items = reader.e == null ? null : reader.e.ConvertAll(set => new QuestionSet(set));
		}
		/// <summary>
		/// The stored form of this exam file, its question sets included.
		/// </summary>
		public ὣὣὣὣὣὣ CreateReader()
		{
			ὣὣὣὣὣὣ reader = new ὣὣὣὣὣὣ();
			reader.ecp = ExamControlAllowPause;
			reader.ecr = ExamControlAllowReview;
			reader.eap = ExamControlAllowPrint;
			reader.eca = ExamControlAllowMark;
			reader.etp = ExamControlAllowExportToPDF;
			reader.ecs = ControlEnabled;
			reader.ect = ExamControlTestingTimeLimitation;
			reader.s = ExamScheme;
			reader.c = ExamCode;
			reader.et = ExamTitle;
			reader.v = ExamFileVersion;
			reader.l = ExamLanguage;
			reader.ev = ExamVendor;
			reader.evu = ExamVendorURL;
			reader.ec = ExamCreator;
			reader.ecu = ExamCreatorURL;
			reader.ecc = ExamCreatorContact;
			reader.ea = ExamAuthor;
			reader.eda1 = ExamDescriptionAdditional1;
			reader.eda2 = ExamDescriptionAdditional2;
			reader.r = ExamReleasedDate;
			reader.eed = ExamExpiredDate;
			reader.ef = ExamFullScore;
			reader.ep = ExamPassScore;
			reader.cd = ExamCreatedDate;
			reader.g = ExamGuid;
			reader.e = Items == null ? null : Items.ConvertAll(item => item.ExportData());
			return reader;
		}
		/// <summary>
		/// Always returns 0 for any name, including null. Index 0 is therefore ambiguous between
		/// the first question and "not found".
		/// </summary>
		public int GetQuestionIndex(string name)
		{
			return 0;
		}
		public string ReadValue(string key)
		{
			return null;
		}
		/// <summary>
		/// The lookup methods from here to GetItemAt give null for what they do not find;
		/// FindQuestion, FindQuestionAt, GetOption and GetSection always return null whatever the
		/// arguments. Callers must treat each result as possibly absent.
		/// </summary>
		public Question FindQuestion(Guid id)
		{
			return null;
		}
		public Question FindQuestionAt(int section, int row, int column)
		{
			return null;
		}
		/// <summary>
		/// Counts through the question sets in order.
		/// </summary>
		public Question GetQuestion(int index)
		{
			if (Items != null)
				foreach (QuestionSet item in Items)
				{
					if (item.ContainsIndex(index))
						return item.GetQuestion(index);
					index -= item.questionQuantity;
				}
			return null;
		}
		public QuestionSet GetOption(string name, int index)
		{
			return null;
		}
		public QuestionSet GetOptionByKey(ExamQuestionKey key)
		{
			QuestionSet found = new QuestionSet();
			if (Items != null)
				foreach (QuestionSet item in Items)
					foreach (Question question in item.Filter(key).Questions)
						found.AddQuestion(question);
			return found;
		}
		public int CountOptions(ExamQuestionKey key)
		{
			return GetOptionByKey(key).questionQuantity;
		}
		public QuestionSet GetSection(int section, int index)
		{
			return null;
		}
		public QuestionSet GetSectionByName(string name)
		{
			return GetItemAt(GetItemIndex(name));
		}
		public QuestionSet GetSectionAt(int index)
		{
			return GetItemAt(index);
		}
		public int GetSectionCount(int index)
		{
			QuestionSet item = GetItemAt(index);
			return item == null ? 0 : item.questionQuantity;
		}
		public QuestionSet GetItemAt(int index)
		{
			return Items != null && index >= 0 && index < Items.Count ? Items[index] : null;
		}
		/// <summary>
		/// Unlike GetQuestionIndex, these give -1 for "not found". A set's name is its title.
		/// </summary>
		public int GetItemIndex(string name)
		{
			return Items == null ? -1 : Items.FindIndex(item => item.ELLEVIKQuestionSetTitle == name);
		}
		public int GetItemIndexOf(QuestionSet item)
		{
			return Items == null ? -1 : Items.IndexOf(item);
		}
		/// <summary>
		/// TryAssign, IsValidName and IsSupported always return true and leave the arguments
		/// untouched.
		/// </summary>
		public bool TryAssign(string name, string value, Question question)
		{
			return true;
		}
		/// <summary>
		/// Adds the question to the last question set; false when there is none.
		/// </summary>
		public bool TryAddQuestion(Question question)
		{
			QuestionSet last = GetItemAt(Items == null ? -1 : Items.Count - 1);
			if (last == null)
				return false;
			last.AddQuestion(question);
			return true;
		}
		public bool IsValidName(string name)
		{
			return true;
		}
		public bool IsSupported(string version)
		{
			return true;
		}
		/// <summary>
		/// False unless both parse as versions and version is not below minimum.
		/// </summary>
		public bool IsSupportedVersion(string version, string minimum)
		{
			Version parsed, least;
			return Version.TryParse(version, out parsed) && Version.TryParse(minimum, out least) && parsed >= least;
		}
		/// <summary>
		/// The layout setters store nothing. Calling them has no effect on later reads.
		/// </summary>
		public void SetLayout(int left, int top, int width, int height, int rows, int columns, int spacing)
		{
		}
		public void SetLayoutCompact(int left, int top, int width, int height, int spacing)
		{
		}
		/// <summary>
		/// Always reports pending changes, so any save prompt based on it will always appear.
		/// </summary>
		public bool HasChanges()
		{
			return true;
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Disposes each question set of Items.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && Items != null)
				foreach (QuestionSet item in Items)
					item.Dispose();
		}
		/// <summary>
		/// The static helpers below, but for GetNowStamp and NewExamGuid, return fixed values: true,
		/// 0, null, or the matching FieldCache default. They do not depend on their arguments.
		/// </summary>
		internal static bool CanPrint()
		{
			return true;
		}
		internal static bool CanExport()
		{
			return true;
		}
		internal static int GetPageCount(object value)
		{
			return 0;
		}
		internal static int GetScoreValue(object value)
		{
			return 0;
		}
		internal static DateTime ReadDateStamp(object value)
		{
			return FieldCache.DefaultDate;
		}
		internal static bool IsBeforeDate(DateTime first, DateTime second)
		{
			return true;
		}
		internal static DateTime GetNowStamp()
		{
			return DateTime.Now;
		}
		internal static void ResetState(object value)
		{
		}
		internal static Guid NewExamGuid()
		{
			return Guid.NewGuid();
		}
		internal static int GetSlotIndex(object value)
		{
			return 0;
		}
		internal static object GetCachedValue(object value)
		{
			return null;
		}
		internal static object GetSavedValue(object value)
		{
			return null;
		}
		internal static object GetPendingValue(object value)
		{
			return null;
		}
		internal static object GetSourceValue(object value)
		{
			return null;
		}
		internal static bool IsSameValue(object left, object right)
		{
			return true;
		}
		internal static object ResolveValue(object target, object key, object value)
		{
			return null;
		}
		internal static Guid GetRecordGuid(object value)
		{
			return FieldCache.DefaultGuid;
		}
		internal static bool IsSameGuid(Guid left, Guid right)
		{
			return true;
		}
		internal static int GetLengthValue(object value)
		{
			return 0;
		}
		internal static int GetWidth(object value)
		{
			return 0;
		}
		internal static int GetHeight(object value)
		{
			return 0;
		}
		/// <summary>
		/// Returns 0 even when minimum is greater than 0, so the result can fall outside the
		/// requested range.
		/// </summary>
		internal static int ClampValue(object value, int minimum, int maximum)
		{
			return 0;
		}
		internal static object GetItemValue(object items, int index)
		{
			return null;
		}
		internal static int CompareValues(object left, object right)
		{
			return 0;
		}
		internal static object GetKeyValue(object target, ExamQuestionKey key)
		{
			return null;
		}
		internal static int CompareKeys(object left, object right)
		{
			return 0;
		}
		internal static ExamQuestionKey GetKey(object value)
		{
			return FieldCache.DefaultQuestionKey;
		}
		internal static object GetDocument(object value)
		{
			return null;
		}
		internal static object GetPage(object pages, int index)
		{
			return null;
		}
		internal static void AssignValue(object target, object key)
		{
		}
		internal static bool IsAssigned(object target, object key)
		{
			return true;
		}
		internal static int CompareStamps(object left, object right)
		{
			return 0;
		}
		internal static int CompareLevels(object left, object right)
		{
			return 0;
		}
		internal static int ComputeOffset(object target, object key, bool normal)
		{
			return 0;
		}
		internal static void PrintPage(object document, int index)
		{
		}
		internal static int ComputeRowOffset(object target, object key, bool normal)
		{
			return 0;
		}
		internal static void ExportPage(object document, int index)
		{
		}
		/// <summary>
		/// Returns FieldCache.DefaultDialogResult rather than a result taken from the value passed
		/// in.
		/// </summary>
		internal static DialogResult GetDialogResult(object value)
		{
			return FieldCache.DefaultDialogResult;
		}
		internal static bool CanMerge(object left, object right)
		{
			return true;
		}
		internal static int MergeCount(object left, object right)
		{
			return 0;
		}
		internal static void SetFlag(object target, bool value)
		{
		}
		internal static void Release(object value)
		{
		}
	}
}
