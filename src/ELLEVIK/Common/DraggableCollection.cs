using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ELLEVIK.Common
{
    [Serializable]
    public class DraggableCollection : ISerializable
    {
        public List<DraggableItem> Entries;

        int sVer;

        public DraggableCollection() : base() { }

        // Implement this method to serialize data. The method is called
        // on serialization.
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the current program version, not the value held in sVer.
            info.AddValue("sVer", Program.sVer);
            
            info.AddValue("lcs", Entries);
        }

        // The special constructor is used to deserialize values.
        protected DraggableCollection(SerializationInfo info, StreamingContext context)
        {
            // The stored "sVer" value is never read back; the field takes the running program's
            // version.
            this.sVer = Program.sVer;
            // The key names here must match those written in GetObjectData, or deserialization
            // fails.
            this.Entries = (List<DraggableItem>)info.GetValue("lcs", typeof(List<DraggableItem>));
        }
    }

    [Serializable]
    public class DraggableItem : ISerializable
    {
        int sVer;
        public List<string> Errors;
        public int Checksum;
        public string SourceName;


        public DraggableItem() : base() { }

        // Implement this method to serialize data. The method is called
        // on serialization.
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The keys "_ec", "_ck" and "csn" must stay in step with the deserializing
            // constructor.
            info.AddValue("sVer", Program.sVer);
            info.AddValue("_ec", Errors);
            info.AddValue("_ck", Checksum); 
            info.AddValue("csn", SourceName);
        }

        // The special constructor is used to deserialize values.
        protected DraggableItem(SerializationInfo info, StreamingContext context)
        {
            this.sVer = Program.sVer;
            this.Errors = (List<string>)info.GetValue("_ec", typeof(List<string>));
            // Throws if the stored data lacks "_ck" or holds a value that is not an int.
            this.Checksum = (int)info.GetValue("_ck", typeof(int));
            this.SourceName = (String)info.GetValue("csn", typeof(String));
        }
    }
}
