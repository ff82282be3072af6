/*
 * Carries the proposed question type to TypeChanged handlers; QType can be written, so a handler
 * can change the type that Question.QuestionType then stores.
 */
using System;
using System.Runtime.CompilerServices;
using ELLEVIK.Common;

namespace App.Editor
{
    ///<summary>Q type which is coming</summary>
    public class QuestionTypeEventArgs : EventArgs
    {
        private ExamQuestionKey qType;
        public ExamQuestionKey QType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return qType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { qType = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public QuestionTypeEventArgs(ExamQuestionKey t)
            : base()

        {
            qType = t;
        }
    }

    /// <summary>
    /// Handlers receive the raising Question as sender.
    /// </summary>
    public delegate void QuestionTypeEventHandler(object sender, QuestionTypeEventArgs e);
}
