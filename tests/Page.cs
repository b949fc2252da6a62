using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A database made from the shipped schema files, with a user ANNA on live block LB1 who holds
/// every right, a note DN001 with two lines and its sales order; and the page run on a request.
/// </summary>
public abstract class Page : IDisposable
{
    protected Page()
    {
        string path = ZZGeneral.DbName();
        File.Delete(path);
        string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..");
        Sql(File.ReadAllText(Path.Combine(root, "stubs/Framework.sql")) + File.ReadAllText(Path.Combine(root, "src/UID08023B.sql")) + @"
            INSERT INTO ZZLIVEBLOCK VALUES ('LB1', 'ANNA', 'EN');
            INSERT INTO ZZDOCSRIGHT SELECT 'UID08023B', 'ANNA', RIGHT_CODE FROM (SELECT 'ACCESS' AS RIGHT_CODE UNION SELECT 'ADDNEW'
                UNION SELECT 'UPDATE' UNION SELECT 'DELETE' UNION SELECT 'SECURITY_CODE');
            INSERT INTO ZZUSERSEC VALUES ('ANNA', 'S1', 'S2', '', '', '', '', 10);
            INSERT INTO DNRHDTM VALUES ('DN001', 'DO', '2026-12-01 00:00:00', 'REF-1', 'WH1', '');
            INSERT INTO SORHDTM VALUES ('SO001');
            INSERT INTO PARTBLM VALUES ('IT1', 'Bolt', 'Steel bolt', 'PCS');
            INSERT INTO UOMTBLM VALUES ('PCS');
            INSERT INTO SORDTLM VALUES ('SO0010001', 'SO001', 'IT1', 10, 0, 2.5);
            INSERT INTO DNRDTLM (DN_DT, DN_NO, SERIAL_NO, TRANS_SO_DT, TRANS_SO_NO, ITEM_NO, UOM_CODE, TRANS_QTY, TRANS_REFX_NO, TRANS_RMK)
                VALUES ('DN0010001', 'DN001', 1, 'SO0010001', 'SO001', 'IT1', 'PCS', 3, 'R1', 'first'),
                       ('DN0010002', 'DN001', 2, 'SO0010001', 'SO001', 'IT1', 'PCS', 4, 'R2', 'second');");
    }

    public void Dispose()
    {
        HttpContext.Current = null;
    }

    /// <summary>
    /// Runs a statement on the database, returning the first column of each row as text.
    /// </summary>
    protected static List<string> Sql(string sql)
    {
        using (SqliteConnection connection = new SqliteConnection("Data Source=" + ZZGeneral.DbName()))
        {
            connection.Open();
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                List<string> values = new List<string>();
                while (reader.Read())
                    values.Add(Convert.ToString(reader.GetValue(0), System.Globalization.CultureInfo.InvariantCulture));
                return values;
            }
        }
    }

    /// <summary>
    /// Runs the page as the handler does, on a request with the live block LB1, the note DN001
    /// chosen on the header panel and the given fields; returns the HTML.
    /// </summary>
    protected static string Run(params string[] fields)
    {
        Dictionary<string, string> request = new Dictionary<string, string> { { "ZZLiveBlock", "LB1" }, { "UID08023A.XDN_NO", "DN001" } };
        for (int i = 0; i < fields.Length; i += 2)
            request[fields[i]] = fields[i + 1];
        StringWriter output = new StringWriter();
        HttpContext.Current = new HttpContext(new HttpRequest("UID08023B.ashx", "http://127.0.0.1/UID08023B.ashx",
            string.Join("&", request.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)))), new HttpResponse(output));
        UID08023BUI page = new UID08023BUI();
        page.OnInit(HttpContext.Current);
        page.Process();
        page.Render(new HtmlTextWriter(output));
        return output.ToString();
    }

    /// <summary>
    /// The value that the page shows in a field.
    /// </summary>
    protected static string Field(string html, string name)
    {
        string start = "name=\"" + name + "\" value=\"";
        int at = html.IndexOf(start, StringComparison.Ordinal);
        Assert.True(at >= 0, name + " is not on the page");
        at += start.Length;
        return HttpUtility.HtmlDecode(html.Substring(at, html.IndexOf('"', at) - at));
    }
}
