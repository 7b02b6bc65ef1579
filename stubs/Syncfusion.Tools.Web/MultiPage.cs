// Stand-in for the vendor's MultiPage and PageView controls (Syncfusion.Tools.Web), which no
// registry here serves. Each PageView is a panel; the TabStrip linked to the MultiPage shows the
// one at its selected index and hides the others.
namespace Syncfusion.Web.UI.WebControls.Tools {
    public class MultiPage : System.Web.UI.WebControls.Panel {
    }

    public class PageView : System.Web.UI.WebControls.Panel {
    }
}
