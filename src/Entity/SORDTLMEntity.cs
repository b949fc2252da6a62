/*
 * Maps a row of table SORDTLM to an entity through an AttributeMapping on each property. The text
 * columns start as "".
 */
namespace Ixlelin.Entity
{
    using Dot.StreamObject;

    /// <summary>
    /// Table SORDTLM: sales order lines, key SO_DT.
    /// </summary>
    public class SORDTLMEntity : EntityObject
    {
        [AttributeMapping(TableName = "SORDTLM", ColumnName = "SO_DT")]
        public string SO_DT { get; set; } = "";

        [AttributeMapping(TableName = "SORDTLM", ColumnName = "SO_NO")]
        public string SO_NO { get; set; } = "";

        [AttributeMapping(TableName = "SORDTLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO { get; set; } = "";

        /// <summary>
        /// SO_REQ_QTY, DN_REQ_QTY and SO_UNIT_PRICE are decimal, so they keep exact decimal digits.
        /// All three start at 0m.
        /// </summary>
        [AttributeMapping(TableName = "SORDTLM", ColumnName = "SO_REQ_QTY")]
        public decimal SO_REQ_QTY { get; set; }

        [AttributeMapping(TableName = "SORDTLM", ColumnName = "DN_REQ_QTY")]
        public decimal DN_REQ_QTY { get; set; }

        [AttributeMapping(TableName = "SORDTLM", ColumnName = "SO_UNIT_PRICE")]
        public decimal SO_UNIT_PRICE { get; set; }
    }
}
