/*
 * Holds a flat record of strings, flags, counts, dates, a Guid and three nested objects, and
 * copies it by hand to and from a SerializationInfo through ISerializable. GetObjectData writes
 * each field under a key equal to its name, and the protected constructor reads those same keys
 * back with matching types. A key written on one side but not read on the other, or read but never
 * written, breaks reading stored data, because GetValue throws when a key is absent. The nested e,
 * es and csc go to the formatter as objects, so their own serialization code handles their
 * contents.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ELLEVIK.Common
{
    /// <summary>
    /// The attribute is still needed with ISerializable: the formatter refuses types without it,
    /// and the interface only replaces field-by-field copying with GetObjectData and the protected
    /// constructor.
    /// </summary>
    [Serializable()]
    public class ὣὣὣὣὣὣ : ISerializable
    {
        /// <summary>
        /// The version number is 101 here but 100 in the sibling classes.
        /// </summary>
        Int32 sVer = 101;
        public string erp;

        public string emp;

        /// <summary>
        /// The flags default to true, ect to 5, ef to 50 and ep to 60. These defaults come only
        /// from the field initializers; the serialization constructor reads the stored values.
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

        /// <summary>
        /// This list can be null; a null is written as null and read back as null, so code reading
        /// e must check for it.
        /// </summary>
        public List<ὧὧὧὧὧὧ> e;

        public ὥὥὥὥὥὥ es;

        public ὡὡὡὡὡὡ csc;

        public int ef = 50;

        public int ep = 60;
        public string eet;

        /// <summary>
        /// Leaves every field at its initializer, so only instances made here get the defaults
        /// described above.
        /// </summary>
        public ὣὣὣὣὣὣ()
            : base()
        {
        }

        /// <summary>
        /// The formatter calls this when reading. The field initializers run first, then each
        /// assignment below overwrites its field with the stored value, so no default survives
        /// deserialization.
        /// </summary>
        protected ὣὣὣὣὣὣ(SerializationInfo info, StreamingContext
          context)
          : base()
        {
            // The stored version replaces 101, so an object read from data written with another
            // number keeps that number; nothing here compares it.
            this.sVer = (Int32)info.GetValue("sVer", typeof(Int32));
            this.erp = (string)info.GetValue("erp", typeof(string));
            this.emp = (string)info.GetValue("emp", typeof(string));
            // GetValue converts the stored value to the requested type before the cast, and a
            // missing key throws SerializationException rather than falling back to true.
            this.ecp = (bool)info.GetValue("ecp", typeof(bool));
            this.ecs = (bool)info.GetValue("ecs", typeof(bool));
            this.ecr = (bool)info.GetValue("ecr", typeof(bool));
            this.eap = (bool)info.GetValue("eap", typeof(bool));
            this.eca = (bool)info.GetValue("eca", typeof(bool));
            this.etp = (bool)info.GetValue("etp", typeof(bool));
            this.ect = (int)info.GetValue("ect", typeof(int));
            this.ed = (string)info.GetValue("ed", typeof(string));
            this.eda1 = (string[])info.GetValue("eda1", typeof(string[]));
            this.eda2 = (string[])info.GetValue("eda2", typeof(string[]));
            this.ev = (string)info.GetValue("ev", typeof(string));
            this.evu = (string)info.GetValue("evu", typeof(string));
            this.ec = (string)info.GetValue("ec", typeof(string));
            this.ecu = (string)info.GetValue("ecu", typeof(string));
            this.ecc = (string)info.GetValue("ecc", typeof(string));
            this.ea = (string)info.GetValue("ea", typeof(string));
            this.et = (string)info.GetValue("et", typeof(string));
            this.c = (string)info.GetValue("c", typeof(string));
            this.v = (string)info.GetValue("v", typeof(string));
            this.l = (string)info.GetValue("l", typeof(string));
            // A stored DateTime.MinValue comes back unchanged, so the "not set" meaning survives a
            // round trip.
            this.r = (DateTime)info.GetValue("r", typeof(DateTime));
            this.a = (DateTime)info.GetValue("a", typeof(DateTime));
            this.eed = (DateTime)info.GetValue("eed", typeof(DateTime));
            this.s = (string)info.GetValue("s", typeof(string));
            this.cd = (DateTime)info.GetValue("cd", typeof(DateTime));
            this.g = (Guid)info.GetValue("g", typeof(Guid));
            this.chd = (string)info.GetValue("chd", typeof(string));
            // The list, es and csc come back as stored, including null, and the nested objects are
            // rebuilt by their own constructors.
            this.e = (List<ὧὧὧὧὧὧ>)info.GetValue("e", typeof(List<ὧὧὧὧὧὧ>));
            this.es = (ὥὥὥὥὥὥ)info.GetValue("es", typeof(ὥὥὥὥὥὥ));
            this.csc = (ὡὡὡὡὡὡ)info.GetValue("csc", typeof(ὡὡὡὡὡὡ));
            this.ef = (int)info.GetValue("ef", typeof(int));
            this.ep = (int)info.GetValue("ep", typeof(int));
            this.eet = (string)info.GetValue("eet", typeof(string));
        }

        /// <summary>
        /// Lookup is by name, so the order of these calls does not matter. Keeping them parallel to
        /// the constructor makes it easy to check that every key has a match.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext
          context)
        {
            info.AddValue("sVer", this.sVer);
            info.AddValue("erp", this.erp);
            info.AddValue("emp", this.emp);
            info.AddValue("ecp", this.ecp);
            info.AddValue("ecs", this.ecs);
            info.AddValue("ecr", this.ecr);
            info.AddValue("eap", this.eap);
            info.AddValue("eca", this.eca);
            info.AddValue("etp", this.etp);
            info.AddValue("ect", this.ect);
            info.AddValue("ed", this.ed);
            info.AddValue("eda1", this.eda1);
            info.AddValue("eda2", this.eda2);
            info.AddValue("ev", this.ev);
            info.AddValue("evu", this.evu);
            info.AddValue("ec", this.ec);
            info.AddValue("ecu", this.ecu);
            info.AddValue("ecc", this.ecc);
            info.AddValue("ea", this.ea);
            info.AddValue("et", this.et);
            info.AddValue("c", this.c);
            info.AddValue("v", this.v);
            info.AddValue("l", this.l);
            info.AddValue("r", this.r);
            info.AddValue("a", this.a);
            info.AddValue("eed", this.eed);
            info.AddValue("s", this.s);
            info.AddValue("cd", this.cd);
            info.AddValue("g", this.g);
            info.AddValue("chd", this.chd);
            // These three are added as objects, so the formatter serializes them in turn, each
            // through its own GetObjectData.
            info.AddValue("e", this.e);
            info.AddValue("es", this.es);
            info.AddValue("csc", this.csc);
            info.AddValue("ef", this.ef);
            info.AddValue("ep", this.ep);
            info.AddValue("eet", this.eet);
        }
    }
}
