/*
 * Renders the loaders configuration dialog: a hidden Bootstrap modal and the inline script that
 * drives it, where a user picks a new page-loader and parameter-loader image, previews each,
 * reverts a preview and saves both. ExecuteAsync streams fixed markup with WriteLiteral and
 * splices in localized captions and Url.Action links with Write. In the browser, Browse buttons
 * click hidden file inputs whose change handlers post the file and show the returned base64 text
 * as a data URI. Reset restores the image URL fixed at render, and Save posts both inputs and
 * closes the modal.
 */
using Resources = RALVIDOR.Flowster.Web.Resources;
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.RazorPages;
    using Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
#nullable restore
#line 2 "/Views/_ViewImports.cshtml"

#line default
#line hidden
    using global::RALVIDOR.Flowster.Web.Services;
    using global::RALVIDOR.Flowster.Web;
#nullable restore
#line 4 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable restore
#line 5 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable restore
#line 6 "/Views/_ViewImports.cshtml"
using RALVIDOR.Flowster.DAL;

#line default
#line hidden
#nullable restore
#line 7 "/Views/_ViewImports.cshtml"
using RALVIDOR.Flowster.DAL.DtoLibrary;

#line default
#line hidden
#nullable restore
#line 8 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable restore
#line 9 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#nullable restore
#line 10 "/Views/_ViewImports.cshtml"
using Microsoft.Extensions.Configuration;

#line default
#line hidden
#nullable restore
#line 11 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable restore
#line 12 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
#nullable restore
#line 13 "/Views/_ViewImports.cshtml"
using Microsoft.Extensions.Logging;

#line default
#line hidden
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 6 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"

#line default
#line hidden
    /// <summary>
    /// Each attribute pairs a SHA-256 hash with a source path, recording the state of that source
    /// file for this view type; the hash strings are opaque and must not be edited by hand.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"da23831ba3d343522ae0328a40ad558c789a3601ece28eb3fd81bedd556e8cc4", @"/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_CustomDesign_Utils_LoadersConfiguration : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole dialog in one pass: literal chunks, encoded expressions and one
        /// attribute per img, strictly in document order. It contains no await, so it finishes
        /// synchronously and returns a completed task, which is why warning 1998 is silenced around
        /// it.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one span of output with a start position,
            // a length and a literal flag; the spans follow on in order, e.g. this one starts at
            // 35 with length 1947 and the next span starts at 1983.
            BeginContext(35, 1947, true);
            // The script is split across this call and the next one with no separator, so the two
            // WriteLiteral calls must stay adjacent and in this order or the
            // showTempParameterLoader body breaks.
            WriteLiteral(@"<script type=""text/javascript"">

    function showTempPageLoader() {
        var data = new FormData(); //FormData object
        var fileInput = document.getElementById('filePageLoader');
        data.append('file', fileInput.files[0]);
        $.ajax({
            type: ""post"",
            url: ""/Home/ShowTempPageLoaderImage"",
            contentType: false,
            processData: false,
            cache: false,
            data: data,
            enctype: 'multipart/form-data',
            success: function (data) {
                if (data !== undefined) {
                    $(""#btnPageReset"").prop(""disabled"","""");
                    $('#imgPageLoader').attr('src', ""data:image/jpg;base64,"" + data);
                } else {
                    alert(""Invalid image file"");
                }
            },
            error: function () {

            }
        });
    }


    function showTempParameterLoader() {
        var data = new FormData(); //FormData object
        ");
            // Same flow as the page loader above but bound to the parameter controls; processData
            // and contentType are false so jQuery sends the FormData untouched and the browser
            // sets the multipart boundary itself.
            WriteLiteral(@"var fileInput = document.getElementById('fileParameterLoader');
        data.append('file', fileInput.files[0]);
        $.ajax({
            type: ""post"",
            url: ""/Home/ShowTempParameterLoaderImage"",
            contentType: false,
            processData: false,
            cache: false,
            data: data,
            enctype: 'multipart/form-data',
            success: function (data) {
                if (data !== undefined) {
                    $(""#btnParamReset"").prop(""disabled"", """");
                    $('#imgParameterLoader').attr('src', ""data:image/jpg;base64,"" + data);
                } else {
                    alert(""Invalid image file"");
                }
            },
            error: function () {

            }
        });
    }

    //reset the preview with the existing one
    function resetPageLoader() {
        $('#imgPageLoader').attr('src', '");
            // Ends the literal span just before the JavaScript string opened by resetPageLoader,
            // so the next span fills in that string.
            EndContext();
            BeginContext(1983, 80, false);
#line 54 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"
                                      // Url.Action puts the unknown route value no into the query
                                      // string, and Ticks changes between renders, so the browser
                                      // does not reuse a cached copy of an earlier image; Write
                                      // HTML-encodes the URL inside the single-quoted script
                                      // string.
                                      Write(Url.Action("GetCurrentPageLoader", "Home", new { no = DateTime.Now.Ticks }));

#line default
#line hidden
            // Closes the expression span; the following literal supplies the closing quote and the
            // rest of resetPageLoader.
            EndContext();
            BeginContext(2063, 267, true);
            // After restoring the server image, the reset button is disabled again and the file
            // input value is cleared, so choosing the same file again still fires its change
            // event.
            WriteLiteral(@"');
        $(""#btnPageReset"").prop(""disabled"", ""disabled"");
        document.getElementById('filePageLoader').value = """";
    }

    //reset the preview with the existing one
    function resetParameterLoader() {
        $('#imgParameterLoader').attr('src', '");
            EndContext();
            // Opens the expression span whose output becomes the src string in
            // resetParameterLoader.
            BeginContext(2331, 85, false);
#line 60 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"
                                            // Built once at render time, so every later click on
                                            // this reset button points at the same URL, with the
                                            // no value fixed when the page was rendered.
                                            Write(Url.Action("GetCurrentParameterLoader", "Home", new { no = DateTime.Now.Ticks }));

#line default
#line hidden
            EndContext();
            BeginContext(2416, 2021, true);
            // saveLoaders reads both file inputs at click time and sends them under the keys
            // pageLoader and parameterLoader in a single request; the modal is hidden only in the
            // success callback.
            WriteLiteral(@"');
        $(""#btnParamReset"").prop(""disabled"", ""disabled"");
        document.getElementById('fileParameterLoader').value = """";
    }

    //save the loaders files
    function saveLoaders() {
        var data = new FormData(); //FormData object
        var fileParameterInput = document.getElementById('fileParameterLoader');
        var filePageInput = document.getElementById('filePageLoader');

        data.append('pageLoader', filePageInput.files[0]);
        data.append('parameterLoader', fileParameterInput.files[0]);

        $.ajax({
            type: ""post"",
            url: ""/Home/SaveLoadersConfiguration"",
            contentType: false,
            processData: false,
            cache: false,
            data: data,
            enctype: 'multipart/form-data',
            success: function (result) {
                $(""#loadersConfigurationModal"").modal('hide');
            },
        });
    }

</script>
<div class=""modal fade"" tabindex=""-1"" role=""dialog"" aria-hidden=""t");
            // Completes the aria-hidden value begun at the end of the previous literal, so these
            // two calls form one attribute and must not be separated or reordered.
            WriteLiteral(@"rue"" id=""loadersConfigurationModal"">
    <div class=""modal-dialog modal-sm"" style=""width:400px"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h4 class=""modal-title""><i class=""glyphicon glyphicon-eye-open""></i>&nbsp;Loaders Confguration</h4>
            </div>
            <div class=""modal-body"">
                <div class=""form-horizontal"">
                    <div class=""form-group"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label"">Page Loader</label>
                        </div>
                    </div>
                </div>
                <hr />
                <div class=""form-horizontal"">
                    <div class=""form-group "">
                        <div class=""col-md-3 col-sm-3"">
                            <button class=""btn btn-sm btn-success"" onclick=""$('#filePageLoader').click()""><i class=""glyphicon glyphicon-folder-open""></i>&nbsp;");
            EndContext();
            BeginContext(4438, 13, false);
#line 119 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"
                                                                                                                                  // Localized caption for the page Browse button,
                                                                                                                                  // HTML-encoded by Write; the button itself only
                                                                                                                                  // forwards a click to the hidden filePageLoader
                                                                                                                                  // input.
                                                                                                                                  Write(Resources.Shared.Browse);

#line default
#line hidden
            EndContext();
            BeginContext(4451, 269, true);
            // btnPageReset starts disabled in the markup, and the script changes its disabled
            // property after a preview and after a reset.
            WriteLiteral("</button>\r\n                        </div>\r\n                        <div class=\"col-md-6 col-sm-6\">\r\n                            <button class=\"btn btn-sm btn-danger\" disabled id=\"btnPageReset\" onclick=\"resetPageLoader()\"><i class=\"glyphicon glyphicon-remove\"></i>&nbsp;");
            EndContext();
            BeginContext(4721, 12, false);
#line 122 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"
                                                                                                                                    // Localized Reset caption, HTML-encoded like the
                                                                                                                                    // other captions.
                                                                                                                                    Write(Resources.Shared.Reset);

#line default
#line hidden
            EndContext();
            BeginContext(4733, 277, true);
            // The literal ends mid-tag with an open img element; BeginWriteAttribute below adds
            // its src and the next literal closes the tag, so these three steps must run in this
            // order.
            WriteLiteral("</button>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n                <div class=\"form-horizontal\">\r\n                    <div class=\"form-group\">\r\n                        <div class=\"col-md-3 col-sm-3\">\r\n                            <img");
            EndContext();
            // Writes the src prefix and, at EndWriteAttribute, the closing quote, with exactly one
            // value written between them.
            BeginWriteAttribute("src", " src=\"", 5010, "\"", 5096, 1);
#line 129 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"
// The value is passed as code rather than literal text, so the URL is encoded before it goes into
// the attribute; it links to the stored page-loader image with the same cache-busting no value.
WriteAttributeValue("", 5016, Url.Action("GetCurrentPageLoader", "Home", new { no = DateTime.Now.Ticks }), 5016, 80, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(5097, 826, true);
            // imgPageLoader is the element the preview and reset scripts rewrite; the following
            // markup repeats the same layout for the parameter loader.
            WriteLiteral(@" style=""border-style:solid;border-width:1px;border-color:black"" id=""imgPageLoader""/>
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label"">Parameter Loader</label>
                        </div>
                    </div>
                </div>
                <hr />
                <div class=""form-horizontal"">
                    <div class=""form-group "">
                        <div class=""col-md-3 col-sm-3"">
                            <button class=""btn btn-sm btn-success"" onclick=""$('#fileParameterLoader').click()""><i class=""glyphicon glyphicon-folder-open""></i>&nbsp;");
            EndContext();
            BeginContext(5924, 13, false);
#line 146 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"
                                                                                                                                       // Caption for the parameter Browse button, which
                                                                                                                                       // clicks the hidden fileParameterLoader input.
                                                                                                                                       Write(Resources.Shared.Browse);

#line default
#line hidden
            EndContext();
            BeginContext(5937, 275, true);
            // btnParamReset likewise starts disabled and is toggled only by the parameter preview
            // and reset functions.
            WriteLiteral("</button>\r\n                        </div>\r\n                        <div class=\"col-md-6 col-sm-6\">\r\n                            <button class=\"btn btn-sm btn-danger\" disabled id=\"btnParamReset\" onclick=\"resetParameterLoader()\"><i class=\"glyphicon glyphicon-remove\"></i>&nbsp;");
            EndContext();
            BeginContext(6213, 12, false);
#line 149 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"
                                                                                                                                         Write(Resources.Shared.Reset);

#line default
#line hidden
            EndContext();
            BeginContext(6225, 277, true);
            // Opens the parameter img tag; as with the page image, src is written next and the
            // following literal closes the tag.
            WriteLiteral("</button>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n                <div class=\"form-horizontal\">\r\n                    <div class=\"form-group\">\r\n                        <div class=\"col-md-3 col-sm-3\">\r\n                            <img");
            EndContext();
            BeginWriteAttribute("src", " src=\"", 6502, "\"", 6592, 1);
#line 156 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"
// Initial src for imgParameterLoader, built the same way as the page image link but through the
// GetCurrentParameterLoader action.
WriteAttributeValue("", 6508, Url.Action("GetCurrentParameterLoader", "Home", new { no = DateTime.Now.Ticks }), 6508, 84, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(6593, 680, true);
            // The two file inputs are hidden and reached only through the Browse buttons; their
            // accept list limits the picker to PNG, GIF and JPEG, and their onchange handlers
            // start the preview upload.
            WriteLiteral(@" style=""border-style:solid;border-width:1px;border-color:black"" id=""imgParameterLoader"" />
                        </div>
                    </div>
                </div>
            </div>
            <input type=""file"" onchange=""showTempPageLoader()"" accept=""image/x-png,image/gif,image/jpeg"" style=""display:none"" id=""filePageLoader"" />
            <input type=""file"" onchange=""showTempParameterLoader()"" accept=""image/x-png,image/gif,image/jpeg"" style=""display:none"" id=""fileParameterLoader"" />

            <div class=""modal-footer"">
                <button type=""button"" class=""btn btn-default btn-sm"" onclick=""saveLoaders()""><i class=""glyphicon glyphicon-ok""></i> ");
            EndContext();
            BeginContext(7274, 13, false);
#line 166 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"
                                                                                                                                                 // Caption of the button that calls saveLoaders, so
                                                                                                                                                 // closing on success depends on that request
                                                                                                                                                 // succeeding.
                                                                                                                                                 Write(Resources.Settings.Save);

#line default
#line hidden
            EndContext();
            BeginContext(7287, 179, true);
            // This button hides the modal without sending anything, leaving any preview in place
            // until the page is rendered again.
            WriteLiteral("</button>\r\n                <button type=\"button\" class=\"btn btn-default btn-sm\" onclick=\"$(\'#loadersConfigurationModal\').modal(\'hide\')\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(7467, 14, false);
#line 167 "/Views/Shared/CustomDesign/Utils/LoadersConfiguration.cshtml"
                                                                                                                                                                                        // Localized caption for the close button,
                                                                                                                                                                                        // HTML-encoded by Write.
                                                                                                                                                                                        Write(Resources.Settings.Close);

#line default
#line hidden
            EndContext();
            BeginContext(7481, 65, true);
            // Closes the modal markup opened in the literal that began the dialog.
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are filled by the view activation before ExecuteAsync
        /// runs; the private setters keep them from being replaced by other code.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// Url is the only injected helper read in ExecuteAsync, used for both reset scripts and
        /// both img src attributes.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        /// <summary>
        /// Injected for view component calls; ExecuteAsync does not use it.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Injected JSON helper; not read by ExecuteAsync.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed with dynamic because the page is a RazorPage&lt;dynamic&gt; with no specific model
        /// type.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
