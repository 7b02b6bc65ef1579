<%@ Page Language="C#" Inherits="NodeDetails" %>
<%@ Register Assembly="Syncfusion.Tools.Web" Namespace="Syncfusion.Web.UI.WebControls.Tools" TagPrefix="syncfusion" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Node Details</title>
    <style type="text/css">
        .Tab { padding: 4px 16px; border: 1px solid #888; margin-right: 2px; color: #000; text-decoration: none; }
        .Selected { background: #cde; font-weight: bold; }
        .Row { position: absolute; left: 20px; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:Label ID="ErrorDisplay_Label" runat="server" ForeColor="Red" /></p>
        <syncfusion:TabStrip ID="TabStrip1" runat="server" MultiPageID="MultiPage1">
            <syncfusion:TabStripItem runat="server" Text="Device" />
            <syncfusion:TabStripItem runat="server" Text="WSTM" />
        </syncfusion:TabStrip>
        <syncfusion:MultiPage ID="MultiPage1" runat="server">
            <syncfusion:PageView runat="server">
                <asp:Panel ID="Panel4" runat="server" CssClass="Row" style="top: 274px">
                    <asp:RadioButton ID="WGR_RadioButton" runat="server" GroupName="InputType" Text="WGR" Checked="true" />
                </asp:Panel>
                <asp:Panel ID="Panel2" runat="server" CssClass="Row" style="top: 340px">
                    <asp:RadioButton ID="WTR_RadioButton" runat="server" GroupName="InputType" Text="WTR" Enabled="false" />
                    WTR Type:
                    <asp:DropDownList ID="WTRType_DropDownList" runat="server" Enabled="false">
                        <asp:ListItem Value="10.35">10V</asp:ListItem>
                        <asp:ListItem Value="5.16">5V</asp:ListItem>
                        <asp:ListItem Value="20.64">20mA</asp:ListItem>
                        <asp:ListItem Value="4.16">OPT1/2</asp:ListItem>
                    </asp:DropDownList>
                    Device Detail:
                    <asp:DropDownList ID="DeviceDetail_DropDownList" runat="server" Enabled="false">
                        <asp:ListItem>WTR</asp:ListItem>
                        <asp:ListItem>WFM</asp:ListItem>
                    </asp:DropDownList>
                </asp:Panel>
                <asp:Panel ID="Panel5" runat="server" CssClass="Row" style="top: 406px">
                    <asp:RadioButton ID="UPS_RadioButton" runat="server" GroupName="InputType" Text="UPS" Enabled="false" />
                </asp:Panel>
            </syncfusion:PageView>
            <syncfusion:PageView ID="MultiPage1_page2" runat="server">
                <asp:Panel ID="Panel7" runat="server">
                    Device ID: <asp:TextBox ID="WSTMDeviceID_TextBox" runat="server" />
                    Alarm Profile: <asp:DropDownList ID="WSTMAlarmProfile_DropDownList" runat="server" />
                    <asp:Button ID="WSTMAlarmProfileNew_Button" runat="server" Text="New" />
                    <asp:Button ID="WSTMAlarmProfileDelete_Button" runat="server" Text="Delete" />
                </asp:Panel>
                <asp:Panel ID="TrapAlarmProfile_Panel" runat="server" GroupingText="Trap Alarm Profile">
                    <asp:Label ID="Label37" runat="server" Text="Excursion Limit:" />
                    <asp:DropDownList ID="WSTMExcursionLimit_DropDownList" runat="server">
                        <asp:ListItem>1</asp:ListItem>
                        <asp:ListItem>2</asp:ListItem>
                        <asp:ListItem>3</asp:ListItem>
                        <asp:ListItem>4</asp:ListItem>
                        <asp:ListItem>5</asp:ListItem>
                    </asp:DropDownList>
                    <asp:Label ID="Label38" runat="server" Text="excursions" />
                    <asp:Panel ID="InletTempLimits_Panel" runat="server">
                        <p><asp:Image ID="Image3" runat="server" ImageUrl="~/Images/blank.gif" /> <asp:Label ID="Label56" runat="server" Text="Inlet Temperature Limits" /></p>
                        <p><asp:Image ID="Image1" runat="server" ImageUrl="~/Images/blank.gif" /> <asp:Label ID="Label39" runat="server" Text="Min Good:" />
                            <asp:TextBox ID="WSTMInletMinGoodTemp_TextBox" runat="server" /> <asp:Label ID="Label40" runat="server" Text="&deg;F" /></p>
                        <p><asp:Image ID="Image2" runat="server" ImageUrl="~/Images/blank.gif" /> <asp:Label ID="Label41" runat="server" Text="Max Out of Service:" />
                            <asp:TextBox ID="WSTMInletMaxOOSTemp_TextBox" runat="server" /> <asp:Label ID="Label42" runat="server" Text="&deg;F" /></p>
                    </asp:Panel>
                    <asp:Panel ID="OutletTempLimits_Panel" runat="server">
                        <p><asp:Image ID="Image7" runat="server" ImageUrl="~/Images/blank.gif" /> <asp:Label ID="Label57" runat="server" Text="Outlet Temperature Limits" /></p>
                        <p><asp:Image ID="Image8" runat="server" ImageUrl="~/Images/blank.gif" /> <asp:Label ID="Label43" runat="server" Text="Max Leaking:" />
                            <asp:TextBox ID="WSTMOutletMaxLeakingTemp_TextBox" runat="server" /> <asp:Label ID="Label44" runat="server" Text="&deg;F" /></p>
                        <p><asp:Image ID="Image5" runat="server" ImageUrl="~/Images/blank.gif" /> <asp:Label ID="Label45" runat="server" Text="Max Good:" />
                            <asp:TextBox ID="WSTMOutletMaxGoodTemp_TextBox" runat="server" /> <asp:Label ID="Label46" runat="server" Text="&deg;F" /></p>
                        <p><asp:Image ID="Image6" runat="server" ImageUrl="~/Images/blank.gif" /> <asp:Label ID="Label47" runat="server" Text="Max Out of Service:" />
                            <asp:TextBox ID="WSTMOutletMaxOOSTemp_TextBox" runat="server" /> <asp:Label ID="Label48" runat="server" Text="&deg;F" /></p>
                    </asp:Panel>
                </asp:Panel>
            </syncfusion:PageView>
        </syncfusion:MultiPage>
    </form>
</body>
</html>
