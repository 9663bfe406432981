/*
 * Renders an error page for a status code: it sets the response status and passes the view a
 * status label and whether the session holds an exception entry.
 */
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.Web.Helper;

namespace RALVIDOR.Flowster.Web.Controllers
{
    public class ErrorController : Controller
    {
        public IActionResult Index(int status)
        {
            Response.StatusCode = status;
            // A status number with no named HttpStatusCode member still casts, and its ToString
            // gives just the digits.
            HttpStatusCode hstatus = (HttpStatusCode)status;
            ViewData["errorStatus"] = $"{status} {StringHelper.SlitByCase(hstatus.ToString())}";

            // This stores the key name "exceptionSess" when the session has that key, or null
            // otherwise, not the value stored under it.
            ViewData["Exception"] = HttpContext.Session.Keys.FirstOrDefault(k => k == "exceptionSess");
            return View();
        }
    }
}
