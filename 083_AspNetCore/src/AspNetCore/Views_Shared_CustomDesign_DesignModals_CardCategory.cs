/*
 * Renders the category card style dialog: an inline script, two shared partials, then a Bootstrap
 * modal with four read-only colour inputs. ExecuteAsync writes everything in one fixed order.
 * First the fillStyleDefaultValues script, then the CommonOperations and ColorPicker partials,
 * then the modal markup. fillStyleDefaultValues copies the current computed colours of the card
 * elements into the swatch icons and text inputs. Each input's target-selector and
 * target-selector-property attributes name the same elements and properties. The view has a
 * dynamic model and reads none of it; the only server values written are the Settings.Save and
 * Settings.Close button labels.
 */
#pragma checksum "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\Shared\CustomDesign\DesignModals\CardCategory.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "ddf7e6f43e2249b5c6b36d759edc42de16b10a3ae506b4ca50e616b8d69bb74a"
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 2 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ModelBinding;

#line default
#line hidden
#line 3 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Features;

#line default
#line hidden
#line 4 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden
#line 5 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Controllers;

#line default
#line hidden
#line 6 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Models;

#line default
#line hidden
#line 7 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Services;

#line default
#line hidden
#line 8 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 9 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 10 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 11 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 12 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
#line 13 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#line 14 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 15 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 16 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 17 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Web.Services;

#line default
#line hidden
#line 18 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#line 19 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#line 20 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 21 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 22 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 23 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
    /// <summary>
    /// The SHA-256 checksums identify the content of the CardCategory view and the shared imports
    /// file this class matches, so the Razor runtime can tell whether either view has changed. The
    /// class derives from RazorPage&lt;dynamic&gt;, so nothing here is checked against a model
    /// type.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"ddf7e6f43e2249b5c6b36d759edc42de16b10a3ae506b4ca50e616b8d69bb74a", @"/Views/Shared/CustomDesign/DesignModals/CardCategory.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_CustomDesign_DesignModals_CardCategory : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole response in one pass. Each BeginContext/EndContext pair brackets
        /// exactly one span, and the order of the calls is the order of the HTML sent.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Arguments are the span's character offset and length in CardCategory.cshtml and
            // whether it is literal text. Here 1470 characters cover both following WriteLiteral
            // calls, because one span may be written in several chunks.
            BeginContext(35, 1470, true);
            // jQuery's css() getter reads only the first matched element, so with several category
            // cards on the page every default comes from the first one. This chunk ends inside the
            // string "target", so it only makes valid script together with the next call.
            WriteLiteral(@"
<script type=""text/javascript"">
    function fillStyleDefaultValues() {
        //get default colors
        var backgroundColor = $("".card-category-body"").css(""background-color"");
        var fontColor = $("".card-category-title"").css(""color"");
        var backgroundTitleColor = $("".card-category-title"").css(""background-color"");
        var descriptionColor = $("".card-category-description"").css(""color"");


        $(""#viewBackgroundColor"").css(""color"", backgroundColor);
        $(""#viewTitleBackgroundColor"").css(""color"", backgroundTitleColor);
        $(""#viewFontColor"").css(""color"", fontColor);

        $(""#txtviewBackgroundColor"").val(backgroundColor);
        $(""#txtviewBackgroundColor"").attr(""target-default-value"", backgroundColor);

        $(""#txtviewTitleBackgroundColor"").val(backgroundTitleColor);
        $(""#txtviewTitleBackgroundColor"").attr(""target-default-value"", backgroundTitleColor);

        $(""#txtviewFontColor"").val(fontColor);
        $(""#txtviewFontColor"").attr(""target");
            // Continues the same statement as the previous chunk, so the two must stay adjacent
            // and in order. The border radius box gets the number without its unit, while
            // target-default-value keeps the unit: "4px" becomes value "4" and attribute "4px".
            WriteLiteral("-default-value\",fontColor);\r\n        //get default sizes\r\n        var borderRadius = $(\".panel-header\").css(\"border-radius\");\r\n        $(\"#txtviewBorderRadius\").val(borderRadius.replace(\"px\", \"\").replace(\"%\", \"\"));\r\n        $(\"#txtviewBorderRadius\").attr(\"target-default-value\",borderRadius);\r\n\r\n        $(\"#viewDescriptionColor\").css(\"color\", descriptionColor);\r\n        $(\"#txtviewDescriptionColor\").val(descriptionColor);\r\n    }\r\n\r\n</script>\r\n");
            // Closes the script span; the two partial renders that follow sit outside any context.
            EndContext();
#line 33 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\Shared\CustomDesign\DesignModals\CardCategory.cshtml"
// Awaited so the partial's output is written into this response at this point, after the script
// and before the modal. The path is relative, so it resolves from this view's folder.
await Html.RenderPartialAsync("../Utils/CommonOperations.cshtml");

#line default
#line hidden
#line 35 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\Shared\CustomDesign\DesignModals\CardCategory.cshtml"
// Rendered once per view. The modal's inputs carry the custom-color-picker class and view-label,
// target-selector and target-selector-property attributes naming the swatch, element and CSS
// property each input belongs to.
await Html.RenderPartialAsync("../Utils/ColorPicker.cshtml");

#line default
#line hidden
            // Offset 1651 is past the two partial calls; 3624 characters span the next four
            // WriteLiteral calls, up to the Save label.
            BeginContext(1651, 3624, true);
            // The modal id CardCategoryModal is the argument both footer buttons pass, so renaming
            // it means changing both onclick strings. Each swatch icon id equals its input's
            // view-label and the id that fillStyleDefaultValues colours.
            WriteLiteral(@"<div class=""modal fade custom-design-modal"" tabindex=""-1"" role=""dialog"" aria-hidden=""true"" id=""CardCategoryModal"">
    <div class=""modal-dialog modal-sm"" style=""width:400px"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h4 class=""modal-title""><i class=""glyphicon glyphicon-pencil""></i>&nbsp;Category Custom Style</h4>
            </div>
            <div class=""modal-body"">
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewTitleBackgroundColor""></i>&nbsp;  Header Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewTitleBackgroundColor"" view-label=""viewTitleBackgroundColor"" target-selector=");
            // Chunk boundaries fall inside attribute values, as with target-selector above, so the
            // chunks only form valid HTML when written in this order. The inputs are readonly, so
            // their values change only through script.
            WriteLiteral(@""".card-category-title"" target-selector-property=""background"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBackgroundColor""></i>&nbsp;  Background Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBackgroundColor"" view-label=""viewBackgroundColor"" target-selector="".card-category-body"" target-selector-property=""background-color"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
          ");
            // The title colour input edits the color property of .card-category-title, the same
            // element whose background the header input targets.
            WriteLiteral(@"              <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewFontColor""></i>&nbsp; Title Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewFontColor"" view-label=""viewFontColor"" target-selector="".card-category-title"" target-selector-property=""color"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewDescriptionColor""></i>&nbsp; Description Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                ");
            // The description input targets .card-category-description. The Save button opened at
            // the end of this chunk gets its label from the next span.
            WriteLiteral(@"            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewDescriptionColor"" view-label=""viewDescriptionColor"" target-selector="".card-category-description"" target-selector-property=""color"" readonly />
                        </div>
                    </div>
                </div>
            </div>

            <div class=""modal-footer"">
                <button type=""button"" class=""btn btn-default btn-sm btn-save-design"" onclick=""saveStyleValues('CardCategoryModal')""><i class=""glyphicon glyphicon-ok""></i> ");
            // Ends the literal span right before the server-provided Save label.
            EndContext();
            // Non-literal span of 13 characters, the length of the expression Settings.Save.
            BeginContext(5276, 13, false);
#line 86 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\Shared\CustomDesign\DesignModals\CardCategory.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                 // Write HTML-encodes the value, so markup characters
                                                                                                                                                                                                                                                                                                                                                                                                                                                                 // in the label are shown as text.
                                                                                                                                                                                                                                                                                                                                                                                                                                                                 Write(Settings.Save);

#line default
#line hidden
            // Ends the label span before the literal text resumes.
            EndContext();
            // These 184 characters close the Save button and open the Close button. Its onclick
            // calls revertValues with the same modal id as saveStyleValues.
            BeginContext(5289, 184, true);
            WriteLiteral("</button>\r\n                <button type=\"button\" class=\"btn btn-default btn-sm btn-close-design\" onclick=\"revertValues(\'CardCategoryModal\')\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            // Length 14 matches the expression Settings.Close.
            BeginContext(5474, 14, false);
#line 87 "C:\TFS_Source\Teams\Trunk\CYNOTEC.TPS\CYNOTEC.TPS\Views\Shared\CustomDesign\DesignModals\CardCategory.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                               // Also HTML-encoded by Write, like the Save label.
                                                                                                                                                                                                                                                                                                                                                                                                                                                               Write(Settings.Close);

#line default
#line hidden
            EndContext();
            // The final 65 characters close the button, footer, content, dialog and modal
            // elements. Nothing is written after them, so the modal ends this view's output.
            BeginContext(5488, 65, true);
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject properties are assigned by the view activator before ExecuteAsync runs; the
        /// private setters stop other code from replacing them.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// The helper both RenderPartialAsync calls go through; it must already be set by the
        /// activator when ExecuteAsync starts.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
