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
    [Serializable()]
    public class Config : ISerializable
    {

        private int sVer = 1;

        public string DisplayName;

        public bool IsCached;

        public string CacheKey;

        public Config()
        {
        }

        /// <summary>
        /// The stored key names differ from the field names. They must match GetObjectData exactly,
        /// or deserializing existing data throws SerializationException.
        /// </summary>
        protected Config(SerializationInfo info, StreamingContext context)
        {
            this.CacheKey = ((string)info.GetValue("BG1URI", typeof(string)));
            this.DisplayName = ((string)info.GetValue("BG2URI", typeof(string)));
            this.IsCached = ((bool)info.GetValue("AutoStart", typeof(bool)));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Renaming any of these keys breaks reading previously saved instances. sVer is not
            // written, so the stream carries no version.
            info.AddValue("BG1URI", this.CacheKey);
            info.AddValue("BG2URI", this.DisplayName);
            info.AddValue("AutoStart", this.IsCached);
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

        /// <summary>
        /// Writes and reads nothing, so no field survives a serialization round trip.
        /// </summary>
        protected CommonData(SerializationInfo info, StreamingContext context) { }

        public void GetObjectData(SerializationInfo info, StreamingContext context) { }
    }

}
