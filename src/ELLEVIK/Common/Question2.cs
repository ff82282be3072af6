using System;
using System.Collections.Generic;

namespace ELLEVIK.Common
{
    public enum ExamQuestionKey
    {
        SingleChoice,
        Combination
    }

    /// <summary>
    /// The text of a question, its options text and score, and its option list.
    /// </summary>
    [Serializable]
    public class Question2
    {
        public string QuestionContent;
        public string Options;
        public string QuestionScore;
        public RCOptionCollection OptionList;

        /// <summary>
        /// Options text that runs over more than one line gives fbnewline.
        /// </summary>
        public enm.RCQuestionOption GetQuestionOption()
        {
            if (Options != null && Options.Contains("\n"))
                return enm.RCQuestionOption.fbnewline;
            return default(enm.RCQuestionOption);
        }
    }

    [Serializable]
    public class QuestionList
    {
        public string URL;
        public string quizFolder;
    }

    /// <summary>
    /// One pairing cell of a combination question.
    /// </summary>
    public class ExamSession
    {
        public string cha;
        public string con;
    }

    [Serializable]
    public class RCOption
    {
        public bool isAnswer;
    }

    [Serializable]
    public class RCOptionCollection
    {
        public List<RCOption> o = new List<RCOption>();

        public int Count()
        {
            return o.Count;
        }

        /// <summary>
        /// Drops the empty slots, so every entry left is an option.
        /// </summary>
        public void RemoveEmpty()
        {
            o.RemoveAll(option => option == null);
        }

        /// <summary>
        /// As long as the list: each answer option in its own slot, null in the others.
        /// </summary>
        public RCOption[] GetRealAnswers()
        {
            RCOption[] answers = new RCOption[o.Count];
            for (int i = 0; i < o.Count; i++)
            {
                if (o[i].isAnswer)
                    answers[i] = o[i];
            }
            return answers;
        }
    }
}

namespace ELLEVIK.Common.enm
{
    public enum RCQuestionOption
    {
        fbnewline = 1
    }
}
