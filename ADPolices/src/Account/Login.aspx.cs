using System;
using System.Web;
using System.Web.UI;

namespace ADPolices.Account
{
    public partial class Login : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The query key must match the one Register reads, or the return target is lost.
            // The value is URL-encoded so that its own query characters cannot break the Register
            // link.
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
