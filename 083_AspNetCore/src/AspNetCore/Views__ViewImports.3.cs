/*
 * Holds the using directives and injected helper properties of the shared imports file; as a page
 * it writes nothing, because ExecuteAsync is empty. Its checksum for /Views/_ViewImports.cshtml is
 * the same string the grid page records for that file.
 */
using System.Threading.Tasks;
namespace AspNetCore
{
    #line hidden
    using System.Text.Encodings.Web;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Routing;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Helpers;
    using RALVIDOR.Flowster.Web.Models;
    using RALVIDOR.Flowster.Web.Resources;
    
    #line default
    #line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views__ViewImports : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The body is empty, so rendering this page produces no output and completes at once;
        /// warning 1998 is turned off because the async method has no await.
        /// </summary>
        public override async Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
        /// <summary>
        /// As in the grid page, the view engine sets these properties through RazorInject; here
        /// Html is typed for a dynamic model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
