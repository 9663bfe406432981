/*
 * Renders one dashboard grid item in configuration form for a WidgetViewModel. The item is an li
 * carrying the widget's grid position and size, a close link, the widget's own configuration
 * partial, and a small script that reveals edit and close links. The model's Guid is read once
 * into a local and reused for the item's class, its widget-id, the close handler's selector and
 * the script's id, so all four agree within one render. widget-config="true" marks the item as a
 * configuration item, where the display item view writes "false".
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
    #line 1 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard;
    
    #line default
    #line hidden
#nullable disable
    
    #line 4 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 5 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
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
    
    #line 65 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 66 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
    using System.Security.Claims;
    
    #line default
    #line hidden
#nullable disable
    
    #line 67 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 68 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
    using System.Web;
    
    #line default
    #line hidden
#nullable disable
    
    #line 69 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
    
    #line default
    #line hidden
#nullable disable
    /// <summary>
    /// Records Sha256 checksums of the view file and the shared imports file, each paired with its
    /// path; ExecuteAsync never reads them, so they have no effect on the rendered markup.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"c5c89f4569ef316f3776133f4059cfbcd1544c90dc7f3c920693c064aa4c63fb", @"/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_WidgetConfigPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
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
                // The scope manager is built only on the first read, with the page's
                // StartTagHelperWritingScope and EndTagHelperWritingScope as its callbacks. Later
                // reads return that same cached instance for the life of the page object.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        #pragma warning disable 1998
        /// <summary>
        /// Writes the markup strictly top to bottom into the page output, so the order of the calls
        /// below is the order of the HTML. If Model is null, the first Model.Guid read throws
        /// before the li is written.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 1 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
  
    // Read once so that the class, widget-id, close handler and script id all carry the same Guid
    // text.
    Guid guid = Model.Guid;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n<li");
            // BeginWriteAttribute takes the name, prefix, prefix offset, suffix, suffix offset and
            // value count. The offsets point into the view source and are not written out. With a
            // single value, a null or false value suppresses the whole attribute; a numeric Id
            // such as 42 yields id="42".
            BeginWriteAttribute("id", " id=\"", 155, "\"", 169, 1);
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
WriteAttributeValue("", 160, Model.Id, 160, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Three values are joined: the literal gridster-item, then widget_ with a space
            // prefix, then the HTML-encoded guid. The result is class="gridster-item
            // widget_<guid>", and the close handler's selector below depends on that widget_<guid>
            // class.
            BeginWriteAttribute("class", " class=\"", 170, "\"", 204, 3);
            WriteAttributeValue("", 178, "gridster-item", 178, 13, true);
            WriteAttributeValue(" ", 191, "widget_", 192, 8, true);
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
WriteAttributeValue("", 199, guid, 199, 5, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Because this attribute has a single value, a null Model.Type drops the type
            // attribute entirely rather than writing type="".
            BeginWriteAttribute("type", " type=\"", 205, "\"", 223, 1);
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
WriteAttributeValue("", 212, Model.Type, 212, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Uses the same widget_ prefix and guid as the class, so widget-id and the class name
            // hold identical text.
            BeginWriteAttribute("widget-id", " widget-id=\"", 224, "\"", 248, 2);
            WriteAttributeValue("", 236, "widget_", 236, 7, true);
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
WriteAttributeValue("", 243, guid, 243, 5, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The grid attributes are built from plain literals around Write rather than
            // BeginWriteAttribute. They are therefore always present, and a null value gives an
            // empty attribute. Write HTML-encodes each value.
            WriteLiteral(" data-row=\"");
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
                    Write(Model.Row);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-col=\"");
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
                                         Write(Model.Col);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-sizex=\"");
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
                                                          Write(Model.SizeX);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-sizey=\"");
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
                                                                         Write(Model.SizeY);

#line default
#line hidden
#nullable disable
            // Closes the li start tag; the inner div then reuses Model.Id as its own id.
            WriteLiteral("\" widget-config=\"true\">\r\n    <div");
            BeginWriteAttribute("id", " id=\"", 377, "\"", 391, 1);
#nullable restore
#line 6 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
WriteAttributeValue("", 382, Model.Id, 382, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" class=\"gridster-item-content\">\r\n        <a class=\"closeGadget\"");
            // Five values build the handler; literal parts are written as they are, while Model.Id
            // and guid are HTML-encoded. For Id 42 the result is
            // stopTimer(42);closeGadget($('.widget_<guid>'));, so stopTimer runs before
            // closeGadget.
            BeginWriteAttribute("onclick", " onclick=\"", 455, "\"", 518, 5);
            WriteAttributeValue("", 465, "stopTimer(", 465, 10, true);
#nullable restore
#line 7 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
WriteAttributeValue("", 475, Model.Id, 475, 9, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 484, ");closeGadget($(\'.widget_", 484, 25, true);
#nullable restore
#line 7 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
WriteAttributeValue("", 509, guid, 509, 5, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 514, "\'));", 514, 4, true);
            EndWriteAttribute();
            WriteLiteral(" ");
#nullable restore
#line 7 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
                                                                                              // Writes hidden only when Model.Id is non-zero. An
                                                                                              // item with Id 0 shows its close link straight away;
                                                                                              // any other Id starts hidden until the script below
                                                                                              // unhides it in edit mode.
                                                                                              if (Model.Id != 0)
                                                                                             {

#line default
#line hidden
#nullable disable
            WriteLiteral(" hidden ");
#nullable restore
#line 7 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
                                                                                                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("></a>\r\n        <div style=\"padding-top: 20px;\">\r\n\r\n");
#nullable restore
#line 10 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
              // Renders the view named by Model.ConfigPartialView, passing the same model, inside
              // the padded div. Awaiting here keeps its output between this div's tags. A name
              // that resolves to no view makes RenderPartialAsync throw InvalidOperationException.
              await Html.RenderPartialAsync(Model.ConfigPartialView, Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </div>\r\n    </div>\r\n\r\n    <script");
            // Gives the script element the id script_<guid>, using the same Guid as the item's
            // class.
            BeginWriteAttribute("id", " id=\"", 774, "\"", 791, 2);
            WriteAttributeValue("", 779, "script_", 779, 7, true);
#nullable restore
#line 15 "/Views/Dashboard/Widgets/WidgetConfigPartial.cshtml"
WriteAttributeValue("", 786, guid, 786, 5, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The jQuery ready handler checks isEditMode with strict equality, so only the boolean
            // true unhides anything; a string such as "true" does not. The selectors match every
            // .editGadget and .closeGadget in the document, not just this item's links.
            WriteLiteral(">\r\n       $(function () {\r\n            if (isEditMode === true) {\r\n                $(\".editGadget\").prop(\"hidden\", false);\r\n                $(\".closeGadget\").prop(\"hidden\", false);\r\n            }\r\n        });\r\n    </script>\r\n</li>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are assigned by the page activator before ExecuteAsync
        /// runs. Their private setters stop other code from replacing them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed to WidgetViewModel; this is the helper whose RenderPartialAsync call above hands
        /// Model on to the configuration partial.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
