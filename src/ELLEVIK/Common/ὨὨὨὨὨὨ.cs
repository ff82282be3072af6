using System;
using System.Collections.Generic;

namespace ELLEVIK.Common
{
    /// <summary>
    /// The stored form of a question, as Question.ToOption gives it.
    /// </summary>
    [Serializable]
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

    /// <summary>
    /// The stored form of a question set, as QuestionSet.ExportData gives it.
    /// </summary>
    [Serializable]
    public class ὧὧὧὧὧὧ
    {
        public string Title;
        public int TimeLimit;
        public int Revision;
        public List<ὨὨὨὨὨὨ> Questions;
    }

    [Serializable]
    public class ὡὡὡὡὡὡ
    {
    }
}
