namespace ELLEVIK.Common
{
    /// <summary>
    /// A header and data records, as ItemSession builds and reads them.
    /// </summary>
    public class RowSet
    {
        public string[] Header;
        public RowRecord[] Records;
    }

    public class RowRecord
    {
        public int Ordinal;
        public string[] Fields;
        public string XtraData;

        public RowRecord(int ordinal, string[] fields, string xtraData)
        {
            Ordinal = ordinal;
            Fields = fields;
            XtraData = xtraData;
        }
    }
}
