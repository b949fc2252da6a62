namespace Ixlelin.Entity
{
    using Dot.StreamObject;

    /// <summary>
    /// Table SORHDTM: sales order headers, key SO_NO.
    /// </summary>
    public class SORHDTMEntity : EntityObject
    {
        [AttributeMapping(TableName = "SORHDTM", ColumnName = "SO_NO")]
        public string SO_NO { get; set; } = "";
    }
}
