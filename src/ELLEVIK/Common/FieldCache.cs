using System;
using System.Windows.Forms;

namespace ELLEVIK.Common
{
    /// <summary>
    /// The default values that the exam classes give back for fields never set.
    /// </summary>
    public static class FieldCache
    {
        public static readonly DateTime DefaultDate = DateTime.MinValue;
        public static readonly Guid DefaultGuid = Guid.Empty;
        public static readonly ExamQuestionKey DefaultQuestionKey = ExamQuestionKey.SingleChoice;
        public static readonly DialogResult DefaultDialogResult = DialogResult.None;
        public static readonly RuntimeTypeHandle DefaultTypeHandle = new RuntimeTypeHandle();
    }

    public static class Program
    {
        /// <summary>
        /// The serialization version of the running program.
        /// </summary>
        public static int sVer = 100;
    }
}
