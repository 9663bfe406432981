/*
 * Renders the header style modal and the script that fills it. The script's fillStyleDefaultValues
 * reads the live page's current colors, sizes and the --portal-title CSS variable, then copies
 * each one into its modal input and into that input's target-default-value attribute. Two shared
 * partials are rendered next, followed by the modal markup. Each input names, through
 * target-selector and target-selector-property, the element and the CSS property it edits. The
 * Save and Close buttons pass the modal id to saveStyleValues and revertValues, and their captions
 * come from localized resources.
 */
using Resources = RALVIDOR.Flowster.Web.Resources;
#pragma checksum "/Views/Shared/CustomDesign/DesignModals/Navbar.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "22817516d1d7bbe3aa8b04555f5e4883c909a895ce2968ff26f287ea65ab8d13"
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using System.Linq;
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
    /// Each attribute pairs a SHA-256 hash with a view path, which lets the Razor hosting layer tie
    /// this class to those two view files. The hash strings are opaque values.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"22817516d1d7bbe3aa8b04555f5e4883c909a895ce2968ff26f287ea65ab8d13", @"/Views/Shared/CustomDesign/DesignModals/Navbar.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_CustomDesign_DesignModals_Navbar : Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
#line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole response in order: script, then the two partials, then the modal
        /// markup. Only the partial renders are awaited, so the output appears exactly in the order
        /// of these calls.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The true flag marks the block as literal text. Every BeginContext here is closed by
            // a matching EndContext before the next one opens.
            BeginContext(35, 2598, true);
            // The script is split over several WriteLiteral calls that join into one stream. Some
            // splits fall inside an identifier, for example userHe followed by aderColor, so the
            // chunks must stay adjacent and in this order. The .css calls return computed values
            // such as rgb(...) strings, and those strings are what the inputs and the stop icons
            // receive.
            WriteLiteral(@"
<script type=""text/javascript"">
    function fillStyleDefaultValues() {
        //get default colors
        var backgroundColor = $("".navbar-green"").css(""background-color"");
        var fontColor = $("".navbar-green"").css(""color"");
        var userHeaderColor = $("".userheader-div-a"").css(""color"");
        var userTextColor = $("".userheader-div-text"").css(""color"");

        $(""#viewBackgroundColor"").css(""color"", backgroundColor);
        $(""#viewFontColor"").css(""color"", fontColor);
        $(""#viewUserHeaderColor"").css(""color"", userHeaderColor);
        $(""#viewUserTextColor"").css(""color"", userTextColor);

        $(""#txtviewBackgroundColor"").val(backgroundColor);
        $(""#txtviewBackgroundColor"").attr(""target-default-value"",backgroundColor);
        $(""#txtviewFontColor"").val(fontColor);
        $(""#txtviewFontColor"").attr(""target-default-value"",fontColor);
        $(""#txtviewUserHeaderColor"").val(userHeaderColor);
        $(""#txtviewUserHeaderColor"").attr(""target-default-value"", userHe");
            // Size values lose their unit before they go into the number inputs, while
            // target-default-value keeps the full string. For example, a height of 50px puts 50 in
            // the input and 50px in the attribute. The JavaScript string replace removes only the
            // first occurrence of px and of %.
            WriteLiteral(@"aderColor);
        $(""#txtviewUserTextColor"").val(userTextColor);
        $(""#txtviewUserTextColor"").attr(""target-default-value"", userTextColor);

        //get default sizes
        var maxHeight = $("".navbar-green"").css(""max-height"");
        $(""#txtviewMaxHeight"").val(maxHeight.replace(""px"", """").replace(""%"", """"));
        $(""#txtviewMaxHeight"").attr(""target-default-value"", maxHeight);
        var height = $("".navbar-green"").css(""height"");
        $(""#txtviewHeight"").val(height.replace(""px"", """").replace(""%"", """"));
        $(""#txtviewHeight"").attr(""target-default-value"", height);
        var borderRadius = $("".navbar-green"").css(""border-radius"");
        $(""#txtviewBorderRadius"").val(borderRadius.replace(""px"", """").replace(""%"", """"));
        $(""#txtviewBorderRadius"").attr(""target-default-value"", borderRadius);
        //get the value from the css variable
        var portalTitle = getComputedStyle(document.documentElement).getPropertyValue('--portal-title');
        //replace quotes
        ");
            // After trimming, the regex removes one pair of surrounding double quotes, so a
            // variable value of "My Portal" becomes My Portal. The Firefox branch reads
            // borderTopLeftRadius and overwrites both the radius input and its default, for
            // example 4px gives 4.
            WriteLiteral(@"$(""#txtviewPortalTitle"").val(portalTitle.trim().replace(/^""(.*)""$/, '$1'));
         //check if the browser is firefox, in this browser you cannot get the border-radius property only to set
        if (navigator.userAgent.indexOf(""Firefox"") != -1) {
            var borderRadiusFF = $("".navbar-green"").css(""borderTopLeftRadius"");
             $(""#txtviewBorderRadius"").val(borderRadiusFF.replace(""px"", """").replace(""%"", """"));
             $(""#txtviewBorderRadius"").attr(""target-default-value"",borderRadiusFF);
         }
    }
   
</script>
");
            // Closes the script block so the partial output can follow it directly.
            EndContext();
            // Both partials are written into the response at this point, between the script and
            // the modal.
            await Html.RenderPartialAsync("../Utils/CommonOperations.cshtml");
            await Html.RenderPartialAsync("../Utils/ColorPicker.cshtml");
            // The modal id NavbarCustomStyleModal is repeated in the Save and Close onclick
            // handlers below, so a rename must change all three places.
            BeginContext(2779, 6752, true);
            WriteLiteral(@"<div class=""modal fade custom-design-modal"" tabindex=""-1"" role=""dialog"" aria-hidden=""true"" id=""NavbarCustomStyleModal"">
    <div class=""modal-dialog modal-sm"" style=""width:400px"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h4 class=""modal-title""><i class=""glyphicon glyphicon-pencil""></i>&nbsp;Header Custom Style</h4>
            </div>
            <div class=""modal-body"">
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBackgroundColor""></i>&nbsp;  Background Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBackgroundColor"" view-label=""viewBackgroundColor"" target-selector="".navbar");
            // Color inputs are readonly and carry the custom-color-picker class. view-label names
            // the stop icon whose color fillStyleDefaultValues sets to match the input.
            WriteLiteral(@"-green"" target-selector-property=""background-color"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewFontColor""></i>&nbsp; Title Font Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewFontColor"" view-label=""viewFontColor"" target-selector="".navbar-green"" target-selector-property=""color"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">");
            // The two user color inputs target .userheader-div-a and .userheader-div-text rather
            // than the navbar, which matches where fillStyleDefaultValues reads their defaults.
            WriteLiteral(@"
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewUserHeaderColor""></i>&nbsp; User Header Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewUserHeaderColor"" view-label=""viewUserHeaderColor"" target-selector="".userheader-div-a"" target-selector-property=""color"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewUserTextColor""></i>&nbsp; User Text Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text");
            // Size inputs are numeric, with unit-of-measure px. They hold the bare numbers that
            // fillStyleDefaultValues wrote after removing the unit.
            WriteLiteral(@""" class=""form-control input-sm custom-color-picker"" id=""txtviewUserTextColor"" view-label=""viewUserTextColor"" target-selector="".userheader-div-text"" target-selector-property=""color"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label"">&nbsp; Max Height:</label>
                        </div>
                        <div class=""col-md-3 col-sm-3"">
                            <input type=""number"" class=""form-control input-sm custom-size-changer"" id=""txtviewMaxHeight"" target-selector="".navbar-green"" target-selector-property=""max-height"" unit-of-measure=""px"" />
                        </div>
                        <div class=""col-md-1 col-sm-1"">
                            <label class=""control-label"">px</label>
                        </div>
 ");
            WriteLiteral(@"                   </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label"">&nbsp; Height:</label>
                        </div>
                        <div class=""col-md-3 col-sm-3"">
                            <input type=""number"" class=""form-control input-sm custom-size-changer"" id=""txtviewHeight"" target-selector="".navbar-green"" target-selector-property=""height"" unit-of-measure=""px"" />
                        </div>
                        <div class=""col-md-1 col-sm-1"">
                            <label class=""control-label"">px</label>
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
           ");
            // Only this size input carries additional-info !important, the same flag used on the
            // border-radius input in the Navigation view.
            WriteLiteral(@"                 <label class=""control-label"">&nbsp; Round Corner:</label>
                        </div>
                        <div class=""col-md-3 col-sm-3"">
                            <input type=""number"" class=""form-control input-sm custom-size-changer"" id=""txtviewBorderRadius"" target-selector="".navbar-green"" target-selector-property=""border-radius"" unit-of-measure=""px"" additional-info=""!important"" />
                        </div>
                        <div class=""col-md-1 col-sm-1"">
                            <label class=""control-label"">px</label>
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label"">&nbsp; Title:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""te");
            // The title input uses custom-content-changer instead of a color or size class. Its
            // selector is :root and its property is the --portal-title custom property, and it
            // also names a current-title selector and a preview selector.
            WriteLiteral(@"xt"" class=""form-control input-sm custom-content-changer"" id=""txtviewPortalTitle"" target-current-selector="".custom-title-portal"" target-variable=""--portal-title"" target-preview-selector="".custom-title-portal-preview"" target-selector="":root"" target-selector-property=""--portal-title"" />
                        </div>
                    </div>
                </div>
            </div>

            <div class=""modal-footer"">
                <button type=""button"" class=""btn btn-default btn-sm btn-save-design"" onclick=""saveStyleValues('NavbarCustomStyleModal')""><i class=""glyphicon glyphicon-ok""></i> ");
            // Ends the literal run so that a non-literal context, flag false, can write the
            // localized caption.
            EndContext();
            BeginContext(9532, 13, false);
#line 123 "/Views/Shared/CustomDesign/DesignModals/Navbar.cshtml"
                                                                                                                                                                                                                                                            // Write HTML-encodes the resource string before it
                                                                                                                                                                                                                                                            // goes inside the button.
                                                                                                                                                                                                                                                            Write(Resources.Settings.Save);

#line default
#line hidden
            EndContext();
            BeginContext(9545, 189, true);
            // The Close button calls revertValues with the same modal id the Save button uses.
            WriteLiteral("</button>\r\n                <button type=\"button\" class=\"btn btn-default btn-sm btn-close-design\" onclick=\"revertValues(\'NavbarCustomStyleModal\')\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(9735, 14, false);
#line 124 "/Views/Shared/CustomDesign/DesignModals/Navbar.cshtml"
                                                                                                                                                                                                                                                          // Localized Close caption, HTML-encoded in the same
                                                                                                                                                                                                                                                          // way as Save.
                                                                                                                                                                                                                                                          Write(Resources.Settings.Close);

#line default
#line hidden
            EndContext();
            BeginContext(9749, 65, true);
            // Closes the button, then the footer, content, dialog and modal root divs in turn.
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are filled by view activation through RazorInject and have private
        /// setters. Html is the one ExecuteAsync uses to render the two partials.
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
