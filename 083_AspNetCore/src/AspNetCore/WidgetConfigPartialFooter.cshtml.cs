/*
 * Renders the closing controls of a widget configuration form: two hidden required inputs carrying
 * the dashboard id and the widget id, a Cancel button and a Save submit button. The Cancel handler
 * receives the selector .widget_<guid>, the numeric Id and the guid as a quoted string. That
 * selector matches the li the configuration item view writes for a model with the same Guid. Save
 * starts disabled when Model.Id is 0, the reverse of the configuration item, whose close link
 * starts hidden when Id is non-zero.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    #line 1 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard;
    
    #line default
    #line hidden
#nullable disable
    
    #line 4 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 5 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
    using RALVIDOR.Flowster.Web.Resources;
    
    #line default
    #line hidden
#nullable disable
    
    #line 3 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization;
    
    #line default
    #line hidden
#nullable disable
    
    #line 6 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 7 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 8 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 9 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 10 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.Enums;
    
    #line default
    #line hidden
#nullable disable
    
    #line 11 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Services;
    
    #line default
    #line hidden
#nullable disable
    
    #line 12 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 13 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
    
    #line default
    #line hidden
#nullable disable
    
    #line 14 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 15 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 16 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 17 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 18 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    /// <summary>
    /// Records Sha256 checksums of this view and the shared imports file with their paths; the
    /// rendering code never reads them.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"e5690baacd68c4eea545598932c8557c405fd9da7ea1acc08090e6f1459368f5", @"/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_WidgetConfigPartialFooter : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
    {
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = null;
        #pragma warning disable 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The scope manager is built only on the first read from the page's writing-scope
                // callbacks, then cached in the backing field.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        #pragma warning disable 1998
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 1 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
  
    // Used twice in the Cancel handler: once inside the jQuery selector and once as a quoted
    // string argument.
    Guid guid = Model.Guid;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n<input type=\"hidden\" id=\"dashboardId\" name=\"dashboardId\"");
            // With a single value, a null DashboardId would drop the value attribute and leave the
            // input with required but no value; a non-null value is HTML-encoded.
            BeginWriteAttribute("value", " value=\"", 208, "\"", 234, 1);
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
WriteAttributeValue("", 216, Model.DashboardId, 216, 18, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The gadgetId input carries Model.Id, so any form holding both inputs posts the two
            // ids under the names dashboardId and gadgetId.
            WriteLiteral(" required>\r\n<input type=\"hidden\" id=\"gadgetId\" name=\"gadgetId\"");
            BeginWriteAttribute("value", " value=\"", 297, "\"", 314, 1);
#nullable restore
#line 6 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
WriteAttributeValue("", 305, Model.Id, 305, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" required>\r\n\r\n<div class=\"form-group\">\r\n    <button id=\"cancel\" type=\"button\" class=\"btn btn-warning\" style=\"float: left;\"");
            // Eight values build the call. For Id 5 the output is cancelEdit($('.widget_<guid>'),
            // 5, '<guid>'). The space prefixes produce the gaps after the commas, and the quotes
            // make the guid a string literal while the Id is passed as a bare number.
            BeginWriteAttribute("onclick", " onclick=\"", 437, "\"", 497, 8);
            WriteAttributeValue("", 447, "cancelEdit($(\'.widget_", 447, 22, true);
#nullable restore
#line 9 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
WriteAttributeValue("", 469, guid, 469, 5, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 474, "\'),", 474, 3, true);
            // A non-literal value, so Model.Id is HTML-encoded, and its space prefix puts one
            // blank after the preceding comma.
            WriteAttributeValue(" ", 477, 
#nullable restore
#line 9 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
                                      Model.Id

#line default
#line hidden
#nullable disable
            , 478, 9, false);
            WriteAttributeValue("", 487, ",", 487, 1, true);
            // A space prefix plus a single quote opens the string literal that the guid and the
            // closing quote below complete.
            WriteAttributeValue(" ", 488, "\'", 489, 2, true);
#nullable restore
#line 9 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
WriteAttributeValue("", 490, guid, 490, 5, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 495, "\')", 495, 2, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 9 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
                                                                                                                                                                                                       // Write HTML-encodes Dashboard.Cancel as the button
                                                                                                                                                                                                       // text.
                                                                                                                                                                                                       Write(Dashboard.Cancel);

#line default
#line hidden
#nullable disable
            WriteLiteral("</button>\r\n    <button id=\"submit\" type=\"submit\" class=\"btn btn-success\" style=\"float: right;\" ");
#nullable restore
#line 10 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
                                                                                  // Adds disabled only when Model.Id is 0. Id 0
                                                                                  // renders the Save button disabled, while Id 5
                                                                                  // renders it with no disabled attribute.
                                                                                  if (Model.Id == 0)
                                                                                 {

#line default
#line hidden
#nullable disable
            WriteLiteral(" disabled");
#nullable restore
#line 10 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
                                                                                                  }

#line default
#line hidden
#nullable disable
            WriteLiteral(">");
#nullable restore
#line 10 "/Views/Dashboard/Widgets/WidgetConfigPartialFooter.cshtml"
                                                                                                                                                                                                                       // Write HTML-encodes Dashboard.Save as the submit
                                                                                                                                                                                                                       // button text.
                                                                                                                                                                                                                       Write(Dashboard.Save);

#line default
#line hidden
#nullable disable
            WriteLiteral("</button>\r\n</div>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject properties are set by the page activator before ExecuteAsync; this view's
        /// own code reads none of them.
        /// </summary>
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
    }
}
#pragma warning restore 1591
