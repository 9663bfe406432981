using Microsoft.AspNetCore.Mvc;
using System;

namespace Web.Controllers
{
    public class CookieController : Controller
    {
        // Sets a cookie for jwt token of the username
        public string SetCookie(string val)
        {
            if (val != null)
                Response.Cookies.Append("_webappsjwt", val, new Microsoft.AspNetCore.Http.CookieOptions()
                {
                    Expires = DateTime.Now.AddYears(1)
                });
            return "";
        }

        // Sets a cookie for the external user to track the client authentication
        public string SetCookieExternal(string val)
        {
            if (val != null)
                Response.Cookies.Append("_webappext", val, new Microsoft.AspNetCore.Http.CookieOptions()
                {
                    Expires = DateTime.Now.AddYears(1)
                });
            return "";
        }

        // Sets a cookie for the client authentication. Prevents invalidation when new tokens from external providers are fetched in a different tab
        public string SetCookieExternalClient(string val)
        {
            if (val != null)
                Response.Cookies.Append("_webappextclient", val, new Microsoft.AspNetCore.Http.CookieOptions()
                {
                    Expires = DateTime.Now.AddYears(1)
                });
            return "";
        }

        public bool DeleteToken()
        {
            //the user token - if any
            Response.Cookies.Delete("_webappsjwt");
            return true;
        }
    }
}
