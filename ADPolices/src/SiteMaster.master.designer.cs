namespace ADPolices
{
    public partial class SiteMaster
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
        protected global::System.Web.UI.WebControls.LoginView HeadLoginView;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::Telerik.Web.UI.RadMenu RadMenu1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    }
}
