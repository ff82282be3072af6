using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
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
                if (!property.CanWrite)
                    continue;
                foreach (object value in values[property.PropertyType])
                {
                    property.SetValue(file, value);
                    Assert.Equal(value, property.GetValue(file));
                }
            }
        }

        [Fact]
        public void QuestionQuantity_SumsTheQuestionSets()
        {
            ExamFile file = new ExamFile();
            Assert.Equal(0, file.questionQuantity);
            file.Items = new List<QuestionSet>
            {
                new QuestionSet { Questions = new List<Question> { new Question(), new Question() } },
                new QuestionSet(),
                new QuestionSet { Questions = new List<Question> { new Question() } },
            };
            Assert.Equal(3, file.questionQuantity);
        }
    }

    public class ItemSessionTests
    {
        [Fact]
        public void RowSet_BecomesItems_AndGoesBackThroughGetContext()
        {
            RowSet rows = new RowSet();
            rows.headRdold = new[] { "id", "name", "score" };
            rows.datRdold = new[]
            {
                new RowRecord(7, new[] { "1", "Ann", "90" }, "first"),
                null,
                new RowRecord(8, new[] { "2", "Bob", "75" }, null),
            };
            ItemSession session = new ItemSession(rows);
            Assert.Equal(4, session.Items.Count);
            Assert.Equal("score", session.GetItem(1).ToString());
            Assert.Equal(2, session.GetItem(1).Ordinal);
            Assert.Equal(3, session.FindItemIndex("2 Bob 75"));
            Assert.Equal(-1, session.FindItemIndex("nobody"));
            Assert.Null(session.GetItem(4));
            Assert.Null(session.GetItem(-1));

            RowSet context = session.GetContext();
            Assert.Equal(new[] { "name" }, context.headRdold);
            Assert.Equal(3, context.datRdold.Length);
            Assert.Equal(new[] { "score" }, context.datRdold[0].Fields);
            Assert.Equal(7, context.datRdold[1].Ck);
            Assert.Equal(new[] { "1", "Ann", "90" }, context.datRdold[1].Fields);
            Assert.Equal("first", context.datRdold[1].XtraData);
            Assert.Equal(8, context.datRdold[2].Ck);
        }

        [Fact]
        public void HeaderWithoutSeparator_MakesNoHeaderItems()
        {
            RowSet rows = new RowSet();
            rows.headRdold = new[] { "only" };
            Assert.Empty(new ItemSession(rows).Items);
        }
    }

    public class UserProfileTests
    {
        [Fact]
        public void Label_ReadBackAndSetAgain_KeepsTheSameLines()
        {
            string label = "first" + Environment.NewLine + "second";
            UserProfile profile = new UserProfile(label);
            Assert.Equal(label, profile.Label);
            profile.Label = profile.Label;
            Assert.Equal(label, profile.Label);
            Assert.Equal(2, profile.Priority);
        }
    }

    public class RectTests
    {
        [Fact]
        public void Rect_SizeInflateAndConversions()
        {
            NativeMethods2.RECT rect = new NativeMethods2.RECT(10, 20, 25, 40);
            Assert.Equal(15, rect.Width);
            Assert.Equal(20, rect.Height);
            rect.Inflate(2, 3);
            Assert.Equal(new Size(19, 26), rect.Size);

            Rectangle rectangle = rect;
            Assert.Equal(Rectangle.FromLTRB(8, 17, 27, 43), rectangle);
            Assert.Equal(rectangle, rect.ToRectangle());
            NativeMethods2.RECT back = new Rectangle(1, 2, 3, 4);
            Assert.Equal(new Point(1, 2), back.Location);
            Assert.Equal(4, back.Right);
            Assert.Equal(6, back.Bottom);
            Assert.Equal(back.ToRectangle(), NativeMethods2.RECT.FromRectangle(new Rectangle(1, 2, 3, 4)).ToRectangle());
        }
    }
}
