/*
 * Renders the task search results page. It writes a header with the search term, a script include,
 * inline JavaScript helpers, a table with one row for each recognised model item, and three modal
 * dialogs that the helpers fill and show. ExecuteAsync writes all output in document order, and
 * each literal or expression write sits between BeginContext and EndContext with its position in
 * the view source. WorkflowTimestampDto items become rows whose clicks call loadStartModal or
 * loadInfoModal. WorkflowInfoElementDto items become rows whose clicks call
 * triggerInfoElementAction, other items produce nothing, and JsString encodes the values placed
 * inside those calls.
 */
#pragma checksum "/Views/Tasks/SearchWfs.cshtml" "{8829d00f-11b8-4213-878b-770e8597ac16}" "841bb052ec2878f380a18c1a047ff651c3d74f014883c89fe77014f3ab94a8ab"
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
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
    using RALVIDOR.Flowster.Web;

#line 3 "/Views/Tasks/SearchWfs.cshtml"
    using Microsoft.Extensions.Localization;

#line default
#line hidden
#line 4 "/Views/Tasks/SearchWfs.cshtml"

#line default
#line hidden
#line 7 "/Views/Tasks/SearchWfs.cshtml"
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
#line 9 "/Views/Tasks/SearchWfs.cshtml"
    using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
#line 10 "/Views/Tasks/SearchWfs.cshtml"

#line default
#line hidden
    using System.Text.Encodings.Web;
    using Microsoft.CSharp.RuntimeBinder;
    /// <summary>
    /// Record SHA-256 hashes of the view and of its imports file, so the Razor hosting runtime can
    /// tell whether either source file has changed since this class was built.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"841bb052ec2878f380a18c1a047ff651c3d74f014883c89fe77014f3ab94a8ab", @"/Views/Tasks/SearchWfs.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_SearchWfs : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<List<object>>
    {
        /// <summary>
        /// Context of the tag helper element being rendered right now. It is set by the scope
        /// manager's Begin and restored by its End, so it is only meaningful between those two
        /// calls.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext = null;
        /// <summary>
        /// Runs every tag helper added to the current execution context and fills that context's
        /// Output.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer = null;
        /// <summary>
        /// Backing field for the lazily created scope manager below; it stays null until the first
        /// tag helper element is rendered.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // Created on first use with the page's start and end writing-scope callbacks, so
                // that a tag helper's child content is buffered apart from the main page output.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// A fresh instance is created for each element that uses it; it rewrites app-relative URLs
        /// such as the script's src attribute.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        /// <summary>
        /// Properties marked with RazorInject are assigned by the page activator from the service
        /// container before ExecuteAsync runs, so they are not available in a constructor.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Hosting.IHostingEnvironment _env { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed to the page model List&lt;object&gt;, because the model holds a mix of DTO types
        /// that are told apart only inside the row loop.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<List<object>> Html { get; private set; }
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in one pass: styles, title and header, the script include, the
        /// inline script, table headings, one row for each recognised model item, then the modal
        /// markup. Nothing is returned; all output goes to the page writer.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The arguments are the offset and length of this span in the view source, plus a flag
            // that marks literal text as opposed to an evaluated expression. Every BeginContext is
            // matched by an EndContext before the next span starts.
            BeginContext(219, 201, true);
            WriteLiteral(@"
<style>
    .modal-body-iFrame {
        height: calc(100% - 60px);
        width: 100%;
    }
    .table-responsive {
        word-break: break-word;
        width: 100%;
    }
</style>

");
            EndContext();
#line 20 "/Views/Tasks/SearchWfs.cshtml"
 
    // String.Concat treats a null argument as an empty string, so if "TasksLocalizer" is absent
    // from ViewData the title becomes " - Portal" and no exception is thrown.
    ViewData["Title"] = String.Concat(ViewData["TasksLocalizer"]?.ToString(), " - Portal");

#line default
#line hidden
            BeginContext(490, 140, true);
            WriteLiteral(@"

<div class=""panel panel-default panel-header"" style=""overflow:auto"">
    <div class=""panel-body"">
        <span class=""section-title"">");
            EndContext();
            BeginContext(631, 13, false);
#line 26 "/Views/Tasks/SearchWfs.cshtml"
                               // Shared.Search is a resource string that labels the search term
                               // shown next to it.
                               Write(Shared.Search);

#line default
#line hidden
            EndContext();
            BeginContext(644, 26, true);
            WriteLiteral(":</span>&nbsp;&nbsp;<span>");
            EndContext();
            BeginContext(671, 22, false);
#line 26 "/Views/Tasks/SearchWfs.cshtml"
                                                                  // Write HTML-encodes the value, so markup typed into
                                                                  // the search term is shown as text. A null entry
                                                                  // writes nothing.
                                                                  Write(ViewData["searchTerm"]);

#line default
#line hidden
            EndContext();
            BeginContext(693, 31, true);
            WriteLiteral("</span>\r\n    </div>\r\n</div>\r\n\r\n");
            EndContext();
            BeginContext(724, 42, false);
            // Opens the scope for the script element. The empty async lambda is the element body,
            // and the long string is a unique id for this element on the page. End must be called
            // before any other element scope begins.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "841bb052ec2878f380a18c1a047ff651c3d74f014883c89fe77014f3ab94a8ab5638", async() => {
            }
            );
            // Only the URL resolution helper is attached, so its only effect on the script element
            // is to rewrite the src attribute.
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            // Adds the static src attribute that holds the app-relative path, which the helper
            // resolves while it runs.
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When no helper has replaced the content, the element's own (empty) body is rendered
            // into Output so the script tag still gets its closing tag.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Restores the previous execution context; skipping this would leave later tag helper
            // elements nested inside this script scope.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(766, 2176, true);
            // Defines the client-side functions used by the rows. On load, the script hides the
            // timestamp loader and turns text in p.hyperlink elements into links. loadInfoModal
            // and loadStartModal empty #modal_container, fetch HTML from the Tasks endpoints and
            // show it as a modal, and loadStartModal also shows the please-wait dialog until the
            // request succeeds. triggerInfoElementAction shows the iframe modal or opens a new
            // window.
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
    }

    function clearTabs() {
        $(""#modal_container"").children().remove();
    }
</script>

<div class=""row-fluid"" id=""page"" style=""overflow:auto"">
        <table id=""tbl_Workflows"" class=""table table-inbox table-striped table-hover"">
        ");
            WriteLiteral(@"    <thead>
                <tr>
                    <th style=""width: 10%""></th>
                    <th style=""width: 20%"">");
            EndContext();
            BeginContext(2943, 33, false);
#line 130 "/Views/Tasks/SearchWfs.cshtml"
                                      // The table headings come from localized strings placed in
                                      // ViewData. A missing key renders an empty heading cell but
                                      // keeps the five-column layout.
                                      Write(ViewData["WorkflownameLocalizer"]);

#line default
#line hidden
            EndContext();
            BeginContext(2976, 50, true);
            WriteLiteral("</th>\r\n                    <th style=\"width: 40%\">");
            EndContext();
            BeginContext(3027, 32, false);
#line 131 "/Views/Tasks/SearchWfs.cshtml"
                                      Write(ViewData["DescriptionLocalizer"]);

#line default
#line hidden
            EndContext();
            BeginContext(3059, 50, true);
            WriteLiteral("</th>\r\n                    <th style=\"width: 10%\">");
            EndContext();
            BeginContext(3110, 31, false);
#line 132 "/Views/Tasks/SearchWfs.cshtml"
                                      Write(ViewData["CategoriesLocalizer"]);

#line default
#line hidden
            EndContext();
            BeginContext(3141, 160, true);
            WriteLiteral("</th>\r\n                    <th style=\"width: 10%\">&nbsp;</th>\r\n                </tr>\r\n            </thead>\r\n            <tbody class=\"table-responsive\">\r\n\r\n\r\n\r\n");
            EndContext();
#line 141 "/Views/Tasks/SearchWfs.cshtml"
                 // Iterates the model in list order, so rows appear in the order the list was
                 // built. The model must be non-null for this loop to run.
                 foreach (var item in Model)
                {
                    // Pattern matching both tests the type and binds the typed variable, so each
                    // branch reads its DTO's properties without a cast. Items of any other type
                    // fall through both branches and add no row.
                    if (item is WorkflowTimestampDto workflow)
                    {
                        BeginContext(3513, 22, true);
                        WriteLiteral("                <tr>\r\n");
                        EndContext();
#line 146 "/Views/Tasks/SearchWfs.cshtml"
                            // With no icon bytes the row gets an empty first cell instead, so the
                            // name, description and button columns stay aligned under their
                            // headings.
                            if (workflow.Icon != null)
                            {
                                // Base64 turns every 3 bytes into 4 characters, rounding up. A
                                // 50-byte icon becomes ceil(50/3)*4 = 68 characters, which are
                                // embedded directly in the page.
                                var base64 = Convert.ToBase64String(workflow.Icon);
                                // The data URI always declares image/gif whatever format the bytes
                                // are in, so the browser is left to recognise the actual image
                                // type from the bytes.
                                var smigp = string.Format("data:image/gif;base64,{0}", base64);

#line default
#line hidden
                        BeginContext(3843, 61, true);
                        WriteLiteral("                            <td style=\"vertical-align:middle\"");
                        EndContext();
                        // The arguments are the attribute name, the prefix text and its offset,
                        // the suffix text and its offset, and the number of value pieces written
                        // before EndWriteAttribute. Here there are 5: the call start, Id, the
                        // opening quote, the filename and the closing quote.
                        BeginWriteAttribute("onclick", " onclick=\"", 3904, "\"", 4000, 5);
                        WriteAttributeValue("", 3914, "loadStartModal(", 3914, 15, true);
#line 149 "/Views/Tasks/SearchWfs.cshtml"
// The Id is placed unquoted as the first JavaScript argument, so it is read as whatever literal
// its string form makes, for example loadStartModal(42,'…').
WriteAttributeValue("", 3929, workflow.Id, 3929, 13, false);

#line default
#line hidden
                        WriteAttributeValue("", 3942, ",\'", 3942, 2, true);
#line 149 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 3944, JavaScriptEncoder.Default.Encode(@workflow.Filename), 3944, 53, false);

#line default
#line hidden
                        WriteAttributeValue("", 3997, "\');", 3997, 3, true);
                        EndWriteAttribute();
                        BeginContext(4001, 5, true);
                        WriteLiteral("><img");
                        EndContext();
                        BeginWriteAttribute("src", " src=\"", 4006, "\"", 4023, 1);
#line 149 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 4012, smigp, 4012, 11, false);

#line default
#line hidden
                        EndWriteAttribute();
                        BeginWriteAttribute("alt", " alt=\"", 4024, "\"", 4066, 1);
#line 149 "/Views/Tasks/SearchWfs.cshtml"
// The alt text comes from the DisplayName two Parent levels above the workflow. The same value is
// shown as the name in the next cell.
WriteAttributeValue("", 4030, workflow.Parent.Parent.DisplayName, 4030, 36, false);

#line default
#line hidden
                        EndWriteAttribute();
                        BeginContext(4067, 42, true);
                        WriteLiteral(" style=\"width:50px;height:50px;\" /></td>\r\n");
                        EndContext();
                    }
                    else
                    {
                        // The empty cell takes the icon column's place when there are no icon
                        // bytes.
                        BeginContext(4193, 39, true);
                        WriteLiteral("                            <td></td>\r\n");
                        EndContext();
                    }
                        BeginContext(4282, 23, true);
                        WriteLiteral("                    <td");
                        EndContext();
                        // The name cell repeats the same loadStartModal call as the icon and the
                        // button, so a click on the icon, the name or the category starts the same
                        // task.
                        BeginWriteAttribute("onclick", " onclick=\"", 4305, "\"", 4401, 5);
                        WriteAttributeValue("", 4315, "loadStartModal(", 4315, 15, true);
#line 153 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 4330, workflow.Id, 4330, 13, false);

#line default
#line hidden
                        WriteAttributeValue("", 4343, ",\'", 4343, 2, true);
#line 153 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 4345, JavaScriptEncoder.Default.Encode(@workflow.Filename), 4345, 53, false);

#line default
#line hidden
                        WriteAttributeValue("", 4398, "\');", 4398, 3, true);
                        EndWriteAttribute();
                        BeginContext(4402, 1, true);
                        WriteLiteral(">");
                        EndContext();
                        BeginContext(4404, 35, false);
#line 153 "/Views/Tasks/SearchWfs.cshtml"
                                                                                                                   Write(workflow.Parent.Parent.DisplayName);

#line default
#line hidden
                        EndContext();
                        BeginContext(4439, 78, true);
                        WriteLiteral("</td>\r\n                    <td>\r\n                        <p class=\"hyperlink\">");
                        EndContext();
                        BeginContext(4518, 21, false);
#line 155 "/Views/Tasks/SearchWfs.cshtml"
                                        // The description is HTML-encoded and placed in a
                                        // p.hyperlink element. The document-ready handler looks
                                        // for that class when it turns text into links, so
                                        // renaming the class breaks those links.
                                        Write(workflow.Description);

#line default
#line hidden
                        EndContext();
                        BeginContext(4539, 127, true);
                        WriteLiteral("</p>\r\n                        <script>\r\n\r\n                        </script>\r\n                    </td>\r\n                    <td");
                        EndContext();
                        BeginWriteAttribute("onclick", " onclick=\"", 4666, "\"", 4762, 5);
                        WriteAttributeValue("", 4676, "loadStartModal(", 4676, 15, true);
#line 163 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 4691, workflow.Id, 4691, 13, false);

#line default
#line hidden
                        WriteAttributeValue("", 4704, ",\'", 4704, 2, true);
#line 163 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 4706, JavaScriptEncoder.Default.Encode(@workflow.Filename), 4706, 53, false);

#line default
#line hidden
                        WriteAttributeValue("", 4759, "\');", 4759, 3, true);
                        EndWriteAttribute();
                        BeginContext(4763, 2, true);
                        WriteLiteral("> ");
                        EndContext();
                        BeginContext(4766, 35, false);
#line 163 "/Views/Tasks/SearchWfs.cshtml"
                                                                                                                      // The category name is read from three Parent levels
                                                                                                                      // above the workflow, one level higher than the
                                                                                                                      // display name used in the name cell.
                                                                                                                      Write(workflow.Parent.Parent.Parent.Name);

#line default
#line hidden
                        EndContext();
                        BeginContext(4801, 147, true);
                        WriteLiteral("</td>\r\n                    <td>\r\n\r\n\r\n                        <button id=\"btn_StartTask\" type=\"button\" class=\"btn btn-success btn-xs btn-task-start\"");
                        EndContext();
                        BeginWriteAttribute("title", " title=\"", 4948, "\"", 4971, 1);
#line 167 "/Views/Tasks/SearchWfs.cshtml"
// Tasks.OpenForm is used both as the button's tooltip and as its visible text.
WriteAttributeValue("", 4956, Tasks.OpenForm, 4956, 15, false);

#line default
#line hidden
                        EndWriteAttribute();
                        BeginWriteAttribute("onclick", " onclick=\"", 4972, "\"", 5068, 5);
                        WriteAttributeValue("", 4982, "loadStartModal(", 4982, 15, true);
#line 167 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 4997, workflow.Id, 4997, 13, false);

#line default
#line hidden
                        WriteAttributeValue("", 5010, ",\'", 5010, 2, true);
#line 167 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 5012, JavaScriptEncoder.Default.Encode(@workflow.Filename), 5012, 53, false);

#line default
#line hidden
                        WriteAttributeValue("", 5065, "\');", 5065, 3, true);
                        EndWriteAttribute();
                        BeginContext(5069, 1, true);
                        WriteLiteral(">");
                        EndContext();
                        BeginContext(5071, 14, false);
#line 167 "/Views/Tasks/SearchWfs.cshtml"
                                                                                                       Write(Tasks.OpenForm);

#line default
#line hidden
                        EndContext();
                        BeginContext(5085, 142, true);
                        WriteLiteral("</button>\r\n                        <button id=\"btn_TaskInfo\" type=\"button\" style=\"margin-top:2px\" class=\"btn btn-success btn-xs btn-task-info\"");
                        EndContext();
                        BeginWriteAttribute("title", " title=\"", 5227, "\"", 5261, 1);
#line 168 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 5235, ViewData["InfoLocalizer"], 5235, 26, false);

#line default
#line hidden
                        EndWriteAttribute();
                        // Only 3 value pieces are written here, because loadInfoModal takes just
                        // the Id. The Id is added unencoded to the InfoModal request URL.
                        BeginWriteAttribute("onclick", " onclick=\"", 5262, "\"", 5301, 3);
                        WriteAttributeValue("", 5272, "loadInfoModal(", 5272, 14, true);
#line 168 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 5286, workflow.Id, 5286, 13, false);

#line default
#line hidden
                        WriteAttributeValue("", 5299, ");", 5299, 2, true);
                        EndWriteAttribute();
                        BeginContext(5302, 1, true);
                        WriteLiteral(">");
                        EndContext();
                        BeginContext(5304, 25, false);
#line 168 "/Views/Tasks/SearchWfs.cshtml"
                                                                                                                                 Write(ViewData["InfoLocalizer"]);

#line default
#line hidden
                        EndContext();
                        BeginContext(5329, 61, true);
                        WriteLiteral("</button>\r\n                    </td>\r\n                </tr>\r\n");
                        EndContext();
#line 172 "/Views/Tasks/SearchWfs.cshtml"
                    }
                    else if (item is WorkflowInfoElementDto info)
                    {

#line default
#line hidden
                        BeginContext(5564, 30, true);
                        WriteLiteral("                        <tr>\r\n");
                        EndContext();
#line 177 "/Views/Tasks/SearchWfs.cshtml"
                            // Info elements use the same icon-or-empty-cell rule as workflow rows,
                            // with info.Name as the alt text.
                            if (info.Icon != null)
                            {
                                var base64 = Convert.ToBase64String(info.Icon);
                                var smigp = string.Format("data:image/gif;base64,{0}", base64);

#line default
#line hidden
                        BeginContext(5932, 69, true);
                        WriteLiteral("                                    <td style=\"vertical-align:middle\"");
                        EndContext();
                        // 15 value pieces build triggerInfoElementAction(type, 'source', 'width',
                        // 'height', 'sandbox'). The pieces written with a " " prefix add a space
                        // after each comma, which JavaScript ignores.
                        BeginWriteAttribute("onclick", " onclick=\"", 6001, "\"", 6119, 15);
                        WriteAttributeValue("", 6011, "triggerInfoElementAction(", 6011, 25, true);
#line 180 "/Views/Tasks/SearchWfs.cshtml"
// The enum is written as its integer value. triggerInfoElementAction compares that number with 1
// to choose the iframe modal, and any other value opens the source in a new window.
WriteAttributeValue("", 6036, (int)info.Type, 6036, 17, false);

#line default
#line hidden
                        WriteAttributeValue("", 6053, ",", 6053, 1, true);
                        WriteAttributeValue(" ", 6054, "\'", 6055, 2, true);
#line 180 "/Views/Tasks/SearchWfs.cshtml"
// Source, width, height and sandbox each go through JsString, so a null property becomes '' in the
// JavaScript call instead of throwing during rendering.
WriteAttributeValue("", 6056, JsString(info.Source), 6056, 12, false);

#line default
#line hidden
                        WriteAttributeValue("", 6068, "\',", 6068, 2, true);
                        WriteAttributeValue(" ", 6070, "\'", 6071, 2, true);
#line 180 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 6072, JsString(info.Width), 6072, 11, false);

#line default
#line hidden
                        WriteAttributeValue("", 6083, "\',", 6083, 2, true);
                        WriteAttributeValue(" ", 6085, "\'", 6086, 2, true);
#line 180 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 6087, JsString(info.Height), 6087, 12, false);

#line default
#line hidden
                        WriteAttributeValue("", 6099, "\',", 6099, 2, true);
                        WriteAttributeValue(" ", 6101, "\'", 6102, 2, true);
#line 180 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 6103, JsString(info.Sandbox), 6103, 13, false);

#line default
#line hidden
                        WriteAttributeValue("", 6116, "\');", 6116, 3, true);
                        EndWriteAttribute();
                        BeginContext(6120, 5, true);
                        WriteLiteral("><img");
                        EndContext();
                        BeginWriteAttribute("src", " src=\"", 6125, "\"", 6142, 1);
#line 180 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 6131, smigp, 6131, 11, false);

#line default
#line hidden
                        EndWriteAttribute();
                        BeginWriteAttribute("alt", " alt=\"", 6143, "\"", 6159, 1);
#line 180 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 6149, info.Name, 6149, 10, false);

#line default
#line hidden
                        EndWriteAttribute();
                        BeginContext(6160, 42, true);
                        WriteLiteral(" style=\"width:50px;height:50px;\" /></td>\r\n");
                        EndContext();
                    }
                    else
                    {
                        BeginContext(6310, 47, true);
                        WriteLiteral("                                    <td></td>\r\n");
                        EndContext();
                    }
                        BeginContext(6423, 31, true);
                        WriteLiteral("                            <td");
                        EndContext();
                        // The same call is built with 12 pieces, because the separators between
                        // source, width and height are written as a single ",'" or "','" literal
                        // rather than as separate pieces.
                        BeginWriteAttribute("onclick", " onclick=\"", 6454, "\"", 6569, 12);
                        WriteAttributeValue("", 6464, "triggerInfoElementAction(", 6464, 25, true);
#line 184 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 6489, (int)info.Type, 6489, 17, false);

#line default
#line hidden
                        WriteAttributeValue("", 6506, ",\'", 6506, 2, true);
#line 184 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 6508, JsString(info.Source), 6508, 12, false);

#line default
#line hidden
                        WriteAttributeValue("", 6520, "\',\'", 6520, 3, true);
#line 184 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 6523, JsString(info.Width), 6523, 11, false);

#line default
#line hidden
                        WriteAttributeValue("", 6534, "\',\'", 6534, 3, true);
#line 184 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 6537, JsString(info.Height), 6537, 12, false);

#line default
#line hidden
                        WriteAttributeValue("", 6549, "\',", 6549, 2, true);
                        WriteAttributeValue(" ", 6551, "\'", 6552, 2, true);
#line 184 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 6553, JsString(info.Sandbox), 6553, 13, false);

#line default
#line hidden
                        WriteAttributeValue("", 6566, "\');", 6566, 3, true);
                        EndWriteAttribute();
                        BeginContext(6570, 1, true);
                        WriteLiteral(">");
                        EndContext();
                        BeginContext(6572, 9, false);
#line 184 "/Views/Tasks/SearchWfs.cshtml"
                                                                                                                                             // info.Name is HTML-encoded as the visible name.
                                                                                                                                             // Clicking it performs the same action as the icon
                                                                                                                                             // and the button.
                                                                                                                                             Write(info.Name);

#line default
#line hidden
                        EndContext();
                        BeginContext(6581, 94, true);
                        WriteLiteral("</td>\r\n                            <td>\r\n                                <p class=\"hyperlink\">");
                        EndContext();
                        BeginContext(6676, 16, false);
#line 186 "/Views/Tasks/SearchWfs.cshtml"
                                                // As in workflow rows, the description goes into a
                                                // p.hyperlink element so the load handler can turn
                                                // its text into links.
                                                Write(info.Description);

#line default
#line hidden
                        EndContext();
                        BeginContext(6692, 310, true);
                        WriteLiteral("</p>\r\n                                <script>\r\n\r\n                                </script>\r\n                            </td>\r\n                            <td style=\"vertical-align:middle\">\r\n                                <button id=\"btn_StartTask\" type=\"button\" class=\"btn btn-success btn-task-info-element\"");
                        EndContext();
                        BeginWriteAttribute("title", " title=\"", 7002, "\"", 7037, 1);
#line 190 "/Views/Tasks/SearchWfs.cshtml"
// The tooltip comes from ViewData["StartLocalizer"] and the visible text from Shared.Open, so the
// two can differ by language source.
WriteAttributeValue("", 7010, ViewData["StartLocalizer"], 7010, 27, false);

#line default
#line hidden
                        EndWriteAttribute();
                        BeginWriteAttribute("onclick", " onclick=\"", 7038, "\"", 7153, 12);
                        WriteAttributeValue("", 7048, "triggerInfoElementAction(", 7048, 25, true);
#line 190 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 7073, (int)info.Type, 7073, 17, false);

#line default
#line hidden
                        WriteAttributeValue("", 7090, ",\'", 7090, 2, true);
#line 190 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 7092, JsString(info.Source), 7092, 12, false);

#line default
#line hidden
                        WriteAttributeValue("", 7104, "\',\'", 7104, 3, true);
#line 190 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 7107, JsString(info.Width), 7107, 11, false);

#line default
#line hidden
                        WriteAttributeValue("", 7118, "\',\'", 7118, 3, true);
#line 190 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 7121, JsString(info.Height), 7121, 12, false);

#line default
#line hidden
                        WriteAttributeValue("", 7133, "\',", 7133, 2, true);
                        WriteAttributeValue(" ", 7135, "\'", 7136, 2, true);
#line 190 "/Views/Tasks/SearchWfs.cshtml"
WriteAttributeValue("", 7137, JsString(info.Sandbox), 7137, 13, false);

#line default
#line hidden
                        WriteAttributeValue("", 7150, "\');", 7150, 3, true);
                        EndWriteAttribute();
                        BeginContext(7154, 1, true);
                        WriteLiteral(">");
                        EndContext();
                        BeginContext(7156, 11, false);
#line 190 "/Views/Tasks/SearchWfs.cshtml"
                                                                                                                                                           Write(Shared.Open);

#line default
#line hidden
                        EndContext();
                        BeginContext(7167, 77, true);
                        WriteLiteral("</button>\r\n                            </td>\r\n                        </tr>\r\n");
                        EndContext();
#line 193 "/Views/Tasks/SearchWfs.cshtml"
                    }
                }

#line default
#line hidden
                // After the loop, the table is closed and the modals are written. These include
                // the please-wait dialog that loadStartModal shows and hides, and
                // #modal_container, which receives the HTML returned by both AJAX helpers.
                BeginContext(7286, 302, true);
                WriteLiteral(@"            </tbody>
        </table>
</div>

<div class=""modal fade"" id=""pleaseWait"" data-backdrop=""static"" data-keyboard=""false"">
    <div class=""modal-dialog mobile-loader"">
        <div class=""modal-content"">
            <div class=""modal-header"">

                <h4 class=""modal-title"">");
                EndContext();
                BeginContext(7589, 16, false);
#line 204 "/Views/Tasks/SearchWfs.cshtml"
                                   // Inbox.Processing is the title of the please-wait dialog; the
                                   // trailing "..." is part of the following literal.
                                   Write(Inbox.Processing);

#line default
#line hidden
                EndContext();
                BeginContext(7605, 1324, true);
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
                // #infoIFrame receives the src and sandbox values set by triggerInfoElementAction,
                // and the dialog around it is resized to the width and height given in that call.
                WriteLiteral(@"          <div class=""modal-body-iFrame"">
                <iframe id=""infoIFrame"" style=""width:100%;height:100%;""></iframe>
            </div>
            <div class=""modal-footer"">
                <button id=""btnCloseModal"" type=""button"" class=""btn btn-danger center-block"" data-dismiss=""modal"">");
                EndContext();
                BeginContext(8930, 12, false);
#line 229 "/Views/Tasks/SearchWfs.cshtml"
                                                                                                 // Shared.Close labels the button that dismisses the
                                                                                                 // iframe modal through data-dismiss, without any
                                                                                                 // script.
                                                                                                 Write(Shared.Close);

#line default
#line hidden
                EndContext();
                BeginContext(8942, 69, true);
                WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n");
                EndContext();
            }
            #pragma warning restore 1998
        /// <summary>
        /// Makes any value safe to place inside a single-quoted JavaScript string in an onclick
        /// attribute. Every info-element field passed to triggerInfoElementAction goes through it.
        /// </summary>
        private static string JsString(object value)
        {
            return JavaScriptEncoder.Default.Encode(Convert.ToString(value) ?? string.Empty);
        }
        #pragma warning disable 0169
        /// <summary>
        /// Shared by every render of this page. The ~ is resolved against the application's base
        /// path, so an app hosted under /portal requests /portal/js/parameters.js.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", new global::Microsoft.AspNetCore.Html.HtmlString("~/js/parameters.js"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning restore 0169
    }
}
