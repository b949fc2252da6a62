/*
 * Tests of the UID08023B line edit page. Each test posts name and value pairs through Run, with
 * the event word in ZZEventArgs. It then checks the returned HTML and, through Sql, the table
 * rows. Window.Render writes each exception as name, logistic and refx joined by spaces, so
 * "DataMiss " with a trailing space means an empty refx.
 */
using System.Linq;
using Xunit;

public class EditTests : Page
{
    /// <summary>
    /// Alternating field names and values that supply every field whose absence the missing-fields
    /// test reports as DataMiss.
    /// </summary>
    private static readonly string[] GoodLine =
    {
        "Txt_DNRDTLM_DN_NO", "DN001", "Txt_DNRDTLM_TRANS_SO_DT", "SO0010001", "Txt_DNRDTLM_TRANS_SO_NO", "SO001",
        "Txt_DNRDTLM_UOM_CODE", "PCS", "Txt_DNRDTLM_TRANS_QTY", "2.5", "Txt_DNRDTLM_TRANS_REFX_NO", "R3"
    };

    /// <summary>
    /// Extra fields come after GoodLine, so a repeated name must override the GoodLine value. The
    /// DN009 case depends on this: it expects DN009, not DN001, to be reported.
    /// </summary>
    private static string Event(string word, params string[] fields)
    {
        return Run(new[] { "ZZEventArgs", word }.Concat(GoodLine).Concat(fields).ToArray());
    }

    [Fact]
    public void DefaultFillsTheFormDefaultsTheHeaderTheSalesOrderLineAndTheItem()
    {
        // Defaults for the remark and quantity fields; the remark is rendered as a memo box, hence
        // the textarea end tag asserted below.
        Sql("INSERT INTO ZZDEFAULT VALUES ('UID08023B', 'TRANS_RMK', 'by default'), ('UID08023B', 'TRANS_QTY', '1')");

        // Only the header and sales-order line keys are posted, so every other asserted value has
        // to come from the defaults, the header, the sales-order line or the item.
        string html = Run("ZZEventArgs", "DEFAULT", "Txt_DNRDTLM_DN_NO", "DN001", "Txt_DNRDTLM_TRANS_SO_DT", "SO0010001");

        Assert.Contains(">by default</textarea>", html);
        Assert.Equal("1", Field(html, "Txt_DNRDTLM_TRANS_QTY"));
        Assert.Equal("DO", Field(html, "Txt_VARIABLE_TRANS_CODE"));
        Assert.Equal("2026-12-01", Field(html, "Txt_VARIABLE_TRANS_DATE"));
        Assert.Equal("REF-1", Field(html, "Txt_DNRDTLM_TRANS_REFX_NO"));
        Assert.Equal("WH1", Field(html, "Txt_VARIABLE_WH_CODE"));
        Assert.Equal("SO001", Field(html, "Txt_DNRDTLM_TRANS_SO_NO"));
        Assert.Equal("Bolt", Field(html, "Txt_VARIABLE_ITEM_NAME01"));
        Assert.Equal("PCS", Field(html, "Txt_DNRDTLM_UOM_CODE"));
    }

    [Fact]
    public void AddingAGoodLineSavesItWithTheNextSerialAndANewKey()
    {
        string html = Event("ADDNEW");

        // Two lines, DN0010001 and DN0010002, already exist, so the new line gets serial 3 and the
        // key DN0010003, shown in both the form and the list.
        Assert.Equal("DN0010003", Field(html, "Txt_DNRDTLM_DN_DT"));
        Assert.Contains("<td>DN0010003</td>", html);
        // ITEM_NO is never posted, so IT1 must have been filled in from the posted sales-order
        // line.
        Assert.Equal(new[] { "3|IT1|2.5|ANNA|S1|10" },
            Sql("SELECT SERIAL_NO || '|' || ITEM_NO || '|' || TRANS_QTY || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM DNRDTLM WHERE DN_DT = 'DN0010003'"));
    }

    [Fact]
    public void AddingALineWithMissingFieldsOrWithoutTheRightSavesNothing()
    {
        string html = Run("ZZEventArgs", "ADDNEW", "Txt_DNRDTLM_DN_NO", "DN001");
        foreach (string field in new[] { "TRANS_SO_DT", "TRANS_SO_NO", "TRANS_QTY", "TRANS_REFX_NO" })
            Assert.Contains("<li>" + field + " DataMiss </li>", html);

        Sql("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'ADDNEW'");
        Assert.Contains("<li>UID08023B NotAddnewRight </li>", Event("ADDNEW"));
        // Two lines exist before the test, so a count of 2 shows neither attempt saved anything.
        Assert.Equal(new[] { "2" }, Sql("SELECT COUNT(*) FROM DNRDTLM"));
    }

    [Fact]
    public void VerifyReportsEachUnknownReference()
    {
        Assert.Contains("<li>DN_NO DataNotFd DN009</li>", Event("ADDNEW", "Txt_DNRDTLM_DN_NO", "DN009"));
        string html = Run("ZZEventArgs", "ADDNEW", "Txt_DNRDTLM_DN_NO", "DN001", "Txt_DNRDTLM_TRANS_SO_DT", "SO9", "Txt_DNRDTLM_TRANS_SO_NO", "SO9",
            "Txt_DNRDTLM_ITEM_NO", "IT9", "Txt_DNRDTLM_UOM_CODE", "KG", "Txt_VARIABLE_WH_CODE", "WH1", "Txt_DNRDTLM_TRANS_UDFX1", "Z9",
            "Txt_DNRDTLM_TRANS_UDFX3", "RED", "Txt_DNRDTLM_TRANS_UDFX4", "XL", "Txt_DNRDTLM_TRANS_QTY", "1", "Txt_DNRDTLM_TRANS_REFX_NO", "R9");

        foreach (string field in new[] { "TRANS_SO_DT DataNotFd SO9", "TRANS_SO_NO DataNotFd SO9", "ITEM_NO DataNotFd IT9",
            "UOM_CODE DataNotFd KG", "TRANS_UDFX1 DataNotFd Z9", "TRANS_UDFX3 DataNotFd RED", "TRANS_UDFX4 DataNotFd XL" })
            Assert.Contains("<li>" + field + "</li>", html);
        Assert.Equal(new[] { "2" }, Sql("SELECT COUNT(*) FROM DNRDTLM"));
    }

    [Fact]
    public void UpdatingSavesTheChangesAndTheChangingUser()
    {
        string html = Event("UPDATE", "Txt_DNRDTLM_DN_DT", "DN0010002", "Txt_DNRDTLM_TRANS_QTY", "6");

        // The changing user is a caption, which renders as a span rather than an input.
        Assert.Contains("<span id=\"Txt_DNRDTLM_UZCHG_USER\">ANNA</span>", html);
        Assert.Equal(new[] { "6|R3|ANNA" }, Sql("SELECT TRANS_QTY || '|' || TRANS_REFX_NO || '|' || ZCHG_USER FROM DNRDTLM WHERE DN_DT = 'DN0010002'"));
    }

    [Fact]
    public void UpdateAndDeleteNeedTheirRightsAndDeleteAKey()
    {
        // Without the DN_DT key the delete stops at DataMiss before any rights check.
        Assert.Contains("<li>DN_DT DataMiss </li>", Event("DELETE"));

        Sql("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE IN ('UPDATE', 'DELETE')");
        Assert.Contains("<li>UID08023B NotUpdateRight </li>", Event("UPDATE", "Txt_DNRDTLM_DN_DT", "DN0010002", "Txt_DNRDTLM_TRANS_QTY", "6"));
        Assert.Contains("<li>UID08023B NotDeleteRight </li>", Event("DELETE", "Txt_DNRDTLM_DN_DT", "DN0010002"));
        // Quantity 4 is the seeded value, unchanged by either refused event.
        Assert.Equal(new[] { "4" }, Sql("SELECT TRANS_QTY FROM DNRDTLM WHERE DN_DT = 'DN0010002'"));
    }

    [Fact]
    public void ALineOfAPostedNoteIsNeitherAddedChangedNorDeleted()
    {
        // Status C on the header makes all three events fail with Posted.
        Sql("UPDATE DNRHDTM SET ODTP_STATUS = 'C'");

        Assert.Contains("<li>DN_NO Posted DN001</li>", Event("ADDNEW"));

        Assert.Contains("<li>DN_NO Posted DN001</li>", Event("UPDATE", "Txt_DNRDTLM_DN_DT", "DN0010002", "Txt_DNRDTLM_TRANS_QTY", "6"));
        Assert.Contains("<li>DN_NO Posted DN001</li>", Event("DELETE", "Txt_DNRDTLM_DN_DT", "DN0010002"));
        // The seeded quantities 3 and 4 survive all three attempts.
        Assert.Equal(new[] { "3", "4" }, Sql("SELECT TRANS_QTY FROM DNRDTLM ORDER BY DN_DT"));
    }

    [Fact]
    public void DeletingALineShowsTheNextOne()
    {
        string html = Event("DELETE", "Txt_DNRDTLM_DN_DT", "DN0010001");

        // After the delete the form moves on to the next line's key.
        Assert.Equal("DN0010002", Field(html, "Txt_DNRDTLM_DN_DT"));
        Assert.DoesNotContain("<td>DN0010001</td>", html);
        Assert.Equal(new[] { "DN0010002" }, Sql("SELECT DN_DT FROM DNRDTLM"));
    }
}
