/*
 * Code-behind for the password change page; its load handler does nothing.
 */
using System;
using System.Web.UI;

namespace ADPolices.Account
{
    public partial class ChangePassword : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
