namespace Ixlelin.Entity
{
    using Dot.StreamObject;

    /// <summary>
    /// Table SIZECDM: sizes, key SIZE_CODE.
    /// </summary>
    public class SIZECDMEntity : EntityObject
    {
        [AttributeMapping(TableName = "SIZECDM", ColumnName = "SIZE_CODE")]
        public string SIZE_CODE { get; set; } = "";
    }
}
