/*
 * Renders the shared unauthorized page by storing the localized Unauthorized text as the view
 * title, switching off the layout, and writing that same text inside an h2 heading. The injected
 * helper properties are filled in by the Razor view activator before ExecuteAsync runs.
 */
using Resources = RALVIDOR.Flowster.Web.Resources;
namespace AspNetCore
{
    #pragma warning disable 1591
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using RALVIDOR.Flowster.Web;

    /// <summary>
    /// Each attribute records a SHA-256 checksum for the view file named in its last argument.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"9ec0cfd8023a3877fcbb5912db0ef7f95cd1ec6da01f8ca4e32d0db2a6f96736", @"/Views/Shared/Unauthorized.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_Unauthorized : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page in strict order and never awaits, so it runs synchronously; warning 1998
        /// is switched off around it for that reason.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            
    #line 2 "/Views/Shared/Unauthorized.cshtml"
  
    ViewBag.Title = @Resources.Shared.Unauthorized;

    #line default
    #line hidden
            BeginContext(84, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            
            #line 8 "/Views/Shared/Unauthorized.cshtml"
  
    // An empty layout name means no layout page wraps this output, so only the heading below is
    // sent.
    Layout = string.Empty;

    #line default
    #line hidden
            BeginContext(121, 6, true);
            WriteLiteral("\r\n<h2>");
            EndContext();
            BeginContext(128, 19, false);
#line 11 "/Views/Shared/Unauthorized.cshtml"
// Write HTML-encodes the resource text, while WriteLiteral emits fixed markup unchanged.
Write(Resources.Shared.Unauthorized);

#line default
#line hidden
            EndContext();
            BeginContext(147, 7, true);
            WriteLiteral("</h2>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Set through the private setter by the view activator before rendering.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [RazorInject]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
