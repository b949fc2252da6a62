// Stand-in of Ixlelin.Framework.Business, the framework's event plumbing and base classes, which
// cannot be had. Only the members that the panel calls.
namespace Ixlelin.Framework.Business
{
    using Dot.StreamObject;
    using Ixlelin.Framework.UI;
    using System.Web;
    using System.Web.UI;
    using static System.Web.HttpUtility;

    public class XEventArgs
    {
        public string UDEF_CODE = "";
        public string Events = "";
        public string STATUS_CODE = "";
        public string Sender = "";
        public int Top;
        public VContexts Data = new VContexts();
    }

    /// <summary>
    /// The base of every control of a form.
    /// </summary>
    public class AComponent
    {
        public string Name = "";
        public string Text = "";
        public string Caption = "";
        public string STATUS_CODE = "";
        public int Length;
        public int Height;
        public int Decimal_Point;
        public bool Compulsory;
        public int COLSPAN = 1;
        public int ROWSPAN = 1;
        public int Index;
        public bool NEW_LINE;
        public bool NEW_CELL;
        public bool LINE_REVEAL;
        public string OnBlurEvents = "";
        public WebBrowser Browser;
        public string UGET_CODE = "";
        public string Title = "";

        /// <summary>
        /// The control's input as the page shows it.
        /// </summary>
        internal virtual string Input()
        {
            return "<input type=\"text\" name=\"" + HtmlEncode(Name) + "\" value=\"" + HtmlEncode(Text) + "\" />";
        }
    }

    /// <summary>
    /// The base of a page controller: Process hands the request's event (ZZEventArgs) to its
    /// handler; a word it does not know is a user-defined event.
    /// </summary>
    public class BaseAction
    {
        protected const string ZFILE_NAME = "BaseAction";

        public StreamContext Trans;
        public string DbName = "";
        public string ZZEventArgs = "";
        public string ZZVIEW_STATUS_CODE = "";

        public virtual void OnInit(HttpContext objHttpContext)
        {
        }

        public virtual void Render(HtmlTextWriter objTextWriter)
        {
        }

        public virtual void OnRetrieve(string cDefined_Code)
        {
        }

        public virtual void OnDefault()
        {
        }

        public virtual void OnAddNew()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnDelete()
        {
        }

        public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
        {
        }

        public virtual void Process()
        {
            switch (ZZEventArgs)
            {
                case "":
                    break;
                case "FIRST":
                case "PREV":
                case "NEXT":
                case "LAST":
                case "CANCEL":
                case "LOOKUP":
                case "PICKUP":
                case "ACTIVETAB":
                    OnRetrieve(ZZEventArgs);
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                default:
                    OnUserDef(ZZEventArgs, ZZEventArgs);
                    break;
            }
        }
    }
}
