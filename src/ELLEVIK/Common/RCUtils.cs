namespace ELLEVIK.Common
{
    /// <summary>
    /// One shared instance hands out stamps and counts the checks that failed.
    /// </summary>
    public class RCUtils
    {
        static readonly RCUtils instance = new RCUtils();
        int stamp;
        int failed;

        public static RCUtils god()
        {
            return instance;
        }

        /// <summary>
        /// A fresh stamp, one higher than the last.
        /// </summary>
        public int _aa()
        {
            return ++stamp;
        }

        public int _vCnt()
        {
            return failed;
        }

        /// <summary>
        /// Records the outcome of a check; only a failed one is counted.
        /// </summary>
        public void _sC(bool passed)
        {
            if (!passed)
                failed++;
        }
    }
}
