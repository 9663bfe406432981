/*
 * Renders one dashboard grid item in display form: an li with the widget's grid position and size,
 * hidden edit and close links, an empty container div, the widget's own partial view, and a script
 * that reveals the links in edit mode. Unlike the configuration item, the class, widget-id and
 * both click handlers key on Model.Id rather than the Guid; the Guid only names the script
 * element. widget-config="false" marks it as a display item, and the inner div carries a fixed
 * type="3".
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
    #line 1 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard;
    
    #line default
    #line hidden
#nullable disable
    
    #line 5 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 6 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
    using RALVIDOR.Flowster.Web.Resources;
    
    #line default
    #line hidden
#nullable disable
    
    #line 3 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization;
    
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
    
    #line default
    #line hidden
#nullable disable
    
    #line 11 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.Enums;
    
    #line default
    #line hidden
#nullable disable
    
    #line 12 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Services;
    
    #line default
    #line hidden
#nullable disable
    
    #line 13 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 14 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
    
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
    
    #line 19 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 67 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 68 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
    using System.Security.Claims;
    
    #line default
    #line hidden
#nullable disable
    
    #line 69 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
    
    #line default
    #line hidden
#nullable disable
    
    #line 70 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
    using System.Web;
    
    #line default
    #line hidden
#nullable disable
    
    #line 71 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
    
    #line default
    #line hidden
#nullable disable
    /// <summary>
    /// Records Sha256 checksums of this view and the shared imports file with their paths; nothing
    /// in ExecuteAsync reads them.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"32a769e51d50e4d7a6da993e0098abe63e8e16824a8a1d6c755414a0ba8a795d", @"/Views/Dashboard/Widgets/WidgetPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_Widgets_WidgetPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel>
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
                // The scope manager is created only on the first read and reused afterwards, bound
                // to the page's start and end writing-scope callbacks.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        #pragma warning disable 1998
        /// <summary>
        /// Writes the item top to bottom in one pass. The only awaited step is the widget partial,
        /// whose output lands inside the content div. A null Model throws at the first Model.Guid
        /// read.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 1 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
  
    // Here the guid feeds only the script element's id; every other identifier in this item uses
    // Model.Id.
    Guid guid = Model.Guid;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n<li");
            // With a single value the id attribute could be dropped only by a null or false value;
            // a numeric Id such as 7 yields id="7".
            BeginWriteAttribute("id", " id=\"", 155, "\"", 169, 1);
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 160, Model.Id, 160, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Joins gridster-item, a space plus widget_, and the encoded Id, giving
            // class="gridster-item widget_7" for Id 7. The edit and close handlers below select
            // the item by exactly that class.
            BeginWriteAttribute("class", " class=\"", 170, "\"", 208, 3);
            WriteAttributeValue("", 178, "gridster-item", 178, 13, true);
            WriteAttributeValue(" ", 191, "widget_", 192, 8, true);
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 199, Model.Id, 199, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // A null Model.Type makes this single-value attribute disappear instead of rendering
            // empty.
            BeginWriteAttribute("type", " type=\"", 209, "\"", 227, 1);
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 216, Model.Type, 216, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Matches the class name, so for Id 7 both hold widget_7.
            BeginWriteAttribute("widget-id", " widget-id=\"", 228, "\"", 256, 2);
            WriteAttributeValue("", 240, "widget_", 240, 7, true);
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 247, Model.Id, 247, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Written as literals around Write, these grid attributes are always present; each
            // value is HTML-encoded and a null gives an empty string.
            WriteLiteral(" data-row=\"");
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
                    Write(Model.Row);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-col=\"");
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
                                         Write(Model.Col);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-sizex=\"");
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
                                                          Write(Model.SizeX);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-sizey=\"");
#nullable restore
#line 5 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
                                                                         Write(Model.SizeY);

#line default
#line hidden
#nullable disable
            // widget-config="false" ends the li start tag; the inner div reuses Model.Id as its
            // id.
            WriteLiteral("\" widget-config=\"false\">\r\n    <div");
            BeginWriteAttribute("id", " id=\"", 386, "\"", 400, 1);
#nullable restore
#line 6 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 391, Model.Id, 391, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The inner div's type is the fixed literal 3 for every widget, independent of
            // Model.Type on the li.
            WriteLiteral(" type=\"3\" class=\"gridster-item-content\">\r\n        <a class=\"editGadget\"");
            // Seven values build the handler. For Id 7 the output is
            // stopTimer(7);editGadget($('.widget_7'), 7);, so stopTimer runs first and editGadget
            // receives both the jQuery selection and the bare numeric Id.
            BeginWriteAttribute("onclick", " onclick=\"", 472, "\"", 549, 7);
            WriteAttributeValue("", 482, "stopTimer(", 482, 10, true);
#nullable restore
#line 7 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 492, Model.Id, 492, 9, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 501, ");editGadget($(\'.widget_", 501, 24, true);
#nullable restore
#line 7 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 525, Model.Id, 525, 9, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 534, "\'),", 534, 3, true);
            WriteAttributeValue(" ", 537, 
#nullable restore
#line 7 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
                                 Model.Id

#line default
#line hidden
#nullable disable
            , 538, 9, false);
            WriteAttributeValue("", 547, ");", 547, 2, true);
            EndWriteAttribute();
            // The edit link is always rendered hidden; the HTML-encoded Dashboard.Edit text sits
            // inside the fa-edit i element.
            WriteLiteral(" hidden><i class=\"fa fa-edit\">");
#nullable restore
#line 7 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
                                                                                                                                Write(Dashboard.Edit);

#line default
#line hidden
#nullable disable
            WriteLiteral("</i></a>\r\n        <a class=\"closeGadget\"");
            // For Id 7 this produces stopTimer(7);closeGadget($('.widget_7'));, using the same
            // class selector as the edit handler.
            BeginWriteAttribute("onclick", " onclick=\"", 635, "\"", 702, 5);
            WriteAttributeValue("", 645, "stopTimer(", 645, 10, true);
#nullable restore
#line 8 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 655, Model.Id, 655, 9, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 664, ");closeGadget($(\'.widget_", 664, 25, true);
#nullable restore
#line 8 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 689, Model.Id, 689, 9, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 698, "\'));", 698, 4, true);
            EndWriteAttribute();
            // Unlike the configuration item, the close link is hidden regardless of Id; only the
            // script below can reveal it.
            WriteLiteral(" hidden></a>\r\n        <div");
            // Writes an empty div with the id widget_container_<Id>, for example
            // widget_container_7; nothing in this view fills it.
            BeginWriteAttribute("id", " id=\"", 729, "\"", 760, 2);
            WriteAttributeValue("", 734, "widget_container_", 734, 17, true);
#nullable restore
#line 9 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 751, Model.Id, 751, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("></div>      \r\n");
#nullable restore
#line 10 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
         // Renders the view named by Model.PartialView with the same model after the empty
         // container, still inside the content div. A name that resolves to no view makes
         // RenderPartialAsync throw InvalidOperationException.
         await Html.RenderPartialAsync(Model.PartialView, Model);

#line default
#line hidden
#nullable disable
            WriteLiteral("    </div>\r\n\r\n    <script");
            // The prefix carries two spaces before id, so the tag is written as <script
            // id="script_<guid>">.
            BeginWriteAttribute("id", "  id=\"", 907, "\"", 925, 2);
            WriteAttributeValue("", 913, "script_", 913, 7, true);
#nullable restore
#line 13 "/Views/Dashboard/Widgets/WidgetPartial.cshtml"
WriteAttributeValue("", 920, guid, 920, 5, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Every rendered item adds its own ready handler, so on a page of several items the
            // check runs once per item. When isEditMode is the boolean true, each run unhides all
            // .editGadget and .closeGadget elements in the document.
            WriteLiteral(">\r\n        $(function () {\r\n            if (isEditMode === true) {\r\n                $(\".editGadget\").prop(\"hidden\", false);\r\n                $(\".closeGadget\").prop(\"hidden\", false);\r\n            }\r\n        });\r\n    </script>\r\n</li>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The page activator assigns these RazorInject properties before ExecuteAsync runs; their
        /// private setters keep them fixed afterwards.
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
        /// Typed to WidgetViewModel; its RenderPartialAsync call above passes Model unchanged to
        /// the widget's partial view.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
