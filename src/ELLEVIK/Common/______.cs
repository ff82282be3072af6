using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ELLEVIK.Common
{
    /// <summary>
    /// The serialization constructor and GetObjectData are empty, so a round trip through a
    /// formatter restores none of these fields, including the list.
    /// </summary>
    [Serializable()]
    public class ὥὥὥὥὥὥ : ISerializable
    {
        Int32 sVer = 100;
        public List<ὦὦὦὦὦὦ> l = new List<ὦὦὦὦὦὦ>();
        public ὥὥὥὥὥὥ()
            : base()
        {
        }

        protected ὥὥὥὥὥὥ(SerializationInfo info, StreamingContext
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
