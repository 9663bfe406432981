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
    #line 1 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Identity;

    #line default
    #line hidden
    #line 1 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 2 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"
    using RALVIDOR.Flowster;

    #line default
    #line hidden
    #line 3 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 4 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web;

    #line default
    #line hidden
    #line 5 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Helpers;

    #line default
    #line hidden
    #line 6 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization;

    #line default
    #line hidden
    #line 7 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"
    using System.Linq;

    #line default
    #line hidden
    #line 8 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 9 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 10 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"
    using System.Web;

    #line default
    #line hidden
    #line 11 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 12 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 13 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 14 "D:\Projects\Xperience\Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 1 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetPartial.cshtml"
    using System;

    #line default
    #line hidden
    #line 2 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetPartial.cshtml"

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"b132f8a89dd58dd1b161690f95596b16e3977b5feb3d5e08254197e19340c85e", @"/Views/Dashboard/Widgets/WfStatusWidget/_WfStatusWidgetPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_WfStatusWidget__WfStatusWidgetPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        #pragma warning disable 1998
        #line hidden
        #line hidden
        public Views_Dashboard_Widgets_WfStatusWidget__WfStatusWidgetPartial()
        {
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel> Html { get; private set; }
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(122, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 2 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetPartial.cshtml"
  
    var frameGuid = Model.Guid;
    int refreshTimeVal = 0;
    string refreshTime = Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
    int.TryParse(refreshTime, out refreshTimeVal);
    int intervalDaysVal = 0;
    string intervalDays = Model.Configurations.FirstOrDefault(c => c.Key == "IntervalDays")?.Value;
    int.TryParse(intervalDays, out intervalDaysVal);

#line default
#line hidden
            BeginContext(542, 95, true);
            WriteLiteral("\r\n<script>\r\n    $(function () {\r\n        startTimer(function () {\r\n            getWfStatusInfo(");
            EndContext();
            BeginContext(638, 8, false);
#line 14 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetPartial.cshtml"
                       Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(646, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(649, 12, false);
#line 14 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetPartial.cshtml"
                                    Write(intervalDaysVal);

#line default
#line hidden
            EndContext();
            BeginContext(661, 15, true);
            WriteLiteral(");\r\n        }, ");
            EndContext();
            BeginContext(677, 8, false);
#line 15 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetPartial.cshtml"
                  Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(685, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(688, 11, false);
#line 15 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetPartial.cshtml"
                                        Write(refreshTimeVal);

#line default
#line hidden
            EndContext();
            BeginContext(699, 30, true);
            WriteLiteral(" * 60000);\r\n    });\r\n</script>");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
