/*
 * Two serializable data types write and read their fields by hand through ISerializable, keyed by
 * field name. CommonData nests a list of Config objects, so serializing one record also serializes
 * each Config through Config's own GetObjectData. Each type's deserialization constructor reads
 * back the keys its GetObjectData writes, so adding, renaming or removing a field means changing
 * both methods together. CommonData writes and reads its sVer version value as well, while Config
 * does not.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace ELLEVIK.Common
{
    /// <summary>
    /// Stored once per entry of CommonData.Contexts. GetObjectData is virtual, so a subclass that
    /// overrides it must still write these three keys for the protected constructor to read.
    /// </summary>
    [Serializable()]
    public class Config : ISerializable
    {

        private int sVer = 1;

        public string BG2URI;

        public bool AutoStart;

        public string BG1URI;

        public Config()
        {
        }

        /// <summary>
        /// The stored key names must match GetObjectData exactly, or deserializing existing data
        /// throws SerializationException.
        /// </summary>
        protected Config(SerializationInfo info, StreamingContext context)
        {
            this.BG1URI = ((string)info.GetValue("BG1URI", typeof(string)));
            this.BG2URI = ((string)info.GetValue("BG2URI", typeof(string)));
            this.AutoStart = ((bool)info.GetValue("AutoStart", typeof(bool)));
        }

        /// <summary>
        /// A null URI is written as a null value and reads back as null.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("BG1URI", this.BG1URI);
            info.AddValue("BG2URI", this.BG2URI);
            info.AddValue("AutoStart", this.AutoStart);
        }
    }
    [Serializable()]
    public class CommonData : ISerializable
    {

        private int sVer = 1;

        public int id;

        public ExamQuestionKey Query;

        public MediaServerType Owner;

        public string Title;
        public string Subtitle;
        public string Summary;

        public int Kind;

        public string Label;

        public List<Config> Contexts;

        public string Category;

        public int Priority;

        public int ChildCount;

        public string Endpoint;

        public bool IsRetired;

        public Guid Token;

        public int CreatedStamp;

        public int ExpiresStamp;

        public CommonData()
        {
        }

        protected CommonData(SerializationInfo info, StreamingContext context)
        {
            // The stored version replaces the initial 1, so a loaded record reports the version it
            // was written with.
            this.sVer = (int)info.GetValue("sVer", typeof(int));
            this.id = (int)info.GetValue("id", typeof(int));
            this.Query = (ExamQuestionKey)info.GetValue("Query", typeof(ExamQuestionKey));
            this.Owner = (MediaServerType)info.GetValue("Owner", typeof(MediaServerType));
            this.Title = (string)info.GetValue("Title", typeof(string));
            this.Subtitle = (string)info.GetValue("Subtitle", typeof(string));
            this.Summary = (string)info.GetValue("Summary", typeof(string));
            this.Kind = (int)info.GetValue("Kind", typeof(int));
            this.Label = (string)info.GetValue("Label", typeof(string));
            // A null list is stored as null and reads back as null; otherwise each Config in it is
            // rebuilt by Config's protected constructor.
            this.Contexts = (List<Config>)info.GetValue("Contexts", typeof(List<Config>));
            this.Category = (string)info.GetValue("Category", typeof(string));
            this.Priority = (int)info.GetValue("Priority", typeof(int));
            this.ChildCount = (int)info.GetValue("ChildCount", typeof(int));
            this.Endpoint = (string)info.GetValue("Endpoint", typeof(string));
            this.IsRetired = (bool)info.GetValue("IsRetired", typeof(bool));
            this.Token = (Guid)info.GetValue("Token", typeof(Guid));
            this.CreatedStamp = (int)info.GetValue("CreatedStamp", typeof(int));
            this.ExpiresStamp = (int)info.GetValue("ExpiresStamp", typeof(int));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Lookups in SerializationInfo are by name, so this key order need not match the order
            // in which the constructor reads the keys.
            info.AddValue("sVer", this.sVer);
            info.AddValue("id", this.id);
            info.AddValue("Query", this.Query);
            info.AddValue("Owner", this.Owner);
            info.AddValue("Title", this.Title);
            info.AddValue("Subtitle", this.Subtitle);
            info.AddValue("Summary", this.Summary);
            info.AddValue("Kind", this.Kind);
            info.AddValue("Label", this.Label);
            // Each Config in the list is written through Config.GetObjectData as the formatter
            // walks the object graph.
            info.AddValue("Contexts", this.Contexts);
            info.AddValue("Category", this.Category);
            info.AddValue("Priority", this.Priority);
            info.AddValue("ChildCount", this.ChildCount);
            info.AddValue("Endpoint", this.Endpoint);
            info.AddValue("IsRetired", this.IsRetired);
            info.AddValue("Token", this.Token);
            info.AddValue("CreatedStamp", this.CreatedStamp);
            info.AddValue("ExpiresStamp", this.ExpiresStamp);
        }
    }

}
