/*
 * Carries an int and two strings. GetObjectData writes them under keys matching their names and
 * the protected constructor reads them back, so both sides must keep the same keys.
 */
using System;
using System.Runtime.Serialization;

namespace ELLEVIK.Common
{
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
            this.sVer = (Int32)info.GetValue("sVer", typeof(Int32));
            // i starts at 0 only for new instances; when reading, the stored value replaces it,
            // and a missing key throws instead of leaving 0.
            this.i = (int)info.GetValue("i", typeof(int));
            this.s = (string)info.GetValue("s", typeof(string));
            this.k = (string)info.GetValue("k", typeof(string));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext
          context)
        {
            info.AddValue("sVer", this.sVer);
            info.AddValue("i", this.i);
            info.AddValue("s", this.s);
            info.AddValue("k", this.k);
        }
    }
}
