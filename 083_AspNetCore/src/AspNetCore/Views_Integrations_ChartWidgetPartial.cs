/*
 * Renders one dashboard widget as a list item for a gridster-style grid. The item's id, class,
 * type and widget-id attributes are built from Model.Item1.Id and Type, and its data-row,
 * data-col, data-sizex and data-sizey attributes carry the grid position and size. Inside, a
 * content div wraps an empty container div followed by whatever partial view
 * Model.Item1.PartialView names, rendered with the tuple (Item1, Item2). An empty script element
 * whose id is built from Model.Item1.Guid closes the item. Model.Item2 is not used here except to
 * be passed through to that partial.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using Microsoft.AspNetCore.Mvc.Rendering;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"08e96fdde6a37838fc006f055b2e0ca24f8a3783c56a2adeec4eff2fad790baf", @"/Views/Integrations/ChartWidgetPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Integrations_ChartWidgetPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<global::System.ValueTuple<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel, string>>
    {
#line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes the markup in order. Literal spans are written unencoded and expression values
        /// are HTML-encoded, each bracketed by BeginContext/EndContext for instrumentation.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(122, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 2 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"

    // The Guid comes from the widget model rather than being created here, so the script id below
    // stays the same across renders of the same widget.
    var guid = Model.Item1.Guid;

#line default
#line hidden
            BeginContext(165, 5, true);
            WriteLiteral("\r\n<li");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 170, "\"", 190, 1);
#line 3 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
WriteAttributeValue("", 175, Model.Item1.Id, 175, 15, false);

#line default
#line hidden
            EndWriteAttribute();
            // Concatenates three values: the literal "gridster-item", then "widget_" with a single
            // space as its prefix, then Id with no prefix. For Id 42 this yields
            // class="gridster-item widget_42".
            BeginWriteAttribute("class", " class=\"", 191, "\"", 235, 3);
            WriteAttributeValue("", 199, "gridster-item", 199, 13, true);
            WriteAttributeValue(" ", 212, "widget_", 213, 8, true);
#line 3 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
WriteAttributeValue("", 220, Model.Item1.Id, 220, 15, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("type", " type=\"", 236, "\"", 260, 1);
#line 3 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
WriteAttributeValue("", 243, Model.Item1.Type, 243, 17, false);

#line default
#line hidden
            EndWriteAttribute();
            // Two values with no separator, giving widget-id="widget_42" for Id 42, which matches
            // the class suffix above.
            BeginWriteAttribute("widget-id", " widget-id=\"", 261, "\"", 295, 2);
            WriteAttributeValue("", 273, "widget_", 273, 7, true);
#line 3 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
WriteAttributeValue("", 280, Model.Item1.Id, 280, 15, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(296, 11, true);
            // The data-* attributes are written as literal text around encoded expressions, so
            // their quotes are always emitted; a null Row yields data-row="".
            WriteLiteral(" data-row=\"");
            EndContext();
            BeginContext(308, 15, false);
#line 3 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
                                                                                                               Write(Model.Item1.Row);

#line default
#line hidden
            EndContext();
            BeginContext(323, 12, true);
            WriteLiteral("\" data-col=\"");
            EndContext();
            BeginContext(336, 15, false);
#line 3 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
                                                                                                                                                           Write(Model.Item1.Col);

#line default
#line hidden
            EndContext();
            BeginContext(351, 14, true);
            WriteLiteral("\" data-sizex=\"");
            EndContext();
            BeginContext(366, 17, false);
#line 3 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
                                                                                                                                                                             Write(Model.Item1.SizeX);

#line default
#line hidden
            EndContext();
            BeginContext(383, 14, true);
            WriteLiteral("\" data-sizey=\"");
            EndContext();
            BeginContext(398, 17, false);
#line 3 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
                                                                                                                                                                                                          Write(Model.Item1.SizeY);

#line default
#line hidden
            EndContext();
            BeginContext(415, 34, true);
            WriteLiteral("\" widget-config=\"false\">\r\n    <div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 449, "\"", 469, 1);
#line 4 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
WriteAttributeValue("", 454, Model.Item1.Id, 454, 15, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(470, 54, true);
            // The inner div's type is the fixed literal 3, independent of Model.Item1.Type.
            WriteLiteral(" type=\"3\" class=\"gridster-item-content\">\r\n        <div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 524, "\"", 561, 2);
            // The container id is "widget_container_" followed by Id, for example
            // widget_container_42 for Id 42.
            WriteAttributeValue("", 529, "widget_container_", 529, 17, true);
#line 5 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
WriteAttributeValue("", 546, Model.Item1.Id, 546, 15, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(562, 9, true);
            WriteLiteral("></div>\r\n");
            EndContext();
#line 6 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
         // Renders the partial named by PartialView directly into the output at this point. The
         // call is awaited, so its markup lands inside the content div before the closing tag is
         // written. The partial receives a new tuple of the widget model and Item2, so its model
         // type must accept that tuple.
         await Html.RenderPartialAsync(Model.Item1.PartialView, (Model.Item1, Model.Item2));

#line default
#line hidden
            BeginContext(690, 25, true);
            WriteLiteral("    </div>\r\n\r\n    <script");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 715, "\"", 732, 2);
            // The script id is "script_" followed by the widget Guid; the element body holds only
            // whitespace.
            WriteAttributeValue("", 720, "script_", 720, 7, true);
#line 9 "b:\Flowster\7.0.1\RALVIDOR.Flowster.Site\Views\Integrations\ChartWidgetPartial.cshtml"
WriteAttributeValue("", 727, guid, 727, 5, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(733, 25, true);
            WriteLiteral(">\r\n\r\n    </script>\r\n</li>");
            EndContext();
        }
        #pragma warning restore 1998
        #region Injected Services
        /// <summary>
        /// Assigned by the page activator before ExecuteAsync runs; only Html is used, for the
        /// partial render.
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<global::System.ValueTuple<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.WidgetViewModel, string>> Html { get; private set; }
        #endregion
    }
}
#pragma warning restore 1591
