using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FTWebControl
{
    /// <summary>The site's own subclasses of the Web controls.</summary>
    public class FTWebLabel : Label { }
    public class FTWebRadioButton : RadioButton { }
    public class FTWebButton : Button { }
    public class FTWebRequiredFieldValidator : RequiredFieldValidator { }
    public class FTWebRegularExpressionValidator : RegularExpressionValidator { }
}

namespace FT.UI.UserControls
{
    /// <summary>Binds the report that it was given on every request, raising gvRowEvent for each row.</summary>
    public class FTReportGridUC : UserControl
    {
        protected GridView gvReport;

        public event EventHandler<GridViewRowEventArgs> gvRowEvent;

        public void BindReportGrid(DataTable dtReport)
        {
            ViewState["Report"] = dtReport;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            gvReport.DataSource = ViewState["Report"];
            gvReport.DataBind();
        }

        protected void gvReport_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (gvRowEvent != null) gvRowEvent(sender, e);
        }
    }
}

/// <summary>The popup's header: the page title and a close link.</summary>
public class UserControls_PopupHeader : UserControl { }
