// Stand-in of Dot.StreamObject, the persistence layer the panel is written against, which cannot
// be had: entities, criteria, queries and plumbing over one SQLite file through Mono.Data.Sqlite.
// Only the members that the panel calls.
namespace Dot.StreamObject
{
    using Mono.Data.Sqlite;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// One connection to the database. A writeable context keeps its writes in one transaction
    /// that Commit ends (and a new one begins); Close drops what was not committed.
    /// </summary>
    public class StreamContext
    {
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;
        private bool _Writeable;

        /// <summary>
        /// The values of the statement that ZZQLite made last, bound by QueryRows.
        /// </summary>
        internal IList<object> Parameters = new List<object>();

        public StreamContext(string dbName)
        {
            _Connection = new SqliteConnection("Data Source=" + dbName + ";Version=3;FailIfMissing=True;Default Timeout=30");
            _Connection.Open();
        }

        public bool Writeable
        {
            get { return _Writeable; }
            set
            {
                _Writeable = value;
                if (value && _Transaction == null)
                    _Transaction = _Connection.BeginTransaction();
            }
        }

        public void Commit()
        {
            _Transaction.Commit();
            _Transaction = _Connection.BeginTransaction();
        }

        public void RollBack()
        {
            _Transaction.Rollback();
            _Transaction = _Connection.BeginTransaction();
        }

        public void Close()
        {
            if (_Transaction != null)
                _Transaction.Dispose();
            _Connection.Close();
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
        {
            return RetrieveEntitys<EntityObject>(criteria);
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
        {
            List<T> entitys = new List<T>();
            using (SqliteCommand command = Command(Select(criteria.EntityType) + criteria.Sql(), criteria.Values))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    T entity = (T)Activator.CreateInstance(criteria.EntityType);
                    Load(entity, reader);
                    entitys.Add(entity);
                }
            }
            return entitys;
        }

        /// <summary>
        /// The first entity that the criteria match, or null.
        /// </summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
        {
            return RetrieveEntitys(criteria).FirstOrDefault();
        }

        /// <summary>
        /// Loads the row whose key the entity holds; Verified tells whether there was one.
        /// </summary>
        public void RetrieveEntity(EntityObject entity)
        {
            List<object> values = new List<object>();
            using (SqliteCommand command = Command(Select(entity.GetType()) + KeyWhere(entity, values), values))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                    Load(entity, reader);
            }
        }

        /// <summary>
        /// Inserts a new entity, updates one that was loaded or saved before.
        /// </summary>
        public void SaveChanges(EntityObject entity)
        {
            var mapped = Mapped(entity.GetType());
            List<object> values = mapped.Select(m => m.Property.GetValue(entity)).ToList();
            if (entity.Verified)
            {
                string columns = string.Join(", ", mapped.Select((m, i) => Name(m.Mapping.ColumnName) + " = @p" + i));
                Execute("UPDATE " + Name(mapped[0].Mapping.TableName) + " SET " + columns + KeyWhere(entity, values), values);
            }
            else
            {
                Insert(mapped[0].Mapping.TableName, mapped.Select(m => m.Mapping.ColumnName).ToList(), values);
            }
            entity.Verified = true;
        }

        public void DeleteEntity(EntityObject entity)
        {
            List<object> values = new List<object>();
            Execute("DELETE FROM " + Name(Mapped(entity.GetType())[0].Mapping.TableName) + KeyWhere(entity, values), values);
            entity.Verified = false;
        }

        internal void Insert(string table, IList<string> columns, IList<object> values)
        {
            Execute("INSERT INTO " + Name(table) + " (" + string.Join(", ", columns.Select(Name)) + ") VALUES ("
                + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")", values);
        }

        /// <summary>
        /// The key columns of a table, as its schema declares them.
        /// </summary>
        internal List<string> KeyColumns(string table)
        {
            return Rows("PRAGMA table_info(" + Name(table) + ")").Where(r => r.getInteger("pk") > 0)
                .OrderBy(r => r.getInteger("pk")).Select(r => r.getValue("name")).ToList();
        }

        internal List<VContexts> Rows(string sql, params object[] values)
        {
            List<VContexts> rows = new List<VContexts>();
            using (SqliteCommand command = Command(sql, values))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    VContexts row = new VContexts();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[reader.GetName(i)] = Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                    rows.Add(row);
                }
            }
            return rows;
        }

        internal int Execute(string sql, IList<object> values)
        {
            using (SqliteCommand command = Command(sql, values))
                return command.ExecuteNonQuery();
        }

        /// <summary>
        /// A command on this context's transaction, with the values as parameters @p0, @p1, ...
        /// Dates and decimals go in as invariant text.
        /// </summary>
        internal SqliteCommand Command(string sql, IList<object> values)
        {
            SqliteCommand command = _Connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = _Transaction;
            for (int i = 0; i < values.Count; i++)
            {
                object value = values[i];
                if (value is DateTime)
                    value = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                else if (value is decimal)
                    value = ((decimal)value).ToString(CultureInfo.InvariantCulture);
                command.Parameters.AddWithValue("@p" + i, value ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>
        /// A column or table name, written TABLE.COLUMN or COLUMN, quoted for SQL.
        /// </summary>
        internal static string Name(string name)
        {
            return string.Join(".", name.Split('.').Select(part => "`" + part.Replace("`", "``") + "`"));
        }

        private static List<(PropertyInfo Property, AttributeMapping Mapping)> Mapped(Type type)
        {
            return type.GetProperties().SelectMany(p => p.GetCustomAttributes(typeof(AttributeMapping), true)
                .Select(a => (p, (AttributeMapping)a))).ToList();
        }

        private static string Select(Type type)
        {
            var mapped = Mapped(type);
            return "SELECT " + string.Join(", ", mapped.Select(m => Name(m.Mapping.ColumnName))) + " FROM " + Name(mapped[0].Mapping.TableName);
        }

        private string KeyWhere(EntityObject entity, List<object> values)
        {
            var mapped = Mapped(entity.GetType());
            List<string> terms = new List<string>();
            foreach (string key in KeyColumns(mapped[0].Mapping.TableName))
            {
                values.Add(mapped.First(m => m.Mapping.ColumnName == key).Property.GetValue(entity));
                terms.Add(Name(key) + " = @p" + (values.Count - 1));
            }
            return " WHERE " + string.Join(" AND ", terms);
        }

        private static void Load(EntityObject entity, IDataRecord record)
        {
            var mapped = Mapped(entity.GetType());
            for (int i = 0; i < mapped.Count; i++)
            {
                object value = record.GetValue(i);
                Type type = mapped[i].Property.PropertyType;
                if (value is DBNull)
                    value = type == typeof(string) ? "" : Activator.CreateInstance(type);
                mapped[i].Property.SetValue(entity, Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            }
            entity.Verified = true;
        }
    }

    public class EntityObject
    {
        /// <summary>
        /// True once loaded from or saved to the database.
        /// </summary>
        public bool Verified;
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName = "";
        public string ColumnName = "";
        public string Name = "";
    }

    public class CriteriaRetrieve
    {
        internal Type EntityType;
        internal List<object> Values = new List<object>();
        private Condition _Condition;
        private List<string> _Order = new List<string>();

        /// <summary>
        /// The most rows to retrieve; 0 for no limit.
        /// </summary>
        public int Top;

        public CriteriaRetrieve(Type entity)
        {
            EntityType = entity;
        }

        public Condition NewCondition()
        {
            _Condition = new Condition(Values);
            return _Condition;
        }

        public void OrderBy(string column, bool ascending)
        {
            _Order.Add(StreamContext.Name(column) + (ascending ? " ASC" : " DESC"));
        }

        internal string Sql()
        {
            string where = _Condition == null ? "" : _Condition.Sql();
            return (where == "" ? "" : " WHERE " + where)
                + (_Order.Count == 0 ? "" : " ORDER BY " + string.Join(", ", _Order))
                + (Top > 0 ? " LIMIT " + Top : "");
        }
    }

    /// <summary>
    /// Terms that must all hold, and groups made by NewCondition, of which one must hold.
    /// </summary>
    public class Condition
    {
        private List<object> _Values;
        private List<string> _Terms = new List<string>();
        private List<Condition> _Groups = new List<Condition>();

        internal Condition(List<object> values)
        {
            _Values = values;
        }

        public void Equals(string column, object value)
        {
            Add(column, " = ", value);
        }

        public void GreaterThan(string column, object value)
        {
            Add(column, " > ", value);
        }

        public void LessThan(string column, object value)
        {
            Add(column, " < ", value);
        }

        /// <summary>
        /// A LOOKUP match: the column holds the text. An empty column adds nothing.
        /// </summary>
        public void Expression(string column, string text)
        {
            if (!string.IsNullOrEmpty(column))
                Add(column, " LIKE ", "%" + text + "%");
        }

        public Condition NewCondition()
        {
            Condition group = new Condition(_Values);
            _Groups.Add(group);
            return group;
        }

        internal string Sql()
        {
            List<string> terms = new List<string>(_Terms);
            List<string> groups = _Groups.Select(g => g.Sql()).Where(s => s != "").ToList();
            if (groups.Count > 0)
                terms.Add("(" + string.Join(" OR ", groups) + ")");
            return string.Join(" AND ", terms);
        }

        private void Add(string column, string comparison, object value)
        {
            _Values.Add(value);
            _Terms.Add("(" + StreamContext.Name(column) + comparison + "@p" + (_Values.Count - 1) + ")");
        }
    }

    /// <summary>
    /// The rows of a statement, read up to Top (0 for all).
    /// </summary>
    public class QueryRows
    {
        private StreamContext _Trans;
        private List<object[]> _Rows = new List<object[]>();
        private int _Pointer;

        public string CommandText = "";
        public int Top;

        public QueryRows(StreamContext trans)
        {
            _Trans = trans;
        }

        public void Open()
        {
            _Rows.Clear();
            _Pointer = 0;
            using (SqliteCommand command = _Trans.Command(CommandText, _Trans.Parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while ((Top == 0 || _Rows.Count < Top) && reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    _Rows.Add(row);
                }
            }
        }

        public bool EOF
        {
            get { return _Pointer >= _Rows.Count; }
        }

        public void MoveNext()
        {
            _Pointer++;
        }

        public object this[int index]
        {
            get { return _Rows[_Pointer][index]; }
        }

        public void Close()
        {
            _Rows.Clear();
        }
    }

    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string name, string text)
        {
            if (IXLELIN_DEBUG_LOG)
                System.Diagnostics.Trace.WriteLine(name + ": " + text);
        }

        public static void Error(string name, string text)
        {
            Console.Error.WriteLine(name + ": " + text);
        }

        public static void Error(string name, Exception exception)
        {
            Error(name, exception.ToString());
        }
    }

    public class LogisticException : Exception
    {
        public string Name;
        public string Logistic;
        public string Refx;

        public LogisticException(string name, string logistic, string refx) : base(name + " " + logistic + " " + refx)
        {
            Name = name;
            Logistic = logistic;
            Refx = refx;
        }
    }

    /// <summary>
    /// Text values by key; an absent key reads "".
    /// </summary>
    public class VContexts : Dictionary<string, string>
    {
        public new string this[string key]
        {
            get { return getValue(key); }
            set { base[key] = value; }
        }

        public string getValue(string key)
        {
            string value;
            return TryGetValue(key, out value) && value != null ? value : "";
        }

        public int getInteger(string key)
        {
            int value;
            return int.TryParse(getValue(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public bool getBoolean(string key)
        {
            return new[] { "YES", "Y", "1", "TRUE" }.Contains(getValue(key).ToUpperInvariant());
        }
    }

    /// <summary>
    /// Reverses PK_DATA: pieces split on Separator, each base64-decoded when DecodeBase64 is set,
    /// then split on Separatorb into key and value.
    /// </summary>
    public class Spliter
    {
        private string _Text;
        private VContexts _Values = new VContexts();

        public char Separator = '|';
        public char Separatorb = '=';
        public bool DecodeBase64;

        public Spliter(string text)
        {
            _Text = text ?? "";
        }

        public void Split()
        {
            foreach (string piece in _Text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(piece)) : piece;
                int at = pair.IndexOf(Separatorb);
                if (at >= 0)
                    _Values[pair.Substring(0, at)] = pair.Substring(at + 1);
            }
        }

        public string this[string key]
        {
            get { return _Values.getValue(key); }
        }
    }

    /// <summary>
    /// A result grid: a column for each declared mapping's Name, and PK_DATA.
    /// </summary>
    public class Wxf : DataTable
    {
        private DataRow _Row;

        public void XDeclareStart()
        {
            Rows.Clear();
            Columns.Clear();
        }

        public void XDeclare(AttributeMapping mapping)
        {
            Columns.Add(mapping.Name, typeof(object));
        }

        public void XDeclareFinal()
        {
            Columns.Add("PK_DATA", typeof(string));
        }

        public void AddNew()
        {
            _Row = NewRow();
        }

        public object this[string name]
        {
            set { _Row[name] = value; }
        }

        public string PK_DATA
        {
            set { _Row["PK_DATA"] = value; }
        }

        public void Update()
        {
            Rows.Add(_Row);
        }
    }
}
