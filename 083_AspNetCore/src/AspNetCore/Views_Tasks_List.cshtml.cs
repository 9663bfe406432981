/*
 * Renders the task list page as HTML: a style block, a header, a script tag whose URL is resolved
 * at render time, an inline client script, an optional category banner, a table with one row per
 * model item, and the modal containers that the script fills. ExecuteAsync writes all of this in
 * one pass, in document order, to the page output. Row click handlers call loadStartModal,
 * loadInfoModal and triggerInfoElementAction, which the inline script defines, so the JavaScript
 * names and argument order on both sides must stay in sync. Literal markup is written as is, while
 * model and ViewData values go through Write or the attribute writers, which HTML-encode them.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
    using Microsoft.AspNetCore.Html;
    using RALVIDOR.Flowster.Web;
    #line 2 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
    using RALVIDOR.Flowster.Web.Resources;
    using RALVIDOR.Flowster.Web.Models;
    /// <summary>
    /// Each attribute pairs a template path with a SHA-256 hash of its text, which the Razor
    /// hosting layer can compare against the current source. The hex strings are hashes and carry
    /// no other meaning.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"7b09f7a02a11eefcfe1f3eb01c8dc11a5ecb51e2a7f977d8a9bd07477429fd4b", @"/Views/Tasks/List.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_List : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<System.Collections.Generic.List<object>>
    {
        #line hidden
        #pragma warning disable 0169
        /// <summary>
        /// Static and shared by every render of this page. The value is an HtmlString, so it is not
        /// encoded again, and the leading "~/" is what UrlResolutionTagHelper rewrites into an
        /// application-relative path.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", new global::Microsoft.AspNetCore.Html.HtmlString("~/js/parameters.js"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning restore 0169
        /// <summary>
        /// Holds the context of the tag helper element currently being rendered, between the scope
        /// manager's Begin and End calls.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Executes every tag helper added to the current execution context, in order, and fills
        /// the context's Output.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created lazily on first use, once per page instance. It is handed the page's
        /// StartTagHelperWritingScope and EndTagHelperWritingScope so that tag helper content can
        /// be buffered instead of written straight to the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Holds the tag helper instance for the single script element below. It is replaced each
        /// time that element renders.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in document order. Each BeginContext(position, length,
        /// isLiteral)/EndContext pair brackets one span of template output. The position and length
        /// values refer to the template text, not to the HTML produced.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            BeginContext(219, 262, true);
            // The iframe modal body takes its height from calc(100% - 60px) of the dialog, leaving
            // room for the footer defined further down.
            WriteLiteral("\r\n<style>\r\n    .modal-body-iFrame {\r\n        /* 100% = dialog height, 120px = header + footer */\r\n        height: calc(100% - 60px);\r\n        width: 100%;\r\n    }\r\n    .table-responsive {\r\n        word-break: break-word;\r\n        width: 100%;\r\n    }\r\n</style>\r\n\r\n");
            EndContext();
#line 15 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
  
    // If the ViewData entry is missing, string concatenation treats it as empty and the title
    // becomes just " - Portal".
    ViewBag.Title = ViewData["TasksLocalizer"] + " - Portal";

    // The as-cast gives null when the entry is missing or holds another type. The value is only
    // dereferenced inside the Model.Any() branches below.
    var categoryInfo = ViewData["ParentCategory"] as RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowCategoryDto;

#line default
#line hidden
            BeginContext(628, 140, true);
            WriteLiteral("\r\n\r\n<div class=\"panel panel-default panel-header\" style=\"overflow:auto\">\r\n    <div class=\"panel-body\">\r\n        <span class=\"section-title\">");
            EndContext();
            BeginContext(769, 25, false);
            // Write HTML-encodes the value. A missing ViewData key writes nothing.
            Write(ViewData["TaskLocalizer"]);

            EndContext();
            BeginContext(794, 31, true);
            WriteLiteral("</span>\r\n    </div>\r\n</div>\r\n\r\n");
            EndContext();
            BeginContext(825, 42, false);
            // Opens a tag helper scope for a script element written with separate start and end
            // tags. The empty lambda is its child content, and the hex string only identifies this
            // element instance.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "7b09f7a02a11eefcfe1f3eb01c8dc11a5ecb51e2a7f977d8a9bd07477429fd4b5261", async() => {
            }
            );
            // The helper is resolved through the page so that it receives its view context before
            // it runs.
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            // Attaching the src attribute is what gives the URL helper something to rewrite.
            // Without it the tag would be emitted unchanged.
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // Only when no tag helper has set the body is the element's own, here empty, child
            // content rendered into the output.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the finished script element, with its resolved src, into the page.
            Write(__tagHelperExecutionContext.Output);
            // End closes this element's scope and returns the enclosing context, which at top
            // level is none.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(867, 1978, true);
            // Once the DOM is ready, the script hides #loaderTimestamps and calls
            // CreateHyperLinksFromText on every p.hyperlink. loadInfoModal issues an uncached GET
            // to /Tasks/InfoModal and swaps the returned HTML into #modal_container.
            // triggerInfoElementAction compares type with 1: if equal, it loads url into the
            // sandboxed iframe modal at the given size; for any other value it opens the url in a
            // new browser tab.
            WriteLiteral(@"

<script type=""text/javascript"">

    $(document).ready(function () {
        $('#loaderTimestamps').attr('style', 'margin: 0 auto; display:none;');
        CreateHyperLinksFromText('p.hyperlink');
    });

    function loadInfoModal(workflowID) {
        clearTabs();

        $.ajax({
            url: '/Tasks/InfoModal?taskID=' + workflowID,
            cache: false,
            async: true,
            success: function (data) {
                $('#modal_container').html('').append($(data));
                $('#modal_container').modal(""show"");
            }
        });
    }

    function triggerInfoElementAction(type, url, width, height, sandbox) {
        if (type == 1) { //IFrame...
            $(""#infoIFrame"").attr('src', url);
            $(""#infoIFrame"").attr('sandbox', sandbox);
            $(""#modal_containerIFrame .modal-dialog"").width(width);
            $(""#modal_containerIFrame .modal-dialog"").height(height);
            $(""#modal_containerIFrame"").modal(""show"");
 ");
            // This continues the same string literal, split into two WriteLiteral calls.
            // loadStartModal shows #pleaseWait first, then POSTs to /Tasks/StartTask with the
            // filename passed through encodeURI. On success it hides the wait dialog and shows the
            // returned HTML in #modal_container.
            WriteLiteral(@"       } else { //link
            var win = window.open(url, '_blank');
            win.focus();
        }
    }

    function loadStartModal(workflowID, filename) {
        $('#pleaseWait').modal('show');

        clearTabs();

        $.ajax({
            url: '/Tasks/StartTask?taskID=' + workflowID + '&filename=' + encodeURI(filename),
            type: ""post"",
            async: true,
            cache: false,
            success: function (data, textStatus, jqXHR) {
                $('#pleaseWait').modal('hide');
                $('#modal_container').html('').append($(data));
                $('#modal_container').modal(""show"");
            },
            error: function (request, status, error) {
            }
        });

        //$('#modal_container').load(""/Tasks/InfoModal?taskID=?"" + workflowID);
    }

    function clearTabs() {
        $(""#modal_container"").children().remove();
    }
</script>

");
            EndContext();
#line 120 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
      
        // Stays empty when the model has no items. The banner that uses it is skipped in that case
        // as well.
        var imageSrc = "";
        // Uses the same condition as the banner block below, so an image source is built exactly
        // when the banner will show it.
        if (Model.Any()) {

            byte[] photoBack;
            // The category's own icon bytes take priority. Otherwise a default image is read from
            // disk under the web root supplied by the injected _env.
            if (categoryInfo.Icon != null) {
                photoBack = categoryInfo.Icon;
            } else {
                photoBack = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
            }

            // Base64 turns each 3 bytes into 4 characters. For example, the bytes 01 02 03 become
            // "AQID", giving the source "data:image/gif;base64,AQID".
            var base64 = Convert.ToBase64String(photoBack);

            imageSrc = string.Format("data:image/gif;base64,{0}", base64);
            photoBack = null;
        }

#line default
#line hidden
            BeginContext(3376, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 137 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
     // Renders the category banner only when there is at least one item, which is also the only
     // case in which imageSrc was filled.
     if (Model.Any())
    {

#line default
#line hidden
            BeginContext(3411, 148, true);
            WriteLiteral("        <div class=\"panel panel-default panel-header\" style=\"overflow:auto\">\r\n            <div class=\"panel-body\" style=\"padding-bottom: 10px;\">\r\n\r\n");
            EndContext();
            BeginContext(3790, 22, true);
            WriteLiteral("\r\n                <img");
            EndContext();
            // Writes the prefix ` src="`, then the given number of value parts (here 1), then the
            // closing quote at EndWriteAttribute. The numeric arguments are template offsets.
            BeginWriteAttribute("src", " src=\"", 3812, "\"", 3827, 1);
#line 142 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
// The final false marks the value as non-literal, so it is HTML-encoded. Base64 data URIs contain
// no characters that this changes.
WriteAttributeValue("", 3818, imageSrc, 3818, 9, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("alt", " alt=\"", 3828, "\"", 3854, 1);
#line 142 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
// categoryInfo must be non-null here. Its Name feeds both the alt text and the visible title
// below.
WriteAttributeValue("", 3834, categoryInfo.Name, 3834, 20, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(3855, 80, true);
            WriteLiteral(" class=\"section-title-icon\" />\r\n\r\n\r\n                <span class=\"section-title\">");
            EndContext();
            BeginContext(3936, 19, false);
#line 144 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                        Write(categoryInfo.Name);

#line default
#line hidden
            EndContext();
            BeginContext(3955, 59, true);
            WriteLiteral("</span>\r\n                <span class=\"section-description\">");
            EndContext();
            BeginContext(4015, 26, false);
#line 145 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                              // A null Description writes nothing, leaving the
                                              // span empty.
                                              Write(categoryInfo.Description);

#line default
#line hidden
            EndContext();
            BeginContext(4041, 49, true);
            WriteLiteral("</span>\r\n\r\n\r\n            </div>\r\n        </div>\r\n");
            EndContext();
#line 150 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
    }

#line default
#line hidden
            BeginContext(4100, 281, true);
            // Opens a four-column table whose widths of 10%, 30%, 50% and 10% hold the icon, name,
            // description and button cells of each row.
            WriteLiteral("<div class=\"row-fluid\" id=\"page\" style=\"overflow:auto\">\r\n        <table id=\"tbl_Workflows\" class=\"table table-inbox table-striped table-hover\">\r\n            <thead>\r\n                <tr>\r\n                    <th style=\"width: 10%\"></th>\r\n                    <th style=\"width: 30%\">");
            EndContext();
            BeginContext(4382, 33, false);
#line 157 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                     Write(ViewData["WorkflownameLocalizer"]);

#line default
#line hidden
            EndContext();
            BeginContext(4415, 50, true);
            WriteLiteral("</th>\r\n                    <th style=\"width: 50%\">");
            EndContext();
            BeginContext(4466, 32, false);
#line 158 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                     Write(ViewData["DescriptionLocalizer"]);

#line default
#line hidden
            EndContext();
            BeginContext(4498, 160, true);
            WriteLiteral("</th>\r\n                    <th style=\"width: 10%\">&nbsp;</th>\r\n                </tr>\r\n            </thead>\r\n            <tbody class=\"table-responsive\">\r\n\r\n\r\n\r\n");
            EndContext();
#line 166 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                 // Visits items in list order. Each item emits at most one row, depending on which
                 // of the two type tests matches.
                 foreach (var task in Model)
                {

                    // The is-test comes before the as-cast, so workflow is never null inside this
                    // branch.
                    if (task is RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowTimestampDto)
                    {
                        var workflow = task as RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowTimestampDto;

#line default
#line hidden
            BeginContext(4870, 30, true);
            WriteLiteral("                        <tr>\r\n");
            EndContext();
#line 172 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                            // Without icon bytes an empty cell is written instead, so that the
                            // name and description still line up with their column headers.
                            if (workflow.Icon != null)
                            {
                                var base64 = Convert.ToBase64String(workflow.Icon);
                                var imgSrc = String.Format("data:image/gif;base64,{0}", base64);

#line default
#line hidden
            BeginContext(5248, 69, true);
            WriteLiteral("                                    <td style=\"vertical-align:middle\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 5317, "\"", 5413, 5);
            WriteAttributeValue("", 5327, "loadStartModal(", 5327, 15, true);
#line 174 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
// Id is written without quotes, so the browser receives its text as a bare JavaScript token.
WriteAttributeValue("", 5342, workflow.Id, 5342, 13, false);

#line default
#line hidden
            WriteAttributeValue("", 5355, ",\'", 5355, 2, true);
#line 174 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
// Encoding happens in two layers: JavaScriptEncoder first escapes the filename for the JavaScript
// string, and the attribute writer then HTML-encodes the result, because this part is marked
// non-literal.
WriteAttributeValue("", 5357, System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(workflow.Filename), 5357, 53, false);

#line default
#line hidden
            WriteAttributeValue("", 5410, "\');", 5410, 3, true);
            EndWriteAttribute();
            BeginContext(5414, 5, true);
            WriteLiteral("><img");
            EndContext();
            BeginWriteAttribute("src", " src=\"", 5419, "\"", 5436, 1);
#line 174 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 5425, imgSrc, 5425, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("alt", " alt=\"", 5437, "\"", 5479, 1);
#line 174 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
// The alt text follows two Parent links. If either link is null, rendering throws a
// NullReferenceException.
WriteAttributeValue("", 5443, workflow.Parent.Parent.DisplayName, 5443, 36, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(5480, 42, true);
            WriteLiteral(" style=\"width:50px;height:50px;\" /></td>\r\n");
            EndContext();
#line 175 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                            }
                            else
                            {

#line default
#line hidden
            BeginContext(5630, 47, true);
            WriteLiteral("                                    <td></td>\r\n");
            EndContext();
#line 179 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                            }

#line default
#line hidden
            BeginContext(5743, 31, true);
            WriteLiteral("                            <td");
            EndContext();
            // The name cell carries the same loadStartModal call as the icon cell and the button,
            // so clicking any of the three starts the same task.
            BeginWriteAttribute("onclick", " onclick=\"", 5774, "\"", 5870, 5);
            WriteAttributeValue("", 5784, "loadStartModal(", 5784, 15, true);
#line 180 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 5799, workflow.Id, 5799, 13, false);

#line default
#line hidden
            WriteAttributeValue("", 5812, ",\'", 5812, 2, true);
#line 180 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 5814, System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(workflow.Filename), 5814, 53, false);

#line default
#line hidden
            WriteAttributeValue("", 5867, "\');", 5867, 3, true);
            EndWriteAttribute();
            BeginContext(5871, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(5873, 35, false);
#line 180 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                                                                                                        // This is the same two-level Parent chain as in the
                                                                                                                        // icon alt text, with the same non-null requirement.
                                                                                                                        Write(workflow.Parent.Parent.DisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(5908, 94, true);
            WriteLiteral("</td>\r\n                            <td>\r\n                                <p class=\"hyperlink\">");
            EndContext();
            BeginContext(6003, 21, false);
#line 182 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                                // Placed inside p.hyperlink, so the document-ready
                                                // script turns URL text in the description into
                                                // links after the page loads.
                                                Write(workflow.Description);

#line default
#line hidden
            EndContext();
            BeginContext(6024, 284, true);
            WriteLiteral("</p>\r\n                                <script>\r\n\r\n                                </script>\r\n                            </td>\r\n                            <td>\r\n\r\n\r\n                                <button id=\"btn_StartTask\" type=\"button\" class=\"btn btn-success btn-xs btn-task-start\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 6308, "\"", 6331, 1);
#line 188 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
// The tooltip and the button label both come from the same resource string.
WriteAttributeValue("", 6316, RALVIDOR.Flowster.Web.Resources.Tasks.OpenForm, 6316, 15, false);

#line default
#line hidden
            EndWriteAttribute();
            // The onclick value is rebuilt here with the same five parts as on the row's cells, so
            // it sends the same Id and filename.
            BeginWriteAttribute("onclick", " onclick=\"", 6332, "\"", 6428, 5);
            WriteAttributeValue("", 6342, "loadStartModal(", 6342, 15, true);
#line 189 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 6357, workflow.Id, 6357, 13, false);

#line default
#line hidden
            WriteAttributeValue("", 6370, ",\'", 6370, 2, true);
#line 189 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 6372, System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(workflow.Filename), 6372, 53, false);

#line default
#line hidden
            WriteAttributeValue("", 6425, "\');", 6425, 3, true);
            EndWriteAttribute();
            BeginContext(6429, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(6431, 14, false);
#line 189 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                                                                                                                                                                                          Write(RALVIDOR.Flowster.Web.Resources.Tasks.OpenForm);

#line default
#line hidden
            EndContext();
            BeginContext(6445, 150, true);
            WriteLiteral("</button>\r\n                                <button id=\"btn_TaskInfo\" type=\"button\" style=\"margin-top:2px\" class=\"btn btn-success btn-xs btn-task-info\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 6595, "\"", 6629, 1);
#line 190 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 6603, ViewData["InfoLocalizer"], 6603, 26, false);

#line default
#line hidden
            EndWriteAttribute();
            // Three parts build "loadInfoModal(" + Id + ");". The filename is not needed, because
            // the info request sends only the task id.
            BeginWriteAttribute("onclick", " onclick=\"", 6630, "\"", 6669, 3);
            WriteAttributeValue("", 6640, "loadInfoModal(", 6640, 14, true);
#line 190 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 6654, workflow.Id, 6654, 13, false);

#line default
#line hidden
            WriteAttributeValue("", 6667, ");", 6667, 2, true);
            EndWriteAttribute();
            BeginContext(6670, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(6672, 25, false);
#line 190 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                                                                                                                                                                                                                      Write(ViewData["InfoLocalizer"]);

#line default
#line hidden
            EndContext();
            BeginContext(6697, 77, true);
            WriteLiteral("</button>\r\n                            </td>\r\n                        </tr>\r\n");
            EndContext();
#line 194 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                    }
                    else if (task is RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowInfoElementDto)
                    {
                        // The else-if means an item matching both types is rendered only as a
                        // timestamp row.
                        var element = task as RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowInfoElementDto;

#line default
#line hidden
            BeginContext(6948, 30, true);
            WriteLiteral("                        <tr>\r\n");
            EndContext();
#line 197 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                            // Same fallback as the timestamp row: when there are no icon bytes, an
                            // empty cell keeps the columns aligned.
                            if (element.Icon != null)
                            {
                                var base64 = Convert.ToBase64String(element.Icon);
                                var imgSrc = String.Format("data:image/gif;base64,{0}", base64);

#line default
#line hidden
            BeginContext(7316, 69, true);
            WriteLiteral("                                    <td style=\"vertical-align:middle\"");
            EndContext();
            // Fifteen parts build triggerInfoElementAction(Type, 'Source', 'Width', 'Height',
            // 'Sandbox'). The parts whose prefix is " " insert a space before each opening quote.
            // For example, Type 1 with Source /doc gives triggerInfoElementAction(1, '/doc', ...),
            // which opens the iframe modal.
            BeginWriteAttribute("onclick", " onclick=\"", 7385, "\"", 7503, 15);
            WriteAttributeValue("", 7395, "triggerInfoElementAction(", 7395, 25, true);
#line 199 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
// The enum is cast to int so that the script receives a plain number and its comparison against 1
// chooses between the iframe modal and the new tab.
WriteAttributeValue("", 7420, (int)element.Type, 7420, 17, false);

#line default
#line hidden
            WriteAttributeValue("", 7437, ",", 7437, 1, true);
            WriteAttributeValue(" ", 7438, "\'", 7439, 2, true);
#line 199 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
// Each of Source, Width, Height and Sandbox goes through EncodeJsString, so all four arrive as
// quoted JavaScript strings, even when the property is numeric.
WriteAttributeValue("", 7440, EncodeJsString(element.Source), 7440, 12, false);

#line default
#line hidden
            WriteAttributeValue("", 7452, "\',", 7452, 2, true);
            WriteAttributeValue(" ", 7454, "\'", 7455, 2, true);
#line 199 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 7456, EncodeJsString(element.Width), 7456, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 7467, "\',", 7467, 2, true);
            WriteAttributeValue(" ", 7469, "\'", 7470, 2, true);
#line 199 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 7471, EncodeJsString(element.Height), 7471, 12, false);

#line default
#line hidden
            WriteAttributeValue("", 7483, "\',", 7483, 2, true);
            WriteAttributeValue(" ", 7485, "\'", 7486, 2, true);
#line 199 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 7487, EncodeJsString(element.Sandbox), 7487, 13, false);

#line default
#line hidden
            WriteAttributeValue("", 7500, "\');", 7500, 3, true);
            EndWriteAttribute();
            BeginContext(7504, 5, true);
            WriteLiteral("><img");
            EndContext();
            BeginWriteAttribute("src", " src=\"", 7509, "\"", 7526, 1);
#line 199 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 7515, imgSrc, 7515, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("alt", " alt=\"", 7527, "\"", 7543, 1);
#line 199 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 7533, element.Name, 7533, 10, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(7544, 42, true);
            WriteLiteral(" style=\"width:50px;height:50px;\" /></td>\r\n");
            EndContext();
#line 200 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                            }
                            else
                            {

#line default
#line hidden
            BeginContext(7694, 47, true);
            WriteLiteral("                                    <td></td>\r\n");
            EndContext();
#line 204 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                            }

#line default
#line hidden
            BeginContext(7807, 31, true);
            WriteLiteral("                            <td");
            EndContext();
            // Twelve parts: the same arguments as the icon cell's handler, without the extra
            // spaces between them, so the click behaves identically.
            BeginWriteAttribute("onclick", " onclick=\"", 7838, "\"", 7953, 12);
            WriteAttributeValue("", 7848, "triggerInfoElementAction(", 7848, 25, true);
#line 205 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 7873, (int)element.Type, 7873, 17, false);

#line default
#line hidden
            WriteAttributeValue("", 7890, ",\'", 7890, 2, true);
#line 205 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 7892, EncodeJsString(element.Source), 7892, 12, false);

#line default
#line hidden
            WriteAttributeValue("", 7904, "\',\'", 7904, 3, true);
#line 205 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 7907, EncodeJsString(element.Width), 7907, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 7918, "\',\'", 7918, 3, true);
#line 205 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 7921, EncodeJsString(element.Height), 7921, 12, false);

#line default
#line hidden
            WriteAttributeValue("", 7933, "\',", 7933, 2, true);
            WriteAttributeValue(" ", 7935, "\'", 7936, 2, true);
#line 205 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 7937, EncodeJsString(element.Sandbox), 7937, 13, false);

#line default
#line hidden
            WriteAttributeValue("", 7950, "\');", 7950, 3, true);
            EndWriteAttribute();
            BeginContext(7954, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(7956, 9, false);
#line 205 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                                                                                                                            Write(element.Name);

#line default
#line hidden
            EndContext();
            BeginContext(7965, 94, true);
            WriteLiteral("</td>\r\n                            <td>\r\n                                <p class=\"hyperlink\">");
            EndContext();
            BeginContext(8060, 16, false);
#line 207 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                                Write(element.Description);

#line default
#line hidden
            EndContext();
            BeginContext(8076, 310, true);
            WriteLiteral("</p>\r\n                                <script>\r\n\r\n                                </script>\r\n                            </td>\r\n                            <td style=\"vertical-align:middle\">\r\n                                <button id=\"btn_StartTask\" type=\"button\" class=\"btn btn-success btn-task-info-element\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 8386, "\"", 8421, 1);
#line 211 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 8394, ViewData["StartLocalizer"], 8394, 27, false);

#line default
#line hidden
            EndWriteAttribute();
            // The button repeats the name cell's handler, so the button, the name and the icon all
            // trigger the same action.
            BeginWriteAttribute("onclick", " onclick=\"", 8422, "\"", 8537, 12);
            WriteAttributeValue("", 8432, "triggerInfoElementAction(", 8432, 25, true);
#line 212 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 8457, (int)element.Type, 8457, 17, false);

#line default
#line hidden
            WriteAttributeValue("", 8474, ",\'", 8474, 2, true);
#line 212 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 8476, EncodeJsString(element.Source), 8476, 12, false);

#line default
#line hidden
            WriteAttributeValue("", 8488, "\',\'", 8488, 3, true);
#line 212 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 8491, EncodeJsString(element.Width), 8491, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 8502, "\',\'", 8502, 3, true);
#line 212 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 8505, EncodeJsString(element.Height), 8505, 12, false);

#line default
#line hidden
            WriteAttributeValue("", 8517, "\',", 8517, 2, true);
            WriteAttributeValue(" ", 8519, "\'", 8520, 2, true);
#line 212 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
WriteAttributeValue("", 8521, EncodeJsString(element.Sandbox), 8521, 13, false);

#line default
#line hidden
            WriteAttributeValue("", 8534, "\');", 8534, 3, true);
            EndWriteAttribute();
            BeginContext(8538, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(8540, 11, false);
#line 212 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                                                                                                                                                                                                              // The button label comes from a shared resource,
                                                                                                                                                                                                                              // while its tooltip above comes from ViewData.
                                                                                                                                                                                                                              Write(RALVIDOR.Flowster.Web.Resources.Shared.Open);

#line default
#line hidden
            EndContext();
            BeginContext(8551, 77, true);
            WriteLiteral("</button>\r\n                            </td>\r\n                        </tr>\r\n");
            EndContext();
#line 214 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                    }
                }

#line default
#line hidden
            BeginContext(8670, 302, true);
            // With a static backdrop and the keyboard disabled, #pleaseWait cannot be dismissed by
            // the user. It closes only when loadStartModal hides it.
            WriteLiteral("            </tbody>\r\n        </table>\r\n</div>\r\n\r\n<div class=\"modal fade\" id=\"pleaseWait\" data-backdrop=\"static\" data-keyboard=\"false\">\r\n    <div class=\"modal-dialog mobile-loader\">\r\n        <div class=\"modal-content\">\r\n            <div class=\"modal-header\">\r\n\r\n                <h4 class=\"modal-title\">");
            EndContext();
            BeginContext(8973, 16, false);
#line 229 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                  Write(RALVIDOR.Flowster.Web.Resources.Inbox.Processing);

#line default
#line hidden
            EndContext();
            BeginContext(8989, 1324, true);
            // #modal_container starts empty and is filled by loadInfoModal and loadStartModal.
            // #modal_containerIFrame holds #infoIFrame, whose src, sandbox and dialog size
            // triggerInfoElementAction sets before showing it.
            WriteLiteral(@"...</h4>
            </div>
            <div class=""modal-body"">
                <div class=""progress progress-striped active"">
                    <div class=""progress-bar"" role=""progressbar"" aria-valuenow=""100"" aria-valuemin=""0"" aria-valuemax=""100"" style=""width:100%"">
                        <span class=""sr-only"">100% Complete</span>
                    </div>
                </div>
            </div>

        </div><!-- /.modal-content -->
    </div><!-- /.modal-dialog -->
</div><!-- /.modal -->

<div id=""modal_container"" class=""modal fade"" data-backdrop=""static"" data-keyboard=""false"" tabindex=""-1"" role=""dialog"" aria-labelledby=""myModalLabel"" style=""max-height: 100%; overflow-y:auto"">
</div>

<div id=""modal_containerIFrame"" class=""modal fade"" data-backdrop=""static"" data-keyboard=""false"" tabindex=""-1"" role=""dialog"" aria-labelledby=""myModalLabel"" style=""max-height: 100%; overflow-y:auto;"">
    <div class=""modal-dialog"">
        <div class=""modal-content"" style=""width:100%;height:100%"">
  ");
            // This continues the same literal. The close button dismisses the iframe modal through
            // data-dismiss, with no script of its own.
            WriteLiteral(@"          <div class=""modal-body-iFrame"">
                <iframe id=""infoIFrame"" style=""width:100%;height:100%;""></iframe>
            </div>
            <div class=""modal-footer"">
                <button id=""btnCloseModal"" type=""button"" class=""btn btn-danger center-block"" data-dismiss=""modal"">");
            EndContext();
            BeginContext(10314, 12, false);
#line 261 "C:\dev\Source\Flowster3.5\RALVIDOR.Flowster.Web\Views\Tasks\List.cshtml"
                                                                                                // The label of the iframe modal's close button,
                                                                                                // taken from the shared resources.
                                                                                                Write(RALVIDOR.Flowster.Web.Resources.Shared.Close);

#line default
#line hidden
            EndContext();
            BeginContext(10326, 69, true);
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        private static string EncodeJsString(object value)
        {
            return System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(Convert.ToString(value) ?? string.Empty);
        }
        /// <summary>
        /// Set by the view activator before ExecuteAsync runs. Its WebRootPath locates the default
        /// banner image when the category has no icon.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Hosting.IHostingEnvironment _env { get; private set; }
        /// <summary>
        /// These helpers are also injected before rendering. Html is typed to the same
        /// List&lt;object&gt; model as the page itself.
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<System.Collections.Generic.List<object>> Html { get; private set; }
    }
}
#pragma warning restore 1591
