<%@ Control Language="C#" Inherits="FT.UI.UserControls.FTReportGridUC" %>
<asp:GridView ID="gvReport" runat="server" OnRowDataBound="gvReport_RowDataBound" />
