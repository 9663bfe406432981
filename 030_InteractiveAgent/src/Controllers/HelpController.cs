/*
 * Serves the API help page and its parameter details. Index asks the API explorer on
 * Startup.config for every described action and builds a view model from them with distinct
 * controller names. It renders Index.cshtml through RazorView and returns the result as UTF-8
 * HTML. ParametersModal looks up one action by route and returns its parameters as HTML table
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using InteractiveAgent.Models;
using System.Net.Http;
using System.Net;
using System.Text;
using InteractiveAgent.Areas.HelpPage;

namespace InteractiveAgent.Controllers
{
    /// <summary>
    /// Excluding this controller keeps the help endpoints out of the list they display.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public class HelpController : ApiController
    {
        [HttpGet]
        public HttpResponseMessage Index()
        {
            IApiExplorer apiExplorer = Startup.config.Services.GetApiExplorer();
            List<ApiDescription> list = apiExplorer.ApiDescriptions.Cast<ApiDescription>().ToList();

            var model = new ApiDescriptionsViewModel
            {
                controllerNames = list.Select(x=> x.ActionDescriptor.ControllerDescriptor.ControllerName).Distinct().ToList(),
                apiDescriptions = list,
                tempParamsBody = string.Empty
            };

            RazorView view = new RazorView("Index.cshtml", model);

            String body = view.Run();

            return new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent(body, Encoding.UTF8, "text/html")
            };
        }

        [HttpGet]
        public String ParametersModal(String route_id)
        {
            // Callers pass the route with colons in place of slashes, for example "api:values"
            // becomes "api/values", so it matches RelativePath exactly.
            route_id = route_id.Replace(":", "/");

            string resultRows = String.Empty;

            IApiExplorer apiExplorer = Startup.config.Services.GetApiExplorer();
            List<ApiDescription> list = apiExplorer.ApiDescriptions.Cast<ApiDescription>().ToList();

            // Only the first action with this exact path is used. When no action matches, the
            // method returns an empty string.
            if(list.Any(x => x.RelativePath.Equals(route_id)))
                foreach (var parameter in list.Where(x => x.RelativePath.Equals(route_id)).Select(y => y.ParameterDescriptions).ToList()[0])
                {
                    resultRows += "<tr>" +
                                    "<td class='parameter-name'>" + parameter.Name + "</td>" +
                                    "<td class='parameter-documentation'>" + parameter.Documentation + "</td>" +
                                    "<td class='parameter-annotations'>" + parameter.Source.ToString() + "</td>" +
                                    "<td class='parameter-annotations'>" + parameter.ParameterDescriptor.IsOptional.ToString() + "</td>" +
                                    "<td class='parameter-type'>" + parameter.ParameterDescriptor.ParameterType.Name + "</td>" +
                                  "</tr>";
                }

            return resultRows;
        }
    }
}
