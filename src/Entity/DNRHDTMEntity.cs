/*
 * Maps a row of table DNRHDTM to an entity through an AttributeMapping on each property. Text
 * columns start as "" and TRANS_DATE starts as DateTime.MinValue.
 */
namespace Ixlelin.Entity
{
    using Dot.StreamObject;
    using System;

    /// <summary>
    /// Table DNRHDTM: delivery note headers, key DN_NO; ODTP_STATUS is "C" once the note is posted.
    /// </summary>
    public class DNRHDTMEntity : EntityObject
    {
        [AttributeMapping(TableName = "DNRHDTM", ColumnName = "DN_NO")]
        public string DN_NO { get; set; } = "";

        [AttributeMapping(TableName = "DNRHDTM", ColumnName = "TRANS_CODE")]
        public string TRANS_CODE { get; set; } = "";

        [AttributeMapping(TableName = "DNRHDTM", ColumnName = "TRANS_DATE")]
        public DateTime TRANS_DATE { get; set; }

        [AttributeMapping(TableName = "DNRHDTM", ColumnName = "TRANS_REFX_NO")]
        public string TRANS_REFX_NO { get; set; } = "";

        [AttributeMapping(TableName = "DNRHDTM", ColumnName = "WH_CODE")]
        public string WH_CODE { get; set; } = "";

        /// <summary>
        /// A plain string. Nothing in this class limits it to the posted value.
        /// </summary>
        [AttributeMapping(TableName = "DNRHDTM", ColumnName = "ODTP_STATUS")]
        public string ODTP_STATUS { get; set; } = "";
    }
}
