/*
 * Declares the application and session lifecycle handlers; all five are empty, so start, end,
 * error and session events add no behaviour.
 */
using System;
using System.Web;
using System.Web.Routing;

namespace ADPolices
{
    public class Global : HttpApplication
    {
        void Application_Start(object sender, EventArgs e)
        {
        }

        void Application_End(object sender, EventArgs e)
        {
        }

        void Application_Error(object sender, EventArgs e)
        {
        }

        void Session_Start(object sender, EventArgs e)
        {
        }

        void Session_End(object sender, EventArgs e)
        {
        }
    }
}
