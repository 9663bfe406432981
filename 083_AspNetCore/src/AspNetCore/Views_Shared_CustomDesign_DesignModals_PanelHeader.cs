/*
 * Renders the panel-header style editor: a script that reads the page's current panel-header
 * styles into the form, two shared partials, then a 400px-wide modal with two colour fields, a
 * corner-radius field and localized Save/Close buttons. ExecuteAsync writes each piece straight to
 * the output in source order, so the script always comes before the partials and the modal markup.
 * The input ids and attributes in the markup have to match the selectors used by the script. The
 * Save and Close buttons pass the modal id 'PanelHeaderModal' to saveStyleValues and revertValues.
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
    /// Each attribute pairs a SHA-256 hash with a view path, one for this view and one for the
    /// imports file, so the hosting layer can match the compiled page to those sources.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"0cbed25cad35e26caa2d73e33cdc12dd92748cd680b1cc4e7b1254d7411904d4", @"/Views/Shared/CustomDesign/DesignModals/PanelHeader.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_CustomDesign_DesignModals_PanelHeader : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output is built from literal chunks and two encoded resource strings; async is needed
        /// only for the two awaited RenderPartialAsync calls.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // BeginContext and EndContext bracket every write, giving its position and length in
            // the source view; true marks a literal chunk and false marks an expression.
            BeginContext(35, 1376, true);
            // fillStyleDefaultValues copies computed styles from .panel-header into the form
            // fields and also into a target-default-value attribute, so the starting value is kept
            // after the user edits the field. For border-radius "4px", the field gets "4" after
            // both replace calls, while the attribute keeps "4px".
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    function fillStyleDefaultValues() {\r\n        //get default colors\r\n        var backgroundColor = $(\".panel-header\").css(\"background-color\");\r\n        var fontColor = $(\".panel-header .panel-body\").css(\"color\");\r\n\r\n        $(\"#viewBackgroundColor\").css(\"color\", backgroundColor);\r\n        $(\"#viewFontColor\").css(\"color\", fontColor);\r\n\r\n        $(\"#txtviewBackgroundColor\").val(backgroundColor);\r\n        $(\"#txtviewBackgroundColor\").attr(\"target-default-value\",backgroundColor);\r\n        $(\"#txtviewFontColor\").val(fontColor);\r\n        $(\"#txtviewFontColor\").attr(\"target-default-value\",fontColor);\r\n        //get default sizes\r\n        var borderRadius = $(\".panel-header\").css(\"border-radius\");\r\n        $(\"#txtviewBorderRadius\").val(borderRadius.replace(\"px\", \"\").replace(\"%\", \"\"));\r\n        $(\"#txtviewBorderRadius\").attr(\"target-default-value\",borderRadius);\r\n\r\n        //check if the browser is firefox, in this browser you cannot get the border-radius property only to set\r\n        if (navigator.userAgent.indexOf(\"Firefox\") != -1) {\r\n  ");
            // The script continues from the previous literal; the split falls mid-line and only
            // the joined text matters. On a Firefox user agent, the field and attribute are
            // overwritten from borderTopLeftRadius instead.
            WriteLiteral("           var borderRadiusFF = $(\".panel-header\").css(\"borderTopLeftRadius\");\r\n             $(\"#txtviewBorderRadius\").val(borderRadiusFF.replace(\"px\", \"\").replace(\"%\", \"\"));\r\n             $(\"#txtviewBorderRadius\").attr(\"target-default-value\",borderRadiusFF);\r\n         }\r\n    }\r\n\r\n</script>\r\n");
            EndContext();
            // Both partial paths are relative to this view's folder, and each partial renders
            // between the script and the modal.
            await Html.RenderPartialAsync("../Utils/CommonOperations.cshtml");

#line default
#line hidden
            await Html.RenderPartialAsync("../Utils/ColorPicker.cshtml");

#line default
#line hidden
            // Each colour input names the element it styles (target-selector), the CSS property
            // (target-selector-property) and the icon that previews the colour (view-label); the
            // ids must stay equal to those used in fillStyleDefaultValues.
            BeginContext(1557, 2975, true);
            WriteLiteral(@"<div class=""modal fade custom-design-modal"" tabindex=""-1"" role=""dialog"" aria-hidden=""true"" id=""PanelHeaderModal"">
    <div class=""modal-dialog modal-sm"" style=""width:400px"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h4 class=""modal-title""><i class=""glyphicon glyphicon-pencil""></i>&nbsp;Panel Header Custom Style</h4>
            </div>
            <div class=""modal-body"">
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBackgroundColor""></i>&nbsp;  Background Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBackgroundColor"" view-label=""viewBackgroundColor"" target-selector="".panel-");
            // This continues the background-colour input split mid-selector; the two halves join
            // to ".panel-header". The input is readonly, so a value comes only from the colour
            // picker or the script.
            WriteLiteral(@"header"" target-selector-property=""background-color"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewFontColor""></i>&nbsp; Text Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewFontColor"" view-label=""viewFontColor"" target-selector="".panel-header .panel-body"" target-selector-property=""color"" readonly />
                        </div>
                    </div>
                </div>

              
                <div class=""form-horizontal"">
                    <div class=""form-gr");
            // The radius field holds a bare number; unit-of-measure "px" and additional-info
            // "!important" name the unit and the priority flag for the border-radius of
            // .panel-header.
            WriteLiteral(@"oup input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label"">&nbsp; Round Corner:</label>
                        </div>
                        <div class=""col-md-3 col-sm-3"">
                            <input type=""number"" class=""form-control input-sm custom-size-changer"" id=""txtviewBorderRadius"" target-selector="".panel-header"" target-selector-property=""border-radius"" unit-of-measure=""px"" additional-info=""!important"" />
                        </div>
                        <div class=""col-md-1 col-sm-1"">
                            <label class=""control-label"">px</label>
                        </div>
                    </div>
                </div>
            </div>

            <div class=""modal-footer"">
                <button type=""button"" class=""btn btn-default btn-sm btn-save-design"" onclick=""saveStyleValues('PanelHeaderModal')""><i class=""glyphicon glyphicon-ok""></i> ");
            EndContext();
            // The false flag marks expression output: Write HTML-encodes the localized Save
            // caption from the Settings resources.
            BeginContext(4533, 13, false);
            #line 49 "/Views/Shared/CustomDesign/DesignModals/PanelHeader.cshtml"
                                                                                                                                          Write(RALVIDOR.Flowster.Web.Resources.Settings.Save);

#line default
#line hidden
            EndContext();
            BeginContext(4546, 183, true);
            // 'PanelHeaderModal' must equal the modal's id attribute so the handler acts on this
            // dialog.
            WriteLiteral("</button>\r\n                <button type=\"button\" class=\"btn btn-default btn-sm btn-close-design\" onclick=\"revertValues(\'PanelHeaderModal\')\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(4730, 14, false);
            #line 50 "/Views/Shared/CustomDesign/DesignModals/PanelHeader.cshtml"
                                                                                                                                                                    // The localized Close caption is HTML-encoded by
                                                                                                                                                                    // Write, like Save.
                                                                                                                                                                    Write(RALVIDOR.Flowster.Web.Resources.Settings.Close);

#line default
#line hidden
            EndContext();
            BeginContext(4744, 65, true);
            // Closes the footer, content, dialog and modal divs opened in the first markup
            // literal.
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework assigns these RazorInject properties when it activates the page; Html is
        /// the one this page calls, for both RenderPartialAsync calls.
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
