/*
 * Code-behind for the site master page; its load handler does nothing.
 */
using System;

namespace ADPolices
{
    public partial class SiteMaster : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
