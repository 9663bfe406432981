#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Extensions;
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
    using System.Web;
    using Web.Services;
#line 1 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http

#line default
#line hidden
    ;
#line 2 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Extensions

#line default
#line hidden
    ;
#line 3 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 4 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 5 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 6 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels

#line default
#line hidden
    ;
#line 7 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
using System.Web

#line default
#line hidden
    ;
#line 8 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 9 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 10 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
using Web.Services

#line default
#line hidden
    ;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"9aef4d36c07626873e5b2f7648d4e57cef8843c0a5646f555207edfaa35d95f9", @"/Views/Dashboard/Widgets/WfExecutionsWidget/_WfExecutionsWidgetPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_WfExecutionsWidget__WfExecutionsWidgetPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            BeginContext(122, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 3 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\WfExecutionsWidget\_WfExecutionsWidgetPartial.cshtml"
  
    var guid = Model.Guid;
    var refreshTime = 0;
    var refreshTimeRaw = Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
    Int32.TryParse(refreshTimeRaw, out refreshTime);

    var chartDisplayName = Model.Configurations.FirstOrDefault(c => c.Key == "ChartDisplayName")?.Value;

    var reportType = 0;
    var reportTypeRaw = Model.Configurations.FirstOrDefault(c => c.Key == "DisplayType")?.Value;
    Int32.TryParse(reportTypeRaw, out reportType);

    var reportTimestampsPreferancesAsInt = 0;
    var reportTimestampsPreferances = Model.Configurations.FirstOrDefault(c => c.Key == "ReportOnlyActiveTimestamps")?.Value;
    Int32.TryParse(reportTimestampsPreferances, out reportTimestampsPreferancesAsInt);

    var notEmptyElementIds = Model.Configurations.Where(c => c.Key == "SelectedWfVersionId").Select(o => o.Value).ToArray();


#line default
#line hidden
            BeginContext(1022, 101, true);
            WriteLiteral("\r\n\r\n<script>\r\n    $(function () {\r\n        startTimer(function () {\r\n            getWfExecutionsInfo(");
            EndContext();
            BeginContext(1124, 8, false);
#line 23 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\WfExecutionsWidget\_WfExecutionsWidgetPartial.cshtml"
                           Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1132, 20, true);
            WriteLiteral(", htmlHelperDecode(\'");
            EndContext();
            BeginContext(1153, 11, false);
#line 23 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\WfExecutionsWidget\_WfExecutionsWidgetPartial.cshtml"
                                                               Write(chartDisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(1164, 4, true);
            WriteLiteral("\'), ");
            EndContext();
            BeginContext(1169, 11, false);
#line 23 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\WfExecutionsWidget\_WfExecutionsWidgetPartial.cshtml"
                                                                                                     Write(reportType);

#line default
#line hidden
            EndContext();
            BeginContext(1180, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(1183, 26, false);
#line 23 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\WfExecutionsWidget\_WfExecutionsWidgetPartial.cshtml"
                                                                                                                                 Write(reportTimestampsPreferancesAsInt);

#line default
#line hidden
            EndContext();
            BeginContext(1209, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(1212, 46, false);
#line 23 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\WfExecutionsWidget\_WfExecutionsWidgetPartial.cshtml"
                                                                                                                                                             Write(Html.Raw(Json.Serialize(notEmptyElementIds)));

#line default
#line hidden
            EndContext();
            BeginContext(1258, 15, true);
            WriteLiteral(");\r\n        }, ");
            EndContext();
            BeginContext(1274, 8, false);
#line 25 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\WfExecutionsWidget\_WfExecutionsWidgetPartial.cshtml"
                      Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1282, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(1285, 11, false);
#line 25 "C:\inetpub\wwwroot\Flowster\Dev\RALVIDOR.Flowster.Web\Views\Dashboard\Widgets\WfExecutionsWidget\_WfExecutionsWidgetPartial.cshtml"
                                Write(refreshTime);

#line default
#line hidden
            EndContext();
            BeginContext(1296, 30, true);
            WriteLiteral(" * 60000);\r\n    });\r\n</script>");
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
        public IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
