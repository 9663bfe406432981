/*
 * Renders each key/value pair of the string dictionary in ViewData["Results"] as two labels
 * followed by a line break, in the order the dictionary enumerates them, and ends with a newline.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
    
    #line 1 "E:\Workspace\Full Copy 1.4\Flowster\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization;
    
    #line default
    #line hidden
        [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"e863ed56980004f47ccef38ac2b79d5b100c5c659e7cc9b094c229b9239db81b", @"/Views/Tasks/getAttributes.cshtml")]
        [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_getAttributes : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 2 "E:\Workspace\Full Copy 1.4\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAttributes.cshtml"
  
    // The as-cast yields null when the key is missing or holds another type, and the foreach then
    // throws NullReferenceException. An empty dictionary renders only the closing newline.
    foreach (var Result in (ViewData["Results"] as Dictionary<string, string>))
    {

#line default
#line hidden
            BeginContext(79, 11, true);
            WriteLiteral("    <label>");
            EndContext();
            BeginContext(91, 10, false);
#line 4 "E:\Workspace\Full Copy 1.4\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAttributes.cshtml"
                    // Write HTML-encodes the key, so markup characters in it show as text rather
                    // than becoming tags.
                    Write(Result.Key);

#line default
#line hidden
            EndContext();
            BeginContext(101, 16, true);
            WriteLiteral("</label> <label>");
            EndContext();
            BeginContext(118, 12, false);
#line 4 "E:\Workspace\Full Copy 1.4\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAttributes.cshtml"
                                             // The value is HTML-encoded the same way as the key.
                                             Write(Result.Value);

#line default
#line hidden
            EndContext();
            BeginContext(130, 17, true);
            WriteLiteral("</label> <br />\r\n");
            EndContext();
#line 5 "E:\Workspace\Full Copy 1.4\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAttributes.cshtml"
    }

#line default
#line hidden
            BeginContext(150, 2, true);
            WriteLiteral("\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Filled by the view activator; none of these helpers is used by this page's body.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
