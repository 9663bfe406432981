using Resources = RALVIDOR.Flowster.Web.Resources;
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Tasks_TrackWorkflowPending), @"mvc.1.0.view", @"/Views/Tasks/TrackWorkflowPending.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"a9b2254047e7c6f187579c8465f2b367cc24c0ae8aab35b70aca21ac9c2b79d5", @"/Views/Tasks/TrackWorkflowPending.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_TrackWorkflowPending : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(35, 207, true);
            WriteLiteral("\r\n<div class=\"form-horizontal\" id=\"trackWfPendingForm\">\r\n\r\n    <div style=\"text-align: center;\">\r\n        <strong><img style=\'margin-top:-2px\' src=\'/images/ajax-loader.gif\' /><i class=\'customSkinItem\'>&nbsp ");
            EndContext();
            BeginContext(243, 21, false);
#nullable restore
#line 6 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflowPending.cshtml"
                                                                                                                                                           Write(Resources.Tasks.WorkflowPending);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(264, 237, true);
            WriteLiteral("</i></strong>\r\n    </div>\r\n\r\n    <br />\r\n    <br />\r\n    <br />\r\n    <div class=\"alert alert-info alert-dismissable\">\r\n        <a href=\"#\" class=\"close\" data-dismiss=\"alert\" aria-label=\"close\">&times;</a>\r\n        <strong>Info!</strong> ");
            EndContext();
            BeginContext(502, 20, false);
#nullable restore
#line 13 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflowPending.cshtml"
                                                                       Write(Resources.History.TrackingInfo);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(522, 22, true);
            WriteLiteral("\r\n    </div>\r\n</div>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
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
