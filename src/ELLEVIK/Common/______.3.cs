using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ELLEVIK.Common
{
    [Serializable()]
    public class ὣὣὣὣὣὣ : ISerializable
    {
        /// <summary>
        /// The version number is 101 here but 100 in the sibling classes; the empty serialization
        /// members never write or read it.
        /// </summary>
        Int32 sVer = 101;
        public string erp;

        public string emp;

        /// <summary>
        /// The flags default to true, ect to 5, ef to 50 and ep to 60. These defaults come only
        /// from the field initializers, so the serialization constructor would leave them unset.
        /// </summary>
        public bool ecp = true;

        public bool ecs = true;

        public bool ecr = true;

        public bool eap = true;

        public bool eca = true;

        public bool etp = true;

        public int ect = 5;

        public string ed;

        public string[] eda1;

        public string[] eda2;

        public string ev;

        public string evu;

        public string ec;

        public string ecu;

        public string ecc;

        public string ea;

        public string et;

        public string c;

        public string v;

        public string l;

        /// <summary>
        /// DateTime.MinValue is used as the "not set" value for these dates, while cd has no
        /// initializer and starts at the default value.
        /// </summary>
        public DateTime r = DateTime.MinValue;

        public DateTime a = DateTime.MinValue;

        public DateTime eed = DateTime.MinValue;

        public string s;

        public DateTime cd;

        public Guid g;

        public string chd;

        public List<ὧὧὧὧὧὧ> e;

        public ὥὥὥὥὥὥ es;

        public ὡὡὡὡὡὡ csc;

        public int ef = 50;

        public int ep = 60;
        public string eet;

        public ὣὣὣὣὣὣ()
            : base()
        {
        }

        protected ὣὣὣὣὣὣ(SerializationInfo info, StreamingContext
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
