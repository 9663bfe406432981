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
    #line 1 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
    using System;

    #line default
    #line hidden
    #line 2 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"cbdd42a80af9954ddcf35139f39e0e151165a1677e72a1233138f49fb0f47768", @"/Views/Dashboard/Widgets/WfStatusWidget/_WfStatusWidgetConfigPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_WfStatusWidget__WfStatusWidgetConfigPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("method", "post", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning disable 1998
        #line hidden
        #line hidden
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        #line hidden
        public Views_Dashboard_Widgets_WfStatusWidget__WfStatusWidgetConfigPartial()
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
            BeginContext(113, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 2 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
  
    var frameGuid = Model.Guid;
    var innerFormId = "configureWidget" + frameGuid.ToString();

#line default
#line hidden
            BeginContext(197, 8, true);
            WriteLiteral("\r\n\r\n<h4>");
            EndContext();
            BeginContext(206, 43, false);
#line 10 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
Write(RALVIDOR.Flowster.Web.Resources.Dashboard.WorkflowStatusWidgetConfiguration);

#line default
#line hidden
            EndContext();
            BeginContext(249, 11, true);
            WriteLiteral("</h4>\r\n<h5>");
            EndContext();
            BeginContext(261, 25, false);
#line 11 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
Write(RALVIDOR.Flowster.Web.Resources.Dashboard.ConfigureWidget);

#line default
#line hidden
            EndContext();
            BeginContext(286, 7, true);
            WriteLiteral("</h5>\r\n");
            EndContext();
            BeginContext(293, 849, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "cbdd42a80af9954ddcf35139f39e0e151165a1677e72a1233138f49fb0f477685594", async() => {
                BeginContext(341, 105, true);
                WriteLiteral(@"
    <div style=""width: 100%;"">
        <div class=""form-group"">
            <label for=""refreshTime"">");
                EndContext();
                BeginContext(447, 21, false);
#line 15 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
                                                Write(RALVIDOR.Flowster.Web.Resources.Dashboard.RefreshTime);

#line default
#line hidden
                EndContext();
                BeginContext(468, 252, true);
                WriteLiteral(@"</label>
            <input type=""number"" id=""refreshTime"" name=""refreshTime"" class=""form-control"" required  min=""1"">
        </div>
    </div>
    <div style=""width: 100%;"">
        <div class=""form-group"">
            <label for=""intervalDays"">");
                EndContext();
                BeginContext(721, 22, false);
#line 20 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.Dashboard.IntervalDays);

#line default
#line hidden
                EndContext();
                BeginContext(743, 64, true);
                WriteLiteral("  <span class=\"glyphicon glyphicon-info-sign\" data-rel=\"tooltip\"");
                EndContext();
                BeginWriteAttribute("title", " title=\"", 807, "\"", 863, 1);
#line 20 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
WriteAttributeValue("", 815, Html.Raw(RALVIDOR.Flowster.Web.Resources.Dashboard.WidgetStatusIntervalTooltip), 815, 48, false);

#line default
#line hidden
                EndWriteAttribute();
                BeginContext(864, 170, true);
                WriteLiteral("></span></label>\r\n           \r\n            <input type=\"number\" id=\"intervalDays\" name=\"intervalDays\" class=\"form-control\" required min=\"0\">\r\n        </div>\r\n    </div>\r\n");
                EndContext();
#line 25 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
     await Html.RenderPartialAsync("./Widgets/WidgetConfigPartialFooter", Model);

#line default
#line hidden
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper.Method = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "id", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
#line 7 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
AddHtmlAttributeValue("", 317, innerFormId, 317, 7, false);

#line default
#line hidden
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "name", 1, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
#line 7 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
AddHtmlAttributeValue("", 332, innerFormId, 332, 7, false);

#line default
#line hidden
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(1142, 11, true);
            WriteLiteral("\r\n\r\n<script");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 1153, "\"", 1170, 2);
            WriteAttributeValue("", 1158, "script_", 1158, 7, true);
#line 29 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
WriteAttributeValue("", 1165, frameGuid, 1165, 5, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1171, 11, true);
            WriteLiteral(">\r\n    $(\'#");
            EndContext();
            BeginContext(1183, 6, false);
#line 30 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
Write(innerFormId);

#line default
#line hidden
            EndContext();
            BeginContext(1189, 42, true);
            WriteLiteral("\').submit(function () {\r\n        if (!$(\'#");
            EndContext();
            BeginContext(1232, 6, false);
#line 31 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
Write(innerFormId);

#line default
#line hidden
            EndContext();
            BeginContext(1238, 291, true);
            WriteLiteral(@"').valid()) {
            return false;
        }

        $.ajax({
            type: 'POST',
            url: '../Dashboard/ConfigureWfStatusGadget',
            data: $(this).serialize()
        })
        .done(function (data) {
            configureGadgetFinishedReload(data, '");
            EndContext();
            BeginContext(1530, 4, false);
#line 41 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
                                          Write(frameGuid);

#line default
#line hidden
            EndContext();
            BeginContext(1534, 3, true);
            WriteLiteral("\', ");
            EndContext();
            BeginContext(1538, 8, false);
#line 41 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
                                                                      Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1546, 130, true);
            WriteLiteral(@");
        })
        .fail(function () {

        });

        return false;
    });

    $(function () {
        if ('");
            EndContext();
            BeginContext(1677, 18, false);
#line 49 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
     Write(Model.IsConfigured);

#line default
#line hidden
            EndContext();
            BeginContext(1695, 17, true);
            WriteLiteral("\' === \'True\') {\r\n");
            EndContext();
#line 50 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
           int refreshTimeVal = 0;
            string refreshTime = Model.Configurations.FirstOrDefault(c => c.Key == "RefreshTime")?.Value;
            int.TryParse(refreshTime, out refreshTimeVal);
            int intervalDaysVal = 0;
            string intervalDays = Model.Configurations.FirstOrDefault(c => c.Key == "IntervalDays")?.Value;
            int.TryParse(intervalDays, out intervalDaysVal);

#line default
#line hidden
            BeginContext(2188, 48, true);
            WriteLiteral("\r\n            var data = {\r\n                id: ");
            EndContext();
            BeginContext(2237, 8, false);
#line 56 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
                          Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2245, 26, true);
            WriteLiteral(",\r\n                guid: \'");
            EndContext();
            BeginContext(2272, 4, false);
#line 57 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
                   Write(frameGuid);

#line default
#line hidden
            EndContext();
            BeginContext(2276, 33, true);
            WriteLiteral("\',\r\n                refreshTime: ");
            EndContext();
            BeginContext(2310, 11, false);
#line 58 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
                        Write(refreshTimeVal);

#line default
#line hidden
            EndContext();
            BeginContext(2321, 33, true);
            WriteLiteral(",\r\n                intervalDays: ");
            EndContext();
            BeginContext(2355, 12, false);
#line 59 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
                         Write(intervalDaysVal);

#line default
#line hidden
            EndContext();
            BeginContext(2367, 58, true);
            WriteLiteral("\r\n            };\r\n\r\n            loadWfStatusData(\'.widget_");
            EndContext();
            BeginContext(2426, 4, false);
#line 62 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
              Write(frameGuid);

#line default
#line hidden
            EndContext();
            BeginContext(2430, 52, true);
            WriteLiteral("\', data);\r\n        } else {\r\n            $(\'.widget_");
            EndContext();
            BeginContext(2483, 4, false);
#line 64 "D:\Projects\Xperience\Flowster.Web\Views\Dashboard\Widgets\WfStatusWidget\_WfStatusWidgetConfigPartial.cshtml"
                      Write(frameGuid);

#line default
#line hidden
            EndContext();
            BeginContext(2487, 59, true);
            WriteLiteral("\').find(\"#cancel\").hide();\r\n        }\r\n    });\r\n</script>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
