/*
 * Posts delivery note DN001 through the page's POST event and then reads the database to see what
 * the post changed: the note header's status, the sales order line's delivered quantity and the
 * rows in ZZTRANTB. The tests check one full post, a repeated post, refusals and a failing line.
 * Each test starts from the fixture that Page builds.
 */
using Xunit;

public class PostTests : Page
{
    /// <summary>
    /// The note goes in Txt_DNRDTLM_DN_NO, so it can differ from the DN001 that Run always sets on
    /// the header panel.
    /// </summary>
    private static string Post(string note)
    {
        return Run("ZZEventArgs", "POST", "Txt_DNRDTLM_DN_NO", note);
    }

    [Fact]
    public void PostingTheNoteShipsEachLine()
    {
        // An empty exceptions list means the post raised no message.
        Assert.Contains("<ul class=\"exceptions\"></ul>", Post("DN001"));

        Assert.Equal(new[] { "C" }, Sql("SELECT ODTP_STATUS FROM DNRHDTM"));
        // Worked number: the two lines carry 3 and 4, so the order line's DN_REQ_QTY goes from 0
        // to 7.
        Assert.Equal(new[] { "7" }, Sql("SELECT DN_REQ_QTY FROM SORDTLM"));
        // There is one row per line, and the quantity is negated (3 gives -3). The price 2.5 comes
        // from the sales order line, BAT_DT and BAT_NO hold the line and note keys, REFX_NO holds
        // the line's reference, and ZADD_USER holds the logon.
        Assert.Equal(new[] { "SHP|DO|2026-12-01 00:00:00|WH1|IT1|-3|2.5|DN0010001|DN001|R1|ANNA", "SHP|DO|2026-12-01 00:00:00|WH1|IT1|-4|2.5|DN0010002|DN001|R2|ANNA" },
            Sql("SELECT TRANS_TP_CODE || '|' || TRANS_CODE || '|' || TRANS_DATE || '|' || WH_CODE || '|' || ITEM_NO || '|' || TRANS_QTY || '|' || UNIT_PRICE || '|' || BAT_DT || '|' || BAT_NO || '|' || REFX_NO || '|' || ZADD_USER FROM ZZTRANTB ORDER BY BAT_DT"));
    }

    [Fact]
    public void ANoteIsPostedOnceOnly()
    {
        Post("DN001");

        // The second post is refused, so the quantity stays 7 and not 14, and there are still 2
        // ledger rows and not 4.
        Assert.Contains("<li>DN_NO Posted </li>", Post("DN001"));
        Assert.Equal(new[] { "7" }, Sql("SELECT DN_REQ_QTY FROM SORDTLM"));
        Assert.Equal(new[] { "2" }, Sql("SELECT COUNT(*) FROM ZZTRANTB"));
    }

    [Fact]
    public void AMissingOrUnknownNoteOrAUserWithoutTheUpdateRightPostsNothing()
    {
        Assert.Contains("<li>DN_NO DataMiss </li>", Post(""));
        Assert.Contains("<li>DN_NO DataNotFd </li>", Post("DN009"));

        Sql("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'UPDATE'");
        Assert.Contains("<li>UID08023B NotUpdateRight </li>", Post("DN001"));
        // The header status stays empty after each refusal.
        Assert.Equal(new[] { "" }, Sql("SELECT ODTP_STATUS FROM DNRHDTM"));
        Assert.Equal(new[] { "0" }, Sql("SELECT COUNT(*) FROM ZZTRANTB"));
    }

    /// <summary>
    /// In the first case the lines together ask 7 against 5 ordered. In the second a line has
    /// quantity 0. In the third a line names a sales order line that does not exist.
    /// </summary>
    [Theory]
    [InlineData("UPDATE SORDTLM SET SO_REQ_QTY = 5", "TRANS_QTY OVER_SHP ")]
    [InlineData("UPDATE DNRDTLM SET TRANS_QTY = 0 WHERE DN_DT = 'DN0010002'", "TRANS_QTY Invalid 0")]
    [InlineData("UPDATE DNRDTLM SET TRANS_SO_DT = 'SO9' WHERE DN_DT = 'DN0010002'", "SO_DT DataNotFd SO9")]
    public void ALineThatCannotShipUndoesTheWholePost(string change, string message)
    {
        Sql(change);

        Assert.Contains("<li>" + message + "</li>", Post("DN001"));
        // Nothing from any line remains, including lines that shipped before the failing one.
        Assert.Equal(new[] { "" }, Sql("SELECT ODTP_STATUS FROM DNRHDTM"));
        Assert.Equal(new[] { "0" }, Sql("SELECT DN_REQ_QTY FROM SORDTLM"));
        Assert.Equal(new[] { "0" }, Sql("SELECT COUNT(*) FROM ZZTRANTB"));
    }
}
