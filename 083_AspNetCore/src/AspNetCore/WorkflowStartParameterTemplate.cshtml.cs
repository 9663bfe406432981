/*
 * Renders a panel of workflow start details as Bootstrap rows: workflow name, who started it,
 * start time and display name, all read from ViewData under fixed string keys. A schedule-time row
 * is added only when that entry is present, and a parameter table only when ViewData holds a
 * non-empty list of name/value/rawValue tuples. Each ViewData value goes through Write, which
 * encodes it as text, while the parameter values are wrapped in Html.Raw. Output order follows the
 * calls in ExecuteAsync exactly, and each BeginContext has a matching EndContext around one write.
 */
using Resources = RALVIDOR.Flowster.Web.Resources;
namespace AspNetCore
{
    #pragma warning disable 1591
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using RALVIDOR.Flowster.Web;

    /// <summary>
    /// Each attribute records a SHA-256 checksum for the view file named in its last argument, one
    /// for this template and one for the shared imports file.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"2e2013b4534abb9bd8fc83aeda58f4fdc5e2d25b40c25fb63acbf6ddb6437c10", @"/Views/Shared/WorkflowStartParameterTemplate.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_WorkflowStartParameterTemplate : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Runs synchronously from start to end, since nothing is awaited; warning 1998 is
        /// suppressed around it.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // BeginContext takes the offset and length of the span being written and whether it is
            // a literal; true pairs with WriteLiteral, false with Write of an expression.
            BeginContext(35, 65, true);
            WriteLiteral("\r\n\r\n<div>\r\n    <div class=\"row\">\r\n        <span class=\"col-md-3\">");
            EndContext();
            BeginContext(101, 19, false);
#line 4 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                          Write(Resources.Shared.WorkflowName);

#line default
#line hidden
            EndContext();
            BeginContext(120, 40, true);
            WriteLiteral("</span>\r\n        <span class=\"col-md-5\">");
            EndContext();
            BeginContext(161, 25, false);
#line 5 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                          // A missing ViewData entry yields null, and Write of null outputs
                          // nothing, so the cell is simply left empty.
                          Write(ViewData["wfDisplayName"]);

#line default
#line hidden
            EndContext();
            BeginContext(186, 79, true);
            WriteLiteral("</span>\r\n    </div>\r\n\r\n\r\n    <div class=\"row\">\r\n        <span class=\"col-md-3\">");
            EndContext();
            BeginContext(266, 19, false);
#line 10 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                          Write(Resources.Reporting.StartedBy);

#line default
#line hidden
            EndContext();
            BeginContext(285, 40, true);
            WriteLiteral("</span>\r\n        <span class=\"col-md-5\">");
            EndContext();
            BeginContext(326, 21, false);
#line 11 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                          // The value is written through its string form and HTML-encoded,
                          // whatever object the caller stored.
                          Write(ViewData["startedBy"]);

#line default
#line hidden
            EndContext();
            BeginContext(347, 77, true);
            WriteLiteral("</span>\r\n    </div>\r\n\r\n    <div class=\"row\">\r\n        <span class=\"col-md-3\">");
            EndContext();
            BeginContext(425, 14, false);
#line 15 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                          Write(Resources.Shared.Started);

#line default
#line hidden
            EndContext();
            BeginContext(439, 40, true);
            WriteLiteral("</span>\r\n        <span class=\"col-md-5\">");
            EndContext();
            BeginContext(480, 21, false);
#line 16 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                          // No format is applied here; a DateTime stored under this key prints
                          // with its default ToString for the current culture.
                          Write(ViewData["timestamp"]);

#line default
#line hidden
            EndContext();
            BeginContext(501, 77, true);
            WriteLiteral("</span>\r\n    </div>\r\n\r\n    <div class=\"row\">\r\n        <span class=\"col-md-3\">");
            EndContext();
            BeginContext(579, 29, false);
#line 20 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                          Write(Resources.Reporting.WorkflowDisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(608, 40, true);
            WriteLiteral("</span>\r\n        <span class=\"col-md-5\">");
            EndContext();
            BeginContext(649, 25, false);
#line 21 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                          // The same wfDisplayName entry fills this row and the first one, under
                          // two different resource labels.
                          Write(ViewData["wfDisplayName"]);

#line default
#line hidden
            EndContext();
            BeginContext(674, 23, true);
            WriteLiteral("</span>\r\n    </div>\r\n\r\n");
            EndContext();
#line 25 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
     // The whole schedule-time row is skipped when the entry is null or absent, so no empty row
     // appears.
     if (ViewData["scheduleTime"] != null)
    {

#line default
#line hidden
            BeginContext(748, 62, true);
            WriteLiteral("        <div class=\"row\">\r\n            <span class=\"col-md-3\">");
            EndContext();
            BeginContext(811, 18, false);
#line 27 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                              Write(Resources.Tasks.Scheduletime);

#line default
#line hidden
            EndContext();
            BeginContext(829, 44, true);
            WriteLiteral("</span>\r\n            <span class=\"col-md-5\">");
            EndContext();
            BeginContext(874, 24, false);
#line 28 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                              Write(ViewData["scheduleTime"]);

#line default
#line hidden
            EndContext();
            BeginContext(898, 25, true);
            WriteLiteral("</span>\r\n        </div>\r\n");
            EndContext();
#line 30 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
    }

#line default
#line hidden
            BeginContext(930, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 32 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
     
        // The as cast gives null for any other stored type, including an array or a list of a
        // different tuple shape; tuple element names play no part in the match, only the three
        // string types.
        var workflowParameters = ViewData["DisplayParameters"] as List<(string name, string value, string rawValue)>;
        // Both a missing list and an empty one skip the whole parameters block, header included.
        if (workflowParameters != null && workflowParameters.Any())
        {

#line default
#line hidden
            BeginContext(1079, 75, true);
            WriteLiteral("            <div class=\"row\">\r\n                <div class=\"col-md-3\"><span>");
            EndContext();
            BeginContext(1156, 24, false);
#line 36 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                                      // The colon is added before Write encodes the combined
                                      // string.
                                      Write(Resources.Shared.Parameters + ":");

#line default
#line hidden
            EndContext();
            BeginContext(1181, 290, true);
            // The table sits in a column capped at 400px tall that scrolls, and the fixed layout
            // with 100% width keeps long values from widening it.
            WriteLiteral("</span></div>\r\n                <div class=\"col-md-8\" style=\"max-height:400px;overflow:auto\">\r\n                    <table class=\"table-bordered\" style=\"table-layout: fixed; width: 100%\">\r\n                        <thead>\r\n                            <tr>\r\n                                <td>");
            EndContext();
            BeginContext(1472, 21, false);
#line 41 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                               Write(Resources.History.ParameterName);

#line default
#line hidden
            EndContext();
            BeginContext(1493, 43, true);
            WriteLiteral("</td>\r\n                                <td>");
            EndContext();
            BeginContext(1537, 20, false);
#line 42 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                               Write(Resources.History.DisplayValue);

#line default
#line hidden
            EndContext();
            BeginContext(1557, 43, true);
            WriteLiteral("</td>\r\n                                <td>");
            EndContext();
            BeginContext(1601, 17, false);
#line 43 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                               Write(Resources.History.SentValue);

#line default
#line hidden
            EndContext();
            BeginContext(1618, 109, true);
            WriteLiteral("</td>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody>\r\n");
            EndContext();
#line 46 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                             // Emits one row per tuple in list order; duplicate names are shown as
                             // separate rows.
                             foreach (var workflowParameter in workflowParameters)
                            {

#line default
#line hidden
            BeginContext(1822, 139, true);
            WriteLiteral("                                <tr>\r\n                                    <td style=\"word-wrap: break-word;padding:5px;vertical-align:top\">");
            EndContext();
            BeginContext(1962, 8, false);
#line 48 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                                                                                                // The name is HTML-encoded like the other Write
                                                                                                // calls.
                                                                                                Write(workflowParameter.name);

#line default
#line hidden
            EndContext();
            BeginContext(1970, 108, true);
            WriteLiteral("</td>\r\n                                    <td style=\"word-wrap: break-word;padding:5px;vertical-align:top\">");
            EndContext();
            BeginContext(2079, 69, false);
#line 49 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                                                                                                // Shows rawValue when it has any non-whitespace
                                                                                                // text, otherwise value: for ("id", "42", "  ") the
                                                                                                // cell shows 42, for ("id", "42", "<b>x</b>") it
                                                                                                // shows the bold x. Html.Raw writes the chosen
                                                                                                // string as markup, not encoded text.
                                                                                                Write(Html.Raw(string.IsNullOrWhiteSpace(workflowParameter.rawValue) ? workflowParameter.value : workflowParameter.rawValue));

#line default
#line hidden
            EndContext();
            BeginContext(2148, 108, true);
            WriteLiteral("</td>\r\n                                    <td style=\"word-wrap: break-word;padding:5px;vertical-align:top\">");
            EndContext();
            BeginContext(2257, 18, false);
#line 50 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                                                                                                // This column always shows value, also through
                                                                                                // Html.Raw, so it repeats the middle column whenever
                                                                                                // rawValue is blank.
                                                                                                Write(Html.Raw(workflowParameter.value));

#line default
#line hidden
            EndContext();
            BeginContext(2275, 46, true);
            WriteLiteral("</td>\r\n                                </tr>\r\n");
            EndContext();
#line 52 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
                            }

#line default
#line hidden
            BeginContext(2352, 108, true);
            // Closes the table and both wrapping divs opened before the loop; it is written only
            // inside the non-empty branch.
            WriteLiteral("                        </tbody>\r\n                    </table>\r\n                </div>\r\n            </div>\r\n");
            EndContext();
#line 56 "/Views/Shared/WorkflowStartParameterTemplate.cshtml"
        }

#line default
#line hidden
            BeginContext(2478, 10, true);
            // The outer div is closed on every path, whether or not the optional rows were
            // written.
            WriteLiteral("\r\n</div>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These helper properties are set through their private setters by the view activator
        /// before ExecuteAsync; Html is the one this view uses.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [RazorInject]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
