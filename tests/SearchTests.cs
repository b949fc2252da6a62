/*
 * Calls the model's Search directly, without the page, on the same database file. Each returned
 * row's PK_DATA is decoded to check that it names the same DN_DT as the row itself. Search takes
 * name and value pairs in T1/V1 and T2/V2, and each pair narrows the result.
 */
using System.Data;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

public class SearchTests : Page
{
    /// <summary>
    /// Runs Search as the controller joins the model: Trans, the logon, the live block, Initialize.
    /// </summary>
    private static UID08023BE Search(params string[] data)
    {
        StreamContext trans = new StreamContext(ZZGeneral.DbName());
        try
        {
            UID08023BM model = new UID08023BM { Trans = trans, ZZLOGON_ID = "ANNA", ZZLiveBlock = "LB1" };
            model.Initialize();
            XEventArgs args = new XEventArgs();
            for (int i = 0; i < data.Length; i += 2)
                args.Data[data[i]] = data[i + 1];
            return model.Search(args, new UID08023BE());
        }
        finally
        {
            // The context is closed in finally, so a failing Search does not leave the database
            // file open for the next test.
            trans.Close();
        }
    }

    private static string[] Keys(UID08023BE entity)
    {
        return entity.Wxf.Rows.Cast<DataRow>().Select(row =>
        {
            // PK_DATA is a Base64-encoded key string that Spliter splits into named parts.
            Spliter spliter = new Spliter((string)row["PK_DATA"]) { DecodeBase64 = true };
            spliter.Split();
            Assert.Equal(row["DN_DT"], spliter["DN_DT"]);
            return spliter["DN_DT"];
        }).ToArray();
    }

    [Fact]
    public void SearchReturnsTheMatchingRowsWithTheirKeys()
    {
        // Adds note DN002 with one line, which a search on DN001 must leave out.
        Sql("INSERT INTO DNRHDTM (DN_NO) VALUES ('DN002'); INSERT INTO DNRDTLM (DN_DT, DN_NO) VALUES ('DN0020001', 'DN002')");

        Assert.Equal(new[] { "DN0010001", "DN0010002" }, Keys(Search("T1", "DN_NO", "V1", "DN001")));
    }

    [Fact]
    public void SearchNarrowsByEachPairGivenAndNeedsTheAccessRight()
    {
        Assert.Empty(Keys(Search("T1", "DN_NO", "V1", "DN009")));
        // The second pair narrows DN001's two lines to the one whose remark is "second".
        Assert.Equal(new[] { "DN0010002" }, Keys(Search("T1", "DN_NO", "V1", "DN001", "T2", "TRANS_RMK", "V2", "second")));

        Sql("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'ACCESS'");
        UID08023BE entity = Search("T1", "DN_NO", "V1", "DN001");
        // Without ACCESS, Search reports exactly one exception, NotAccessRight, and returns no
        // rows.
        Assert.Equal("NotAccessRight", entity.Exceptions.Single().Logistic);
        Assert.Empty(Keys(entity));
    }
}
