namespace Ixlelin.Entity
{
    using Dot.StreamObject;

    /// <summary>
    /// Table UOMTBLM: units of measure, key UOM_CODE.
    /// </summary>
    public class UOMTBLMEntity : EntityObject
    {
        [AttributeMapping(TableName = "UOMTBLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE { get; set; } = "";
    }
}
