/*
 * Renders the navigation-bar style modal and its defaults script. fillStyleDefaultValues reads the
 * computed background, link and active colors and the border radius from the .navbar-inverse
 * elements, then writes them into the modal's inputs. Two shared partials are rendered next,
 * followed by the modal, whose inputs name the selector and CSS property each one edits. Save and
 * Close pass NavigationCustomStyleModal to saveStyleValues and revertValues.
 */
using Resources = RALVIDOR.Flowster.Web.Resources;
#pragma checksum "/Views/Shared/CustomDesign/DesignModals/Navigation.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "b3ffd843d83e74aad47a9e834081ef9f4703f86643dca6a8e4f6b98fb83acc03"
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using System.Text.Encodings.Web;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Razor.Hosting;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
    using Microsoft.AspNetCore.Html;
    using RALVIDOR.Flowster.Web;

    /// <summary>
    /// Each attribute pairs an opaque SHA-256 hash with a view path, which ties this class to those
    /// two view files.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"b3ffd843d83e74aad47a9e834081ef9f4703f86643dca6a8e4f6b98fb83acc03", @"/Views/Shared/CustomDesign/DesignModals/Navigation.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_CustomDesign_DesignModals_Navigation : Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
#line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes the script, the two partials and then the modal markup, strictly in that order.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Marks a literal block, closed by the EndContext that follows the script.
            BeginContext(35, 1619, true);
            // The active color is read from a selector list that combines active links and hovered
            // links. jQuery's .css returns the value of the first matched element, so the default
            // comes from whichever of those exists first on the page. That color fills the input
            // value only.
            WriteLiteral(@"
<script type=""text/javascript"">
    function fillStyleDefaultValues() {
        //get default colors
        var backgroundColor = $("".navbar-inverse"").css(""background-color"");
        var fontColor = $("".navbar-inverse ul.nav li a"").css(""color"");
        var activeColor = $("".navbar-inverse ul.nav li.active a, .navbar-inverse ul.nav li a:hover"").css(""background-color"");

        $(""#viewBackgroundColor"").css(""color"", backgroundColor);
        $(""#viewFontColor"").css(""color"", fontColor);
        $(""#viewActiveColor"").css(""color"", activeColor);

        $(""#txtviewBackgroundColor"").val(backgroundColor);
        $(""#txtviewBackgroundColor"").attr(""target-default-value"",backgroundColor);
        $(""#txtviewFontColor"").val(fontColor);
        $(""#txtviewFontColor"").attr(""target-default-value"",fontColor);
        $(""#txtviewActiveColor"").val(activeColor);
        //get default sizes
        var borderRadius = $("".navbar-inverse"").css(""border-radius"");
        $(""#txtviewBorderRadius"").val(border");
            // The unit is stripped for the number input, while the default attribute keeps it, so
            // 6px gives 6 and 6px. The Firefox branch reads borderTopLeftRadius instead and
            // overwrites both.
            WriteLiteral(@"Radius.replace(""px"", """").replace(""%"", """"));
        $(""#txtviewBorderRadius"").attr(""target-default-value"",borderRadius);
        //check if the browser is firefox, in this browser you cannot get the border-radius property only to set
        if (navigator.userAgent.indexOf(""Firefox"") != -1) {
             var borderRadiusFF = $("".navbar-inverse"").css(""borderTopLeftRadius"");
             $(""#txtviewBorderRadius"").val(borderRadiusFF.replace(""px"", """").replace(""%"", """"));
             $(""#txtviewBorderRadius"").attr(""target-default-value"",borderRadiusFF);
         }
    }

</script>
");
            EndContext();
            // Both partials are emitted here, between the script and the modal.
            await Html.RenderPartialAsync("../Utils/CommonOperations.cshtml");
            await Html.RenderPartialAsync("../Utils/ColorPicker.cshtml");
            // The modal id must match the string passed to saveStyleValues and revertValues in the
            // footer buttons.
            BeginContext(1800, 3795, true);
            WriteLiteral(@"<div class=""modal fade custom-design-modal"" tabindex=""-1"" role=""dialog"" aria-hidden=""true"" id=""NavigationCustomStyleModal"">
    <div class=""modal-dialog modal-sm"" style=""width:400px"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h4 class=""modal-title""><i class=""glyphicon glyphicon-pencil""></i>&nbsp;Navigation Custom Style</h4>
            </div>
            <div class=""modal-body"">
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBackgroundColor""></i>&nbsp;  Background Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBackgroundColor"" view-label=""viewBackgroundColor"" target-selector=");
            // The text color input targets the links inside .navbar-inverse ul.nav rather than the
            // bar itself, the same selector the script reads its default from.
            WriteLiteral(@""".navbar-inverse"" target-selector-property=""background-color"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewFontColor""></i>&nbsp; Text Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewFontColor"" view-label=""viewFontColor"" target-selector="".navbar-inverse ul.nav li a"" target-selector-property=""color"" readonly />
                        </div>
                    </div>
                </div>

                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=");
            // The active color input adds !important through additional-info and targets both
            // active and hovered links, so one value styles both states.
            WriteLiteral(@"""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewActiveColor""></i>&nbsp; Active Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewActiveColor"" view-label=""viewActiveColor"" additional-info=""!important"" target-selector="".navbar-inverse ul.nav li.active a, .navbar-inverse ul.nav li a:hover"" target-selector-property=""background-color"" readonly />
                        </div>
                    </div>
                </div>

                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label"">&nbsp; Round Corner:</label>
                        </div>
                        <div class=""col-md-3 col-sm-3"">
              ");
            // This modal has only one size input, the border radius, in px and marked !important.
            WriteLiteral(@"              <input type=""number"" class=""form-control input-sm custom-size-changer"" id=""txtviewBorderRadius"" target-selector="".navbar-inverse"" target-selector-property=""border-radius"" unit-of-measure=""px"" additional-info=""!important"" />
                        </div>
                        <div class=""col-md-1 col-sm-1"">
                            <label class=""control-label"">px</label>
                        </div>
                    </div>
                </div>
            </div>

            <div class=""modal-footer"">
                <button type=""button"" class=""btn btn-default btn-sm btn-save-design"" onclick=""saveStyleValues('NavigationCustomStyleModal')""><i class=""glyphicon glyphicon-ok""></i> ");
            // Ends the literal run before the localized caption is written.
            EndContext();
            BeginContext(5596, 13, false);
#line 105 "/Views/Shared/CustomDesign/DesignModals/Navigation.cshtml"
                                                                                                                                                                                                                                                                    // Write HTML-encodes the localized Save caption.
                                                                                                                                                                                                                                                                    Write(Resources.Settings.Save);

#line default
#line hidden
            EndContext();
            BeginContext(5609, 193, true);
            // Close calls revertValues with the same modal id.
            WriteLiteral("</button>\r\n                <button type=\"button\" class=\"btn btn-default btn-sm btn-close-design\" onclick=\"revertValues(\'NavigationCustomStyleModal\')\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(5803, 14, false);
#line 106 "/Views/Shared/CustomDesign/DesignModals/Navigation.cshtml"
                                                                                                                                                                                                                                                                  // Localized Close caption, also HTML-encoded.
                                                                                                                                                                                                                                                                  Write(Resources.Settings.Close);

#line default
#line hidden
            EndContext();
            BeginContext(5817, 65, true);
            // Closes the button, footer, content, dialog and modal root.
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are set by view activation through RazorInject. Html is the one
        /// ExecuteAsync uses to render the partials.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<object> Html { get; private set; }
    }
}
#pragma warning restore 1591
