// Stand-in of Ixlelin.Framework.UI, the framework's renderer, which cannot be had: it writes the
// panel as one plain HTML form and reads the fields of that form back from the request. Only the
// members that the panel calls.
namespace Ixlelin.Framework.UI
{
    using Dot.StreamObject;
    using Ixlelin.Framework.Business;
    using Ixlelin.Framework.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using static System.Web.HttpUtility;

    /// <summary>
    /// The status fields of the request, "" when absent; the page sends them out again.
    /// </summary>
    public class XStatus
    {
        private static readonly string[] Keys = { "ZZEventArgs", "ZZEventOpts", "ZZLiveBlock", "LOGON_LANG", "ZZEventStatus",
            "ZZEventStage", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };

        internal VContexts Values = new VContexts();

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string key in Keys)
                Values[key] = ZZGeneral.XRequest(objHttpContext.Request, key);
        }

        public string this[string key]
        {
            get { return Values.getValue(key); }
            set { Values[key] = value; }
        }
    }

    /// <summary>
    /// The values shared between the panels of one tab, as PANEL.KEY fields of the request and
    /// the page.
    /// </summary>
    public class WebPanels
    {
        internal VContexts Values = new VContexts();
        private Dictionary<string, VContexts> _Contexts = new Dictionary<string, VContexts>();

        public string this[string panel, string key]
        {
            get { return Values.getValue(panel + "." + key); }
            set { Values[panel + "." + key] = value; }
        }

        public void setValue(string panel, string key, VContexts value)
        {
            _Contexts[panel + "." + key] = value;
        }

        public VContexts getVContexts(string panel, string key)
        {
            VContexts value;
            return _Contexts.TryGetValue(panel + "." + key, out value) ? value : new VContexts();
        }
    }

    /// <summary>
    /// The tab of a form: Create loads its panel values from the request.
    /// </summary>
    public class dbTab
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        public WebPanels Panels = new WebPanels();

        public void Create()
        {
            HttpRequest request = HttpContext.Current.Request;
            Panels = new WebPanels();
            foreach (string key in request.QueryString.AllKeys.Concat(request.Form.AllKeys))
                if (key != null && key.Contains("."))
                    Panels.Values[key] = ZZGeneral.XRequest(request, key);
        }
    }

    public class dbToolbar
    {
        public string BTNS_CODE = "";
        public string UID_CODE = "";
        public string DATA_STATUS_CODE = "";
        public StreamContext Trans;
        public WebBTNS XWebBTNS = new WebBTNS();

        public void Process()
        {
            ZZBTNS buttons = new ZZBTNS { BTNS_CODE = BTNS_CODE, UID_CODE = UID_CODE, DATA_STATUS_CODE = DATA_STATUS_CODE, Trans = Trans };
            buttons.Process();
            XWebBTNS = new WebBTNS { Buttons = buttons.BTNS ?? new List<VContexts>() };
        }
    }

    /// <summary>
    /// A toolbar: each button posts its event word as ZZEventArgs.
    /// </summary>
    public class WebBTNS
    {
        internal List<VContexts> Buttons = new List<VContexts>();

        internal void Render(HtmlTextWriter writer)
        {
            foreach (VContexts button in Buttons)
                writer.Write("<button type=\"submit\" name=\"ZZEventArgs\" value=\"" + HtmlEncode(button.getValue("EVENT_CODE")) + "\">"
                    + HtmlEncode(button.getValue("CAPTION")) + "</button>");
        }
    }

    public class WebTextBox : AComponent
    {
    }

    public class WebDigitBox : AComponent
    {
    }

    public class WebDateBox : AComponent
    {
    }

    public class WebFloatBox : AComponent
    {
    }

    public class WebHideBox : AComponent
    {
    }

    public class WebMemoBox : AComponent
    {
        internal override string Input()
        {
            return "<textarea name=\"" + HtmlEncode(Name) + "\">" + HtmlEncode(Text) + "</textarea>";
        }
    }

    public class WebCheckBox : AComponent
    {
        internal override string Input()
        {
            return "<input type=\"checkbox\" name=\"" + HtmlEncode(Name) + "\" value=\"YES\"" + (Text == "YES" ? " checked" : "") + " />";
        }
    }

    /// <summary>
    /// Text that the page shows and does not send back.
    /// </summary>
    public class WebCaption : AComponent
    {
        internal override string Input()
        {
            return "<span id=\"" + HtmlEncode(Name) + "\">" + HtmlEncode(Text) + "</span>";
        }
    }

    public class WebBrowser
    {
        public string UGET_CODE = "";
        public string Data_Viewer = "";
        public string ACTIVE_FIELD = "";
    }

    /// <summary>
    /// The column list of the quick search; Text is the chosen value.
    /// </summary>
    public class WebOption
    {
        internal List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();

        public string Name = "";
        public string Text = "";
        public string STATUS_CODE = "";
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";

        public void Add(string value, string caption)
        {
            Options.Add(new KeyValuePair<string, string>(value, caption));
        }
    }

    /// <summary>
    /// The quick search: Text is the text looked up, XWebOption the column list.
    /// </summary>
    public class WebLookup
    {
        public string Text = "";
        public string UGET_CODE = "";
        public string DbName = "";
        public StreamContext Trans;
        public WebOption XWebOption = new WebOption();
    }

    public class XForm
    {
        internal List<AComponent> Objects = new List<AComponent>();
        internal List<AComponent> AuthObjects = new List<AComponent>();
        internal List<VContexts> Depends = new List<VContexts>();

        public string UID_CODE = "";
        public string DbName = "";

        public void AddObject(AComponent component)
        {
            Objects.Add(component);
        }

        public void AuthObject(AComponent component)
        {
            AuthObjects.Add(component);
        }

        public void AddXDepend(List<VContexts> depends)
        {
            Depends = depends;
        }
    }

    /// <summary>
    /// The list under the form: one page of PageSize rows of a stored statement, narrowed by the
    /// where clauses added; each row carries its key as PK_DATA and posts PICKUP with it in
    /// ZZEventOpts.
    /// </summary>
    public class WebCellsPanel
    {
        private List<Action<ZZQLite>> _Clauses = new List<Action<ZZQLite>>();
        private Wxf _Wxf = new Wxf();
        private int _Page = 1;
        private bool _More;

        public string ZZMUKI_EDITION = "";
        public string Name = "";
        public string UID_CODE = "";
        public string USQL_CODE = "";
        public string STATUS_CODE = "";
        public bool IsRender;
        public string DbName = "";
        public int PageSize;
        public bool WxfLook_Up;
        public StreamContext Trans;
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public string ZZEventArgs = "";
        public string Pointer_Value = "";

        /// <summary>
        /// The list's own state: PAGE, the page shown.
        /// </summary>
        public VContexts VIEW_STATUS = new VContexts();

        public void OnInit(HttpContext objHttpContext)
        {
            VIEW_STATUS["PAGE"] = ZZGeneral.XRequest(objHttpContext.Request, Name + "_PAGE");
        }

        public void AddSimpleWhereClause(string table, string column, string value)
        {
            _Clauses.Add(qlite => qlite.NewClause().Equals(table + "." + column, value));
        }

        public void AddXWhereClause(string mode, string columns, string text)
        {
            _Clauses.Add(qlite => qlite.AddXWhereClause(mode, columns, text));
        }

        public void Process()
        {
            ZZSQLStatement statement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE };
            statement.Process(USQL_CODE);
            ZZQLite qlite = statement.oZZQLite;
            foreach (Action<ZZQLite> clause in _Clauses)
                clause(qlite);
            qlite.Make();

            _Page = Math.Max(1, VIEW_STATUS.getInteger("PAGE"));
            QueryRows rows = new QueryRows(Trans) { CommandText = qlite.SQLStatement, Top = _Page * PageSize + 1 };
            rows.Open();
            List<AttributeMapping> mappings = qlite.AttributeMappings;
            ZZCOLUMN column = new ZZCOLUMN { Trans = Trans };
            bool[] keys = mappings.Select(m => { column.getDefault(m.TableName, m.ColumnName); return column.PK_COLUMN_BIT; }).ToArray();
            _Wxf.XDeclareStart();
            mappings.ForEach(_Wxf.XDeclare);
            _Wxf.XDeclareFinal();
            for (int row = 0; !rows.EOF; rows.MoveNext(), row++)
            {
                _More = row == _Page * PageSize;
                if (row < (_Page - 1) * PageSize || _More)
                    continue;
                string key = "";
                _Wxf.AddNew();
                for (int i = 0; i < mappings.Count; i++)
                {
                    _Wxf[mappings[i].Name] = rows[i];
                    if (keys[i])
                        key += (key == "" ? "" : "|") + ZZGeneral.Base64Encoder(mappings[i].ColumnName + "=" + rows[i]);
                }
                _Wxf.PK_DATA = key;
                _Wxf.Update();
            }
            rows.Close();
        }

        internal void Render(HtmlTextWriter writer)
        {
            List<DataColumn> columns = _Wxf.Columns.Cast<DataColumn>().Where(c => c.ColumnName != "PK_DATA").ToList();
            writer.Write("<table class=\"list\"><tr>" + string.Concat(columns.Select(c => "<th>" + HtmlEncode(c.ColumnName) + "</th>")) + "<th></th></tr>");
            foreach (DataRow row in _Wxf.Rows)
            {
                string key = (string)row["PK_DATA"];
                writer.Write((key == Pointer_Value ? "<tr class=\"pointer\">" : "<tr>")
                    + string.Concat(columns.Select(c => "<td>" + HtmlEncode(Convert.ToString(row[c], CultureInfo.InvariantCulture)) + "</td>"))
                    + "<td><button type=\"submit\" name=\"ZZEventArgs\" value=\"PICKUP\" onclick=\"this.form.ZZEventOpts.value='" + HtmlEncode(key) + "'\">&gt;</button></td></tr>");
            }
            writer.Write("</table>");
            if (_Page > 1)
                writer.Write("<button type=\"submit\" name=\"" + HtmlEncode(Name) + "_PAGE\" value=\"" + (_Page - 1) + "\">&lt;&lt;</button>");
            if (_More)
                writer.Write("<button type=\"submit\" name=\"" + HtmlEncode(Name) + "_PAGE\" value=\"" + (_Page + 1) + "\">&gt;&gt;</button>");
        }
    }

    /// <summary>
    /// The page: OnInit loads the texts of the form's controls, the lookup and its option from
    /// the request; Render writes one HTML form with the status and panel values as hidden
    /// fields, each control with its caption, the quick search, the toolbar, the list and the
    /// exceptions.
    /// </summary>
    public class Window
    {
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup = new WebLookup();
        private XForm _Form = new XForm();
        private WebCellsPanel _List;
        private WebBTNS _Toolbar = new WebBTNS();

        public StreamContext Trans;
        public string DbName = "";
        public string ZZLiveBlock = "";
        public string LOGON_LANG = "";
        public string UID_CODE = "";
        public string Template = "";
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public XStatus WindowsStatus = new XStatus();
        public List<LogisticException> Exceptions = new List<LogisticException>();

        public void AddPanels(WebPanels panels)
        {
            _Panels = panels;
        }

        public void AddLookUp(WebLookup lookup)
        {
            _Lookup = lookup;
        }

        public void AddWebForm(XForm form)
        {
            _Form = form;
        }

        public void AddWxfPanel(WebCellsPanel list)
        {
            _List = list;
        }

        public void AddToolBar(WebBTNS toolbar)
        {
            _Toolbar = toolbar;
        }

        public void OnInit(HttpContext objHttpContext)
        {
            HttpRequest request = objHttpContext.Request;
            foreach (AComponent component in _Form.Objects)
                component.Text = ZZGeneral.XRequest(request, component.Name);
            _Lookup.Text = ZZGeneral.XRequest(request, "Txt_Quick_Search");
            _Lookup.XWebOption.Text = ZZGeneral.XRequest(request, _Lookup.XWebOption.Name);
        }

        public void Render(HtmlTextWriter writer)
        {
            WindowsStatus["IsPostBack"] = "YES";
            writer.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>" + HtmlEncode(UID_CODE) + "</title></head><body>");
            writer.Write("<form method=\"post\" id=\"" + HtmlEncode(UID_CODE) + "\">");
            foreach (KeyValuePair<string, string> status in WindowsStatus.Values)
                if (status.Key != "ZZEventArgs")
                    Hidden(writer, status.Key, status.Key == "ZZEventOpts" ? "" : status.Value);
            foreach (KeyValuePair<string, string> value in _Panels.Values)
                Hidden(writer, value.Key, value.Value);

            List<AComponent> components = _Form.Objects.OrderBy(c => c.Index).Concat(_Form.AuthObjects).ToList();
            foreach (AComponent component in components.Where(c => c.STATUS_CODE == "HIDDEN"))
                Hidden(writer, component.Name, component.Text);
            writer.Write("<table class=\"form\"><tr>");
            foreach (AComponent component in components.Where(c => c.STATUS_CODE != "HIDDEN"))
            {
                if (component.NEW_LINE)
                    writer.Write("</tr><tr>");
                writer.Write("<th>" + HtmlEncode(component.Caption) + "</th><td colspan=\"" + component.COLSPAN + "\">" + component.Input() + "</td>");
            }
            writer.Write("</tr></table>");

            WebOption option = _Lookup.XWebOption;
            writer.Write("<div class=\"lookup\"><select name=\"" + HtmlEncode(option.Name) + "\"><option value=\"\"></option>");
            foreach (KeyValuePair<string, string> choice in option.Options)
                writer.Write("<option value=\"" + HtmlEncode(choice.Key) + "\"" + (choice.Key == option.Text ? " selected" : "") + ">" + HtmlEncode(choice.Value) + "</option>");
            writer.Write("</select><input type=\"text\" name=\"Txt_Quick_Search\" value=\"" + HtmlEncode(_Lookup.Text) + "\" /></div>");

            writer.Write("<div class=\"toolbar\">");
            _Toolbar.Render(writer);
            writer.Write("</div>");
            if (_List != null)
                _List.Render(writer);
            writer.Write("<ul class=\"exceptions\">" + string.Concat(Exceptions.Select(e => "<li>" + HtmlEncode(e.Name + " " + e.Logistic + " " + e.Refx) + "</li>")) + "</ul>");
            writer.Write("</form></body></html>");
        }

        private static void Hidden(HtmlTextWriter writer, string name, string value)
        {
            writer.Write("<input type=\"hidden\" name=\"" + HtmlEncode(name) + "\" value=\"" + HtmlEncode(value) + "\" />");
        }
    }
}
