namespace Ixlelin.Entity
{
    using Dot.StreamObject;

    /// <summary>
    /// Table WHLOCTM: locations of a warehouse, key WH_CODE and LOC_CODE.
    /// </summary>
    public class WHLOCTMEntity : EntityObject
    {
        [AttributeMapping(TableName = "WHLOCTM", ColumnName = "WH_CODE")]
        public string WH_CODE { get; set; } = "";

        [AttributeMapping(TableName = "WHLOCTM", ColumnName = "LOC_CODE")]
        public string LOC_CODE { get; set; } = "";
    }
}
