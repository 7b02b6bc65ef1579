// Stand-in for the vendor's TabStrip control (Syncfusion.Tools.Web), which no registry here serves.
// It renders its visible items as tabs, marks the selected one, and shows the PageView of the
// linked MultiPage at the selected tab's index. A click on a tab switches them in the browser and
// a hidden field carries that choice to the next postback.
namespace Syncfusion.Web.UI.WebControls.Tools {
    public class TabStrip : System.Web.UI.Control, System.Web.UI.IPostBackDataHandler {
        /// <summary>The ID of the MultiPage whose PageViews follow the tabs.</summary>
        public string MultiPageID { get; set; }

        /// <summary>The tabs, in markup order, hidden ones included.</summary>
        public System.Collections.Generic.List<TabStripItem> Items {
            get { return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<TabStripItem>(this.Controls)); }
        }

        private int SelectedIndex {
            get { object index = this.ViewState["SelectedIndex"]; return index == null ? 0 : (int)index; }
            set { this.ViewState["SelectedIndex"] = value; }
        }

        public TabStripItem SelectedItem {
            get { return this.Items[this.SelectedIndex]; }
            set { this.SelectedIndex = this.Items.IndexOf(value); }
        }

        /// <summary>Takes the tab that the browser selected from the hidden field.</summary>
        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection) {
            int index;
            if (int.TryParse(postCollection[postDataKey], out index) && index >= 0 && index < this.Items.Count) {
                this.SelectedIndex = index;
            }
            return false;
        }

        public void RaisePostDataChangedEvent() {
        }

        /// <summary>Shows the selected tab's PageView and hides the others.</summary>
        protected override void OnPreRender(System.EventArgs e) {
            base.OnPreRender(e);
            MultiPage multiPage = (MultiPage)this.NamingContainer.FindControl(this.MultiPageID);
            System.Collections.Generic.List<PageView> pageViews = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<PageView>(multiPage.Controls));
            for (int i = 0; i < pageViews.Count; i++) {
                if (i == this.SelectedIndex) {
                    pageViews[i].Style.Remove("display");
                }
                else {
                    pageViews[i].Style["display"] = "none";
                }
            }
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(TabStrip), "select",
                "function tabStripSelect(tab, index) {\n" +
                "  var strip = tab.parentNode, tabs = strip.getElementsByTagName('a');\n" +
                "  var pages = document.getElementById(strip.getAttribute('data-multipage')).children;\n" +
                "  strip.getElementsByTagName('input')[0].value = index;\n" +
                "  for (var i = 0; i < tabs.length; i++) tabs[i].className = tabs[i] == tab ? 'Tab Selected' : 'Tab';\n" +
                "  for (var j = 0; j < pages.length; j++) pages[j].style.display = j == index ? '' : 'none';\n" +
                "  return false;\n}\n", true);
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer) {
            MultiPage multiPage = (MultiPage)this.NamingContainer.FindControl(this.MultiPageID);
            writer.Write("<div id=\"" + this.ClientID + "\" class=\"TabStrip\" data-multipage=\"" + multiPage.ClientID + "\">");
            writer.Write("<input type=\"hidden\" name=\"" + this.UniqueID + "\" value=\"" + this.SelectedIndex + "\" />");
            System.Collections.Generic.List<TabStripItem> items = this.Items;
            for (int i = 0; i < items.Count; i++) {
                if (items[i].Visible) {
                    writer.Write("<a href=\"#\" class=\"" + (i == this.SelectedIndex ? "Tab Selected" : "Tab") +
                        "\" onclick=\"return tabStripSelect(this, " + i + ");\">" + System.Web.HttpUtility.HtmlEncode(items[i].Text) + "</a>");
                }
            }
            writer.Write("</div>");
        }
    }

    /// <summary>One tab; its caption and visibility live in view state and survive a postback.</summary>
    public class TabStripItem : System.Web.UI.Control {
        public string Text {
            get { return (string)this.ViewState["Text"]; }
            set { this.ViewState["Text"] = value; }
        }
    }
}
