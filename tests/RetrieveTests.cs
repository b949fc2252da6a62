/*
 * Drives the page's browse, quick search, list pick and tab-return events through Run. Each test
 * reads which note line the page shows from the Txt_DNRDTLM_DN_DT field, or which lines it lists
 * from the table cells. Search state travels between requests in the hidden fields
 * UID08023B.lookup and UID08023B.column. These fields are echoed back on each page and sent again
 * on ACTIVETAB.
 */
using System.Text.RegularExpressions;
using Xunit;

public class RetrieveTests : Page
{
    /// <summary>
    /// Returns the key of the line now on screen.
    /// </summary>
    private static string Shown(string html)
    {
        return Field(html, "Txt_DNRDTLM_DN_DT");
    }

    [Fact]
    public void BrowsingWalksTheNotesLinesInKeyOrder()
    {
        // Key order is DN0010001 then DN0010002, and CANCEL without a key shows the first line.
        Assert.Equal("DN0010001", Shown(Run("ZZEventArgs", "FIRST")));
        Assert.Equal("DN0010002", Shown(Run("ZZEventArgs", "NEXT", "Txt_DNRDTLM_DN_DT", "DN0010001")));
        Assert.Equal("DN0010001", Shown(Run("ZZEventArgs", "PREV", "Txt_DNRDTLM_DN_DT", "DN0010002")));
        Assert.Equal("DN0010002", Shown(Run("ZZEventArgs", "LAST")));
        Assert.Equal("DN0010001", Shown(Run("ZZEventArgs", "CANCEL")));
    }

    [Fact]
    public void TheOrderSettingNoBrowsesDescending()
    {
        // A ZZSETTING row with an empty first column and ZZOrderByAsc set to NO reverses the
        // browse order, so FIRST gives the higher key.
        Sql("INSERT INTO ZZSETTING VALUES ('', 'ZZOrderByAsc', 'NO')");

        Assert.Equal("DN0010002", Shown(Run("ZZEventArgs", "FIRST")));
        Assert.Equal("DN0010001", Shown(Run("ZZEventArgs", "NEXT", "Txt_DNRDTLM_DN_DT", "DN0010002")));
    }

    [Fact]
    public void PastEitherEndTheLineOnScreenStaysWithAMessage()
    {
        // The remark typed with the request is sent so the test can check that the page keeps the
        // posted fields when it cannot move.
        string html = Run("ZZEventArgs", "NEXT", "Txt_DNRDTLM_DN_DT", "DN0010002", "Txt_DNRDTLM_TRANS_RMK", "typed");
        Assert.Contains("<li>DN_DT DataEOF DataEOF</li>", html);
        Assert.Equal("DN0010002", Shown(html));
        Assert.Contains(">typed</textarea>", html);

        Assert.Contains("<li>DN_DT DataBOF DataBOF</li>", Run("ZZEventArgs", "PREV", "Txt_DNRDTLM_DN_DT", "DN0010001"));
        // Note DN009 has no lines, so FIRST finds nothing to show.
        Assert.Contains("<li>DN_DT DataBlank DataBlank</li>", Run("ZZEventArgs", "FIRST", "UID08023A.XDN_NO", "DN009"));
    }

    [Fact]
    public void WithoutTheAccessRightNoLineIsShown()
    {
        Sql("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'ACCESS'");

        string html = Run("ZZEventArgs", "FIRST");

        Assert.Contains("<li>UID08023B NotAccessRight </li>", html);
        // The key field is rendered but empty.
        Assert.Equal("", Shown(html));
    }

    [Fact]
    public void QuickSearchOnAColumnShowsTheMatchingLineAndFiltersTheList()
    {
        // Txt_Quick_Field names a table and column. Only the line whose remark matches is shown
        // and listed.
        string html = Run("ZZEventArgs", "LOOKUP", "Txt_Quick_Field", "DNRDTLM.TRANS_RMK", "Txt_Quick_Search", "second");

        Assert.Equal("DN0010002", Shown(html));
        Assert.DoesNotContain("<td>DN0010001</td>", html);
        Assert.Equal("second", Field(html, "UID08023B.lookup"));
        Assert.Equal("DNRDTLM.TRANS_RMK", Field(html, "UID08023B.column"));
    }

    [Fact]
    public void QuickSearchOnAnyColumnMatchesWhereOneColumnMatches()
    {
        // R2 matches only the second line's TRANS_REFX_NO, so one matching column is enough.
        string html = Run("ZZEventArgs", "LOOKUP", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Search", "R2");

        Assert.Equal("DN0010002", Shown(html));
        Assert.DoesNotContain("<td>DN0010001</td>", html);
        Assert.Equal("ZZLOOKUP_ANY_COLUMN", Field(html, "UID08023B.column"));
    }

    [Fact]
    public void QuickSearchWithNoColumnMatchesOnTheKeyAndLeavesTheListWhole()
    {
        // With no column the text "0002" finds DN0010002 by its key. The list keeps both rows and
        // the column field is echoed empty.
        string html = Run("ZZEventArgs", "LOOKUP", "Txt_Quick_Search", "0002");

        Assert.Equal("DN0010002", Shown(html));
        Assert.Contains("<td>DN0010001</td>", html);
        Assert.Equal("", Field(html, "UID08023B.column"));

        // Sending the empty column back on ACTIVETAB keeps the list unfiltered.
        html = Run("ZZEventArgs", "ACTIVETAB", "UID08023B.lookup", "0002", "UID08023B.column", Field(html, "UID08023B.column"));
        Assert.Contains("<td>DN0010001</td>", html);
        Assert.Contains("<td>DN0010002</td>", html);
    }

    [Fact]
    public void PickingARowOfTheListShowsItsLine()
    {
        // The lazy match takes the ZZEventOpts value from the first onclick after the DN0010002
        // cell, which is that row's encoded key.
        string key = Regex.Match(Run(), "<td>DN0010002</td>.*?ZZEventOpts.value='([^']*)'").Groups[1].Value;

        Assert.Equal("DN0010002", Shown(Run("ZZEventArgs", "PICKUP", "ZZEventOpts", key)));
    }

    [Fact]
    public void ReturningToTheTabRestoresTheSearchAndTheLine()
    {
        string html = Run("ZZEventArgs", "ACTIVETAB", "UID08023B.lookup", "second", "UID08023B.column", "DNRDTLM.TRANS_RMK",
            "Txt_DNRDTLM_DN_DT", "DN0010002");

        Assert.Equal("DN0010002", Shown(html));
        // The column dropdown marks the restored column as selected.
        Assert.Contains("<option value=\"DNRDTLM.TRANS_RMK\" selected>", html);
        Assert.DoesNotContain("<td>DN0010001</td>", html);
    }
}
