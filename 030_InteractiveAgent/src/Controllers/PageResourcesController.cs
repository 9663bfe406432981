/*
 * Serves the help page stylesheet and a jQuery script, both embedded as manifest resources in the
 * executing assembly. Each action reads its resource fully into a string and returns it with
 * status 200.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Web.Configuration;
using System.Web.Http;

namespace InteractiveAgent.Controllers
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public class PageResourcesController: ApiController
    {
        [HttpGet]
        public HttpResponseMessage Index()
        {
            // The name must match the manifest resource name exactly. Otherwise
            // GetManifestResourceStream returns null and the StreamReader constructor throws
            // ArgumentNullException.
            String resourceName = "RALVIDOR.Flowster.InteractiveAgent.Areas.HelpPage.HelpPage.css";

            Assembly assem = Assembly.GetExecutingAssembly();

            var resources = assem.GetManifestResourceNames();

            // Disposing the reader closes the resource stream after its text has been copied into
            // the response.
            using (StreamReader textStreamReader = new StreamReader(assem.GetManifestResourceStream(resourceName)))
            {
                string text = textStreamReader.ReadToEnd();
                
                return new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new StringContent(text, Encoding.UTF8, "text/css")
                };
            }
        }

        [HttpGet]
        public HttpResponseMessage JQueryRef()
        {
            String resourceName = "RALVIDOR.Flowster.InteractiveAgent.Areas.HelpPage.jquery.min.js";

            Assembly assem = Assembly.GetExecutingAssembly();

            var resources = assem.GetManifestResourceNames();

            using (StreamReader textStreamReader = new StreamReader(assem.GetManifestResourceStream(resourceName)))
            {
                string text = textStreamReader.ReadToEnd();

                return new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new StringContent(text, Encoding.UTF8)
                };
            }
        }
    }
}
