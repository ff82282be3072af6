/*
 * GenericMethod holds a list of GenericParameter records, a title and an int-to-int lookup, and
 * serializes them by hand through ISerializable. GetObjectData writes four named entries, and the
 * protected constructor reads the same four names back with the same types. Adding a field means
 * changing both, or it is silently dropped or fails to load.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace ELLEVIK.Common
{
	/// <summary>
	/// Formatters also need this attribute, besides ISerializable, before they will call
	/// GetObjectData for the type.
	/// </summary>
	[Serializable]
	public class GenericMethod : ISerializable
	{
		/// <summary>
		/// Private version field, saved and restored with the others.
		/// </summary>
		private int sVer;
		public List<GenericParameter> Records;
		public string Title;
		public Dictionary<int, int> Lookup;
		public GenericMethod()
		{
		}
		/// <summary>
		/// Required by ISerializable for deserialization. It reads back each field that
		/// GetObjectData writes.
		/// </summary>
		protected GenericMethod(SerializationInfo info, StreamingContext context)
		{
			// GetValue throws SerializationException when a name is absent from the stream, so
			// each string here must exactly match one written in GetObjectData. A null Records or
			// Lookup that was written reads back as null.
			this.sVer = (int)info.GetValue("sVer", typeof(int));
			this.Records = (List<GenericParameter>)info.GetValue("Records", typeof(List<GenericParameter>));
			this.Title = (string)info.GetValue("Title", typeof(string));
			this.Lookup = (Dictionary<int, int>)info.GetValue("Lookup", typeof(Dictionary<int, int>));
		}
		/// <summary>
		/// Writes sVer and every field, each under the field's own name.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("sVer", this.sVer);
			info.AddValue("Records", this.Records);
			info.AddValue("Title", this.Title);
			info.AddValue("Lookup", this.Lookup);
		}
		/// <summary>
		/// The static helpers ignore their arguments and return fixed results: nothing, true, 0,
		/// null or a FieldCache default.
		/// </summary>
		internal static void ClearRecord(object record)
		{
		}
		internal static bool IsEmptyPayload()
		{
			return true;
		}
		internal static bool IsValidPayload()
		{
			return true;
		}
		internal static int CompareRecords(object left, object right)
		{
			return 0;
		}
		internal static object FindRecord(object source, object key)
		{
			return null;
		}
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return FieldCache.DefaultTypeHandle;
		}
		internal static Type ResolveType(RuntimeTypeHandle handle)
		{
			return null;
		}
		internal static object ReadRecord(object info, object name, Type type)
		{
			return null;
		}
		internal static object ReadField(object info, object name)
		{
			return null;
		}
		internal static void WriteIndex(object info, object name, int value)
		{
		}
		internal static int GetRecordCount(object value)
		{
			return 0;
		}
		internal static void WriteRecord(object info, object name, object value, Type type)
		{
		}
		internal static void WriteValue(object info, object name, object value)
		{
		}
		internal static int GetVersion(object value)
		{
			return 0;
		}
	}
}
