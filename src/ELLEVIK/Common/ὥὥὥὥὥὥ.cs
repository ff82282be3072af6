/*
 * Wraps one list of ὦὦὦὦὦὦ items and serializes it by hand under the keys sVer and l, which the
 * protected constructor reads back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ELLEVIK.Common
{
    [Serializable()]
    public class ὥὥὥὥὥὥ : ISerializable
    {
        Int32 sVer = 100;
        /// <summary>
        /// The new list only serves instances built with the public constructor; deserialization
        /// replaces it with the stored list, which is null if null was written.
        /// </summary>
        public List<ὦὦὦὦὦὦ> l = new List<ὦὦὦὦὦὦ>();
        public ὥὥὥὥὥὥ()
            : base()
        {
        }

        protected ὥὥὥὥὥὥ(SerializationInfo info, StreamingContext
          context)
          : base()
        {
            this.sVer = (Int32)info.GetValue("sVer", typeof(Int32));
            this.l = (List<ὦὦὦὦὦὦ>)info.GetValue("l", typeof(List<ὦὦὦὦὦὦ>));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext
          context)
        {
            info.AddValue("sVer", this.sVer);
            info.AddValue("l", this.l);
        }
    }
}
