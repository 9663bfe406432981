/*
 * Registers Views__ViewImports as the view for /Views/_ViewImports.cshtml under the mvc.1.0.view
 * kind, so MVC can find the class by that path. The namespace brings in the shared usings,
 * including localization, identity, tag helpers, logging, and the Flowster web, model, service and
 * resource namespaces. The class itself renders nothing.
 */
[assembly:global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views__ViewImports), @"mvc.1.0.view", @"/Views/_ViewImports.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    #line default
    #line hidden
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.Localization;

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden
    using Microsoft.AspNetCore.Identity;

    #line default
    #line hidden
    using RALVIDOR.Flowster.Web.Services;

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden
    using RALVIDOR.Flowster.Web;

    #line default
    #line hidden
    using RALVIDOR.Flowster.Web.Models;

    #line default
    #line hidden
    using Web.Services;

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden
    using Microsoft.AspNetCore.Mvc.TagHelpers;

    #line default
    #line hidden

    #line default
    #line hidden
    using Microsoft.Extensions.Logging;

    #line default
    #line hidden
    using System.Text.Encodings.Web;

    #line default
    #line hidden
    using Microsoft.AspNetCore.Http.Features;

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden

    #line default
    #line hidden
    using RALVIDOR.Flowster.Web.Resources;

    #line default
    #line hidden
    /// <summary>
    /// Records a SHA-256 checksum of /Views/_ViewImports.cshtml, which the hosting runtime can
    /// compare against the file on disk to tell whether the source has changed.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views__ViewImports : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The body is empty, so rendering this page writes no output. Because the method contains
        /// no await, warning 1998 is disabled around it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
    }
}
