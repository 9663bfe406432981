/*
 * Renders the table style editor: a script that reads the inbox table's current colours into the
 * form, two shared partials, then a modal with three colour fields and localized Save/Close
 * buttons. ExecuteAsync writes the script, then the partials, then the markup, in that order. The
 * ids written by the script must match the ids in the markup. The buttons pass the modal id
 * 'TableModal' to saveStyleValues and revertValues.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using System.Linq.Expressions;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Html;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.Options;
    #line 2 ""
    using System.Web;

    #line default
    #line hidden
    #line 2 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web;

    #line default
    #line hidden
    #line 3 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Models;

    #line default
    #line hidden
    /// <summary>
    /// The SHA-256 hashes link the compiled page to this view and to the imports file.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"db742c173c0e0d23d7a3ac3d350e0c411ba7ba62756e23110eb1f3438f72441a", @"/Views/Shared/CustomDesign/DesignModals/Table.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_CustomDesign_DesignModals_Table : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The only awaits are the two partial renders; every other step is a synchronous write.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair records a chunk's source position and length, and
            // whether it is literal.
            BeginContext(35, 1207, true);
            // The background and header colours both come from the header cells
            // (.table.table-inbox thead tr th), and the text colour comes from the body cells.
            // Each value goes to the field, its preview icon and its target-default-value
            // attribute, so the starting value survives edits.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    function fillStyleDefaultValues() {\r\n        //get default colors\r\n        var backgroundColor = $(\".table.table-inbox thead tr th\").css(\"background-color\");\r\n        var fontColor = $(\".table.table-inbox tr td\").css(\"color\");\r\n        var headerColor = $(\".table.table-inbox thead tr th\").css(\"color\");\r\n\r\n        $(\"#viewBackgroundColor\").css(\"color\", backgroundColor);\r\n        $(\"#viewFontColor\").css(\"color\", fontColor);\r\n        $(\"#viewHeaderColor\").css(\"color\", headerColor);\r\n\r\n        $(\"#txtviewBackgroundColor\").val(backgroundColor);\r\n        $(\"#txtviewBackgroundColor\").attr(\"target-default-value\",backgroundColor);\r\n        $(\"#txtviewFontColor\").val(fontColor);\r\n        $(\"#txtviewFontColor\").attr(\"target-default-value\", fontColor);\r\n        $(\"#txtviewHeaderColor\").val(headerColor);\r\n        $(\"#txtviewHeaderColor\").attr(\"target-default-value\", headerColor);\r\n        //get default sizes\r\n        var borderRadius = $(\".panel-header\").css(\"border-radius\");\r\n        $(\"#txtviewBorderRadius\").val(borderRadius.replace(\"px\", \"\").replace(\"%\", \"\"));\r\n  ");
            // This finishes the script started in the previous literal; the two strings are
            // written back to back.
            WriteLiteral("      $(\"#txtviewBorderRadius\").attr(\"target-default-value\",borderRadius);\r\n\r\n    }\r\n\r\n</script>\r\n");
            EndContext();
            // The partials are rendered after the script and before the modal, with paths relative
            // to this view's folder.
            await Html.RenderPartialAsync("../Utils/CommonOperations.cshtml");

#line default
#line hidden
            await Html.RenderPartialAsync("../Utils/ColorPicker.cshtml");

#line default
#line hidden
            BeginContext(1388, 2880, true);
            // Only the background-colour input carries additional-info "!important"; the
            // text-colour and header-colour inputs set their properties without it.
            WriteLiteral(@"<div class=""modal fade custom-design-modal"" tabindex=""-1"" role=""dialog"" aria-hidden=""true"" id=""TableModal"">
    <div class=""modal-dialog modal-sm"" style=""width:400px"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h4 class=""modal-title""><i class=""glyphicon glyphicon-pencil""></i>&nbsp;Table Custom Style</h4>
            </div>
            <div class=""modal-body"">
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBackgroundColor""></i>&nbsp;  Background Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBackgroundColor"" view-label=""viewBackgroundColor"" target-selector="".table.table-inbox t");
            // Continues the background-colour input; the selector halves join to
            // ".table.table-inbox thead tr th".
            WriteLiteral(@"head tr th"" target-selector-property=""background-color"" additional-info=""!important"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewFontColor""></i>&nbsp; Text Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewFontColor"" view-label=""viewFontColor"" target-selector="".table.table-inbox tr td"" target-selector-property=""color"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                 ");
            // The header-colour field targets the same header cells as the background field, but
            // sets color instead of background-color.
            WriteLiteral(@"       <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewHeaderColor""></i>&nbsp; Header Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewHeaderColor"" view-label=""viewHeaderColor"" target-selector="".table.table-inbox thead tr th"" target-selector-property=""color"" readonly />
                        </div>
                    </div>
                </div>
            </div>

            <div class=""modal-footer"">
                <button type=""button"" class=""btn btn-default btn-sm btn-save-design"" onclick=""saveStyleValues('TableModal')""><i class=""glyphicon glyphicon-ok""></i> ");
            EndContext();
            // Write HTML-encodes the localized Save caption; false marks this chunk as an
            // expression.
            BeginContext(4269, 13, false);
            #line 45 "/Views/Shared/CustomDesign/DesignModals/Table.cshtml"
                                                                                                                                    Write(RALVIDOR.Flowster.Web.Resources.Settings.Save);

#line default
#line hidden
            EndContext();
            BeginContext(4282, 177, true);
            // 'TableModal' must match the modal's id attribute.
            WriteLiteral("</button>\r\n                <button type=\"button\" class=\"btn btn-default btn-sm btn-close-design\" onclick=\"revertValues(\'TableModal\')\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(4460, 14, false);
            #line 46 "/Views/Shared/CustomDesign/DesignModals/Table.cshtml"
                                                                                                                                                              // The Close caption comes from the same Settings
                                                                                                                                                              // resources and is also HTML-encoded.
                                                                                                                                                              Write(RALVIDOR.Flowster.Web.Resources.Settings.Close);

#line default
#line hidden
            EndContext();
            BeginContext(4474, 65, true);
            // Closes the footer and the three wrapping modal divs.
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Set by the framework on activation through RazorInject; this page calls only Html, for
        /// its partial renders.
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
