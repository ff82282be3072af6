namespace ELLEVIK.Common
{
    /// <summary>
    /// The stored form of a question, as Question.ToOption gives it.
    /// </summary>
    public class ὨὨὨὨὨὨ
    {
        public ExamQuestionKey QuestionType;
        public bool Question_Answered;
        public Question2 Option;
        public int QTimeLimit;
        public int QComplexity;
        public int QOptionNumber;
        public QuestionList qReferencingContent;
        public string TempFiles;
        public string qCorrection;
    }

    public class ὧὧὧὧὧὧ
    {
    }

    public class ὡὡὡὡὡὡ
    {
    }
}
