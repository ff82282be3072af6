/*
 * Unit tests, run with xUnit, for the exam file, question sets, ItemSession, the user profile and
 * two native-method helpers. Most tests build their objects directly and check results through
 * public members; the first walks the exam file's writable properties by reflection instead.
 * TwoSets gives a shared fixture of two named sets, which the lookup tests read across set
 * boundaries. ItemSession is checked against a RowSet with a header, a null record and two real
 * records, and again on its way back through GetContext.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Editor;
using ELLEVIK.Common;
using Xunit;

namespace Program.Tests
{
    public class ExamFileTests
    {
        [Fact]
        public void Properties_ReadBackWhatWasSet()
        {
            ExamFile file = new ExamFile();
            // Maps each property type to the values tried on it; bool gets both values, so a
            // property that always returns its default still fails one check.
            Dictionary<Type, object[]> values = new Dictionary<Type, object[]>
            {
                { typeof(bool), new object[] { true, false } },
                { typeof(int), new object[] { 42 } },
                { typeof(string), new object[] { "text" } },
                { typeof(string[]), new object[] { new[] { "one", "two" } } },
                { typeof(DateTime), new object[] { new DateTime(2020, 1, 2) } },
            };
            foreach (PropertyInfo property in typeof(ExamFile).GetProperties())
            {
                // Read-only properties are skipped, since SetValue would throw on them.
                if (!property.CanWrite)
                    continue;
                // Every writable property's type must be a key here, because the dictionary
                // indexer throws KeyNotFoundException for any other type.
                foreach (object value in values[property.PropertyType])
                {
                    property.SetValue(file, value);
                    // xUnit compares the string array element by element, so a property that hands
                    // back an equal array still passes.
                    Assert.Equal(value, property.GetValue(file));
                }
            }
        }

        [Fact]
        public void QuestionQuantity_SumsTheQuestionSets()
        {
            ExamFile file = new ExamFile();
            // A new exam has no sets and counts zero questions.
            Assert.Equal(0, file.questionQuantity);
            file.Items = new List<QuestionSet>
            {
                new QuestionSet { Questions = new List<Question> { new Question(), new Question() } },
                new QuestionSet(),
                new QuestionSet { Questions = new List<Question> { new Question() } },
            };
            // Two plus none plus one: the set built without a question list adds nothing.
            Assert.Equal(3, file.questionQuantity);
        }

        /// <summary>
        /// Global question order is first[0], first[1], second[0]; each set starts with a
        /// combination question, and the first also holds one of the default type, which the lookup
        /// test counts as single-choice.
        /// </summary>
        static ExamFile TwoSets(out QuestionSet first, out QuestionSet second)
        {
            first = new QuestionSet { ELLEVIKQuestionSetTitle = "first" };
            first.AddQuestion(new Question(ExamQuestionKey.Combination, 0));
            first.AddQuestion(new Question());
            second = new QuestionSet { ELLEVIKQuestionSetTitle = "second" };
            second.AddQuestion(new Question(ExamQuestionKey.Combination, 0));
            ExamFile file = new ExamFile();
            file.Items = new List<QuestionSet> { first, second };
            return file;
        }

        [Fact]
        public void Lookups_FindSetsAndQuestionsAcrossTheExam()
        {
            QuestionSet first, second;
            ExamFile file = TwoSets(out first, out second);
            Assert.Same(second, file.GetItemAt(1));
            Assert.Same(second, file.GetSectionAt(1));
            Assert.Same(second, file.GetSectionByName("second"));
            Assert.Equal(1, file.GetItemIndex("second"));
            Assert.Equal(1, file.GetItemIndexOf(second));
            // GetSectionCount takes a set index and gives that set's question count: two for the
            // first set.
            Assert.Equal(2, file.GetSectionCount(0));
            // GetQuestion counts across sets in order, so index 2 runs past the first set's two
            // questions into the second set's first.
            Assert.Same(first.Questions[1], file.GetQuestion(1));
            Assert.Same(second.Questions[0], file.GetQuestion(2));

            // Gathers the combination questions of all sets, in set order, into one set.
            QuestionSet combinations = file.GetOptionByKey(ExamQuestionKey.Combination);
            Assert.Equal(new[] { first.Questions[0], second.Questions[0] }, combinations.Questions);
            Assert.Equal(1, file.CountOptions(ExamQuestionKey.SingleChoice));

            Question added = new Question();
            // The new question goes to the last set, after its one question, at index 1.
            Assert.True(file.TryAddQuestion(added));
            Assert.Same(added, second.GetQuestion(1));
        }

        [Fact]
        public void Lookups_GiveNothingForMissingSetsNamesAndIndexes()
        {
            QuestionSet first, second;
            ExamFile file = TwoSets(out first, out second);
            // Index 2 is one past the two sets.
            Assert.Null(file.GetItemAt(2));
            Assert.Null(file.GetSectionAt(-1));
            Assert.Null(file.GetSectionByName("third"));
            Assert.Equal(-1, file.GetItemIndex("third"));
            Assert.Equal(-1, file.GetItemIndexOf(new QuestionSet()));
            // A set index out of range counts zero rather than throwing.
            Assert.Equal(0, file.GetSectionCount(2));
            // There are three questions in all, so 3 is past the end.
            Assert.Null(file.GetQuestion(3));
            Assert.Null(file.GetQuestion(-1));

            // An exam whose Items was never set answers each lookup here with null, -1, zero or
            // false.
            ExamFile empty = new ExamFile();
            Assert.Null(empty.GetItemAt(0));
            Assert.Equal(-1, empty.GetItemIndex("first"));
            Assert.Null(empty.GetQuestion(0));
            Assert.Equal(0, empty.CountOptions(ExamQuestionKey.SingleChoice));
            Assert.False(empty.TryAddQuestion(new Question()));
            // An empty set list refuses the add as well, as there is no last set to take the
            // question.
            empty.Items = new List<QuestionSet>();
            Assert.False(empty.TryAddQuestion(new Question()));
        }

        [Fact]
        public void NewExam_HasAFreshGuidAndCreatedDate()
        {
            // Reading the clock before and after construction brackets ExamCreatedDate.
            DateTime before = DateTime.Now;
            ExamFile file = new ExamFile();
            Assert.NotEqual(Guid.Empty, file.ExamGuid);
            Assert.NotEqual(file.ExamGuid, new ExamFile().ExamGuid);
            Assert.InRange(file.ExamCreatedDate, before, DateTime.Now);
        }

        [Fact]
        public void IsSupportedVersion_NeedsTwoVersionsAndNotBelowTheMinimum()
        {
            ExamFile file = new ExamFile();
            // The first argument is the version tested and the second the minimum; equal versions
            // pass.
            Assert.True(file.IsSupportedVersion("2.1", "2.0"));
            Assert.True(file.IsSupportedVersion("2.0", "2.0"));
            Assert.False(file.IsSupportedVersion("1.0", "2.0"));
            // A version that does not parse, or a null minimum, gives false rather than throwing.
            Assert.False(file.IsSupportedVersion("new", "2.0"));
            Assert.False(file.IsSupportedVersion("2.0", null));
        }

        /// <summary>
        /// Counts Dispose(bool) calls so the test can see how often each set is disposed.
        /// </summary>
        class CountedSet : QuestionSet
        {
            public int Disposed;

            protected override void Dispose(bool disposing)
            {
                Disposed++;
                // Calls the base so the set's own cleanup still runs.
                base.Dispose(disposing);
            }
        }

        [Fact]
        public void Dispose_DisposesEachSet()
        {
            CountedSet first = new CountedSet(), second = new CountedSet();
            ExamFile file = new ExamFile();
            file.Items = new List<QuestionSet> { first, second };
            file.Dispose();
            // Exactly one call per set.
            Assert.Equal(1, first.Disposed);
            Assert.Equal(1, second.Disposed);
        }
    }

    public class QuestionSetTests
    {
        [Fact]
        public void Questions_AreAddedFoundFilteredSkippedTruncatedAndCleared()
        {
            // The title is set so the derived sets below can be checked to carry it over.
            QuestionSet set = new QuestionSet { ELLEVIKQuestionSetTitle = "set" };
            Question[] questions = { new Question(), new Question(ExamQuestionKey.Combination, 0), new Question() };
            // AddQuestion returns the index the question gets: 0, 1 and 2 here.
            Assert.Equal(0, set.AddQuestion(questions[0]));
            Assert.Equal(1, set.AddQuestion(questions[1], true));
            Assert.Equal(2, set.AddQuestion(questions[2]));
            Assert.True(set.HasQuestions());
            Assert.Same(questions[1], set.GetQuestion(1));
            Assert.Null(set.GetQuestion(3));
            Assert.Null(set.GetQuestion(-1));

            // Filter keeps questions of the given type, in order, in a new set with the same
            // title: questions 0 and 2.
            QuestionSet single = set.Filter(ExamQuestionKey.SingleChoice);
            Assert.Equal("set", single.ELLEVIKQuestionSetTitle);
            Assert.Equal(new[] { questions[0], questions[2] }, single.Questions);
            // Skip(1) drops the first question; Truncate(2) keeps the first two.
            Assert.Equal(new[] { questions[1], questions[2] }, set.Skip(1).Questions);
            Assert.Equal(new[] { questions[0], questions[1] }, set.Truncate(2).Questions);
            // A length beyond the three questions keeps them all rather than throwing.
            Assert.Equal(questions, set.Truncate(5).Questions);
            Assert.Equal("set", set.Skip(1).ELLEVIKQuestionSetTitle);

            set.Clear();
            Assert.False(set.HasQuestions());
            // After Clear no index is held, not even 0.
            Assert.False(set.ContainsIndex(0));
        }

        [Fact]
        public void EmptySet_HoldsNothing_AndComparesByPosition()
        {
            QuestionSet empty = new QuestionSet();
            Assert.False(empty.HasQuestions());
            Assert.False(empty.ContainsIndex(0));
            Assert.Null(empty.GetQuestion(0));
            empty.Clear();
            Assert.Empty(empty.Filter(ExamQuestionKey.SingleChoice).Questions);

            // The new set compares below Position 3; CompareWith gives negative, positive or zero
            // as a comparer does.
            QuestionSet later = new QuestionSet { Position = 3 };
            Assert.True(empty.CompareWith(later) < 0);
            Assert.True(later.CompareWith(empty) > 0);
            Assert.Equal(0, later.CompareWith(new QuestionSet { Position = 3 }));
        }
    }

    public class ItemSessionTests
    {
        [Fact]
        public void RowSet_BecomesItems_AndGoesBackThroughGetContext()
        {
            // A three-field header and three records, one of them null, so the session gets five
            // items.
            RowSet rows = new RowSet();
            rows.Header = new[] { "id", "name", "score" };
            rows.Records = new[]
            {
                new RowRecord(7, new[] { "1", "Ann", "90" }, "first"),
                null,
                new RowRecord(8, new[] { "2", "Bob", "75" }, null),
            };
            ItemSession session = new ItemSession(rows);
            // Three header items plus two record items; the null record adds none.
            Assert.Equal(5, session.Items.Count);
            Assert.Equal("score", session.GetItem(2).ToString());
            // Header ordinals are doubled indexes: field 2 gets 2 << 1 = 4.
            Assert.Equal(4, session.GetItem(2).Ordinal);
            // Items 3 and 4 are the records; the second one's fields joined by single spaces match
            // at index 4.
            Assert.Equal(4, session.FindItemIndex("2 Bob 75"));
            Assert.Equal(-1, session.FindItemIndex("nobody"));
            // Count is 5, so 5 is one past the end and gives null.
            Assert.Null(session.GetItem(5));
            Assert.Null(session.GetItem(-1));

            // GetContext rebuilds the header from the string-payload items and the records from
            // the rest; the null record stays gone.
            RowSet context = session.GetContext();
            Assert.Equal(new[] { "id", "name", "score" }, context.Header);
            Assert.Equal(2, context.Records.Length);
            Assert.Equal(7, context.Records[0].Ordinal);
            Assert.Equal(new[] { "1", "Ann", "90" }, context.Records[0].Fields);
            // XtraData travels as the item's Tag and comes back unchanged.
            Assert.Equal("first", context.Records[0].XtraData);
            Assert.Equal(8, context.Records[1].Ordinal);
        }

        [Fact]
        public void SingleFieldHeaderOrNone_GoesBackThroughGetContextAsGiven()
        {
            RowSet rows = new RowSet();
            rows.Header = new[] { "only" };
            // A one-field header comes back as one field, and a field with an interpunct stays
            // whole.
            Assert.Equal(new[] { "only" }, new ItemSession(rows).GetContext().Header);
            rows.Header = new[] { "Col·legi" };
            Assert.Equal(new[] { "Col·legi" }, new ItemSession(rows).GetContext().Header);

            // Without a header the session holds only record items, so GetContext leaves Header
            // null.
            rows.Header = null;
            rows.Records = new[] { new RowRecord(1, new[] { "a" }, null), new RowRecord(2, new[] { "b" }, null) };
            RowSet context = new ItemSession(rows).GetContext();
            Assert.Null(context.Header);
            Assert.Equal(2, context.Records.Length);
        }
    }

    public class UserProfileTests
    {
        [Fact]
        public void Label_ReadBackAndSetAgain_KeepsTheSameLines()
        {
            // Lines joined by Environment.NewLine, so the test follows the platform's line ending.
            string label = "first" + Environment.NewLine + "second";
            UserProfile profile = new UserProfile(label);
            Assert.Equal(label, profile.Label);
            // Setting the label to its own value must not change it, such as by adding or dropping
            // a line break.
            profile.Label = profile.Label;
            Assert.Equal(label, profile.Label);
            Assert.Equal(2, profile.LineCount);
            // A profile built without a label counts zero.
            Assert.Equal(0, new UserProfile().GetCount());
        }
    }

    public class NativeMethodsTests
    {
        [Fact]
        public void GetScrollCode_GivesTheScrollBarCodeOfEachEvent()
        {
            ScrollEventType[] events = { ScrollEventType.SmallDecrement, ScrollEventType.SmallIncrement,
                ScrollEventType.LargeDecrement, ScrollEventType.LargeIncrement, ScrollEventType.ThumbPosition,
                ScrollEventType.ThumbTrack, ScrollEventType.First, ScrollEventType.Last, ScrollEventType.EndScroll };
            // The two arrays line up by position: each event's expected code sits at the same
            // index.
            int[] codes = { NativeMethods.ScrollLineUp, NativeMethods.ScrollLineDown, NativeMethods.ScrollPageUp,
                NativeMethods.ScrollPageDown, NativeMethods.ScrollThumbPosition, NativeMethods.ScrollThumbTrack,
                NativeMethods.ScrollTop, NativeMethods.ScrollBottom, NativeMethods.ScrollEnd };
            // The sequences are compared element by element, so order matters.
            Assert.Equal(codes, events.Select(NativeMethods.GetScrollCode));
        }
    }

    public class RectTests
    {
        [Fact]
        public void Rect_SizeInflateAndConversions()
        {
            // Left, top, right, bottom: width 25 - 10 = 15, height 40 - 20 = 20.
            NativeMethods2.RECT rect = new NativeMethods2.RECT(10, 20, 25, 40);
            Assert.Equal(15, rect.Width);
            Assert.Equal(20, rect.Height);
            // Each side moves out: left 8, top 17, right 27, bottom 43, so the size becomes 19 by
            // 26.
            rect.Inflate(2, 3);
            Assert.Equal(new Size(19, 26), rect.Size);

            // The implicit conversion to Rectangle keeps the four edges.
            Rectangle rectangle = rect;
            Assert.Equal(Rectangle.FromLTRB(8, 17, 27, 43), rectangle);
            Assert.Equal(rectangle, rect.ToRectangle());
            // The conversion back from x 1, y 2, width 3, height 4 gives right 1 + 3 = 4 and
            // bottom 2 + 4 = 6.
            NativeMethods2.RECT back = new Rectangle(1, 2, 3, 4);
            Assert.Equal(new Point(1, 2), back.Location);
            Assert.Equal(4, back.Right);
            Assert.Equal(6, back.Bottom);
            Assert.Equal(back.ToRectangle(), NativeMethods2.RECT.FromRectangle(new Rectangle(1, 2, 3, 4)).ToRectangle());
        }
    }
}
