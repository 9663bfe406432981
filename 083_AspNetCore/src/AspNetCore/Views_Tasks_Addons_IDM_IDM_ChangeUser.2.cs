/*
 * Renders a fixed "Change user" button inside a div with class changeuser, for a Razor page whose
 * model is a list of WorkflowParameterDto. ExecuteAsync writes one literal HTML block and reads
 * neither the model nor the injected localizer, so the output is the same for every model and
 * culture.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Collections.Generic;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.Extensions.Configuration;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Controllers;
    using RALVIDOR.Flowster.Web.Extensions;
    using RALVIDOR.Flowster.Web.Services;
    using RALVIDOR.Flowster.Web.Infrastructure;
    using RALVIDOR.Flowster.Web.Infrastructure.Models;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.Extensions.Caching.Memory;
    using Microsoft.Extensions.Logging;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.Extensions.Options;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.AspNetCore.Http.Extensions;
    using System.Web;
    using System.Security.Claims;
    using Web.Services;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
#line default
#line hidden
    #line 1 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"

#line default
#line hidden

    /// <summary>
    /// Each attribute pairs this class with a source file and its SHA-256 hash, so Razor runtime
    /// compilation can tell whether the view or its imports have changed since this class was
    /// built.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"699c000aa1ce354b93fd64bc18b8592614748425d6fbed82de6ef8a5e0d1c499", @"/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Addons_IDM_IDM_ChangeUser : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Warning 1998 is suppressed because this async method has no await and finishes
        /// synchronously.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // WriteLiteral emits the string as-is without HTML encoding, so any markup change here
            // goes straight to the response.
            WriteLiteral(@"

<div class=""changeuser"">
    <button class=""btn-change-user"">
        <span class=""svg-img"">
            <img src=""/images/svg/arrow-left-circle.svg"" alt=""logo"" svg-inline="""" role=""img"">
        </span>
        <span class=""text"">Change user</span>
    </button>
</div>
");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// The page activator sets this through dependency injection before rendering, which is why
        /// the setter is private.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlLocalizer Local { get; private set; }
        #nullable disable
    }
}
#pragma warning restore 1591
