/*
 * Unit tests for Question: its content and stored form, its type image, marks, combination cells,
 * disposal and type-change event. The marks test raises the failed-check count on the one shared
 * RCUtils instance, which nothing here lowers, so it stays raised for later tests in the same
 * process. The type-image check runs this assembly again as a separate program, whose Main returns
 * the image width as its exit code.
 */
using System.Data;
using System.Diagnostics;
using System.Drawing;
using App.Editor;
using ELLEVIK.Common;
using Xunit;

namespace Program.Tests
{
    public class QuestionTests
    {
        [Fact]
        public void Question_KeepsItsContent_AndSharesItWithItsStoredForm()
        {
            Question question = new Question(ExamQuestionKey.Combination, "content", "A\nB", "B", "10",
                "http://example.invalid/q", "correction", "hints", "folder");
            Assert.Equal(ExamQuestionKey.Combination, question.QuestionType);
            Assert.Equal("content", question.QuestionOption.QuestionContent);
            Assert.Equal("A\nB", question.QuestionOption.Options);
            Assert.Equal("10", question.QuestionOption.QuestionScore);
            Assert.Equal("http://example.invalid/q", question.ExternalReferencingContent.URL);
            Assert.Equal("correction", question.QuestionContentCorrectionOutLet);
            // The temp folder shows up in two places: the question's TempFolder and the
            // referencing content's quizFolder.
            Assert.Equal("folder", question.TempFolder);
            Assert.Equal("folder", question.ExternalReferencingContent.quizFolder);
            // The options text does not fill the option list, which starts empty.
            Assert.Empty(question.QuestionOption.OptionList.o);

            Question copy = new Question(question.ToOption());
            // The round trip through the stored form hands back the same objects, so an edit
            // through one shows in the other.
            Assert.Same(question.QuestionOption, copy.QuestionOption);
            Assert.Same(question.ExternalReferencingContent, copy.ExternalReferencingContent);
            Assert.Equal(ExamQuestionKey.Combination, copy.QuestionType);

            // The options text has a line break, so it counts as a new-line option; a
            // space-separated text does not.
            Assert.True(question.HasNewLineOption());
            question.QuestionOption.Options = "A B";
            Assert.False(question.HasNewLineOption());

            // GetTypeImage looks beside the running program, so it is run from this assembly's
            // folder, where the build copies the placeholder; Main gives the image's width.
            using (Process probe = StartTests.RunMono("Program.Tests.exe"))
                Assert.Equal(16, probe.ExitCode);
        }

        /// <summary>
        /// Entry point when the assembly runs as its own program; the exit code is the image width,
        /// which the test expects to be 16.
        /// </summary>
        public static int Main()
        {
            using (Image image = new Question().GetTypeImage())
                return image.Width;
        }

        [Fact]
        public void Marks_AreKept_UntilThreeChecksHaveFailed()
        {
            Question question = new Question();
            question.SetMarked(true);
            Assert.True(question.IsMarked());

            // Three failed checks stop the mark from being read as set, and clearing it then
            // leaves the Marked field true.
            for (int i = 0; i < 3; i++)
                RCUtils.god()._sC(false);
            question.SetMarked(false);
            Assert.True(question.Marked);
            Assert.False(question.IsMarked());
        }

        [Fact]
        public void CheckCombineCells_RebuildsMissingMismatchedOrIncompleteCells()
        {
            Question question = new Question(ExamQuestionKey.Combination, 0);
            // With no options the check gives false and leaves two cells.
            Assert.False(question.CheckCombineCells());
            Assert.Equal(2, question.CombineCells.Count);

            for (int i = 0; i < 3; i++)
                question.QuestionOption.OptionList.o.Add(new RCOption());
            // Three options no longer match two cells, so the check gives true and the cell count
            // becomes 3.
            Assert.True(question.CheckCombineCells());
            Assert.Equal(3, question.CombineCells.Count);

            foreach (ExamSession cell in question.CombineCells)
            {
                cell.cha = "a";
                cell.con = "b";
            }
            // Every cell is filled, so there is nothing to rebuild.
            Assert.False(question.CheckCombineCells());
            question.CombineCells[1].con = "";
            // One empty con makes a cell incomplete, so the cells are rebuilt and cell 0 comes
            // back with no cha.
            Assert.True(question.CheckCombineCells());
            Assert.Null(question.CombineCells[0].cha);

            // Built without cells, CombineCells stays null even though the check gives true.
            Question withoutCells = new Question(ExamQuestionKey.Combination, "content", "10", "", "folder");
            withoutCells.QuestionOption.OptionList.o.Add(new RCOption());
            Assert.True(withoutCells.CheckCombineCells());
            Assert.Null(withoutCells.CombineCells);
        }

        [Fact]
        public void Dispose_DeletesTheRowOfAnUnsavedQuestionOnly()
        {
            DataTable table = new DataTable();
            table.Columns.Add("text");
            DataRow unsavedRow = table.Rows.Add("unsaved");
            DataRow savedRow = table.Rows.Add("saved");
            // AcceptChanges leaves both rows Unchanged; deleting a row still in the Added state
            // detaches it instead of marking it Deleted.
            table.AcceptChanges();

            // With no QuestionID set the question counts as unsaved, so Dispose deletes its row
            // and drops the reference.
            Question unsaved = new Question();
            unsaved.DataRowRef = unsavedRow;
            unsaved.Dispose();
            Assert.Equal(DataRowState.Deleted, unsavedRow.RowState);
            Assert.Null(unsaved.DataRowRef);

            Question saved = new Question();
            // With QuestionID 7 the question counts as saved, so its row and reference are kept.
            saved.QuestionID = 7;
            saved.DataRowRef = savedRow;
            saved.Dispose();
            Assert.Equal(DataRowState.Unchanged, savedRow.RowState);
            Assert.Same(savedRow, saved.DataRowRef);
        }

        [Fact]
        public void TypeChanged_SeesTheNewType_AndMayReplaceIt()
        {
            Question question = new Question();
            ExamQuestionKey seen = ExamQuestionKey.SingleChoice;
            // The handler records the type it is told of, then replaces it through the event args.
            question.TypeChanged += (sender, e) =>
            {
                seen = e.QType;
                e.QType = ExamQuestionKey.SingleChoice;
            };
            question.QuestionType = ExamQuestionKey.Combination;
            Assert.Equal(ExamQuestionKey.Combination, seen);
            // The property ends with the handler's replacement, not the value assigned.
            Assert.Equal(ExamQuestionKey.SingleChoice, question.QuestionType);
        }
    }
}
