/*
 * Tests NodeDetails.aspx over HTTP against the site at SITE_URL, reading its rendered HTML with
 * regular expressions. Post repeats a browser postback: it GETs the same query, copies the form
 * the page just rendered, applies the given changes, adds the clicked button and posts back to the
 * same URL. The small helpers pull one value each out of the markup and depend on the exact
 * attribute order the page writes. Several tests post changes that the site keeps and then GET the
 * page again to read them back.
 */
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

// Opens NodeDetails.aspx as the site serves it (SITE_URL) and posts its buttons as a browser does.
public class NodeDetailsTests {
    /// <summary>
    /// Built once for all tests; if SITE_URL is unset, new Uri(null) throws while the type
    /// initializes, so every test fails.
    /// </summary>
    static readonly HttpClient Client = new HttpClient { BaseAddress = new System.Uri(System.Environment.GetEnvironmentVariable("SITE_URL")) };

    static string Get(string query) => Client.GetStringAsync("/NodeDetails.aspx?" + query).Result;

    // Posts the form of the page at query as a browser would: its enabled fields, the checked radio
    // button, each list's selected option, the changed fields and the clicked button.
    static string Post(string query, string button, params (string Name, string Value)[] changes) {
        // A fresh GET supplies the hidden fields of a live render, view state and the tab strip's
        // selected index included, so the postback matches that render.
        string page = Get(query);
        var form = new System.Collections.Generic.Dictionary<string, string>();
        foreach (Match input in Regex.Matches(page, "<input([^>]*)>")) {
            string attributes = input.Groups[1].Value;
            string name = Regex.Match(attributes, "name=\"([^\"]*)\"").Groups[1].Value;
            // Skips nameless, disabled and submit inputs, since only the clicked button is added
            // below, and unchecked radios, so the InputType group keeps just its checked value.
            if (name == "" || attributes.Contains("disabled") || attributes.Contains("type=\"submit\"")
                || (attributes.Contains("type=\"radio\"") && !attributes.Contains("checked"))) continue;
            // Attribute values arrive HTML-encoded; an input without a value attribute is sent as
            // "".
            form[name] = System.Net.WebUtility.HtmlDecode(Regex.Match(attributes, "value=\"([^\"]*)\"").Groups[1].Value);
        }
        // Singleline lets the option list span lines, and the lazy match stops at the first
        // closing tag; a list with no selected option is left out of the form.
        foreach (Match list in Regex.Matches(page, "<select name=\"([^\"]*)\"([^>]*)>(.*?)</select>", RegexOptions.Singleline)) {
            Match selected = Regex.Match(list.Groups[3].Value, "selected=\"selected\" value=\"([^\"]*)\"");
            if (!list.Groups[2].Value.Contains("disabled") && selected.Success) form[list.Groups[1].Value] = selected.Groups[1].Value;
        }
        // Changes replace the scraped values, e.g. ("WSTMExcursionLimit_DropDownList", "4")
        // replaces the selected option.
        foreach (var change in changes) form[change.Name] = change.Value;
        // The button's field name is its short name plus "_Button", so "WSTMAlarmProfileNew" posts
        // WSTMAlarmProfileNew_Button.
        form[button + "_Button"] = button;
        // The response body is returned without checking its status code.
        var response = Client.PostAsync("/NodeDetails.aspx?" + query, new FormUrlEncodedContent(form)).Result;
        return response.Content.ReadAsStringAsync().Result;
    }

    /// <summary>
    /// Returns "" when the label is missing or empty, which the tests read as no error.
    /// </summary>
    static string Error(string page) => Regex.Match(page, "id=\"ErrorDisplay_Label\"[^>]*>([^<]*)<").Groups[1].Value;
    /// <summary>
    /// Without Singleline the match stays on one line and ends at the strip's own closing div.
    /// </summary>
    static string Tabs(string page) => Regex.Match(page, "<div id=\"TabStrip1\".*?</div>").Value;
    static string List(string page, string list) => Regex.Match(page, "name=\"" + list + "\".*?</select>", RegexOptions.Singleline).Value;
    /// <summary>
    /// Picks the first option marked selected; "" if none is.
    /// </summary>
    static string Selected(string page, string list) => Regex.Match(List(page, list), "selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
    static string Options(string page, string list) =>
        string.Join(" ", System.Linq.Enumerable.Select(Regex.Matches(List(page, list), "value=\"([^\"]*)\""), m => m.Groups[1].Value));
    /// <summary>
    /// Expects value before name, as the text boxes render, and returns the value still
    /// HTML-encoded.
    /// </summary>
    static string Text(string page, string box) => Regex.Match(page, "value=\"([^\"]*)\" name=\"" + box + "\"").Groups[1].Value;
    static string Radio(string page, string id) => Regex.Match(page, "<input id=\"" + id + "\"[^>]*>").Value;
    /// <summary>
    /// Comparing the whole tag proves both that the radio is checked and that it has no disabled
    /// attribute.
    /// </summary>
    static string CheckedAndEnabled(string id) => "<input id=\"" + id + "\" type=\"radio\" name=\"InputType\" value=\"" + id + "\" checked=\"checked\" />";
    /// <summary>
    /// Excursion limit, then five temperatures; node 10 gives "2 230 110 260 210 110".
    /// </summary>
    static string Limits(string page) => string.Join(" ", Selected(page, "WSTMExcursionLimit_DropDownList"), Text(page, "WSTMInletMinGoodTemp_TextBox"),
        Text(page, "WSTMInletMaxOOSTemp_TextBox"), Text(page, "WSTMOutletMaxLeakingTemp_TextBox"), Text(page, "WSTMOutletMaxGoodTemp_TextBox"), Text(page, "WSTMOutletMaxOOSTemp_TextBox"));

    /// <summary>
    /// Panels are listed in page order with their top offsets, 66px apart: an empty DeviceDetail
    /// shows 4, 2 and 5 at 274, 340 and 406px. "WTRType" expects the WTR type list in the page; a
    /// name ending in RadioButton expects that radio checked and enabled.
    /// </summary>
    [Theory]
    [InlineData("WGR", ">WGR</a></div>", "Panel4:274px", "", "")]
    [InlineData("WTR", ">WTR</a></div>", "Panel2:274px", "WTR", "")]
    [InlineData("WGR/WTR", ">WGR/WTR</a></div>", "Panel4:274px Panel2:340px", "WTR", "WTRType")]
    [InlineData("WFM", ">WFM</a></div>", "Panel2:274px", "WFM", "WTR_RadioButton")]
    [InlineData("WBC", ">WBM</a></div>", "Panel5:274px", "", "UPS_RadioButton")]
    [InlineData("", "Tab Selected\" onclick=\"return tabStripSelect(this, 0);\">Device</a><a href=\"#\" class=\"Tab\" onclick=\"return tabStripSelect(this, 1);\">WSTM</a></div>",
        "Panel4:274px Panel2:340px Panel5:406px", "WTR WFM", "")]
    public void DeviceDetailSetsTabPanelsAndDetailList(string deviceDetail, string tabs, string panels, string details, string enabled) {
        // Escaping turns "WGR/WTR" into WGR%2FWTR.
        string page = Get("NodeID=99&DeviceDetail=" + System.Uri.EscapeDataString(deviceDetail));
        Assert.EndsWith(tabs, Tabs(page));
        // Accepts "top:274px" and "top: 274px"; only Panel2, Panel4 and Panel5 are counted.
        var shown = Regex.Matches(page, "<div id=\"(Panel[245])\" class=\"Row\" style=\"top: ?(\\d+px)");
        Assert.Equal(panels, string.Join(" ", System.Linq.Enumerable.Select(shown, m => m.Groups[1].Value + ":" + m.Groups[2].Value)));
        Assert.Equal(details, Options(page, "DeviceDetail_DropDownList"));
        Assert.Equal(enabled == "WTRType", page.Contains("name=\"WTRType_DropDownList\" id="));
        if (enabled.EndsWith("RadioButton")) Assert.Equal(CheckedAndEnabled(enabled), Radio(page, enabled));
    }

    [Fact]
    public void NodeIdZeroIsRefused() {
        // A zero NodeID gets its own message, not the generic one.
        Assert.Equal("Invalid NodeID - 0", Error(Get("NodeID=0&DeviceDetail=WGR")));
    }

    [Fact]
    public void WtrNodeShowsWtrCheckedEnabledAnd20mA() {
        string page = Get("NodeID=1&DeviceDetail=WTR");
        Assert.Equal(CheckedAndEnabled("WTR_RadioButton"), Radio(page, "WTR_RadioButton"));
        Assert.Equal("20.64", Selected(page, "WTRType_DropDownList"));
        Assert.Equal("WTR", Selected(page, "DeviceDetail_DropDownList"));
        Assert.Contains("name=\"DeviceDetail_DropDownList\" id=", page);
    }

    [Fact]
    public void UpsNodeShowsUpsCheckedAndEnabled() {
        string page = Get("NodeID=2&DeviceDetail=UPS");
        Assert.Equal(CheckedAndEnabled("UPS_RadioButton"), Radio(page, "UPS_RadioButton"));
        Assert.EndsWith(">WBM</a></div>", Tabs(page));
    }

    [Fact]
    public void NodeIdNotANumberShowsGenericMessageAndIsLogged() {
        string page = Get("NodeID=abc&DeviceDetail=WGR");
        // The page shows only the generic text; the log line is tab-separated as time,
        // application, module and message, and the message quotes "abc".
        Assert.StartsWith("An error occurred", Error(page));
        string log = System.IO.File.ReadAllText(System.Environment.GetEnvironmentVariable("SITE_ROOT") + "/App_Data/WGRWebApp.log");
        Assert.Matches("\tWGRWebApp\tNodeDetails\t.*\"abc\"", log);
    }

    [Fact]
    public void WstmDeviceOpensOnItsOwnTabWithItsProfile() {
        string page = Get("NodeID=10&DeviceDetail=WSTM");
        // Only the WSTM tab shows, at index 1, and the hidden field carries 1, so the second page
        // view is the visible one.
        Assert.Equal("<div id=\"TabStrip1\" class=\"TabStrip\" data-multipage=\"MultiPage1\"><input type=\"hidden\" name=\"TabStrip1\" value=\"1\" />" +
            "<a href=\"#\" class=\"Tab Selected\" onclick=\"return tabStripSelect(this, 1);\">WSTM</a></div>", Tabs(page));
        Assert.Contains("<div id=\"MultiPage1_page2\">", page);
        Assert.Equal("10", Text(page, "WSTMDeviceID_TextBox"));
        Assert.Equal("2", Selected(page, "WSTMAlarmProfile_DropDownList"));
        Assert.Equal("2 230 110 260 210 110", Limits(page));
    }

    [Fact]
    public void DeleteAsksFirstOnlyForAProfileThatOtherDevicesShare() {
        // Only node 10's profile, which other devices share, triggers the confirm dialog; nodes 12
        // and 15 do not.
        Assert.Contains("onclick=\"javascript:return confirm(", Get("NodeID=10&DeviceDetail=WSTM"));
        Assert.DoesNotContain("confirm(", Get("NodeID=12&DeviceDetail=WSTM"));
        Assert.DoesNotContain("confirm(", Get("NodeID=15&DeviceDetail=WSTM"));
    }

    [Fact]
    public void NewSavesTheTypedLimitsAsTheDevicesProfile() {
        // Three limits change and the other three keep their rendered values, giving "4 215.5 120
        // 250 200 99".
        string page = Post("NodeID=16&DeviceDetail=WSTM", "WSTMAlarmProfileNew",
            ("WSTMExcursionLimit_DropDownList", "4"), ("WSTMInletMinGoodTemp_TextBox", "215.5"), ("WSTMOutletMaxOOSTemp_TextBox", "99"));
        Assert.Equal("", Error(page));
        page = Get("NodeID=16&DeviceDetail=WSTM");
        Assert.NotEqual("1", Selected(page, "WSTMAlarmProfile_DropDownList"));
        Assert.Equal("4 215.5 120 250 200 99", Limits(page));
    }

    [Fact]
    public void NewWithALimitThatIsNotANumberShowsGenericMessage() {
        // "hot" fails to parse, so nothing is saved and node 17 stays on profile 1.
        string page = Post("NodeID=17&DeviceDetail=WSTM", "WSTMAlarmProfileNew", ("WSTMInletMaxOOSTemp_TextBox", "hot"));
        Assert.StartsWith("An error occurred", Error(page));
        Assert.Equal("1", Selected(Get("NodeID=17&DeviceDetail=WSTM"), "WSTMAlarmProfile_DropDownList"));
    }

    [Fact]
    public void DeleteMovesTheProfilesDevicesToTheDefaultProfile() {
        // After the delete node 13 falls back to profile 1, option 4 is gone, and node 14 also
        // reads 1.
        string page = Post("NodeID=13&DeviceDetail=WSTM", "WSTMAlarmProfileDelete");
        Assert.Equal("1", Selected(page, "WSTMAlarmProfile_DropDownList"));
        Assert.DoesNotContain("4", Options(page, "WSTMAlarmProfile_DropDownList").Split(' '));
        Assert.Equal("1", Selected(Get("NodeID=14&DeviceDetail=WSTM"), "WSTMAlarmProfile_DropDownList"));
    }

    [Fact]
    public void DeleteOfTheDefaultProfileIsRefused() {
        // Node 17 uses profile 1, and the refusal leaves 1 selected.
        string page = Post("NodeID=17&DeviceDetail=WSTM", "WSTMAlarmProfileDelete");
        Assert.Equal("Alarm Profile 1 is the default profile and cannot be deleted.", Error(page));
        Assert.Contains("<option selected=\"selected\" value=\"1\">1</option>", page);
    }
}
