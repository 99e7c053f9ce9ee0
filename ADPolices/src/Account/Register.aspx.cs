/*
 * Handles the step after sign-up. On load, the ReturnUrl query value becomes the wizard's continue
 * target, but only if it is a local path. When the wizard creates a user, that user is signed in
 * with a session-only cookie and redirected to the continue target. The target is checked again,
 * and the user goes to the site root if it is empty or not local.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;

namespace ADPolices.Account
{
    public partial class Register : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string returnUrl = Request.QueryString["ReturnUrl"];
            RegisterUser.ContinueDestinationPageUrl = IsLocalUrl(returnUrl) ? returnUrl : null;
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, createPersistentCookie: false);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;

            // The target is checked again here, so an empty or non-local value sends the user to
            // the root.
            if (String.IsNullOrEmpty(continueUrl) || !IsLocalUrl(continueUrl))
            {
                continueUrl = "~/";
            }

            Response.Redirect(continueUrl);
        }

        private static bool IsLocalUrl(string url)
        {
            if (String.IsNullOrEmpty(url))
            {
                return false;
            }
            if (url[0] == '/')
            {
                // A leading slash is local unless a slash or backslash follows it: "/a" and "/"
                // pass, but "//host" and "/\host" fail.
                return url.Length == 1 || (url[1] != '/' && url[1] != '\\');
            }
            // Otherwise only "~/" paths pass, with the same rule for the third character: "~/a"
            // passes, while "~//a" and "a/b" fail.
            return url.Length > 1 && url[0] == '~' && url[1] == '/'
                && (url.Length == 2 || (url[2] != '/' && url[2] != '\\'));
        }
    }
}
