/*
 * Drives the gradient-text page over HTTP and checks the markup it generates. Each test fetches
 * the page with Get, then Generate or Post sends a postback that carries the hidden view state and
 * event validation scraped from that earlier response, so a response must come before any post.
 * Code, Preview and Hidden pull parts out of the returned HTML by regex. Tags builds the expected
 * output by pairing each character with one colour.
 */
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

public class PageTests
{
    /// <summary>
    /// Every request goes to this address, so the site must already be running there before the
    /// tests start.
    /// </summary>
    const string Url = "http://127.0.0.1:8080/Default.aspx";

    static string Get()
    {
        using (var client = new WebClient { Encoding = Encoding.UTF8 })
            return client.DownloadString(Url);
    }

    // Posts the form back as a browser does: the page's hidden state, its code box and the given fields.
    static string Post(string page, NameValueCollection fields)
    {
        // The state fields are scraped from the given page, so a page that lacks them is posted
        // with empty values.
        var form = new NameValueCollection
        {
            { "__VIEWSTATE", Hidden(page, "__VIEWSTATE") },
            { "__EVENTVALIDATION", Hidden(page, "__EVENTVALIDATION") },
            { "code", Code(page) }
        };
        form.Add(fields);
        using (var client = new WebClient())
            return Encoding.UTF8.GetString(client.UploadValues(Url, form));
    }

    /// <summary>
    /// Format 0 gives [ftc] tags, 1 gives font tags and 2 gives [color] tags, as the tests below
    /// expect. Style 0 is the gradient and 1 is the rainbow. Colours fill tbColor1 onward in order,
    /// and empty strings are still posted for unused boxes.
    /// </summary>
    static string Generate(string page, string text, int format, string style, params string[] colours)
    {
        var fields = new NameValueCollection { { "word", text }, { "theStyle", style }, { "RadioButtonList1", format.ToString() }, { "Button2", "生成代码" } };
        for (int i = 0; i < colours.Length; i++)
            fields.Add("tbColor" + (i + 1), colours[i]);
        return Post(page, fields);
    }

    /// <summary>
    /// Relies on id coming just before value in the hidden input; when nothing matches, the group
    /// value is an empty string.
    /// </summary>
    static string Hidden(string page, string id) => Regex.Match(page, "id=\"" + id + "\" value=\"([^\"]*)\"").Groups[1].Value;

    /// <summary>
    /// Drops one leading line break after the opening tag and decodes entities, so the result
    /// compares with raw output.
    /// </summary>
    static string Code(string page) => HttpUtility.HtmlDecode(Regex.Match(page, "<textarea[^>]*id=\"code\"[^>]*>\\r?\\n?(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value);

    static string Preview(string page) => Regex.Match(page, "<span id=\"pre\">(.*?)</span>", RegexOptions.Singleline).Groups[1].Value;

    static string Tags(string open, string close, string text, params string[] colours)
    {
        var sb = new StringBuilder();
        // Colours must hold at least one entry per character, because colours[i] wraps text[i] in
        // the open and close tags.
        for (int i = 0; i < text.Length; i++)
            sb.Append(open.Replace("{0}", colours[i]) + text[i] + close);
        return sb.ToString();
    }

    [Fact]
    public void FirstLoadFillsTheEndColoursAndShowsBothSamples()
    {
        string page = Get();
        Assert.Contains("value=\"#0000FF\" size=\"7\" name=\"tbColor1\"", page);
        Assert.Contains("value=\"#FF0000\" size=\"7\" name=\"tbColor7\"", page);
        Assert.Matches("线性渐变：</b><br><font color='#0000ff'>.</font>.*彩虹交替：</b><br><font color='#0000FF'>.</font><font color='#FF0000'>", Preview(page));
    }

    [Fact]
    public void LinearGradientInEachFormat()
    {
        // From 0000ff to ff0000 over 11 characters, red rises by 26 (0x1a) per character and blue
        // falls by the same: 00, 1a, 34 … ea, then it ends exactly on ff for the last character.
        string[] colours = { "0000ff", "1a00e5", "3400cb", "4e00b1", "680097", "82007d", "9c0063", "b60049", "d0002f", "ea0015", "ff0000" };
        string html = Tags("<font color='#{0}'>", "</font>", "Hello World", colours);
        string page = Generate(Get(), "Hello World", 1, "0", "#0000FF", "", "", "", "", "", "#FF0000");
        Assert.StartsWith(html, Code(page));
        Assert.StartsWith("<br><b>效果预览</b><br>" + html, Preview(page));
        Assert.Contains("此次转换11个字", Preview(page));
        // Reuses the previous response, so the new post carries that response's state.
        page = Generate(page, "Hello World", 0, "0", "#0000FF", "", "", "", "", "", "#FF0000");
        Assert.StartsWith(Tags("[ftc=#{0}]", "[/ft]", "Hello World", colours), Code(page));
        page = Generate(page, "Hello World", 2, "0", "#0000FF", "", "", "", "", "", "#FF0000");
        Assert.StartsWith(Tags("[color=#{0}]", "[/color]", "Hello World", colours), Code(page));
    }

    [Fact]
    public void MoreCharactersThanStepsMovesOneStepEveryFewCharacters()
    {
        string page = Generate(Get(), "abcdefghijklmnopqrst", 2, "0", "#000000", "", "", "", "", "", "#000005");
        var colours = new string[20];
        // Five steps are spread over 20 characters: i / 4 gives runs of four, 000000 for a to d up
        // to 000004 for q to t.
        for (int i = 0; i < 20; i++)
            colours[i] = "00000" + i / 4;
        Assert.StartsWith(Tags("[color=#{0}]", "[/color]", "abcdefghijklmnopqrst", colours), Code(page));
    }

    [Fact]
    public void GradientThroughSevenColoursKeepsEveryColour()
    {
        string code = Code(Generate(Get(), "ABCDEFG", 2, "0", "#FF0000", "#FF8000", "#FFFF00", "#00FF00", "#00FFFF", "#0000FF", "#8000FF"));
        foreach (string colour in new[] { "ff8000", "ffff00", "00ff00", "00ffff", "0000ff", "8000ff" })
            Assert.Contains("[color=#" + colour + "]", code);
    }

    [Fact]
    public void MarkerCharacterInTheTextStaysWhole()
    {
        // The two-character input is expected to yield one tag per character, with Ψ kept whole
        // and the colours starting from the second box.
        string code = Code(Generate(Get(), "Ψ的", 2, "0", "#0000FF", "#00FF00", "", "", "", "", "#FF0000"));
        Assert.StartsWith("[color=#00ff00]Ψ[/color][color=#ff0000]的[/color]", code);
    }

    [Fact]
    public void RainbowCyclesTheColours()
    {
        string page = Generate(Get(), "ABCD", 2, "1", "#FF0000", "", "", "#00FF00", "", "", "#0000FF");
        // Rainbow mode skips the empty boxes and repeats the list, so D gets #FF0000 again;
        // colours stay as typed, unlike the lowercase gradient output.
        Assert.StartsWith("[color=#FF0000]A[/color][color=#00FF00]B[/color][color=#0000FF]C[/color][color=#FF0000]D[/color]", Code(page));
    }

    [Fact]
    public void TooLongTextAndTooManyColoursAreRefused()
    {
        // 3001 characters is one past the limit.
        Assert.Equal("<br>抱歉，字数不能超过3000字！", Preview(Generate(Get(), new string('a', 3001), 2, "0", "#0000FF", "", "", "", "", "", "#FF0000")));
        Assert.Equal("<br>颜色分割点设置过多，但字数过少！", Preview(Generate(Get(), "A", 2, "0", "#0000FF", "#00FF00", "", "", "", "", "#FF0000")));
        Assert.Equal("<br>颜色分割点设置过多，但字数过少！", Preview(Generate(Get(), "ABC", 2, "0", "#0000FF", "", "", "", "", "", "")));
    }

    [Fact]
    public void Button1WritesTheColoursAndTheSplitText()
    {
        string page = Post(Get(), new NameValueCollection { { "word", "ABCDEF" }, { "tbColor1", "#0000FF" }, { "tbColor2", "#00FF00" }, { "tbColor3", "#FF0000" }, { "theStyle", "0" }, { "RadioButtonList1", "0" }, { "Button1", "分段" } });
        // The response begins with the colours joined by commas, then the text split by Ψ, here
        // into ABC and DEF.
        Assert.StartsWith("#0000FF,#00FF00,#FF0000ABCΨDEF", page);
        page = Post(Get(), new NameValueCollection { { "word", "ABCDEF" }, { "tbColor1", "#0000FF" }, { "tbColor2", "" }, { "tbColor3", "" }, { "theStyle", "0" }, { "RadioButtonList1", "0" }, { "Button1", "分段" } });
        Assert.StartsWith("#0000FF,,颜色分割点设置过多，但字数过少！", page);
    }

    [Fact]
    public void LabDecryptsWhatItEncryptsAndReportsBadInput()
    {
        Assert.Equal("彩色文字", Lab.Decrypt(Lab.Encrypt("彩色文字")));
        // Malformed input is expected to come back as a non-empty string rather than throw.
        Assert.False(string.IsNullOrEmpty(Lab.Decrypt("not base64!")));
    }
}
