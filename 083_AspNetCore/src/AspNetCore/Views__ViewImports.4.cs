/*
 * Shared imports view whose using and static resource directives are applied to the views beneath
 * it; the other view in this document lists the same imports and records this file's hash.
 * Rendering it writes nothing.
 */
#pragma checksum "C:\MyFiles\TFS\Flowster\WebFrontEnd\Views\_ViewImports.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e"
namespace AspNetCore {
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    using static global::RALVIDOR.Flowster.Web.Resources.Shared;
    using static global::RALVIDOR.Flowster.Web.Resources.Tasks;
    #nullable disable
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewComponents;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Resources;
    using RALVIDOR.Flowster.DAL.DtoLibrary;
    using RALVIDOR.Flowster.Web.Services;
    using RALVIDOR.Flowster.Web.Services.Interfaces;
    using Microsoft.Extensions.Localization;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using Microsoft.AspNetCore.Identity;
    using RALVIDOR.Flowster.Web;
    using Microsoft.AspNetCore.Http;
    #line hidden
    // This hash equals the second checksum attribute on the dependency view, which links that view
    // to this imports file.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    #nullable restore
    public class Views__ViewImports : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// The empty body emits no markup, so executing this page only completes a task with no
        /// effect on the response.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
