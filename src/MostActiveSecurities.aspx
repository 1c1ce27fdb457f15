<%@ Page Language="C#" Src="MostActiveSecurities.aspx.cs" Inherits="MostActiveSecurities" %>
<%@ Register TagPrefix="ft" Namespace="FTWebControl" %>
<%@ Register TagPrefix="uc" TagName="PopupHeader" Src="~/UserControls/PopupHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="FTReportGridUC" Src="~/UserControls/FTReportGridUC.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title>Most Active Securities</title>
<% if (IsMobileRequest || IsTabletRequest) { %><meta name="viewport" content="width=device-width" /><% } %>
<%= strCSS %>
<script>
var strExAllowed = '<%= strExAllowed %>';
function Text_NumAlphaKeyPress(e) { return /[A-Za-z0-9]/.test(String.fromCharCode(e.which || e.keyCode)); }
</script>
</head>
<body>
<form id="frmMostActiveSecurities" runat="server">
<uc:PopupHeader ID="PopupHeader1" runat="server" />
<ft:FTWebLabel ID="FTWebLabel2" runat="server" Text="Exchange" />
<asp:DropDownList ID="cmbExchange" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbExchange_SelectedIndexChanged" />
<ft:FTWebLabel ID="FTWebLabel1" runat="server" Text="Instrument" />
<asp:DropDownList ID="cmbInstrument" runat="server" />
<ft:FTWebLabel ID="FTWebLabel3" runat="server" Text="Group" />
<asp:TextBox ID="txtGroup" runat="server" />
<ft:FTWebRadioButton ID="rbVolumeValue_0" runat="server" GroupName="rbVolumeValue" Text="Volume" Checked="true" />
<ft:FTWebRadioButton ID="rbVolumeValue_1" runat="server" GroupName="rbVolumeValue" Text="Value" />
<ft:FTWebButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
<ft:FTWebRequiredFieldValidator ID="rfvExchange" runat="server" ControlToValidate="cmbExchange" Display="None" ErrorMessage="Select an exchange." />
<ft:FTWebRegularExpressionValidator ID="revGroup" runat="server" ControlToValidate="txtGroup" Display="None" ValidationExpression="[A-Za-z0-9]*" ErrorMessage="The group takes letters and digits only." />
<asp:ValidationSummary ID="mActSecValSummary" runat="server" />
<div id="ocDiv" runat="server"><uc:FTReportGridUC ID="FTReportGridUC1" runat="server" /></div>
</form>
</body>
</html>
