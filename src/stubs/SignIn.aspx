<%-- Stand-in for the sign-in service: signs in with the exchanges (ex) and MCX-SX FIM instruments (fim) given. --%>
<%@ Page Language="C#" %>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
    Session["User"] = new FT.GenericBL.User { ExchangesAllowed = Request["ex"], LstMCXSXFIMInstruments = Request["fim"] == null ? null : new System.Collections.Generic.List<string>(Request["fim"].Split(',')) };
    Response.Redirect("~/MostActiveSecurities.aspx");
}
</script>
