/*
 * Renders one data-points widget as a canvas element followed by an inline script that calls
 * drawDataPoints with that canvas, the label and the serialized series. ExecuteAsync writes the
 * markup strictly in order: fixed chunks go out untouched through WriteLiteral, while model values
 * pass through Write or the attribute writers, which HTML-encode strings, or through
 * Json.Serialize. Model.Guid is written twice, once as the canvas id and once inside the jQuery
 * selector, so the script looks up the element emitted just before it.
 */
#pragma checksum "/Views/Dashboard/DataConfig/DataPointsPartial.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "ba5f9e7bb7923cea936954ad816296b2a31607bce84602e50b16ff3279bd09aa"
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "/Views/Dashboard/DataConfig/DataPointsPartial.cshtml"

#line default
#line hidden
#nullable disable
    using RALVIDOR.Flowster.Web;
    using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#nullable disable
    using RALVIDOR.Flowster.Web.Infrastructure;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// Records SHA-256 hashes of the view source and the shared imports file, letting the hosting
    /// layer tell whether this class still matches those .cshtml files.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"ba5f9e7bb7923cea936954ad816296b2a31607bce84602e50b16ff3279bd09aa", @"/Views/Dashboard/DataConfig/DataPointsPartial.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Dashboard_DataConfig_DataPointsPartial : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.DataPointsViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Properties marked RazorInject are filled in during view activation before ExecuteAsync
        /// runs; of these, only Json is used below, to serialize the series.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard.DataPointsViewModel> Html { get; private set; }
        #pragma warning restore 1998
        /// <summary>
        /// Each BeginContext/EndContext pair brackets one written chunk and carries its offset and
        /// length in the .cshtml source plus whether it is literal text.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(82, 9, true);
            WriteLiteral("\r\n<canvas");
            EndContext();
            // Opens the id attribute with the prefix ' id="' and a closing quote, expecting one
            // value; that value is HTML-encoded because its literal flag is false.
            BeginWriteAttribute("id", " id=\"", 91, "\"", 107, 1);
#nullable restore
#line 2 "/Views/Dashboard/DataConfig/DataPointsPartial.cshtml"
WriteAttributeValue("", 96, Model.Guid, 96, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(108, 39, true);
            // The selector is assembled from pieces: this literal ends with $("#, Model.Guid
            // follows, and the next literal closes it, so a Guid of abc yields $("#abc").
            WriteLiteral("></canvas>\r\n<script>drawDataPoints($(\"#");
            EndContext();
            BeginContext(148, 10, false);
#nullable restore
#line 3 "/Views/Dashboard/DataConfig/DataPointsPartial.cshtml"
Write(Model.Guid);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(158, 22, true);
            WriteLiteral("\"), htmlHelperDecode('");
            EndContext();
            BeginContext(181, 21, false);
#nullable restore
#line 3 "/Views/Dashboard/DataConfig/DataPointsPartial.cshtml"
                                               // Write HTML-encodes the label string, which lands
                                               // inside the single-quoted argument to
                                               // htmlHelperDecode; a null label writes nothing,
                                               // leaving htmlHelperDecode('').
                                               Write(Model.DataPointsLabel);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(202, 4, true);
            WriteLiteral("'), ");
            EndContext();
            BeginContext(207, 28, false);
#nullable restore
#line 3 "/Views/Dashboard/DataConfig/DataPointsPartial.cshtml"
                                                                             // Json.Serialize returns HTML content, so Write
                                                                             // emits the JSON unencoded; Labels of "Jan" and
                                                                             // "Feb" become ["Jan","Feb"] here.
                                                                             Write(Json.Serialize(Model.Labels));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(235, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(238, 28, false);
#nullable restore
#line 3 "/Views/Dashboard/DataConfig/DataPointsPartial.cshtml"
                                                                              // The values follow the labels as the next argument,
                                                                              // so Values of 3 and 5 give [3,5]; the two lists are
                                                                              // passed separately, and nothing here checks that
                                                                              // their lengths match.
                                                                              Write(Json.Serialize(Model.Values));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(266, 2, true);
            WriteLiteral(", ");
            EndContext();
            BeginContext(269, 45, false);
#nullable restore
#line 3 "/Views/Dashboard/DataConfig/DataPointsPartial.cshtml"
                                                                                                                   // The legend setting is serialized as well, so
                                                                                                                   // drawDataPoints gets a bare JSON value, such as
                                                                                                                   // true for a boolean, rather than a quoted string.
                                                                                                                   Write(Json.Serialize(Model.DataPointsDisplayLegend));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(314, 10, true);
            WriteLiteral(")</script>");
            EndContext();
        }
    }
}
#pragma warning restore 1591
