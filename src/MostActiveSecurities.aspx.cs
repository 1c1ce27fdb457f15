/*
 * Code-behind for the most active securities report page. On first load, Page_Load fills the
 * exchange list from the user's allowed exchanges, then fills the instrument list for whichever
 * exchange ends up selected, sets which inputs are enabled and binds a default report. Changing
 * the exchange reloads the instruments and re-applies the enable rules. Submit binds the report
 * for the chosen exchange, instrument, group and volume/value choice. Every handler catches its
 * exceptions and writes them to ErrorLog instead of letting them escape.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using FT.TradingBL;
using FT.GenericBL;
using FT.UI.UserControls;
using System.Web.SessionState;

/// <summary>
/// Shows the Most Active Securities Report.
/// </summary>

public partial class MostActiveSecurities : FT.BasePage, IRequiresSessionState
{
    
    #region Private and Protected members

    /// <summary>
    /// Controls declared on the page markup; ASP.NET assigns them before any handler here runs.
    /// </summary>
    protected UserControls_PopupHeader PopupHeader1;

    protected FTWebControl.FTWebLabel FTWebLabel2;
    protected System.Web.UI.WebControls.DropDownList cmbExchange;
    protected FTWebControl.FTWebLabel FTWebLabel1;
    protected System.Web.UI.WebControls.DropDownList cmbInstrument;
    protected FTWebControl.FTWebLabel FTWebLabel3;
    protected System.Web.UI.WebControls.TextBox txtGroup;
    protected FTWebControl.FTWebRadioButton rbVolumeValue_0;
    protected FTWebControl.FTWebRadioButton rbVolumeValue_1;
    protected FTWebControl.FTWebButton btnSubmit;
    protected System.Web.UI.WebControls.ValidationSummary mActSecValSummary;
    protected FTWebControl.FTWebRequiredFieldValidator rfvExchange;
    protected FTWebControl.FTWebRegularExpressionValidator revGroup;
    protected FTReportGridUC FTReportGridUC1;
    protected HtmlGenericControl ocDiv;
    protected HtmlForm frmMostActiveSecurities;
    /// <summary>
    /// Assigned only on the first, non-postback load, so it keeps its empty default on postbacks.
    /// </summary>
    protected string strExAllowed = String.Empty;
    protected string strCSS = String.Empty;
    /// <summary>
    /// Set at the start of each Page_Load; the other handlers run after Page_Load in the same
    /// request and read it from here.
    /// </summary>
    private User objUser;

    protected new DefaultProfile Profile
    {
        get
        {
            // The as cast gives null rather than throwing when the profile is not a
            // DefaultProfile.
            return (Context.Profile as DefaultProfile);
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (this.Context.ApplicationInstance as ASP.global_asax);
        }
    }

    /// <summary>
    /// Worked out again on every request in Page_Load; both start as false.
    /// </summary>
    protected bool IsMobileRequest = false;
    protected bool IsTabletRequest = false;

    #endregion

    #region Page Event handlers

    /// <summary>
    /// Page Load event handler. Initializes and binds the exchange and instrument lists and the most active securities grid.
    /// </summary>

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Subscribed on every request, because handler wiring is not kept across postbacks and
            // grid rows bound later in this request must raise the event.
            FTReportGridUC1.gvRowEvent += new EventHandler<GridViewRowEventArgs>(FTReportGridUC1_gvRowEvent);
            this.IsMobileRequest = FT.Utility.IsMobileDevice();
            this.IsTabletRequest = FT.Utility.IsTabletDevice();
            strCSS = FT.Utility.IncludeCSS("Grid");
            objUser = FT.SessionManager.GetLoggedinUser;
            if (objUser != null && !Page.IsPostBack)
            {
                strExAllowed = CommonMethods.AllowedInstForMktEnq(true, true, true, true, objUser.ExchangesAllowed, null, false);
                DataView dvExchgAllowed = CommonMethods.GetExchangeswithNormalSegmentId(objUser.ExchangesAllowed, false, false).DefaultView;
                // Removes segment ids 2, 4 and 33 from the exchanges offered in the dropdown.
                dvExchgAllowed.RowFilter = "SegmentId not in (2, 4, 33)";
                cmbExchange.DataSource = dvExchgAllowed;
                cmbExchange.DataTextField = "Exchange";
                cmbExchange.DataValueField = "SegmentId";
                cmbExchange.DataBind();
                // After the DataBind above, SelectedValue is the first exchange in the filtered
                // list, so the instruments shown belong to it; with an empty list it is an empty
                // string.
                cmbInstrument.DataSource = CommonMethods.GetExchangeInstruments(cmbExchange.SelectedValue, objUser.ExchangesAllowed, objUser.LstMCXSXFIMInstruments, true);
                cmbInstrument.DataTextField = "Text";
                cmbInstrument.DataValueField = "Value";
                cmbInstrument.DataBind();

                // Must run after both lists are bound, since it reads the exchange selection just
                // made.
                EnableDisableControls();

                FTReportGridUC1.BindReportGrid(Reports.GetMostActiveSecurities());
            }
            // Attached on every request so the rendered group box always carries the client-side
            // key filter.
            txtGroup.Attributes.Add("onkeypress", "javascript:return Text_NumAlphaKeyPress(event);");
            cmbExchange.Focus();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MostActiveSecurities.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Exchange Index Changed event handler.
    /// </summary>
    protected void cmbExchange_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // The list is rebuilt from scratch, so any earlier instrument choice is lost when the
            // exchange changes.
            cmbInstrument.DataSource = CommonMethods.GetExchangeInstruments(cmbExchange.SelectedValue, objUser.ExchangesAllowed, objUser.LstMCXSXFIMInstruments, true);
            cmbInstrument.DataTextField = "Text";
            cmbInstrument.DataValueField = "Value";
            cmbInstrument.DataBind();
            // Cleared so that a group typed for one exchange is not submitted with another.
            txtGroup.Text = "";

            EnableDisableControls();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MostActiveSecurities.aspx", "cmbExchange_SelectedIndexChanged", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    #endregion

    #region private Methods

    /// <summary>
    /// Enables/Disbales controls based on cmbExchange_SelectedIndexChanged.
    /// </summary>
    private void EnableDisableControls()
    {
        // Example: "3" enables the group box; any other value, including an empty one, disables
        // it.
        if (cmbExchange.SelectedValue == "3")
        {
            txtGroup.Enabled = true;
        }
        else
        {
            txtGroup.Enabled = false;
        }
        // Example: "1" enables the instrument list but not the group box; "2" or an empty value
        // disables both, and "3" enables both.
        if (cmbExchange.SelectedValue == "1" || cmbExchange.SelectedValue == "3" ||
            cmbExchange.SelectedValue == "15" || cmbExchange.SelectedValue == "17" ||
            cmbExchange.SelectedValue == "13" || cmbExchange.SelectedValue == "21" ||
            cmbExchange.SelectedValue == "25" || cmbExchange.SelectedValue == "19" ||
            cmbExchange.SelectedValue == "11")
        {
            cmbInstrument.Enabled = true;
        }
        else
        {
            cmbInstrument.Enabled = false;
        }
    }

    /// <summary>
    /// ReportGridUC row Event handler to get the labels from resources
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FTReportGridUC1_gvRowEvent(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.Header)
            {
                // Assumes the header has at least five cells; with fewer, the indexer throws and
                // the catch below logs it.
                e.Row.Cells[0].Attributes.Add("id", "7");
                e.Row.Cells[1].Attributes.Add("id", "31");
                e.Row.Cells[2].Attributes.Add("id", "79");
                e.Row.Cells[3].Attributes.Add("id", "91");
                e.Row.Cells[4].Attributes.Add("id", "8");

                for (int columncounter = 0; columncounter < e.Row.Cells.Count; columncounter++)
                {
                    // Each header text is passed through ResourceManager, and the returned value
                    // replaces the original label.
                    e.Row.Cells[columncounter].Text = ResourceManager.GetCultureSpecificNames(e.Row.Cells[columncounter].Text);
                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Data rows are still rendered but get display:none, so the browser does not show
                // them.
                e.Row.Style.Add("display", "none");
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MostActiveSecurities.aspx", "FTReportGridUC1_gvRowEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion

    /// <summary>
    /// Submit click event handler. Binds the grid with the report for the chosen filters.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            // Runs only when the page validators, including the exchange and group checks, have
            // passed; otherwise the grid keeps what it had.
            if (Page.IsValid)
            {
                // The last argument is true when the second volume/value radio button is checked.
                FTReportGridUC1.BindReportGrid(Reports.GetMostActiveSecurities(cmbExchange.SelectedValue, cmbInstrument.SelectedValue, txtGroup.Text, rbVolumeValue_1.Checked));
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MostActiveSecurities.aspx", "btnSubmit_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
}
