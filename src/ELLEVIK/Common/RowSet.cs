namespace ELLEVIK.Common
{
    /// <summary>
    /// A header and data records, as ItemSession builds and reads them.
    /// </summary>
    public class RowSet
    {
        public string[] headRdold;
        public RowRecord[] datRdold;
    }

    public class RowRecord
    {
        public int Ck;
        public string[] Fields;
        public string XtraData;

        public RowRecord(int ck, string[] fields, string xtraData)
        {
            Ck = ck;
            Fields = fields;
            XtraData = xtraData;
        }
    }
}
