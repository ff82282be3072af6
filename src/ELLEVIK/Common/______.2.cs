using System;
using System.Runtime.Serialization;

namespace ELLEVIK.Common
{
    /// <summary>
    /// Like its container, the custom serialization members here are empty, so i, s and k are not
    /// written or read back.
    /// </summary>
    [Serializable()]
    public class ὦὦὦὦὦὦ : ISerializable
    {
        Int32 sVer = 100;
        public int i = 0;
        public string s;
        public string k;
        public ὦὦὦὦὦὦ()
            : base()
        {
        }

        protected ὦὦὦὦὦὦ(SerializationInfo info, StreamingContext
          context)
          : base()
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext
          context)
        {
        }
    }
}
