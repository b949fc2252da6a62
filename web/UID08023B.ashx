<%@ WebHandler Language="C#" Class="UID08023BHandler" %>
// The host's part: creates the panel's controller and runs it on the request.
using System.Web;
using System.Web.UI;
using Ixlelin.UserPanel;

public class UID08023BHandler : IHttpHandler
{
    public bool IsReusable
    {
        get { return false; }
    }

    public void ProcessRequest(HttpContext context)
    {
        context.Response.ContentType = "text/html";
        UID08023BUI page = new UID08023BUI();
        page.OnInit(context);
        page.Process();
        page.Render(new HtmlTextWriter(context.Response.Output));
    }
}
