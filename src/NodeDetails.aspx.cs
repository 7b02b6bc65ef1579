public partial class NodeDetails : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    // The module name under which the page's errors are logged.
    private const string ModuleName = "NodeDetails";
    // The shared settings and log.
    private GlobalObject globalObject = new GlobalObject();
    // The backing fields of the control properties below.
    private System.Web.UI.WebControls.Button _WSTMAlarmProfileNew_Button;
    private System.Web.UI.WebControls.Button _WSTMAlarmProfileDelete_Button;
    private System.Web.UI.WebControls.DropDownList _WSTMExcursionLimit_DropDownList;
    private System.Web.UI.WebControls.Image _Image1;
    private System.Web.UI.WebControls.Label _Label37;
    private System.Web.UI.WebControls.Label _Label38;
    private System.Web.UI.WebControls.TextBox _WSTMInletMinGoodTemp_TextBox;
    private System.Web.UI.WebControls.Image _Image2;
    private System.Web.UI.WebControls.Label _Label39;
    private System.Web.UI.WebControls.Label _Label40;
    private System.Web.UI.WebControls.TextBox _WSTMInletMaxOOSTemp_TextBox;
    private System.Web.UI.WebControls.Label _Label41;
    private System.Web.UI.WebControls.Image _Image3;
    private System.Web.UI.WebControls.Label _Label56;
    private System.Web.UI.WebControls.Panel _InletTempLimits_Panel;
    private System.Web.UI.WebControls.Label _Label42;
    private System.Web.UI.WebControls.TextBox _WSTMOutletMaxLeakingTemp_TextBox;
    private System.Web.UI.WebControls.Label _Label43;
    private System.Web.UI.WebControls.Image _Image8;
    private System.Web.UI.WebControls.Label _Label44;
    private System.Web.UI.WebControls.TextBox _WSTMOutletMaxGoodTemp_TextBox;
    private System.Web.UI.WebControls.Label _Label45;
    private System.Web.UI.WebControls.TextBox _WSTMOutletMaxOOSTemp_TextBox;
    private System.Web.UI.WebControls.Image _Image5;
    private System.Web.UI.WebControls.Label _Label46;
    private System.Web.UI.WebControls.Image _Image6;
    private System.Web.UI.WebControls.Label _Label47;
    private System.Web.UI.WebControls.Label _Label48;
    private System.Web.UI.WebControls.Image _Image7;
    private System.Web.UI.WebControls.Label _Label57;
    private System.Web.UI.WebControls.Panel _OutletTempLimits_Panel;
    private System.Web.UI.WebControls.Panel _TrapAlarmProfile_Panel;
    private System.Web.UI.WebControls.Panel _Panel7;
    private Syncfusion.Web.UI.WebControls.Tools.PageView _MultiPage1_page2;
    private Syncfusion.Web.UI.WebControls.Tools.MultiPage _MultiPage1;
    private System.Web.UI.HtmlControls.HtmlForm _form1;
    /// <summary>
    /// These controls are plain auto-properties with no handler wiring; only the two alarm profile
    /// button properties below attach events in their setters.
    /// </summary>
    protected virtual System.Web.UI.WebControls.Label ErrorDisplay_Label { get; set; }
    protected virtual Syncfusion.Web.UI.WebControls.Tools.TabStrip TabStrip1 { get; set; }
    protected virtual System.Web.UI.WebControls.RadioButton WTR_RadioButton { get; set; }
    protected virtual System.Web.UI.WebControls.DropDownList WTRType_DropDownList { get; set; }
    protected virtual System.Web.UI.WebControls.DropDownList DeviceDetail_DropDownList { get; set; }
    protected virtual System.Web.UI.WebControls.Panel Panel2 { get; set; }
    protected virtual System.Web.UI.WebControls.RadioButton WGR_RadioButton { get; set; }
    protected virtual System.Web.UI.WebControls.Panel Panel4 { get; set; }
    protected virtual System.Web.UI.WebControls.RadioButton UPS_RadioButton { get; set; }
    protected virtual System.Web.UI.WebControls.Panel Panel5 { get; set; }
    protected virtual System.Web.UI.WebControls.TextBox WSTMDeviceID_TextBox { get; set; }
    protected virtual System.Web.UI.WebControls.DropDownList WSTMAlarmProfile_DropDownList { get; set; }
    /// <summary>
    /// Reading returns the backing field as it is, null included. Assigning a button detaches the
    /// New click handler from the button being replaced and attaches it to the new one, so the
    /// handler sits on the current button only, or on none when null is assigned.
    /// </summary>
    protected virtual System.Web.UI.WebControls.Button WSTMAlarmProfileNew_Button {
        get {
            System.Web.UI.WebControls.Button result = this._WSTMAlarmProfileNew_Button;
            return result;
        }
        // The Synchronized option makes the setter lock on the page instance, so two threads
        // assigning the property cannot interleave the detach and attach steps.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            // A fresh delegate is enough for the removal below: delegates with the same target and
            // method compare equal, so -= finds the one added earlier.
            System.EventHandler handler = new System.EventHandler(this.WSTMAlarmProfileNew_Button_Click);
            // Skipped on the first assignment, when no button has been stored yet.
            if ((this._WSTMAlarmProfileNew_Button != null)) {
                this._WSTMAlarmProfileNew_Button.Click -= handler;
            }
            this._WSTMAlarmProfileNew_Button = value;
            // The null check lets null be assigned, which leaves the property with no button and
            // no handler attached.
            if ((this._WSTMAlarmProfileNew_Button != null)) {
                this._WSTMAlarmProfileNew_Button.Click += handler;
            }
        }
    }
    /// <summary>
    /// Works like WSTMAlarmProfileNew_Button but wires Click to the delete handler; Page_Load may
    /// also give this button a client-side confirm prompt.
    /// </summary>
    protected virtual System.Web.UI.WebControls.Button WSTMAlarmProfileDelete_Button {
        get {
            System.Web.UI.WebControls.Button result = this._WSTMAlarmProfileDelete_Button;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            System.EventHandler handler = new System.EventHandler(this.WSTMAlarmProfileDelete_Button_Click);
            if ((this._WSTMAlarmProfileDelete_Button != null)) {
                this._WSTMAlarmProfileDelete_Button.Click -= handler;
            }
            this._WSTMAlarmProfileDelete_Button = value;
            if ((this._WSTMAlarmProfileDelete_Button != null)) {
                this._WSTMAlarmProfileDelete_Button.Click += handler;
            }
        }
    }
    /// <summary>
    /// A plain holder with no events; the New handler reads its selected value and UpdateWSTMDevice
    /// sets it from the matching profile row.
    /// </summary>
    protected virtual System.Web.UI.WebControls.DropDownList WSTMExcursionLimit_DropDownList {
        get {
            System.Web.UI.WebControls.DropDownList result = this._WSTMExcursionLimit_DropDownList;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._WSTMExcursionLimit_DropDownList = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Image Image1 {
        get {
            System.Web.UI.WebControls.Image result = this._Image1;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Image1 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label37 {
        get {
            System.Web.UI.WebControls.Label result = this._Label37;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label37 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label38 {
        get {
            System.Web.UI.WebControls.Label result = this._Label38;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label38 = value;
        }
    }
    /// <summary>
    /// Holds text that only the New handler parses, with ToDecimal; UpdateWSTMDevice fills it and
    /// the four other limit boxes from the selected profile's row.
    /// </summary>
    protected virtual System.Web.UI.WebControls.TextBox WSTMInletMinGoodTemp_TextBox {
        get {
            System.Web.UI.WebControls.TextBox result = this._WSTMInletMinGoodTemp_TextBox;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._WSTMInletMinGoodTemp_TextBox = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Image Image2 {
        get {
            System.Web.UI.WebControls.Image result = this._Image2;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Image2 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label39 {
        get {
            System.Web.UI.WebControls.Label result = this._Label39;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label39 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label40 {
        get {
            System.Web.UI.WebControls.Label result = this._Label40;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label40 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.TextBox WSTMInletMaxOOSTemp_TextBox {
        get {
            System.Web.UI.WebControls.TextBox result = this._WSTMInletMaxOOSTemp_TextBox;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._WSTMInletMaxOOSTemp_TextBox = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label41 {
        get {
            System.Web.UI.WebControls.Label result = this._Label41;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label41 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Image Image3 {
        get {
            System.Web.UI.WebControls.Image result = this._Image3;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Image3 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label56 {
        get {
            System.Web.UI.WebControls.Label result = this._Label56;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label56 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Panel InletTempLimits_Panel {
        get {
            System.Web.UI.WebControls.Panel result = this._InletTempLimits_Panel;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._InletTempLimits_Panel = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label42 {
        get {
            System.Web.UI.WebControls.Label result = this._Label42;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label42 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.TextBox WSTMOutletMaxLeakingTemp_TextBox {
        get {
            System.Web.UI.WebControls.TextBox result = this._WSTMOutletMaxLeakingTemp_TextBox;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._WSTMOutletMaxLeakingTemp_TextBox = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label43 {
        get {
            System.Web.UI.WebControls.Label result = this._Label43;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label43 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Image Image8 {
        get {
            System.Web.UI.WebControls.Image result = this._Image8;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Image8 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label44 {
        get {
            System.Web.UI.WebControls.Label result = this._Label44;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label44 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.TextBox WSTMOutletMaxGoodTemp_TextBox {
        get {
            System.Web.UI.WebControls.TextBox result = this._WSTMOutletMaxGoodTemp_TextBox;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._WSTMOutletMaxGoodTemp_TextBox = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label45 {
        get {
            System.Web.UI.WebControls.Label result = this._Label45;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label45 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.TextBox WSTMOutletMaxOOSTemp_TextBox {
        get {
            System.Web.UI.WebControls.TextBox result = this._WSTMOutletMaxOOSTemp_TextBox;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._WSTMOutletMaxOOSTemp_TextBox = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Image Image5 {
        get {
            System.Web.UI.WebControls.Image result = this._Image5;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Image5 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label46 {
        get {
            System.Web.UI.WebControls.Label result = this._Label46;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label46 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Image Image6 {
        get {
            System.Web.UI.WebControls.Image result = this._Image6;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Image6 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label47 {
        get {
            System.Web.UI.WebControls.Label result = this._Label47;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label47 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label48 {
        get {
            System.Web.UI.WebControls.Label result = this._Label48;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label48 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Image Image7 {
        get {
            System.Web.UI.WebControls.Image result = this._Image7;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Image7 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Label Label57 {
        get {
            System.Web.UI.WebControls.Label result = this._Label57;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Label57 = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Panel OutletTempLimits_Panel {
        get {
            System.Web.UI.WebControls.Panel result = this._OutletTempLimits_Panel;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._OutletTempLimits_Panel = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Panel TrapAlarmProfile_Panel {
        get {
            System.Web.UI.WebControls.Panel result = this._TrapAlarmProfile_Panel;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._TrapAlarmProfile_Panel = value;
        }
    }
    protected virtual System.Web.UI.WebControls.Panel Panel7 {
        get {
            System.Web.UI.WebControls.Panel result = this._Panel7;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._Panel7 = value;
        }
    }
    protected virtual Syncfusion.Web.UI.WebControls.Tools.PageView MultiPage1_page2 {
        get {
            Syncfusion.Web.UI.WebControls.Tools.PageView result = this._MultiPage1_page2;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._MultiPage1_page2 = value;
        }
    }
    protected virtual Syncfusion.Web.UI.WebControls.Tools.MultiPage MultiPage1 {
        get {
            Syncfusion.Web.UI.WebControls.Tools.MultiPage result = this._MultiPage1;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._MultiPage1 = value;
        }
    }
    protected virtual System.Web.UI.HtmlControls.HtmlForm form1 {
        get {
            System.Web.UI.HtmlControls.HtmlForm result = this._form1;
            return result;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._form1 = value;
        }
    }
    /// <summary>
    /// Casts the request context's profile object; the cast throws InvalidCastException when the
    /// configured profile is of another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            System.Web.Profile.DefaultProfile result = ((System.Web.Profile.DefaultProfile)(Context.Profile));
            return result;
        }
    }
    /// <summary>
    /// Casts the running application object to the site's global class; the cast throws
    /// InvalidCastException if the application is of a different type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance {
        get {
            ASP.global_asax result = ((ASP.global_asax)(Context.ApplicationInstance));
            return result;
        }
    }

    /// <summary>
    /// The full scale of the 10V WTR type.
    /// </summary>
    private static readonly decimal WTR_10V = 10.35m;

    /// <summary>
    /// The full scale of the 5V WTR type.
    /// </summary>
    private static readonly decimal WTR_5V = 5.16m;

    /// <summary>
    /// The full scale of the 20mA WTR type.
    /// </summary>
    private static readonly decimal WTR_20mA = 20.64m;

    /// <summary>
    /// The full scale of the OPT1/2 WTR type.
    /// </summary>
    private static readonly decimal WTR_OPT1_2 = 4.16m;

    /// <summary>
    /// On the first request only, fits the page to the DeviceDetail query value (panels, tab text,
    /// list items, tab visibility) and then loads either the WSTM device or the node. On every
    /// request that does not stop at the NodeID check, it clears the error label and may attach a
    /// delete confirmation. Any exception is logged and shown as the shared error message instead
    /// of escaping the page.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        try {
            // Starts empty so that a missing DeviceDetail value falls to the empty-string cases
            // below: no branch of the chain matches, both tabs stay visible with the first one
            // selected, and UpdateNode loads the node.
            string deviceDetail = "";
            if (!this.Page.IsPostBack) {
                if ((Request.QueryString["DeviceDetail"] != null)) {
                    deviceDetail = Request.QueryString["DeviceDetail"];
                }
                // CompareString with false compares case-sensitively, so only exact values such as
                // "WGR" pick a branch. The WGR branch leaves the DeviceDetail list and the WTR
                // type list as the markup declares them.
                if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(deviceDetail, "WGR", false) == 0)) {
                    this.Panel5.Visible = false;
                    this.Panel2.Visible = false;
                    this.TabStrip1.Items[0].Text = "WGR";
                }
                else {
                    // The WTR and WFM branches share one layout: Panel2 moves to 274px while
                    // Panel4 and Panel5 are hidden, and the DeviceDetail list is cut to a single
                    // item. They differ in that item, and WFM also checks and turns on the WTR
                    // radio button.
                    if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(deviceDetail, "WTR", false) == 0)) {
                        this.Panel2.Style["top"] = "274px";
                        this.Panel4.Visible = false;
                        this.Panel5.Visible = false;
                        this.TabStrip1.Items[0].Text = "WTR";
                        // Clearing before Add leaves "WTR" as the only choice, so UpdateNode can
                        // select a stored detail only when it is exactly "WTR".
                        this.DeviceDetail_DropDownList.Items.Clear();
                        this.DeviceDetail_DropDownList.Items.Add("WTR");
                    }
                    else {
                        // The combined case keeps Panel4 visible, so Panel2 sits lower, at 340px.
                        // It is the only branch that turns on the WTR type list.
                        if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(deviceDetail, "WGR/WTR", false) == 0)) {
                            this.Panel2.Style["top"] = "340px";
                            this.Panel5.Visible = false;
                            this.TabStrip1.Items[0].Text = "WGR/WTR";
                            this.DeviceDetail_DropDownList.Items.Clear();
                            this.DeviceDetail_DropDownList.Items.Add("WTR");
                            this.WTRType_DropDownList.Enabled = true;
                        }
                        else {
                            if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(deviceDetail, "WFM", false) == 0)) {
                                this.Panel2.Style["top"] = "274px";
                                this.Panel4.Visible = false;
                                this.Panel5.Visible = false;
                                this.TabStrip1.Items[0].Text = "WFM";
                                this.DeviceDetail_DropDownList.Items.Clear();
                                this.DeviceDetail_DropDownList.Items.Add("WFM");
                                // UpdateNode runs later in this request and sets all three radio
                                // buttons again from the stored InputType, so this check lasts
                                // only until then unless the NodeID check returns first. The
                                // EnableWTR call is not undone, since it is only ever passed true.
                                this.WTR_RadioButton.Checked = true;
                                this.EnableWTR(true);
                            }
                            else {
                                // Both UPS and WBC details get the same layout under the tab text
                                // "WBM". The single | evaluates both comparisons every time.
                                if (((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(deviceDetail, "UPS", false) == 0) 
                                            | (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(deviceDetail, "WBC", false) == 0))) {
                                    // Panel5 takes the 274px position while Panel4 and Panel2 are
                                    // hidden. As with WFM, UpdateNode later resets the radio
                                    // buttons from the database.
                                    this.Panel5.Style["top"] = "274px";
                                    this.Panel4.Visible = false;
                                    this.Panel2.Visible = false;
                                    this.TabStrip1.Items[0].Text = "WBM";
                                    this.UPS_RadioButton.Checked = true;
                                    this.WGR_RadioButton.Checked = false;
                                    this.WTR_RadioButton.Checked = false;
                                    this.EnableUPS(true);
                                }
                            }
                        }
                    }
                }
                // The device list is searched by substring, so any list text containing "WSTM"
                // counts. Example: a "WSTM" detail with WSTM in the list opens tab 1 alone; "WGR"
                // opens tab 0 and hides tab 1; an empty detail opens tab 0 with both tabs shown. A
                // "WSTM" detail whose list lacks WSTM changes neither tab.
                string deviceList = this.globalObject.GetDeviceList();
                // The single & evaluates both operands even when the first one is false.
                if ((deviceList.Contains("WSTM") 
                            & (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(deviceDetail, "WSTM", false) == 0))) {
                    this.TabStrip1.SelectedItem = this.TabStrip1.Items[1];
                    this.TabStrip1.Items[0].Visible = false;
                }
                else {
                    if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(deviceDetail, "", false) == 0)) {
                        this.TabStrip1.SelectedItem = this.TabStrip1.Items[0];
                    }
                    else {
                        if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(deviceDetail, "WSTM", false) != 0)) {
                            this.TabStrip1.SelectedItem = this.TabStrip1.Items[0];
                            this.TabStrip1.Items[1].Visible = false;
                        }
                    }
                }
                // Checked after the layout, so the page still renders its tabs. Returning here
                // skips the label clearing below, so the message stays on screen and no node or
                // device is loaded. A missing NodeID does not equal "0" and goes on to the
                // loaders.
                if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Request.QueryString["NodeID"], "0", false) == 0)) {
                    this.ErrorDisplay_Label.Text = "Invalid NodeID - 0";
                    return ;
                }
                // The same "WSTM" detail that may have opened tab 1 picks the WSTM loader; every
                // other value, the empty one included, loads the node row.
                if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(deviceDetail, "WSTM", false) == 0)) {
                    this.UpdateWSTMDevice();
                }
                else {
                    this.UpdateNode();
                }
            }
            // Also reached on postbacks. Because a page's Load runs before a button's Click
            // handler, a message set by a handler in the same request is not wiped by this line.
            this.ErrorDisplay_Label.Text = "";
            // An empty ID box, as UpdateWSTMDevice leaves it for a node with no WSTM device, skips
            // the check; ToInteger would throw on the empty text.
            if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(this.WSTMDeviceID_TextBox.Text, "", false) != 0)) {
                // An empty profile list gives an empty SelectedValue, which ToInteger rejects; the
                // exception lands in the catch below.
                int alarmProfileId = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.WSTMAlarmProfile_DropDownList.SelectedValue);
                int deviceId = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.WSTMDeviceID_TextBox.Text);
                // The database query runs before the profile 1 test, because && only skips its
                // right side. Profile 1 never gets the prompt, since the delete handler refuses it
                // anyway.
                if ((this.IsAlarmProfileUsedByOtherDevices(alarmProfileId, deviceId) 
                            && (alarmProfileId != 1))) {
                    // The browser runs this before posting; cancelling the dialog returns false,
                    // so the click is not sent and the delete handler never runs. The check uses
                    // the selection as it stands at load, before any click handler of the same
                    // request changes it.
                    this.WSTMAlarmProfileDelete_Button.Attributes.Add("onclick", "javascript:return confirm(\'This Alarm Profile is used by other devices, Are you sure, you" +
                            " want to delete the Profile?\')");
                }
            }
        }
        catch (System.Exception ex) {
            // The project-error calls set and then clear the Err state around the handling. The
            // exception text is logged under "WGRWebApp" and ModuleName, and the user sees only
            // the shared error text.
            Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
            this.globalObject.Log(ex.Message, "WGRWebApp", ModuleName);
            this.ErrorDisplay_Label.Text = this.globalObject.Error_Message;
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Opens the site's database, named by the connection string "WGRDatabase" in web.config.
    /// </summary>
    private Mono.Data.Sqlite.SqliteConnection OpenConnection() {
        // The caller owns the open connection and must dispose it; every caller in this page wraps
        // it in using. A missing "WGRDatabase" entry makes the indexer return null, so reading
        // ConnectionString throws a NullReferenceException before anything opens.
        Mono.Data.Sqlite.SqliteConnection connection = new Mono.Data.Sqlite.SqliteConnection(System.Configuration.ConfigurationManager.ConnectionStrings["WGRDatabase"].ConnectionString);
        connection.Open();
        return connection;
    }

    /// <summary>
    /// Shows the node of the NodeID in the query string: the radio button of its input type is
    /// checked and its inputs turned on, and its WTR type and device detail are selected. A NodeID
    /// with no row leaves the controls as the markup declares them.
    /// </summary>
    private void UpdateNode() {
        // Reads NodeID from the request itself; Page_Load has already turned "0" away. ToInteger
        // throws on non-numeric text, and that ends in Page_Load's catch.
        int nodeId = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Request.QueryString["NodeID"]);
        using (Mono.Data.Sqlite.SqliteConnection connection = this.OpenConnection()) {
            // A parameter carries the ID, so the request's value never becomes part of the SQL
            // text.
            Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand("SELECT InputType, DeviceDetail, WTRFullScale FROM Nodes WHERE NodeID = @NodeID", connection);
            command.Parameters.AddWithValue("@NodeID", nodeId);
            Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader();
            // With no row, the using block still disposes the connection on return. If several
            // rows share the NodeID, only the first is read.
            if (!reader.Read()) {
                return ;
            }
            string inputType = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(reader["InputType"]);
            // Each button is set from an exact, case-sensitive match, so at most one ends up
            // checked, and an unknown InputType leaves all three unchecked.
            this.WGR_RadioButton.Checked = (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(inputType, "WGR", false) == 0);
            this.WTR_RadioButton.Checked = (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(inputType, "WTR", false) == 0);
            this.UPS_RadioButton.Checked = (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(inputType, "UPS", false) == 0);
            // These calls only turn inputs on; a node stored as WGR does not turn off inputs that
            // a Page_Load branch already turned on.
            if (this.WTR_RadioButton.Checked) {
                this.EnableWTR(true);
            }
            if (this.UPS_RadioButton.Checked) {
                this.EnableUPS(true);
            }
            // The stored full scale names the WTR type by its constant; the list holds the types in
            // the order of this array.
            decimal fullScale = Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(reader["WTRFullScale"]);
            // Example: a stored 5.16 matches index 1, the 5V entry, and 10.350 matches index 0
            // because decimal comparison ignores trailing zeros. A value matching none leaves the
            // list's selection unchanged. The four values differ, so at most one index is assigned
            // even without a break.
            decimal[] wtrTypes = new decimal[] { WTR_10V, WTR_5V, WTR_20mA, WTR_OPT1_2 };
            for (int index = 0; (index < wtrTypes.Length); index++) {
                if ((decimal.Compare(fullScale, wtrTypes[index]) == 0)) {
                    this.WTRType_DropDownList.SelectedIndex = index;
                }
            }
            // The device detail is selected only where the list, as Page_Load cut it down, holds it.
            string deviceDetail = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(reader["DeviceDetail"]);
            // Example: a stored "WFM" on a page whose list was cut to "WTR" is not found, and the
            // list keeps its current item.
            if ((this.DeviceDetail_DropDownList.Items.FindByValue(deviceDetail) != null)) {
                this.DeviceDetail_DropDownList.SelectedValue = deviceDetail;
            }
        }
    }

    /// <summary>
    /// Turns the WTR inputs on or off. The WTR type list stays the WGR/WTR branch's own.
    /// </summary>
    private void EnableWTR(bool enable) {
        // The DeviceDetail list is turned on or off together with the WTR radio button, so on
        // pages where EnableWTR is never called the list keeps its markup state.
        this.WTR_RadioButton.Enabled = enable;
        this.DeviceDetail_DropDownList.Enabled = enable;
    }

    /// <summary>
    /// Turns the UPS input on or off.
    /// </summary>
    private void EnableUPS(bool enable) {
        // Called only with true in this page, from Page_Load's UPS/WBC branch and from UpdateNode.
        this.UPS_RadioButton.Enabled = enable;
    }

    /// <summary>
    /// Shows the WSTM device of the NodeID in the query string: its DeviceID, every alarm profile in
    /// the list, and its own profile selected with its limits. A node with no WSTM device leaves the
    /// ID box empty and shows the default profile 1.
    /// </summary>
    private void UpdateWSTMDevice() {
        // Parses NodeID the same way UpdateNode does. The default of 1 means a node with no device
        // row selects profile 1 in the list and shows that profile's limits.
        int nodeId = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Request.QueryString["NodeID"]);
        int alarmProfileId = 1;
        this.WSTMDeviceID_TextBox.Text = "";
        using (Mono.Data.Sqlite.SqliteConnection connection = this.OpenConnection()) {
            Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand("SELECT DeviceID, AlarmProfileID FROM WSTMDevices WHERE NodeID = @NodeID", connection);
            command.Parameters.AddWithValue("@NodeID", nodeId);
            Mono.Data.Sqlite.SqliteDataReader reader = command.ExecuteReader();
            // Only the first row is used if the NodeID has several devices.
            if (reader.Read()) {
                this.WSTMDeviceID_TextBox.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(reader["DeviceID"]);
                alarmProfileId = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(reader["AlarmProfileID"]);
            }
            // The first reader is closed before the command variable is replaced and a second
            // reader is opened on the same connection.
            reader.Close();
            // Cleared so that a reload after a New or Delete click rebuilds the list instead of
            // adding every ID a second time.
            this.WSTMAlarmProfile_DropDownList.Items.Clear();
            // Ordered by ID, so the list shows profiles in ascending ID order; all columns are
            // read because the matching row also supplies the limits.
            command = new Mono.Data.Sqlite.SqliteCommand("SELECT * FROM AlarmProfiles ORDER BY AlarmProfileID", connection);
            reader = command.ExecuteReader();
            while (reader.Read()) {
                string profileId = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(reader["AlarmProfileID"]);
                // Add with a string makes the ID both the text and the value of the item, which is
                // why SelectedValue can be set to it below.
                this.WSTMAlarmProfile_DropDownList.Items.Add(profileId);
                // Example: a device with profile 3, and profiles 1, 2 and 3 in the table, gives
                // the list 1, 2, 3 with 3 selected and row 3's limits in the boxes. If no row
                // matches, nothing is selected here and the limit boxes keep whatever text they
                // held.
                if ((Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(profileId) == alarmProfileId)) {
                    this.WSTMAlarmProfile_DropDownList.SelectedValue = profileId;
                    this.WSTMExcursionLimit_DropDownList.SelectedValue = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(reader["ExcursionLimit"]);
                    this.WSTMInletMinGoodTemp_TextBox.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(reader["InletMinGoodTemp"]);
                    this.WSTMInletMaxOOSTemp_TextBox.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(reader["InletMaxOOSTemp"]);
                    this.WSTMOutletMaxLeakingTemp_TextBox.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(reader["OutletMaxLeakingTemp"]);
                    this.WSTMOutletMaxGoodTemp_TextBox.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(reader["OutletMaxGoodTemp"]);
                    this.WSTMOutletMaxOOSTemp_TextBox.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(reader["OutletMaxOOSTemp"]);
                }
            }
        }
    }

    /// <summary>
    /// True when a device other than deviceId uses the alarm profile.
    /// </summary>
    private bool IsAlarmProfileUsedByOtherDevices(int alarmProfileId, int deviceId) {
        using (Mono.Data.Sqlite.SqliteConnection connection = this.OpenConnection()) {
            // Rows whose DeviceID is NULL are not counted, since <> never holds against NULL in
            // SQL. Example: profile 2 held by devices 5 and 7, asked about device 5, counts 1 and
            // returns true; a profile held only by device 5 counts 0.
            Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand("SELECT COUNT(*) FROM WSTMDevices WHERE AlarmProfileID = @AlarmProfileID AND DeviceID <> @DeviceID", connection);
            command.Parameters.AddWithValue("@AlarmProfileID", alarmProfileId);
            command.Parameters.AddWithValue("@DeviceID", deviceId);
            return (Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(command.ExecuteScalar()) > 0);
        }
    }

    /// <summary>
    /// Saves the excursion limit and the five temperature limits on the page as a new alarm profile,
    /// gives it to the device in the ID box and shows the list again with the new profile selected.
    /// </summary>
    protected void WSTMAlarmProfileNew_Button_Click(object sender, System.EventArgs e) {
        try {
            // The insert and the update share one connection because last_insert_rowid() reports
            // the rowid of the last insert made on that connection.
            using (Mono.Data.Sqlite.SqliteConnection connection = this.OpenConnection()) {
                // ToInteger and ToDecimal throw on a value that is not a number, before anything is
                // saved.
                int deviceId = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.WSTMDeviceID_TextBox.Text);
                Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand("INSERT INTO AlarmProfiles (ExcursionLimit, InletMinGoodTemp, InletMaxOOSTemp, OutletMaxLeakingTemp, OutletMaxGoodTemp, OutletMaxOOSTemp) " +
                        "VALUES (@ExcursionLimit, @InletMinGoodTemp, @InletMaxOOSTemp, @OutletMaxLeakingTemp, @OutletMaxGoodTemp, @OutletMaxOOSTemp)", connection);
                command.Parameters.AddWithValue("@ExcursionLimit", Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.WSTMExcursionLimit_DropDownList.SelectedValue));
                command.Parameters.AddWithValue("@InletMinGoodTemp", Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(this.WSTMInletMinGoodTemp_TextBox.Text));
                command.Parameters.AddWithValue("@InletMaxOOSTemp", Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(this.WSTMInletMaxOOSTemp_TextBox.Text));
                command.Parameters.AddWithValue("@OutletMaxLeakingTemp", Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(this.WSTMOutletMaxLeakingTemp_TextBox.Text));
                command.Parameters.AddWithValue("@OutletMaxGoodTemp", Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(this.WSTMOutletMaxGoodTemp_TextBox.Text));
                command.Parameters.AddWithValue("@OutletMaxOOSTemp", Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(this.WSTMOutletMaxOOSTemp_TextBox.Text));
                // The insert and the update are separate statements with no transaction, so if the
                // update throws, the new profile stays saved but unassigned.
                command.ExecuteNonQuery();
                // A DeviceID with no row updates nothing; the profile is then created but not
                // given to any device.
                command = new Mono.Data.Sqlite.SqliteCommand("UPDATE WSTMDevices SET AlarmProfileID = last_insert_rowid() WHERE DeviceID = @DeviceID", connection);
                command.Parameters.AddWithValue("@DeviceID", deviceId);
                command.ExecuteNonQuery();
            }
            // Runs after the using block has closed the saving connection; it opens its own
            // connection and rebuilds the list so the new profile appears, and it is selected when
            // the node's device is the one just updated.
            this.UpdateWSTMDevice();
        }
        catch (System.Exception ex) {
            Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
            this.globalObject.Log(ex.Message, "WGRWebApp", ModuleName);
            this.ErrorDisplay_Label.Text = this.globalObject.Error_Message;
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Deletes the selected alarm profile; the devices that used it go back to the default profile
    /// 1, which is never deleted. The list is shown again with the device's profile selected.
    /// </summary>
    protected void WSTMAlarmProfileDelete_Button_Click(object sender, System.EventArgs e) {
        try {
            // An empty SelectedValue makes ToInteger throw, which the catch below handles.
            int alarmProfileId = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(this.WSTMAlarmProfile_DropDownList.SelectedValue);
            // The guard keeps profile 1 in place as the fallback that the UPDATE below points
            // devices to. Page_Load's clearing ran before this handler, so this message is what
            // the user sees.
            if ((alarmProfileId == 1)) {
                this.ErrorDisplay_Label.Text = "Alarm Profile 1 is the default profile and cannot be deleted.";
                return ;
            }
            using (Mono.Data.Sqlite.SqliteConnection connection = this.OpenConnection()) {
                // Both statements run in this one command and share the @AlarmProfileID parameter.
                // Devices are reassigned first, so no device row is left pointing at the deleted
                // ID. Example: deleting profile 4, held by devices 10 and 11, moves both to 1 and
                // then removes row 4.
                Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand("UPDATE WSTMDevices SET AlarmProfileID = 1 WHERE AlarmProfileID = @AlarmProfileID; " +
                        "DELETE FROM AlarmProfiles WHERE AlarmProfileID = @AlarmProfileID", connection);
                command.Parameters.AddWithValue("@AlarmProfileID", alarmProfileId);
                command.ExecuteNonQuery();
            }
            // The reload lists the remaining profiles; a device that held the deleted profile now
            // shows profile 1.
            this.UpdateWSTMDevice();
        }
        catch (System.Exception ex) {
            Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
            this.globalObject.Log(ex.Message, "WGRWebApp", ModuleName);
            this.ErrorDisplay_Label.Text = this.globalObject.Error_Message;
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
        }
    }
}
