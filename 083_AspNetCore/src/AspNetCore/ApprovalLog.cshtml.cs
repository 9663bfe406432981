/*
 * Renders an approval-details panel for one ApprovalDetailsDto. It writes a script that defines a
 * per-approval JavaScript function, then a localized heading and table header, an empty table
 * body, and a loader image. The model's Id is appended to the function name and to the tbody and
 * loader element ids, so each rendered panel addresses only its own elements. When called, the
 * function posts the Id, turns the returned approvals into table rows, fills the matching tbody,
 * and hides the matching loader. Nothing in this page calls the function itself.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    #line 1 "/Views/Shared/ApprovalLog.cshtml"

    #line default
    #line hidden
    /// <summary>
    /// SHA-256 checksums tie this class to the shared ApprovalLog view and the imports file it
    /// corresponds to.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"436857be9ee28a0e14f8180ac5b28c77ba854068e06c103341d4cfa00bb94fd2", @"/Views/Shared/ApprovalLog.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_ApprovalLog : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles.ApprovalDetailsDto>
    {
        /// <summary>
        /// Holds the context of the tag helper element currently being rendered. It is set by the
        /// scope manager's Begin and restored by its End.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Backing field for the lazily created scope manager; it stays null until an element with
        /// a tag helper is rendered.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            // Creates the manager on first use and hands it this page's writing-scope callbacks,
            // so tag helper content is buffered through the page.
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the markup in document order: script, heading, header cells, tbody, loader. Each
        /// BeginContext/EndContext pair brackets one write with its position and length in the view
        /// and whether it is literal text.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            BeginContext(102, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(131, 64, true);
            WriteLiteral("<script type=\"text/javascript\">\r\n\r\n    function ShowApprovalInfo");
            EndContext();
            // Write HTML-encodes the Id before appending it to the function name; for Id 42 the
            // script defines ShowApprovalInfo42.
            BeginContext(197, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(206, 183, true);
            // The request is a POST to /Inbox/GeApprovalInfoData with the Id sent as apId, and the
            // response is parsed as JSON.
            WriteLiteral("() {\r\n\r\n        $.ajax({\r\n            url: \'/Inbox/GeApprovalInfoData\',\r\n            type: \'post\',\r\n            dataType: \'json\',\r\n            async: true,\r\n            data: { apId:\'");
            EndContext();
            BeginContext(391, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(400, 3171, true);
            // The success handler reads jsonAll.approvals and builds one row per entry. encodeText
            // sets each value as the text of a detached div and reads back its HTML, so markup in
            // the data is escaped before it goes into innerHTML. A `!= null` check is true for
            // anything except null and undefined, so a missing field also gets the "-" cell.
            WriteLiteral(@"' },
            success: function (jsonAll) {
                var json = jsonAll.approvals;
                var htmlToWrite = """";
                var encodeText = function (value) { return $(""<div>"").text(value).html(); };

                for (var i = 0; i < json.length; i++)
                {
                    htmlToWrite += ""<tr>"";
                    if (json[i].roleName != null)
                    {
                        htmlToWrite += ""<td>"" + encodeText(json[i].roleName) + ""</td>"";

                    } else
                    {

                        htmlToWrite += ""<td> - </td>"";
                    }

                    if (json[i].user != null) {

                        htmlToWrite += ""<td>"" + encodeText(json[i].user) + ""</td>"";

                    } else
                    {

                        htmlToWrite += ""<td> - </td>"";
                    }

                    if (json[i].comments != null) {
                        htmlToWrite += ""<td>"" + encodeText(json[i].comments) + ""</td>"";

                    } else {

                        htmlToWrite += ""<td> - </td>"";
");
            // Cells are appended in a fixed order of eleven fields. That order must match the
            // eleven header cells written below, or the values will sit under the wrong headings.
            WriteLiteral(@"                    }

                    if (json[i].status != null) {
                        htmlToWrite += ""<td>"" + encodeText(json[i].status) + ""</td>"";

                    } else {

                        htmlToWrite += ""<td> - </td>"";
                    }






                    if (json[i].approvalType != null) {
                        htmlToWrite += ""<td>"" + encodeText(json[i].approvalType) + ""</td>"";

                    } else {

                        htmlToWrite += ""<td> - </td>"";
                    }

                    if (json[i].denyComment != null) {
                        htmlToWrite += ""<td>"" + encodeText(json[i].denyComment) + ""</td>"";

                    } else {

                        htmlToWrite += ""<td> - </td>"";
                    }




                    if (json[i].isSequential != null) {
                        htmlToWrite += ""<td>"" + encodeText(json[i].isSequential) + ""</td>"";

                    } else {

                        htmlToWrite += ""<td> - </td>"";
                ");
            // votedYes, numberOfDays, denyAction and timestamp follow the same rule: an encoded
            // value, or "-" when the field is null or absent.
            WriteLiteral(@"    }


                    if (json[i].votedYes != null) {
                        htmlToWrite += ""<td>"" + encodeText(json[i].votedYes) + ""</td>"";

                    } else {

                        htmlToWrite += ""<td> - </td>"";
                    }


                    if (json[i].numberOfDays != null) {
                        htmlToWrite += ""<td>"" + encodeText(json[i].numberOfDays) + ""</td>"";

                    } else {

                        htmlToWrite += ""<td> - </td>"";
                    }

                    if (json[i].denyAction != null) {
                        htmlToWrite += ""<td>"" + encodeText(json[i].denyAction) + ""</td>"";

                    } else {

                        htmlToWrite += ""<td> - </td>"";
                    }


                    if (json[i].timestamp != null) {
                        htmlToWrite += ""<td>"" + encodeText(json[i].timestamp) + ""</td>"";

                    } else {

                        htmlToWrite += ""<td> - </td>"";
                    }

               ");
            // The finished rows replace the whole tbody content, so a second call redraws the
            // table rather than appending to it.
            WriteLiteral("     htmlToWrite += \"</tr>\";\r\n\r\n                }\r\n\r\n                document.getElementById(\"tbody");
            EndContext();
            BeginContext(3573, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3582, 57, true);
            // Hiding the loader happens only in the success handler, so a failed request leaves
            // the spinner visible.
            WriteLiteral("\").innerHTML = htmlToWrite;\r\n\r\n                $(\"#loader");
            EndContext();
            BeginContext(3641, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3650, 134, true);
            WriteLiteral("\").css(\"display\", \"none\");\r\n            }\r\n        })\r\n    }\r\n\r\n\r\n\r\n</script>\r\n<div max-width=\"380px\" style=\"overflow:auto\">\r\n    <h4>");
            EndContext();
            BeginContext(3785, 24, false);
            // Heading and column titles come from the Inbox resource strings and are HTML-encoded
            // by Write.
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.ApprovalDetailsLog);
            EndContext();
            BeginContext(3809, 138, true);
            // Header columns, left to right: role, user, comments, status, approval type, deny
            // comment, sequential flag, vote, number of days, deny action, timestamp.
            WriteLiteral("</h4>\r\n    <br />\r\n    <table class=\"table table-bordered\">\r\n        <thead class=\"thead-inverse\">\r\n            <tr>\r\n                <th>");
            EndContext();
            BeginContext(3948, 10, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Role);
            EndContext();
            BeginContext(3958, 27, true);
            WriteLiteral("</th>\r\n                <th>");
            EndContext();
            BeginContext(3986, 10, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.User);
            EndContext();
            BeginContext(3996, 27, true);
            WriteLiteral("</th>\r\n                <th>");
            EndContext();
            BeginContext(4024, 14, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Comments);
            EndContext();
            BeginContext(4038, 27, true);
            WriteLiteral("</th>\r\n                <th>");
            EndContext();
            BeginContext(4066, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Status);
            EndContext();
            BeginContext(4078, 27, true);
            WriteLiteral("</th>\r\n                <th>");
            EndContext();
            BeginContext(4106, 18, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.ApprovalType);
            EndContext();
            BeginContext(4124, 27, true);
            WriteLiteral("</th>\r\n                <th>");
            EndContext();
            BeginContext(4152, 17, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.DenyComment);
            EndContext();
            BeginContext(4169, 27, true);
            WriteLiteral("</th>\r\n                <th>");
            EndContext();
            BeginContext(4197, 18, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.IsSequential);
            EndContext();
            BeginContext(4215, 27, true);
            WriteLiteral("</th>\r\n                <th>");
            EndContext();
            BeginContext(4243, 11, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Voted);
            EndContext();
            BeginContext(4254, 27, true);
            WriteLiteral("</th>\r\n                <th>");
            EndContext();
            BeginContext(4282, 18, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.NumberOfDays);
            EndContext();
            BeginContext(4300, 27, true);
            WriteLiteral("</th>\r\n                <th>");
            EndContext();
            BeginContext(4328, 16, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.DenyAction);
            EndContext();
            BeginContext(4344, 27, true);
            WriteLiteral("</th>\r\n                <th>");
            EndContext();
            BeginContext(4372, 15, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Timestamp);
            EndContext();
            BeginContext(4387, 58, true);
            WriteLiteral("</th>\r\n            </tr>\r\n        </thead>\r\n        <tbody");
            EndContext();
            // Writes the attribute from two parts, the literal "tbody" and the encoded Id, so for
            // Id 42 the element becomes id="tbody42". This matches the getElementById lookup in
            // the script.
            BeginWriteAttribute("id", " id=\"", 4445, "\"", 4466, 2);
            WriteAttributeValue("", 4450, "tbody", 4450, 5, true);
            WriteAttributeValue("", 4455, Model.Id, 4455, 11, false);
            EndWriteAttribute();
            BeginContext(4467, 53, true);
            WriteLiteral("></tbody>\r\n\r\n    </table>\r\n    <center>\r\n        <div");
            EndContext();
            // Built the same way as the tbody id: "loader" plus the Id, for example loader42,
            // which is the selector the script hides.
            BeginWriteAttribute("id", " id=\"", 4520, "\"", 4542, 2);
            WriteAttributeValue("", 4525, "loader", 4525, 6, true);
            WriteAttributeValue("", 4531, Model.Id, 4531, 11, false);
            EndWriteAttribute();
            BeginContext(4543, 15, true);
            WriteLiteral(">\r\n            ");
            EndContext();
            BeginContext(4558, 49, false);
            // Opens a tag helper scope for a self-closing img. Begin, adding helpers, running,
            // writing and End must stay in this order so nested scopes unwind correctly.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("img", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "436857be9ee28a0e14f8180ac5b28c77ba854068e06c103341d4cfa00bb94fd215316", async() => {
            }
            );
            // The URL resolution helper rewrites the "~/" src attribute into a path under the
            // application's base path.
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // The content callback runs only when no helper has already set the content; for this
            // img the callback is empty.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the element as the helpers produced it, including the resolved src.
            Write(__tagHelperExecutionContext.Output);
            // End pops the scope and restores the previous execution context, which is null here
            // because this img is not nested in another tag helper.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(4607, 41, true);
            WriteLiteral("\r\n        </div>\r\n    </center>\r\n</div>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are set by the Razor page activator before ExecuteAsync runs. Of them,
        /// only the model type of Html is specific to this view.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles.ApprovalDetailsDto> Html { get; private set; }
        /// <summary>
        /// A single static attribute is shared by every render. Wrapping the path in HtmlString
        /// keeps it from being encoded again when it is written.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", new global::Microsoft.AspNetCore.Html.HtmlString("~/Content/Images/ajax-loader_gr.gif"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
    }
}
#pragma warning restore 1591
