/*
 * Holds one exam question for the editor: its type, option data, navigation and class objects,
 * limits, reference content, marking and combination cells. The first four constructors create a
 * missing QuestionOption and option list. All five create missing QuestionNavigation and
 * QuestionClass objects, then fill stamp, StampA to StampE and CheckCount from RCUtils.god(). The
 * ro constructor and ToOption read and write the same nine fields of ELLEVIK.Common.ὨὨὨὨὨὨ in
 * opposite directions. A QuestionType change goes through the TypeChanged event, which may replace
 * the new type, and CheckCombineCells keeps CombineCells sized to the option list.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using ELLEVIK.Common;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace App.Editor
{
    public partial class Question : IDisposable
    {
        public int SortOrder;
        /// <summary>
        /// Backing value for QuestionGuid, which has no setter; it starts as Guid.Empty.
        /// </summary>
        Guid guid = Guid.Empty;
        ExamQuestionKey questionType = ExamQuestionKey.SingleChoice;
        public Boolean TitleShown = true;
        /// <summary>
        /// Every constructor fills StampA to StampE from RCUtils.god()._aa(), always in the order
        /// D, E, B, A, C.
        /// </summary>
        public object StampA;
        public object StampB;
        public object StampC;
        /// <summary>
        /// Dispose casts this to DataRow when it is neither null nor DBNull.Value, so it must hold
        /// one of those three kinds of value.
        /// </summary>
        public object DataRowRef = null;
        /// <summary>
        /// IsMarked and SetMarked ignore this field while RCUtils.god()._vCnt() is above 2, but as
        /// a public field it can still be set directly.
        /// </summary>
        public Boolean Marked;
        int stamp;
        object syncRoot = new object();
        /// <summary>
        /// The constructors that create this list start it with two empty cells; CheckCombineCells
        /// later rebuilds it with one cell per option.
        /// </summary>
        public List<ExamSession> CombineCells;
        public object StampD;
        int valueA;
        int valueB;
        object lockA = new object();
        public int Position;
        public object StampE;
        /// <summary>
        /// Taken from RCUtils.god()._vCnt() as the last step of every constructor.
        /// </summary>
        public int CheckCount;
        object lockB = new object();
        Boolean changed;
        object lockC = new object();
        Boolean flag;
        /// <summary>
        /// Browsable(false) hides a property from a PropertyGrid, and Category groups the visible
        /// ones under Information.
        /// </summary>
        [Browsable(false)]
        [Category("Information")]
        public int QuestionID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [Category("Information")]
        [Browsable(false)]
        public Guid QuestionGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return guid;
            }
        }

        [Category("Information")]
        public ExamQuestionKey QuestionType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return questionType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The event is raised only for a real change with a handler attached; otherwise
                // the value is stored as given.
                if (value != questionType && TypeChanged != null)
                {
                    QuestionTypeEventArgs e = new QuestionTypeEventArgs(value);
                    TypeChanged(this, e);
                    // A handler may overwrite QType, e.g. setting it back to the current type
                    // cancels the change; with several handlers they share one args object, so the
                    // last write wins.
                    value = e.QType;
                }
                questionType = value;
            }
        }

        [Browsable(false)]
        public Boolean ShowTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return TitleShown;
            }
        }

        [Category("Information")]
        public int QuestionTimeLimitation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [Browsable(false)]
        public string TempFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [Category("Information")]
        public int QuestionComplexity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [Category("Information")]
        [Browsable(false)]
        public int QuestionChoiceNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [Browsable(false)]
        public string QuestionContentCorrectionOutLet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [Browsable(false)]
        public Question2 QuestionOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [Browsable(false)]
        public QuestionList ExternalReferencingContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        } = new QuestionList();

        [Browsable(false)]
        public SessionItem QuestionNavigation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [Browsable(false)]
        public ItemSession QuestionClass
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [Browsable(false)]
        public bool Question_Answered
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Question()
            : base()
        {
            // The parameterless constructor leaves content, score and options unset and only
            // creates the objects other members dereference.
            stamp = RCUtils.god()._aa();
            if (QuestionType == ExamQuestionKey.Combination)
            {
                CombineCells = new List<ExamSession>();
                CombineCells.Add(new ExamSession());
                CombineCells.Add(new ExamSession());
            }
            // QuestionOption and QuestionNavigation have no setter, so constructors are the only
            // place they can be assigned.
            if (QuestionOption == null) QuestionOption = new Question2();
            if (QuestionOption.OptionList == null) QuestionOption.OptionList = new RCOptionCollection();
            if (QuestionNavigation == null) QuestionNavigation = new SessionItem();
            if (QuestionClass == null) QuestionClass = new ItemSession();
            changed = false;
            StampD = RCUtils.god()._aa();
            StampE = RCUtils.god()._aa();
            StampB = RCUtils.god()._aa();
            StampA = RCUtils.god()._aa();
            StampC = RCUtils.god()._aa();
            CheckCount = RCUtils.god()._vCnt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Question(ExamQuestionKey Type,
            string qContent,
            string qAnswerArray,
            string qAnswer,
            string qScore,
            string qExtReferURL,
            string qCorrection,
            string qHints,
            string qTempFolder)
        {
            // Builds an answered question from raw strings and then rebuilds the isAnswer flags
            // from the answer data.
            stamp = RCUtils.god()._aa();
            Question_Answered = true;

            CombineCells = new List<ExamSession>();
            CombineCells.Add(new ExamSession());
            CombineCells.Add(new ExamSession());
            if (QuestionOption == null) QuestionOption = new Question2();
            if (QuestionOption.OptionList == null) QuestionOption.OptionList = new RCOptionCollection();
            // No handler can be attached to TypeChanged during construction, so the setter stores
            // Type without raising the event.
            QuestionType = Type;
            if (QuestionNavigation == null) QuestionNavigation = new SessionItem();
            if (QuestionClass == null) QuestionClass = new ItemSession();
            QuestionOption.QuestionContent = qContent;
            QuestionOption.Options = qAnswerArray;
            QuestionOption.QuestionScore = qScore;
            ExternalReferencingContent.URL = qExtReferURL;
            QuestionContentCorrectionOutLet = qCorrection;
            TempFolder = qTempFolder;

            // Empty options are dropped first, so the answer lookup and the flag loops only see
            // the remaining ones.
            QuestionOption.OptionList.RemoveEmpty();
            // The answer set is captured before every option's isAnswer is cleared; afterwards
            // only its non-null entries are flagged true again.
            RCOption[] final = QuestionOption.OptionList.GetRealAnswers();
            foreach (RCOption or in QuestionOption.OptionList.o)
                or.isAnswer = false;
            for(int i=0;i<final.Length;i++)
            {
                if (final[i] != null)
                    final[i].isAnswer = true;
            }
            changed = false;
            // Reads TempFolder, so it must come after the TempFolder assignment above.
            ExternalReferencingContent.quizFolder = TempFolder;

            StampD = RCUtils.god()._aa();
            StampE = RCUtils.god()._aa();
            StampB = RCUtils.god()._aa();
            StampA = RCUtils.god()._aa();
            StampC = RCUtils.god()._aa();

            CheckCount = RCUtils.god()._vCnt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Question(ExamQuestionKey Type,
            string qContent,
            string qScore,
            string qExtReferURL,
            string qTempFolder)
        {
            // Like the previous constructor but without options, answers or correction text, and
            // it leaves CombineCells null.
            stamp = RCUtils.god()._aa();
            Question_Answered = true;

            if (QuestionOption == null) QuestionOption = new Question2();
            if (QuestionOption.OptionList == null) QuestionOption.OptionList = new RCOptionCollection();
            QuestionType = Type;

            if (QuestionNavigation == null) QuestionNavigation = new SessionItem();
            if (QuestionClass == null) QuestionClass = new ItemSession();
            QuestionOption.QuestionContent = qContent;
            QuestionOption.QuestionScore = qScore;
            ExternalReferencingContent.URL = qExtReferURL;
            TempFolder = qTempFolder;

            ExternalReferencingContent.quizFolder = TempFolder;

            changed = false;
            StampD = RCUtils.god()._aa();
            StampE = RCUtils.god()._aa();
            StampB = RCUtils.god()._aa();

            StampA = RCUtils.god()._aa();
            StampC = RCUtils.god()._aa();
            CheckCount = RCUtils.god()._vCnt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Question(ExamQuestionKey Type, int chnum)
        {
            // Builds a blank answered question of the given type with empty text, empty options,
            // score text "100" and two combination cells.
            stamp = RCUtils.god()._aa();
            CombineCells = new List<ExamSession>();
            CombineCells.Add(new ExamSession());
            CombineCells.Add(new ExamSession());
            QuestionType = Type;
            Question_Answered = true;
            if (QuestionOption == null) QuestionOption = new Question2();
            if (QuestionOption.OptionList == null) QuestionOption.OptionList = new RCOptionCollection();
            QuestionOption.QuestionContent = string.Empty;
            QuestionOption.Options = string.Empty;
            QuestionOption.QuestionScore = "100";
            if (QuestionNavigation == null) QuestionNavigation = new SessionItem();
            if (QuestionClass == null) QuestionClass = new ItemSession();

            ExternalReferencingContent.URL = string.Empty;
            QuestionContentCorrectionOutLet = string.Empty;

            changed = false;
            StampD = RCUtils.god()._aa();
            StampE = RCUtils.god()._aa();
            StampB = RCUtils.god()._aa();
            StampA = RCUtils.god()._aa();
            StampC = RCUtils.god()._aa();

            CheckCount = RCUtils.god()._vCnt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Question(ELLEVIK.Common.ὨὨὨὨὨὨ ro) :
            base()
        {
            stamp = RCUtils.god()._aa();
            // Copies the question state from ro; QuestionOption is taken from ro as is, without
            // the null-filling the other constructors do.
            QuestionType = ro.QuestionType;
            Question_Answered = ro.Question_Answered;
            QuestionOption = ro.Option;
            QuestionTimeLimitation = ro.QTimeLimit;
            QuestionComplexity = ro.QComplexity;
            QuestionChoiceNumber = ro.QOptionNumber;
            // The reference content is replaced before quizFolder is written, so the folder goes
            // onto the content received from ro, not onto the default new QuestionList().
            ExternalReferencingContent = ro.qReferencingContent;
            ExternalReferencingContent.quizFolder = ro.TempFiles;
            QuestionContentCorrectionOutLet = ro.qCorrection;
            if (QuestionNavigation == null) QuestionNavigation = new SessionItem();
            if (QuestionClass == null) QuestionClass = new ItemSession();
            changed = false;
            StampD = RCUtils.god()._aa();
            StampE = RCUtils.god()._aa();
            StampB = RCUtils.god()._aa();
            StampA = RCUtils.god()._aa();

            StampC = RCUtils.god()._aa();
            CheckCount = RCUtils.god()._vCnt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ELLEVIK.Common.ὨὨὨὨὨὨ ToOption()
        {
            // Builds a new ὨὨὨὨὨὨ from the same nine values the ro constructor reads, with
            // TempFolder written to TempFiles.
            ELLEVIK.Common.ὨὨὨὨὨὨ ro = new ELLEVIK.Common.ὨὨὨὨὨὨ();
            ro.QuestionType = QuestionType;
            ro.Question_Answered = Question_Answered;
            ro.Option = QuestionOption;
            ro.QTimeLimit = QuestionTimeLimitation;
            ro.QComplexity = QuestionComplexity;
            ro.QOptionNumber = QuestionChoiceNumber;
            ro.qReferencingContent = ExternalReferencingContent;
            ro.TempFiles = TempFolder;
            ro.qCorrection = QuestionContentCorrectionOutLet;
            return ro;
        }

        public event QuestionTypeEventHandler TypeChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetMarked(Boolean value)
        {
            // When _vCnt() is above 2 the value is not stored; _sC(false) is called instead and
            // the method returns.
            if (RCUtils.god()._vCnt() > 2)
            {
                RCUtils.god()._sC(false);
                return;
            }
            Marked = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean IsMarked()
        {
            // Under the same _vCnt() condition as SetMarked this reports false, whatever Marked
            // holds.
            if (RCUtils.god()._vCnt() > 2)
                return false;
            return Marked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean HasNewLineOption()
        {
            // True only when the option setting is fbnewline; any other value gives false.
            if (QuestionOption.GetQuestionOption() == ELLEVIK.Common.enm.RCQuestionOption.fbnewline)
                return true;
            else
                return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetTypeImage()
        {
            // Loads a new Image from Resources/descrip.png under the startup folder on each call;
            // the caller owns it and must dispose it, and Image.FromFile throws if the file is
            // missing.
            return Image.FromFile(System.IO.Path.Combine(Application.StartupPath, "Resources", "descrip.png"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Only the owned DataRow and the event handlers are released; the disposing flag is
            // not consulted.
            Dispose(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(Boolean disposing)
        {
            // A question with QuestionID zero or below and an attached row has its row deleted,
            // and the reference is cleared so a second Dispose does not delete again.
            if (QuestionID <= 0 && DataRowRef != null &&
                !DataRowRef.Equals(DBNull.Value))
            {
                ((DataRow)DataRowRef).Delete();
                DataRowRef = null;
            }
            // Drops all TypeChanged subscribers so they are no longer reached through this
            // question.
            TypeChanged = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean CheckCombineCells()
        {
            // With no options there is nothing to pair, so it returns false and CombineCells is
            // left alone.
            if (QuestionOption.OptionList.Count() == 0)
                return false;
            // A null list counts as needing attention, but it is not rebuilt here.
            if (CombineCells == null) return true;
            else
            {
                // A size mismatch, e.g. 3 options but 2 cells, rebuilds the list as 3 fresh cells
                // and returns true.
                if (CombineCells.Count != QuestionOption.OptionList.Count())
                {
                    ResetCombineCells();
                    return true;
                }
                else
                {
                    for (int i = 0; i < QuestionOption.OptionList.Count(); i++)
                    {
                        if (CombineCells[i] == null)
                        {
                            ResetCombineCells();
                            return true;
                        }
                        // A cell counts as incomplete when cha or con is null or has zero length;
                        // the first such cell triggers a full rebuild.
                        if (CombineCells[i].cha == null ||
                            CombineCells[i].con == null ||
                            CombineCells[i].cha.Length == 0 ||
                            CombineCells[i].con.Length == 0)
                        {
                            ResetCombineCells();
                            return true;
                        }
                    }
                }
            }

            // Reached only when every option has a cell whose cha and con both hold data.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetCombineCells()
        {
            // Replaces the list rather than clearing it, so the old cells and their cha and con
            // data are discarded.
            CombineCells = new List<ExamSession>();
            for (int i = 0; i < QuestionOption.OptionList.Count(); i++)
            {
                CombineCells.Add(new ExamSession());
            }
        }
    }
}
