/*
 * Maps one row of table DNRDTLM onto an EntityObject subclass. Each property carries an
 * AttributeMapping that names the table and the column it stands for, and each property is named
 * after its column. Every string property starts as "", so a new line never holds null text. The
 * int, decimal and DateTime properties start at their .NET defaults (0, 0m and DateTime.MinValue)
 * until they are set or loaded.
 */
namespace Ixlelin.Entity
{
    using Dot.StreamObject;
    using System;

    /// <summary>
    /// Table DNRDTLM: delivery note lines, key DN_DT.
    /// </summary>
    public class DNRDTLMEntity : EntityObject
    {
        /// <summary>
        /// Shares its column name with DN_NO, the key of DNRHDTMEntity.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "DN_NO")]
        public string DN_NO { get; set; } = "";

        /// <summary>
        /// The key is declared as a string, so it compares as text and not as a number.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "DN_DT")]
        public string DN_DT { get; set; } = "";

        /// <summary>
        /// An int that stays 0 on a new entity until it is given a value.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "SERIAL_NO")]
        public int SERIAL_NO { get; set; }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_DO_DT")]
        public string TRANS_DO_DT { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_DO_NO")]
        public string TRANS_DO_NO { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_SO_DT")]
        public string TRANS_SO_DT { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_SO_NO")]
        public string TRANS_SO_NO { get; set; } = "";

        /// <summary>
        /// Shares its column name with ITEM_NO, the key of PARTBLMEntity.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO { get; set; } = "";

        /// <summary>
        /// Shares its column name with the key of UOMTBLMEntity.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE { get; set; } = "";

        /// <summary>
        /// TRANS_UDFX1 to TRANS_UDFX6 are six text columns of the same shape, each starting as "".
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_UDFX1")]
        public string TRANS_UDFX1 { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_UDFX2")]
        public string TRANS_UDFX2 { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_UDFX3")]
        public string TRANS_UDFX3 { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_UDFX4")]
        public string TRANS_UDFX4 { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_UDFX5")]
        public string TRANS_UDFX5 { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_UDFX6")]
        public string TRANS_UDFX6 { get; set; } = "";

        /// <summary>
        /// TRANS_QTY and TRANS_QTY2 are decimal, so they keep exact decimal digits. Both start at
        /// 0m.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_QTY")]
        public decimal TRANS_QTY { get; set; }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_QTY2")]
        public decimal TRANS_QTY2 { get; set; }

        /// <summary>
        /// Shares its column name with the TRANS_REFX_NO column of DNRHDTMEntity.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_REFX_NO")]
        public string TRANS_REFX_NO { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "TRANS_RMK")]
        public string TRANS_RMK { get; set; } = "";

        /// <summary>
        /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue and not as null.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE { get; set; }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZADD_USER")]
        public string ZADD_USER { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE { get; set; }

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER { get; set; } = "";

        /// <summary>
        /// ZSECURITY_CODE1 to ZSECURITY_CODE6 are six text columns, each starting as "".
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1 { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2 { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3 { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4 { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5 { get; set; } = "";

        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6 { get; set; } = "";

        /// <summary>
        /// An int that is 0 on a new entity.
        /// </summary>
        [AttributeMapping(TableName = "DNRDTLM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT { get; set; }
    }
}
