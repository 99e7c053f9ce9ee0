/*
 * Code-behind for the page shown after a password change; loading does nothing.
 */
using System;
using System.Web.UI;

namespace ADPolices.Account
{
    public partial class ChangePasswordSuccess : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
