// Stand-in of the services of Ixlelin.Framework (and of ZZTRANTBM, the inventory module), which
// cannot be had. Each reads or writes its own table of stubs/Framework.sql. Only the members that
// the panel calls.
namespace Ixlelin.Framework
{
    using Dot.StreamObject;
    using Ixlelin.Framework.Util;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The base of a model.
    /// </summary>
    public class BLogic
    {
        public StreamContext Trans;
        public string ZZLiveBlock = "";
        public string ZZLOGON_ID = "";
    }

    /// <summary>
    /// Stand-in of the sign-in service: the logon (LOGON_ID, LOGON_LANG) of a live block is read
    /// from table ZZLIVEBLOCK. An unknown live block has an empty logon.
    /// </summary>
    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();

        public string DbName = "";

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public VContexts this[string liveBlock]
        {
            get
            {
                StreamContext trans = new StreamContext(DbName);
                try
                {
                    return trans.Rows("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", liveBlock).FirstOrDefault() ?? new VContexts();
                }
                finally
                {
                    trans.Close();
                }
            }
        }
    }

    /// <summary>
    /// The rights (ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE) that a user holds on a form,
    /// from table ZZDOCSRIGHT.
    /// </summary>
    public class ZZDocsPermission
    {
        public StreamContext Trans;
        public string ZZLiveBlock = "";

        public bool AccessRight(string uid, string logonId, string right)
        {
            return Trans.Rows("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", uid, logonId, right).Count > 0;
        }
    }

    /// <summary>
    /// The user's security codes, from table ZZUSERSEC. The row filters are a plain stand-in:
    /// AccessCondition, UpdateCondition and DeleteCondition add none.
    /// </summary>
    public class ZZDataPermission
    {
        public StreamContext Trans;
        public string ZZLiveBlock = "";
        public string TABLE_NAME = "";
        public string ZZLOGON_ID = "";
        public VContexts ACCESS_AUTH = new VContexts();

        public void DataAccessRight()
        {
            ACCESS_AUTH = Trans.Rows("SELECT * FROM ZZUSERSEC WHERE LOGON_ID = @p0", ZZLOGON_ID).FirstOrDefault() ?? new VContexts();
        }

        public void AccessCondition(Condition condition)
        {
        }

        public void UpdateCondition(Condition condition)
        {
        }

        public void DeleteCondition(Condition condition)
        {
        }
    }

    /// <summary>
    /// Settings from table ZZSETTING: the user's own row first, else the row for everyone
    /// (LOGON_ID '').
    /// </summary>
    public class ZZSetting
    {
        public StreamContext Trans;
        public string ZZLOGON_ID = "";

        public bool getBoolean(string key, string defaultValue)
        {
            VContexts row = Trans.Rows("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC", key, ZZLOGON_ID ?? "").FirstOrDefault();
            return (row == null ? defaultValue : row.getValue("SETTING_VALUE")) == "YES";
        }
    }

    /// <summary>
    /// A field keeps its current value where it is set, else takes the default stored for the
    /// form in table ZZDEFAULT.
    /// </summary>
    public class ZZDefault
    {
        private XConvert _Convert = new XConvert();

        public string UID_CODE = "";
        public string ZZLiveBlock = "";
        public string ZZLOGON_ID = "";
        public StreamContext Trans;

        public string getDefault(string field, string current)
        {
            return !string.IsNullOrEmpty(current) ? current : Stored(field);
        }

        public int getDefault(string field, int current)
        {
            return current != 0 ? current : _Convert.ToInt(Stored(field));
        }

        public decimal getDefault(string field, decimal current)
        {
            return current != 0 ? current : _Convert.ToDecimal(Stored(field));
        }

        public DateTime getDefault(string field, DateTime current)
        {
            return current != DateTime.MinValue ? current : _Convert.ToDateTime(Stored(field));
        }

        private string Stored(string field)
        {
            VContexts row = Trans.Rows("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND FIELD_NAME = @p1", UID_CODE, field).FirstOrDefault();
            return row == null ? "" : row.getValue("DEFAULT_VALUE");
        }
    }

    /// <summary>
    /// The captions of table ZZCAPTION; a label without one reads as its own id.
    /// </summary>
    public class ZZCaptions
    {
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public string DbName = "";

        public void LoadCaption()
        {
            StreamContext trans = new StreamContext(DbName);
            try
            {
                foreach (VContexts row in trans.Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
                    _Captions[row.getValue("UID_CODE") + "|" + row.getValue("LABEL_ID")] = row.getValue("CAPTION");
            }
            finally
            {
                trans.Close();
            }
        }

        public string Caption(string uid, string labelId)
        {
            string caption;
            return _Captions.TryGetValue(uid + "|" + labelId, out caption) ? caption : labelId;
        }

        public string Caption(string labelId)
        {
            return Caption("", labelId);
        }
    }

    /// <summary>
    /// Keys of detail rows: LAST_NO is the next SERIAL_NO among the table's rows that share the
    /// link value, DT_NO the row's key, the link value followed by that serial in four digits.
    /// </summary>
    public class ZZHDKeyLib
    {
        private string _LinkColumn = "";

        public StreamContext Trans;
        public string LNK_COLUMN_VALUE = "";
        public string PREFIX_CODE = "";
        public int LAST_NO;
        public string DT_NO = "";

        public void LNK_COLUMN(string column, string value)
        {
            _LinkColumn = column;
            LNK_COLUMN_VALUE = value;
        }

        public void getSerial(string table)
        {
            LAST_NO = Trans.Rows("SELECT IFNULL(MAX(SERIAL_NO), 0) + 1 AS LAST_NO FROM " + StreamContext.Name(table)
                + " WHERE " + StreamContext.Name(_LinkColumn) + " = @p0", LNK_COLUMN_VALUE)[0].getInteger("LAST_NO");
            DT_NO = LNK_COLUMN_VALUE + LAST_NO.ToString("0000");
        }
    }

    /// <summary>
    /// Loads a stored statement of table ZZSQLSTMT into oZZQLite.
    /// </summary>
    public class ZZSQLStatement
    {
        public StreamContext Trans;
        public string UID_CODE = "";
        public string ZZLiveBlock = "";
        public int Restrict;
        public ZZQLite oZZQLite;

        public void Process(string code)
        {
            VContexts row = Trans.Rows("SELECT SQL_TEXT FROM ZZSQLSTMT WHERE USQL_CODE = @p0", code).FirstOrDefault();
            if (row == null)
                throw new LogisticException(code, "DataNotFd", code);
            oZZQLite = new ZZQLite(Trans, row.getValue("SQL_TEXT"));
        }
    }

    /// <summary>
    /// A stored statement, "SELECT TABLE.COLUMN, ... FROM ... [ORDER BY ...]", with where clauses
    /// added; their values go as parameters.
    /// </summary>
    public class ZZQLite
    {
        private StreamContext _Trans;
        private string _Text;
        private List<object> _Values = new List<object>();
        private List<Condition> _Clauses = new List<Condition>();

        public string SQLStatement = "";
        public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();

        internal ZZQLite(StreamContext trans, string text)
        {
            _Trans = trans;
            _Text = text;
            string columns = text.Substring("SELECT ".Length, text.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase) - "SELECT ".Length);
            foreach (string column in columns.Split(','))
            {
                string[] parts = column.Trim().Split('.');
                AttributeMappings.Add(new AttributeMapping { TableName = parts[0], ColumnName = parts[1], Name = parts[1] });
            }
        }

        internal Condition NewClause()
        {
            Condition clause = new Condition(_Values);
            _Clauses.Add(clause);
            return clause;
        }

        /// <summary>
        /// A LOOKUP match on one column, or with mode ZZLOOKUP_ANY_COLUMN on any column of a
        /// ';'-list. Empty columns add nothing.
        /// </summary>
        public void AddXWhereClause(string mode, string columns, string text)
        {
            if (string.IsNullOrEmpty(columns))
                return;
            Condition clause = NewClause();
            if (mode == "ZZLOOKUP_ANY_COLUMN")
                foreach (string column in columns.Split(';'))
                    clause.NewCondition().Expression(column, text);
            else
                clause.Expression(columns, text);
        }

        public void Make()
        {
            string where = string.Join(" AND ", _Clauses.Select(c => c.Sql()).Where(s => s != ""));
            int order = _Text.IndexOf(" ORDER BY ", StringComparison.OrdinalIgnoreCase);
            if (order < 0)
                order = _Text.Length;
            SQLStatement = _Text.Substring(0, order) + (where == "" ? "" : " WHERE " + where) + _Text.Substring(order);
            _Trans.Parameters = _Values;
        }
    }

    public class ZZCOLUMN
    {
        public StreamContext Trans;

        /// <summary>
        /// Whether the column that getDefault looked at is part of its table's key.
        /// </summary>
        public bool PK_COLUMN_BIT;

        public void getDefault(string table, string column)
        {
            PK_COLUMN_BIT = Trans.KeyColumns(table).Contains(column);
        }
    }

    /// <summary>
    /// The custom fields defined for a form, from table ZZCDF.
    /// </summary>
    public class ZZCDF
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        public List<VContexts> ZZCDFS = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = Trans.Rows("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }

    /// <summary>
    /// The field dependencies of a form, from table ZZXDEPEND.
    /// </summary>
    public class XDepend
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        public List<VContexts> Depends = new List<VContexts>();

        public void Process()
        {
            Depends = Trans.Rows("SELECT * FROM ZZXDEPEND WHERE UID_CODE = @p0", UID_CODE);
        }
    }

    public class XOption
    {
        public string UID_CODE = "";
        public StreamContext Trans;
    }

    /// <summary>
    /// The buttons of the ';'-listed sets of table ZZBTNS; BTNS is null when they hold none.
    /// </summary>
    public class ZZBTNS
    {
        public string BTNS_CODE = "";
        public string UID_CODE = "";
        public string BTN_CLASS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public string DATA_STATUS_CODE = "";
        public StreamContext Trans;
        public List<VContexts> BTNS;

        public void Process()
        {
            List<VContexts> buttons = BTNS_CODE.Split(';').SelectMany(code =>
                Trans.Rows("SELECT EVENT_CODE, CAPTION FROM ZZBTNS WHERE BTNS_CODE = @p0 ORDER BY ORDINAL", code)).ToList();
            BTNS = buttons.Count > 0 ? buttons : null;
        }
    }
}

namespace Ixlelin.UserDefine
{
    using Dot.StreamObject;
    using System;

    /// <summary>
    /// Stand-in of the inventory module: records inventory transactions in table ZZTRANTB.
    /// </summary>
    public class ZZTRANTBM
    {
        public StreamContext Trans;
        public string ZZLOGON_ID = "";
        public string ZZLiveBlock = "";
        public string UID_CODE = "";
        public string TRANS_TP_CODE = "";
        public string TRANS_CODE = "";
        public DateTime TRANS_DATE;
        public string WH_CODE = "";
        public string ITEM_NO = "";
        public decimal TRANS_QTY;
        public decimal TRANS_QTY2;
        public decimal UNIT_PRICE;
        public string BAT_DT = "";
        public string BAT_NO = "";
        public string REFX_NO = "";
        public string TRANS_UDFX1 = "";
        public string TRANS_UDFX2 = "";
        public string TRANS_UDFX3 = "";
        public string TRANS_UDFX4 = "";
        public string TRANS_UDFX5 = "";
        public string TRANS_UDFX6 = "";

        /// <summary>
        /// One transaction that takes the quantities out of stock: they are kept negative.
        /// </summary>
        public void DecreaseTransaction()
        {
            Trans.Insert("ZZTRANTB",
                new[] { "TRANS_TP_CODE", "TRANS_CODE", "TRANS_DATE", "WH_CODE", "ITEM_NO", "TRANS_QTY", "TRANS_QTY2", "UNIT_PRICE", "BAT_DT", "BAT_NO", "REFX_NO",
                    "TRANS_UDFX1", "TRANS_UDFX2", "TRANS_UDFX3", "TRANS_UDFX4", "TRANS_UDFX5", "TRANS_UDFX6", "UID_CODE", "ZADD_USER", "ZADD_DATE" },
                new object[] { TRANS_TP_CODE, TRANS_CODE, TRANS_DATE, WH_CODE, ITEM_NO, -TRANS_QTY, -TRANS_QTY2, UNIT_PRICE, BAT_DT, BAT_NO, REFX_NO,
                    TRANS_UDFX1, TRANS_UDFX2, TRANS_UDFX3, TRANS_UDFX4, TRANS_UDFX5, TRANS_UDFX6, UID_CODE, ZZLOGON_ID, DateTime.Now });
        }
    }
}
