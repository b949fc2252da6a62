namespace Ixlelin.Entity
{
    using Dot.StreamObject;

    /// <summary>
    /// Table COLORTM: colours, key COLOR_CODE.
    /// </summary>
    public class COLORTMEntity : EntityObject
    {
        [AttributeMapping(TableName = "COLORTM", ColumnName = "COLOR_CODE")]
        public string COLOR_CODE { get; set; } = "";
    }
}
