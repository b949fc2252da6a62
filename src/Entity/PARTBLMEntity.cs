/*
 * Maps a row of table PARTBLM to an entity through an AttributeMapping on each property. All four
 * properties are strings that start as "" rather than null.
 */
namespace Ixlelin.Entity
{
    using Dot.StreamObject;

    /// <summary>
    /// Table PARTBLM: items, key ITEM_NO.
    /// </summary>
    public class PARTBLMEntity : EntityObject
    {
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO { get; set; } = "";

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NAME01")]
        public string ITEM_NAME01 { get; set; } = "";

        [AttributeMapping(TableName = "PARTBLM", ColumnName = "ITEM_NAME02")]
        public string ITEM_NAME02 { get; set; } = "";

        /// <summary>
        /// Shares its column name with the key of UOMTBLMEntity.
        /// </summary>
        [AttributeMapping(TableName = "PARTBLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE { get; set; } = "";
    }
}
