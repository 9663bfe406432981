/*
 * Renders the body rows of a workflow inbox table from an InboxResponseModel read out of ViewData
 * under "InboxInfo"; the page's dynamic Model is never read. ExecuteAsync walks model.Workflows
 * and writes one seven-cell row per workflow: state icon, display name, app parameters, starter,
 * submit time, status label with notification subject, and action links. Three switches on
 * WorkflowStatusId pick the icon, the label and the links, so the three must be kept in step.
 * Links call page script functions through onclick and pass the workflow Guid or ApprovalId as
 * quoted strings. A closing script block assigns the last row's time and Guid and the row count.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Services;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Html;
    #line 1 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 2 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Resources;

    #line default
    #line hidden
    #line 3 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 4 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 5 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

    #line default
    #line hidden
    #line 6 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

    #line default
    #line hidden
    #line 7 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewComponents;

    #line default
    #line hidden
    #line 8 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

    #line default
    #line hidden
    #line 9 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

    #line default
    #line hidden
    #line 10 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 11 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

    #line default
    #line hidden
    #line 12 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

    #line default
    #line hidden
    #line 13 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Security.Claims;

    #line default
    #line hidden
    #line 14 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

    #line default
    #line hidden
    #line 15 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Web;

    #line default
    #line hidden
    #line 16 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Text.Encodings.Web;

    #line default
    #line hidden
    #line 17 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 18 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

    #line default
    #line hidden
    #line 19 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

    #line default
    #line hidden
    #line 20 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System;

    #line default
    #line hidden
    #line 21 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 22 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Linq;

    #line default
    #line hidden
    #line 23 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

    #line default
    #line hidden
    #line 24 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Abstractions;

    #line default
    #line hidden
#line 25 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Hosting;

#line default
#line hidden
#line 26 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#line 27 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 28 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Net.Http;

#line default
#line hidden
#line 29 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System;

#line default
#line hidden
#line 33 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
#line 36 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 38 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
#line 39 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Web;

#line default
#line hidden
#line 40 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System;

#line default
#line hidden
#line 41 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 42 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
#line 43 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 44 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#line 45 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Net.Http;

#line default
#line hidden
#line 46 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 47 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 48 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
#line 49 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 50 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#line 51 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 52 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Features;

#line default
#line hidden
#line 53 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 54 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
#line 55 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#line 56 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 57 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
#line 58 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using System.Text.Encodings.Web;

#line default
#line hidden
#line 59 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Caching.Memory;

#line default
#line hidden
#line 60 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Configuration;

#line default
#line hidden
#line 61 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.Extensions.DependencyInjection;

#line default
#line hidden
#line 62 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.Extensions.FileProviders;

#line default
#line hidden
#line 63 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.Extensions.Caching;

#line default
#line hidden
#line 64 "C:\Nautilus\Flowster\Source\Web\Views\_ViewImports.cshtml"
using Microsoft.Extensions;

#line default
#line hidden
#line 2 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 3 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 4 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 5 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using RALVIDOR.Flowster.Web.Services;

#line default
#line hidden
#line 6 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#line 7 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#line 8 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#line 9 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using System.Net.Http;

#line default
#line hidden
#line 10 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 11 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using Web.Services;

#line default
#line hidden
#line 12 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 13 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 14 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 15 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 16 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 17 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 18 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 19 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 20 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;

#line default
#line hidden
#line 21 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 22 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
#line 23 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 24 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Inbox;

#line default
#line hidden
#line 25 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 26 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 27 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 28 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 29 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 30 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 31 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"

#line default
#line hidden
#line 32 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using RALVIDOR.Helpers;

#line default
#line hidden
#line 33 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

#line default
#line hidden
#line 34 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
using System.Web;

#line default
#line hidden
    /// <summary>
    /// Each checksum attribute pairs a Sha256 hash with a view path, one for this inbox view and
    /// one for the shared imports; nothing in the rendering below reads them, and the hash strings
    /// are opaque values.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"5e1f1a1dc4b576fbfb91bac238b61d37274cd1b419f03f747f94fe5fac81c8f9", @"/Views/Inbox/WorkflowsTableEntries.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Inbox_WorkflowsTableEntries : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #line 3 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
  
    // The 'as' cast yields null when the "InboxInfo" entry is absent or holds another type, and
    // nothing checks for that, so the foreach below then throws a NullReferenceException before
    // the first row is written. Callers must therefore put an InboxResponseModel into ViewData
    // under exactly this key.
    var model = ViewData["InboxInfo"] as InboxResponseModel;

#line default
#line hidden
            // BeginContext and EndContext only report the position and length of each chunk for
            // diagnostics; they don't change the HTML. The flag is true for a literal chunk and
            // false for an expression whose value is written. Here 264 is the offset and 4 the
            // length of the two line breaks that follow.
            BeginContext(264, 4, true);
            WriteLiteral("\r\n\r\n");
            EndContext();
#line 8 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
     // Each workflow yields exactly one table row, in the order model.Workflows produces them. An
     // empty list writes no rows but still reaches the script block, which then reports a count of
     // zero. LastOrDefault and Count enumerate the same sequence again after the loop, so it
     // should yield the same items each time.
     foreach (InboxWorkflowModel workflow in model.Workflows)
    {

#line default
#line hidden
            // Opens the row and its first cell. Worked length: four spaces plus "<tr>" is 8, the
            // line break makes 10, eight spaces make 18, "<td>" makes 22 and the final line break
            // makes 24, which matches the length argument.
            BeginContext(313, 24, true);
            WriteLiteral("    <tr>\r\n        <td>\r\n");
            EndContext();
#line 11 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            // First of three switches on the same status; this one only picks the icon span for
            // the first cell. The class is state-pending for every held or waiting state and for
            // the default, state-terminated for Terminated and state-running for Running, while
            // the title attribute carries the readable status text shown on hover.
            switch (workflow.WorkflowStatusId)
            {
        // A workflow held for an approval decision; its tooltip is Inbox.StatusPersistedApproval
        // alone, with no detail appended.
        case WorkflowStateEnum.PersistedApproval:

#line default
#line hidden
            BeginContext(498, 47, true);
            // The span is left open here so the title attribute can be appended before "></span>"
            // closes the tag.
            WriteLiteral("                    <span class=\"state-pending\"");
            EndContext();
            // Worked offsets: the prefix ' title="' is 8 characters, so the single value starts at
            // 545 + 8 = 553 and, being 30 characters long, ends at 583, where the closing quote
            // sits. The final argument, 1, says one value follows; with exactly one value, Razor
            // drops the whole attribute when that value is null or false rather than writing an
            // empty title.
            BeginWriteAttribute("title", " title=\"", 545, "\"", 583, 1);
#line 14 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// isLiteral is false, so the value is HTML-encoded as it goes into the attribute; the empty prefix
// means no separator is written in front of it.
WriteAttributeValue("", 553, Inbox.StatusPersistedApproval, 553, 30, false);

#line default
#line hidden
            // Writes the suffix quote unless Razor suppressed the attribute; every
            // BeginWriteAttribute in this method is paired with one EndWriteAttribute before the
            // next literal is written.
            EndWriteAttribute();
            BeginContext(584, 10, true);
            // The span has no text content, so all the user gets from it is its class and the
            // hover title.
            WriteLiteral("></span>\r\n");
            EndContext();
#line 15 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            // Every case ends in break, so exactly one icon span is written per row.
            break;
        // Also uses state-pending; only the title tells this state apart from an approval hold.
        case WorkflowStateEnum.PersistedWaitingForInput:

#line default
#line hidden
            BeginContext(728, 47, true);
            WriteLiteral("                    <span class=\"state-pending\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 775, "\"", 820, 1);
#line 18 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Same single-value title as the approval case, here with Inbox.StatusPersistedWaitingForInput, so
// a null text drops the title entirely.
WriteAttributeValue("", 783, Inbox.StatusPersistedWaitingForInput, 783, 37, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(821, 10, true);
            WriteLiteral("></span>\r\n");
            EndContext();
#line 19 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
        // Unlike the two cases above, the tooltip here is built from two values: status text and
        // release time.
        case WorkflowStateEnum.PersistedUntil:
#line default
#line hidden
            BeginContext(960, 47, true);
            WriteLiteral("                    <span class=\"state-pending\"");
            EndContext();
            // Two values follow, so Razor writes the ' title="' prefix at once and later skips any
            // value that is null, together with its prefix, instead of dropping the whole
            // attribute; the second value brings its own single-space prefix.
            BeginWriteAttribute("title", " title=\"", 1007, "\"", 1135, 2);
#line 22 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 1015, Inbox.StatusPersistedUntil, 1015, 27, false);

#line default
#line hidden
            // The release time goes through ToLocalTime, which uses the time zone of the machine
            // rendering the page, not the viewer's browser, and is then formatted with
            // Constants.DefaultFullDateFormat. Example: a status text S and a time T produce
            // title="S T", the space coming from the " " prefix argument.
            WriteAttributeValue(" ", 1042, workflow.PersistUntilDateTime.ToLocalTime().ToString(Constants.DefaultFullDateFormat), 1043, 92, false);

            EndWriteAttribute();
            BeginContext(1136, 10, true);
            WriteLiteral("></span>\r\n");
            EndContext();
#line 23 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
        // Waiting for an external event; the tooltip appends EventKeyword after a space in the
        // same way the PersistedUntil case appends its date.
        case WorkflowStateEnum.Waiting:

#line default
#line hidden
            BeginContext(1276, 47, true);
            WriteLiteral("                    <span class=\"state-pending\"");
            EndContext();
            // Count 2 again: the status text and the keyword are written as two separately
            // prefixed parts of one title.
            BeginWriteAttribute("title", " title=\"", 1323, "\"", 1376, 2);
#line 26 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 1331, Inbox.StatusWaitingForEvent, 1331, 28, false);

#line default
#line hidden
            // EventKeyword is HTML-encoded like the other expression values; if it is null, Razor
            // skips it and its space prefix, so only the status text remains in the title.
            WriteAttributeValue(" ", 1359, workflow.EventKeyword, 1360, 16, false);

            EndWriteAttribute();
            BeginContext(1377, 10, true);
            WriteLiteral("></span>\r\n");
            EndContext();
#line 27 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
         // Terminated gets its own state-terminated class, yet its tooltip reuses
         // Shared.Persisted, the same text the default case shows.
         case WorkflowStateEnum.Terminated:

#line default
#line hidden
            BeginContext(1511, 50, true);
            WriteLiteral("                    <span class=\"state-terminated\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 1561, "\"", 1586, 1);
#line 30 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Shared.Persisted is the one value shared by the Terminated and default cases, in both this
// switch and the label switch below.
WriteAttributeValue("", 1569, Shared.Persisted, 1569, 17, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1587, 10, true);
            WriteLiteral("></span>\r\n");
            EndContext();
#line 31 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
        // Running is the only state given the state-running class.
        case WorkflowStateEnum.Running:

#line default
#line hidden
            BeginContext(1719, 47, true);
            WriteLiteral("                    <span class=\"state-running\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 1766, "\"", 1788, 1);
#line 34 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 1774, Inbox.Running, 1774, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1789, 10, true);
            WriteLiteral("></span>\r\n");
            EndContext();
#line 35 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
        // Any status not named above, including values outside the listed enum members, lands here
        // and shows the pending icon with the Shared.Persisted tooltip, so the first cell always
        // holds one span.
        default:

#line default
#line hidden
            BeginContext(1855, 47, true);
            WriteLiteral("                    <span class=\"state-pending\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 1902, "\"", 1927, 1);
#line 37 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Same tooltip as Terminated; the two differ only in the class written in front of it.
WriteAttributeValue("", 1910, Shared.Persisted, 1910, 17, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1928, 10, true);
            WriteLiteral("></span>\r\n");
            EndContext();
#line 38 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
            }
            

#line default
#line hidden
            BeginContext(1981, 50, true);
            // Closes the icon cell and opens the name cell in one literal; the blank lines and
            // spaces inside it are carried into the HTML as written.
            WriteLiteral("            \r\n        </td>\r\n       \r\n        <td>");
            EndContext();
            BeginContext(2032, 14, false);
#line 45 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Write HTML-encodes the display name, so markup characters in it show as text instead of being
// parsed as tags.
Write(workflow.DisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(2046, 30, true);
            WriteLiteral("</td>\r\n       \r\n        <td>\r\n");
            EndContext();
#line 48 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            // Lists each entry of ParametersApp in the third cell, one bold name per entry
            // followed by a colon and a <br />. An empty collection leaves the cell blank; a null
            // one throws here, so the model has to supply at least an empty collection.
            foreach (var parameter in workflow.ParametersApp)
            {
                // Either flag is enough to print the value, and in both cases the value written is
                // DisplayValue. When both flags are false the name and colon are still written and
                // only the value is left out.
                if (parameter.ShowDisplayValue || parameter.ShowSentValue)
                {
                    

#line default
#line hidden
            BeginContext(2247, 48, true);
            // Both branches begin each parameter with this same literal, including the 12px inline
            // style and the space after the opening tag.
            WriteLiteral("                    <b style=\"font-size:12px;\"> ");
            EndContext();
            BeginContext(2296, 17, false);
#line 51 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
Write(parameter.DisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(2313, 26, true);
            // Closes the bold name; the colon follows as its own three-character literal, a colon
            // plus a line break.
            WriteLiteral("</b>\r\n                    ");
            EndContext();
            BeginContext(2341, 3, true);
            // Worked length: ":" plus "\r\n" is 3 characters, matching the length argument.
            WriteLiteral(":\r\n");
            EndContext();
            BeginContext(2365, 18, false);
#line 53 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// DisplayValue is HTML-encoded like the name; a null value writes nothing, leaving just the name
// and colon for that line.
Write(parameter.DisplayValue);

#line default
#line hidden
            EndContext();
            BeginContext(2387, 28, true);
            // Ends each visible parameter; this break is what separates consecutive parameters
            // inside the cell.
            WriteLiteral("                    <br />\r\n");
            EndContext();
#line 54 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                }
                else
                {
                    

#line default
#line hidden
            BeginContext(2474, 48, true);
            // The hidden-value branch repeats the same opening, so the parameter's name still
            // appears even though its value is withheld.
            WriteLiteral("                    <b style=\"font-size:12px;\"> ");
            EndContext();
            BeginContext(2523, 17, false);
#line 57 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
Write(parameter.DisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(2540, 26, true);
            WriteLiteral("</b>\r\n                    ");
            EndContext();
            BeginContext(2568, 51, true);
            // The colon, trailing spaces and <br /> go out as one literal, so a hidden parameter
            // renders as its bold name followed by a bare colon.
            WriteLiteral(":                    \r\n                    <br />\r\n");
            EndContext();
#line 59 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                }
}

#line default
#line hidden
            BeginContext(2671, 27, true);
            // Closes the parameters cell and opens the starter cell in a single literal.
            WriteLiteral("        </td>\r\n        <td>");
            EndContext();
            BeginContext(2699, 12, false);
#line 61 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// StartedBy is written HTML-encoded as it is, without lookup or formatting.
Write(workflow.StartedBy);

#line default
#line hidden
            EndContext();
            BeginContext(2711, 19, true);
            WriteLiteral("</td>\r\n        <td>");
            EndContext();
            BeginContext(2731, 70, false);
#line 62 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// SubmittedTime uses the same DefaultFullDateFormat as the persist-until time but skips
// ToLocalTime, so it is shown as stored, while the persist-until time is shifted into the server's
// local zone.
Write(workflow.SubmittedTime.ToString(Constants.DefaultFullDateFormat));

#line default
#line hidden
            EndContext();
            BeginContext(2801, 23, true);
            // Closes the time cell and opens the status cell, which holds the label and then the
            // notification subject.
            WriteLiteral("</td>\r\n\r\n        <td>\r\n");
            EndContext();
#line 65 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            // Second switch on the same status, choosing the label in the status cell. Its cases
            // mirror the icon switch above, and the label text for each state matches that state's
            // icon tooltip, so both switches must change together when a state is added or
            // renamed.
            switch (workflow.WorkflowStatusId)
            {
        case WorkflowStateEnum.PersistedApproval:

#line default
#line hidden
            BeginContext(2985, 61, true);
            // The label text is written between spaces inside the span; for this state the class
            // is status-waitingForApproval.
            WriteLiteral("                    <span class=\"status-waitingForApproval\"> ");
            EndContext();
            BeginContext(3047, 29, false);
#line 68 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
Write(Inbox.StatusPersistedApproval);

#line default
#line hidden
            EndContext();
            BeginContext(3076, 10, true);
            WriteLiteral(" </span>\r\n");
            EndContext();
#line 69 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
        // Workflows paused for more input get the status-waitingForMoreInput class with the same
        // text as their icon tooltip.
        case WorkflowStateEnum.PersistedWaitingForInput:

#line default
#line hidden
            BeginContext(3222, 63, true);
            WriteLiteral("                    <span class=\"status-waitingForMoreInput\">  ");
            EndContext();
            BeginContext(3286, 36, false);
#line 72 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Same value the icon tooltip used for this state, here written as visible, HTML-encoded text.
Write(Inbox.StatusPersistedWaitingForInput);

#line default
#line hidden
            EndContext();
            BeginContext(3322, 10, true);
            WriteLiteral(" </span>\r\n");
            EndContext();
#line 73 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
        case WorkflowStateEnum.PersistedUntil:

#line default
#line hidden
            // Held-until workflows get status-persistedUntil, followed by the text, a space and
            // the release time.
            BeginContext(3461, 57, true);
            WriteLiteral("                    <span class=\"status-persistedUntil\"> ");
            EndContext();
            BeginContext(3519, 26, false);
#line 76 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
Write(Inbox.StatusPersistedUntil);

#line default
#line hidden
            EndContext();
            BeginContext(3545, 1, true);
            // A one-character literal separating the status text from the time written next.
            WriteLiteral(" ");
            EndContext();
            BeginContext(3547, 91, false);
#line 76 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                        // Same conversion and format as the tooltip in the
                                                                        // icon cell, so label and tooltip show the same time
                                                                        // for a given row.
                                                                        Write(workflow.PersistUntilDateTime.ToLocalTime().ToString(Constants.DefaultFullDateFormat));

#line default
#line hidden
            EndContext();
            BeginContext(3638, 10, true);
            WriteLiteral(" </span>\r\n");
            EndContext();
#line 77 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
        case WorkflowStateEnum.Waiting:

#line default
#line hidden
            BeginContext(3778, 58, true);
            WriteLiteral("                    <span class=\"status-waitingForEvent\"> ");
            EndContext();
            BeginContext(3837, 27, false);
#line 80 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Waiting workflows show the waiting-for-event text, then a space and the keyword.
Write(Inbox.StatusWaitingForEvent);

#line default
#line hidden
            EndContext();
            BeginContext(3864, 1, true);
            WriteLiteral(" ");
            EndContext();
            BeginContext(3866, 15, false);
#line 80 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                  // EventKeyword follows the space literal; a null
                                                                  // keyword writes nothing, leaving the status text
                                                                  // and spaces alone in the span.
                                                                  Write(workflow.EventKeyword);

#line default
#line hidden
            EndContext();
            BeginContext(3881, 10, true);
            WriteLiteral(" </span>\r\n");
            EndContext();
#line 81 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
         case WorkflowStateEnum.Terminated:

#line default
#line hidden
            BeginContext(4015, 53, true);
            // Terminated shows Shared.Persisted, the same label text the default case writes.
            WriteLiteral("                    <span class=\".status-persisted\"> ");
            EndContext();
            BeginContext(4069, 16, false);
#line 84 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Written through Write, so the text is HTML-encoded like every other label value.
Write(Shared.Persisted);

#line default
#line hidden
            EndContext();
            BeginContext(4085, 10, true);
            WriteLiteral(" </span>\r\n");
            EndContext();
#line 85 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
        case WorkflowStateEnum.Running:

#line default
#line hidden
            BeginContext(4217, 50, true);
            // Running gets the status-started class with the Inbox.Running text.
            WriteLiteral("                    <span class=\"status-started\"> ");
            EndContext();
            BeginContext(4268, 13, false);
#line 88 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
Write(Inbox.Running);

#line default
#line hidden
            EndContext();
            BeginContext(4281, 10, true);
            WriteLiteral(" </span>\r\n");
            EndContext();
#line 89 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
        default:

#line default
#line hidden
            BeginContext(4347, 52, true);
            // Any other status shows Shared.Persisted with the status-persisted class, so this
            // cell always holds exactly one label span.
            WriteLiteral("                    <span class=\"status-persisted\"> ");
            EndContext();
            BeginContext(4400, 16, false);
#line 91 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
Write(Shared.Persisted);

#line default
#line hidden
            EndContext();
            BeginContext(4416, 10, true);
            WriteLiteral(" </span>\r\n");
            EndContext();
#line 92 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            break;
            }
            

#line default
#line hidden
            BeginContext(4469, 90, true);
            // Two line breaks, then a span for the approval notification subject, written for
            // every row whatever its status.
            WriteLiteral("            <br>\r\n            <br>\r\n            <span class=\"approvalNotificationSubject\">");
            EndContext();
            BeginContext(4560, 30, false);
#line 97 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// The subject is HTML-encoded; a null subject leaves the span empty but still present.
Write(workflow.ApprovalNotificationSubject);

#line default
#line hidden
            EndContext();
            BeginContext(4590, 42, true);
            // Closes the status cell and opens the actions cell; its contents depend only on the
            // status and on the per-row user flags tested below.
            WriteLiteral("</span>\r\n        </td>\r\n\r\n\r\n        <td>\r\n");
            EndContext();
#line 103 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
            

            // Third switch on the status, building the action links. Unlike the first two it has
            // no default case, so a status outside the six named members leaves the actions cell
            // empty. Each link's onclick calls a page script function and passes the workflow's
            // Guid or ApprovalId as a quoted string.
            switch (workflow.WorkflowStatusId)
            {
                // For an approval hold the links depend on two flags: ApprovalUserCanVote chooses
                // between voting links and read-only links, and UserIsSubmitter adds a stop link
                // in either branch.
                case WorkflowStateEnum.PersistedApproval:

                    if (workflow.ApprovalUserCanVote)
                    {
                // The approval type picks which voting links appear; an ApprovalType other than
                // the two listed writes nothing at all for a voter, not even a details link.
                switch (workflow.ApprovalType)
                {
                    // Plain approval: approve and deny links keyed by ApprovalId, a submitter-only
                    // stop link keyed by Guid, then a details link.
                    case InboxWorkflowApprovalType.Approve:

#line default
#line hidden
            BeginContext(5022, 43, true);
            // href="#" makes the anchor a link; the handler below ends in return false, which
            // cancels that default navigation so the page doesn't jump or change its URL fragment.
            WriteLiteral("                                <a href=\"#\"");
            EndContext();
            // Four values make up the handler. Worked: the prefix ' onclick="' is 10 characters,
            // so the first value begins at 5065 + 10 = 5075.
            BeginWriteAttribute("onclick", " onclick=\"", 5065, "\"", 5135, 4);
            // Literal parts (isLiteral true) are written raw; the C# escape \' is just an
            // apostrophe, so this part opens the call and the quote around the id.
            WriteAttributeValue("", 5075, "confirmDialogActivityApprove(\'", 5075, 30, true);
#line 125 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// ApprovalId goes in HTML-encoded between the single quotes, so the script receives it as a
// string.
WriteAttributeValue("", 5105, workflow.ApprovalId, 5105, 14, false);

#line default
#line hidden
            // Closes the quoted id and the call, then writes return; the next value's single-space
            // prefix joins it to false;, giving
            // confirmDialogActivityApprove('<ApprovalId>');return false;.
            WriteAttributeValue("", 5119, "\');return", 5119, 9, true);
            WriteAttributeValue(" ", 5128, "false;", 5129, 7, true);
            EndWriteAttribute();
            BeginContext(5136, 49, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-approve\"");
            EndContext();
            // One value, so a null Inbox.Approve drops the title attribute, while the visible link
            // text written below would simply be empty.
            BeginWriteAttribute("title", " title=\"", 5185, "\"", 5207, 1);
#line 125 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 5193, Inbox.Approve, 5193, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(5208, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(5210, 13, false);
#line 125 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                // Same value as the title, HTML-encoded as the
                                                                                                                                                                                // visible link text.
                                                                                                                                                                                Write(Inbox.Approve);

#line default
#line hidden
            EndContext();
            BeginContext(5223, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(5231, 43, true);
            WriteLiteral("                                <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 5274, "\"", 5341, 4);
            // Same four-part handler shape as approve, calling confirmDialogActivityDeny with the
            // same ApprovalId.
            WriteAttributeValue("", 5284, "confirmDialogActivityDeny(\'", 5284, 27, true);
#line 126 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 5311, workflow.ApprovalId, 5311, 14, false);

#line default
#line hidden
            WriteAttributeValue("", 5325, "\');return", 5325, 9, true);
            WriteAttributeValue(" ", 5334, "false;", 5335, 7, true);
            EndWriteAttribute();
            BeginContext(5342, 46, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-deny\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 5388, "\"", 5408, 1);
#line 126 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Title and link text both use the Inbox.Denny value as it is named.
WriteAttributeValue("", 5396, Inbox.Denny, 5396, 12, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(5409, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(5411, 11, false);
#line 126 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                           // Link text for the deny link, HTML-encoded like the
                                                                                                                                                                           // title.
                                                                                                                                                                           Write(Inbox.Denny);

#line default
#line hidden
            EndContext();
            BeginContext(5422, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 127 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        // Only the submitter sees a stop link in the approval and input-wait
                        // cases; in the PersistedUntil, Waiting and Running cases further down the
                        // stop link is written for every viewer.
                        if (workflow.UserIsSubmitter)
                        {

#line default
#line hidden
            BeginContext(5523, 47, true);
            WriteLiteral("                                    <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 5570, "\"", 5626, 4);
            // The stop handler is keyed by the workflow Guid rather than by ApprovalId, giving
            // confirmDialogRunning('<Guid>');return false;.
            WriteAttributeValue("", 5580, "confirmDialogRunning(\'", 5580, 22, true);
#line 129 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 5602, workflow.Guid, 5602, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 5610, "\');return", 5610, 9, true);
            WriteAttributeValue(" ", 5619, "false;", 5620, 7, true);
            EndWriteAttribute();
            BeginContext(5627, 46, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-stop\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 5673, "\"", 5692, 1);
#line 129 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 5681, Inbox.Stop, 5681, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(5693, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(5695, 10, false);
#line 129 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                      // The visible stop text, HTML-encoded; the same
                                                                                                                                                                      // value also fills the title.
                                                                                                                                                                      Write(Inbox.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(5705, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 130 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        }

#line default
#line hidden
            BeginContext(5748, 54, true);
            // This anchor has no href, so there is no default navigation for its handler to
            // cancel, and it has no return false.
            WriteLiteral("                                <a data-toggle=\"modal\"");
            EndContext();
            // Five values: "showModalWSP('", the Guid, "',", the integer status type and ")",
            // giving showModalWSP('<Guid>',<n>).
            BeginWriteAttribute("onclick", " onclick=\"", 5802, "\"", 5876, 5);
            WriteAttributeValue("", 5812, "showModalWSP(\'", 5812, 14, true);
#line 131 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 5826, workflow.Guid, 5826, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 5834, "\',", 5834, 2, true);
#line 131 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// The int cast writes the enum's numeric value; without it the member name would be written and
// the script would see a bare identifier instead of a number. Approval is the modal type used for
// this plain approval row.
WriteAttributeValue("", 5836, (int)InboxModalWorkflowStatusTypes.Approval, 5836, 39, false);

#line default
#line hidden
            WriteAttributeValue("", 5875, ")", 5875, 1, true);
            EndWriteAttribute();
            BeginContext(5877, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-view-details\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 5925, "\"", 5949, 1);
#line 131 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// History.Details fills the title here and the visible text just after it.
WriteAttributeValue("", 5933, History.Details, 5933, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(5950, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(5952, 15, false);
#line 131 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                Write(History.Details);

#line default
#line hidden
            EndContext();
            BeginContext(5967, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 132 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        break;
                    // Approval with extra choices: a single approve-with-values link takes the
                    // place of the approve and deny pair, followed by the submitter-only stop link
                    // and details.
                    case InboxWorkflowApprovalType.ApproveOrDenyWithAdditionalChoices:

#line default
#line hidden
            BeginContext(6096, 43, true);
            WriteLiteral("                                <a href=\"#\"");
            EndContext();
            // Six values: the handler passes two quoted strings, ApprovalId then Guid, giving
            // confirmDialogApproveWithValues('<ApprovalId>','<Guid>');return false;. The "','"
            // literal between them closes the first string and opens the second.
            BeginWriteAttribute("onclick", " onclick=\"", 6139, "\"", 6222, 6);
            WriteAttributeValue("", 6149, "confirmDialogApproveWithValues(\'", 6149, 32, true);
#line 134 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 6181, workflow.ApprovalId, 6181, 14, false);

#line default
#line hidden
            WriteAttributeValue("", 6195, "\',\'", 6195, 3, true);
#line 134 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 6198, workflow.Guid, 6198, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 6206, "\');return", 6206, 9, true);
            WriteAttributeValue(" ", 6215, "false;", 6216, 7, true);
            EndWriteAttribute();
            BeginContext(6223, 49, true);
            // The same btn-inbox-approve class as the plain approve link, though the handler it
            // carries differs.
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-approve\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 6272, "\"", 6294, 1);
#line 135 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 6280, Inbox.Approve, 6280, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(6295, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(6297, 13, false);
#line 135 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                 Write(Inbox.Approve);

#line default
#line hidden
            EndContext();
            BeginContext(6310, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 136 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        if (workflow.UserIsSubmitter)
                        {

#line default
#line hidden
            BeginContext(6411, 47, true);
            WriteLiteral("                                    <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 6458, "\"", 6514, 4);
            WriteAttributeValue("", 6468, "confirmDialogRunning(\'", 6468, 22, true);
#line 138 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Stop is keyed by Guid here too, whatever the approval type.
WriteAttributeValue("", 6490, workflow.Guid, 6490, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 6498, "\');return", 6498, 9, true);
            WriteAttributeValue(" ", 6507, "false;", 6508, 7, true);
            EndWriteAttribute();
            BeginContext(6515, 46, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-stop\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 6561, "\"", 6580, 1);
#line 138 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 6569, Inbox.Stop, 6569, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(6581, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(6583, 10, false);
#line 138 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                      Write(Inbox.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(6593, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 139 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        }

#line default
#line hidden
            BeginContext(6636, 54, true);
            WriteLiteral("                                <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 6690, "\"", 6774, 5);
            WriteAttributeValue("", 6700, "showModalWSP(\'", 6700, 14, true);
#line 140 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 6714, workflow.Guid, 6714, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 6722, "\',", 6722, 2, true);
#line 140 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// The modal type here is ApprovalWithAdditionalChoices, matching this branch's approval type
// instead of plain Approval.
WriteAttributeValue("", 6724, (int)InboxModalWorkflowStatusTypes.ApprovalWithAdditionalChoices, 6724, 49, false);

#line default
#line hidden
            WriteAttributeValue("", 6773, ")", 6773, 1, true);
            EndWriteAttribute();
            BeginContext(6775, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-view-details\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 6823, "\"", 6847, 1);
#line 140 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 6831, History.Details, 6831, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(6848, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(6850, 15, false);
#line 140 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                         Write(History.Details);

#line default
#line hidden
            EndContext();
            BeginContext(6865, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 141 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        // Ends the voter branch; the break for the whole PersistedApproval case
                        // comes after the if/else.
                        break;
                }
                    }
                    else
                    {
                        // Users who can't vote: the submitter still gets the stop link, and every
                        // non-voter gets read-only details and live-tracking links chosen by
                        // approval type.
                        if (workflow.UserIsSubmitter)
                        {

#line default
#line hidden
            BeginContext(7087, 39, true);
            WriteLiteral("                            <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 7126, "\"", 7182, 4);
            WriteAttributeValue("", 7136, "confirmDialogRunning(\'", 7136, 22, true);
#line 147 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 7158, workflow.Guid, 7158, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 7166, "\');return", 7166, 9, true);
            WriteAttributeValue(" ", 7175, "false;", 7176, 7, true);
            EndWriteAttribute();
            BeginContext(7183, 46, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-stop\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 7229, "\"", 7248, 1);
#line 147 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 7237, Inbox.Stop, 7237, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(7249, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(7251, 10, false);
#line 147 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                      Write(Inbox.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(7261, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 148 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        }
                        // As in the voter branch, an ApprovalType other than the two listed leaves
                        // only the possible stop link.
                        switch (workflow.ApprovalType)
                        {
                            case InboxWorkflowApprovalType.Approve:

#line default
#line hidden
            BeginContext(7451, 54, true);
            WriteLiteral("                                <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 7505, "\"", 7579, 5);
            WriteAttributeValue("", 7515, "showModalWSP(\'", 7515, 14, true);
#line 151 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 7529, workflow.Guid, 7529, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 7537, "\',", 7537, 2, true);
#line 151 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Both links written for this approval type pass Approval as their modal type.
WriteAttributeValue("", 7539, (int)InboxModalWorkflowStatusTypes.Approval, 7539, 39, false);

#line default
#line hidden
            WriteAttributeValue("", 7578, ")", 7578, 1, true);
            EndWriteAttribute();
            BeginContext(7580, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-view-details\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 7628, "\"", 7652, 1);
#line 151 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 7636, History.Details, 7636, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(7653, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(7655, 15, false);
#line 151 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                Write(History.Details);

#line default
#line hidden
            EndContext();
            BeginContext(7670, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(7678, 54, true);
            WriteLiteral("                                <a data-toggle=\"modal\"");
            EndContext();
            // Live tracking appears only in this non-voter branch of the approval case; voters get
            // details but no tracking link. It passes the same Guid and modal type as the details
            // link beside it.
            BeginWriteAttribute("onclick", " onclick=\"", 7732, "\"", 7815, 5);
            WriteAttributeValue("", 7742, "showModalLiveTracking(\'", 7742, 23, true);
#line 152 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 7765, workflow.Guid, 7765, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 7773, "\',", 7773, 2, true);
#line 152 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 7775, (int)InboxModalWorkflowStatusTypes.Approval, 7775, 39, false);

#line default
#line hidden
            WriteAttributeValue("", 7814, ")", 7814, 1, true);
            EndWriteAttribute();
            BeginContext(7816, 49, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-live-tracking\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 7865, "\"", 7904, 1);
#line 152 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// InboxTrackingDescription serves as both title and visible text of every live-tracking link in
// this method.
WriteAttributeValue("", 7873, Inbox.InboxTrackingDescription, 7873, 31, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(7905, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(7907, 30, false);
#line 152 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                          Write(Inbox.InboxTrackingDescription);

#line default
#line hidden
            EndContext();
            BeginContext(7937, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 153 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                break;
                            case InboxWorkflowApprovalType.ApproveOrDenyWithAdditionalChoices:

#line default
#line hidden
            BeginContext(8068, 54, true);
            WriteLiteral("                                <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 8122, "\"", 8206, 5);
            WriteAttributeValue("", 8132, "showModalWSP(\'", 8132, 14, true);
#line 155 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 8146, workflow.Guid, 8146, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 8154, "\',", 8154, 2, true);
#line 154 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Both links in this branch pass ApprovalWithAdditionalChoices, mirroring the Approval type used
// by both links in the plain case above.
WriteAttributeValue("", 8156, (int)InboxModalWorkflowStatusTypes.ApprovalWithAdditionalChoices, 8156, 49, false);

#line default
#line hidden
            WriteAttributeValue("", 8205, ")", 8205, 1, true);
            EndWriteAttribute();
            BeginContext(8207, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-view-details\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 8255, "\"", 8279, 1);
#line 155 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 8263, History.Details, 8263, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(8280, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(8282, 15, false);
#line 155 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                         Write(History.Details);

#line default
#line hidden
            EndContext();
            BeginContext(8297, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(8305, 54, true);
            WriteLiteral("                                <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 8359, "\"", 8452, 5);
            WriteAttributeValue("", 8369, "showModalLiveTracking(\'", 8369, 23, true);
#line 156 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 8392, workflow.Guid, 8392, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 8400, "\',", 8400, 2, true);
#line 156 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 8402, (int)InboxModalWorkflowStatusTypes.ApprovalWithAdditionalChoices, 8402, 49, false);

#line default
#line hidden
            WriteAttributeValue("", 8451, ")", 8451, 1, true);
            EndWriteAttribute();
            BeginContext(8453, 49, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-live-tracking\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 8502, "\"", 8541, 1);
#line 156 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 8510, Inbox.InboxTrackingDescription, 8510, 31, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(8542, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(8544, 30, false);
#line 156 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                            Write(Inbox.InboxTrackingDescription);

#line default
#line hidden
            EndContext();
            BeginContext(8574, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 157 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                break;
                        }
                    }

#line default
#line hidden
#line 159 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                    // Shared exit for both the voter and non-voter branches of the approval case.
                    break;
                // Waiting for input: WaitForInputUserCanApprove only decides whether a resume link
                // leads the cell; the stop, details and tracking links are the same in both
                // branches.
                case WorkflowStateEnum.PersistedWaitingForInput:
                    if (workflow.WaitForInputUserCanApprove)
                    {

#line default
#line hidden
            BeginContext(8889, 35, true);
            WriteLiteral("                        <a href=\"#\"");
            EndContext();
            // Resume here passes only the Guid, confirmDialogResume('<Guid>');return false;. The
            // PersistedUntil and Waiting cases call the same function with extra positional
            // arguments, and those arguments are the only difference between the three resume
            // links.
            BeginWriteAttribute("onclick", " onclick=\"", 8924, "\"", 8979, 4);
            WriteAttributeValue("", 8934, "confirmDialogResume(\'", 8934, 21, true);
#line 162 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 8955, workflow.Guid, 8955, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 8963, "\');return", 8963, 9, true);
            WriteAttributeValue(" ", 8972, "false;", 8973, 7, true);
            EndWriteAttribute();
            BeginContext(8980, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-resume\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 9028, "\"", 9049, 1);
#line 162 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Inbox.Resume fills the title and, just after, the visible text of each resume link.
WriteAttributeValue("", 9036, Inbox.Resume, 9036, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(9050, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(9052, 12, false);
#line 162 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                      Write(Inbox.Resume);

#line default
#line hidden
            EndContext();
            BeginContext(9064, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 163 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        // Stop stays submitter-only in this case too, whether or not the user may
                        // approve the input.
                        if (workflow.UserIsSubmitter)
                        {

#line default
#line hidden
            BeginContext(9148, 39, true);
            WriteLiteral("                            <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 9187, "\"", 9243, 4);
            WriteAttributeValue("", 9197, "confirmDialogRunning(\'", 9197, 22, true);
#line 165 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 9219, workflow.Guid, 9219, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 9227, "\');return", 9227, 9, true);
            WriteAttributeValue(" ", 9236, "false;", 9237, 7, true);
            EndWriteAttribute();
            BeginContext(9244, 46, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-stop\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 9290, "\"", 9309, 1);
#line 165 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 9298, Inbox.Stop, 9298, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(9310, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(9312, 10, false);
#line 165 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                      Write(Inbox.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(9322, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 166 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        }

#line default
#line hidden
            BeginContext(9357, 46, true);
            WriteLiteral("                        <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 9403, "\"", 9485, 5);
            WriteAttributeValue("", 9413, "showModalWSP(\'", 9413, 14, true);
#line 167 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 9427, workflow.Guid, 9427, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 9435, "\',", 9435, 2, true);
#line 167 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Details and tracking both pass PersistedWaitingForInput, so the modal type matches the row's
// status in this case.
WriteAttributeValue("", 9437, (int)InboxModalWorkflowStatusTypes.PersistedWaitingForInput, 9437, 47, false);

#line default
#line hidden
            WriteAttributeValue("", 9484, ")", 9484, 1, true);
            EndWriteAttribute();
            BeginContext(9486, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-view-details\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 9534, "\"", 9558, 1);
#line 167 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 9542, History.Details, 9542, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(9559, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(9561, 15, false);
#line 167 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                  Write(History.Details);

#line default
#line hidden
            EndContext();
            BeginContext(9576, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(9584, 46, true);
            WriteLiteral("                        <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 9630, "\"", 9721, 5);
            WriteAttributeValue("", 9640, "showModalLiveTracking(\'", 9640, 23, true);
#line 168 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 9663, workflow.Guid, 9663, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 9671, "\',", 9671, 2, true);
#line 168 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 9673, (int)InboxModalWorkflowStatusTypes.PersistedWaitingForInput, 9673, 47, false);

#line default
#line hidden
            WriteAttributeValue("", 9720, ")", 9720, 1, true);
            EndWriteAttribute();
            BeginContext(9722, 49, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-live-tracking\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 9771, "\"", 9810, 1);
#line 168 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 9779, Inbox.InboxTrackingDescription, 9779, 31, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(9811, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(9813, 30, false);
#line 168 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                          Write(Inbox.InboxTrackingDescription);

#line default
#line hidden
            EndContext();
            BeginContext(9843, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 169 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                    }else{

                        // Without the input-approval right the user gets no resume link; the rest
                        // of the cell is the same as in the branch above.
                        if (workflow.UserIsSubmitter)
                        {

#line default
#line hidden
            BeginContext(9997, 39, true);
            WriteLiteral("                            <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 10036, "\"", 10092, 4);
            WriteAttributeValue("", 10046, "confirmDialogRunning(\'", 10046, 22, true);
#line 174 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 10068, workflow.Guid, 10068, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 10076, "\');return", 10076, 9, true);
            WriteAttributeValue(" ", 10085, "false;", 10086, 7, true);
            EndWriteAttribute();
            BeginContext(10093, 46, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-stop\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 10139, "\"", 10158, 1);
#line 174 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 10147, Inbox.Stop, 10147, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(10159, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(10161, 10, false);
#line 174 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                      Write(Inbox.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(10171, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 175 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        }

#line default
#line hidden
            BeginContext(10206, 46, true);
            WriteLiteral("                        <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 10252, "\"", 10334, 5);
            WriteAttributeValue("", 10262, "showModalWSP(\'", 10262, 14, true);
#line 176 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 10276, workflow.Guid, 10276, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 10284, "\',", 10284, 2, true);
#line 176 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 10286, (int)InboxModalWorkflowStatusTypes.PersistedWaitingForInput, 10286, 47, false);

#line default
#line hidden
            WriteAttributeValue("", 10333, ")", 10333, 1, true);
            EndWriteAttribute();
            BeginContext(10335, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-view-details\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 10383, "\"", 10407, 1);
#line 176 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 10391, History.Details, 10391, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(10408, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(10410, 15, false);
#line 176 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                  Write(History.Details);

#line default
#line hidden
            EndContext();
            BeginContext(10425, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(10433, 46, true);
            WriteLiteral("                        <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 10479, "\"", 10570, 5);
            WriteAttributeValue("", 10489, "showModalLiveTracking(\'", 10489, 23, true);
#line 177 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 10512, workflow.Guid, 10512, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 10520, "\',", 10520, 2, true);
#line 177 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 10522, (int)InboxModalWorkflowStatusTypes.PersistedWaitingForInput, 10522, 47, false);

#line default
#line hidden
            WriteAttributeValue("", 10569, ")", 10569, 1, true);
            EndWriteAttribute();
            BeginContext(10571, 49, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-live-tracking\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 10620, "\"", 10659, 1);
#line 177 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 10628, Inbox.InboxTrackingDescription, 10628, 31, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(10660, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(10662, 30, false);
#line 177 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                          Write(Inbox.InboxTrackingDescription);

#line default
#line hidden
            EndContext();
            BeginContext(10692, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 178 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                    }
                    break;
                // Held until a time: resume, stop, details and tracking are all written without
                // any flag check, so every viewer gets a stop link here.
                case WorkflowStateEnum.PersistedUntil:

#line default
#line hidden
            BeginContext(10854, 31, true);
            WriteLiteral("                    <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 10885, "\"", 10945, 4);
            WriteAttributeValue("", 10895, "confirmDialogResume(\'", 10895, 21, true);
#line 181 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 10916, workflow.Guid, 10916, 8, false);

#line default
#line hidden
            // This literal closes the Guid string and adds a second argument, true, producing
            // confirmDialogResume('<Guid>',true);return false;.
            WriteAttributeValue("", 10924, "\',true);return", 10924, 14, true);
            WriteAttributeValue(" ", 10938, "false;", 10939, 7, true);
            EndWriteAttribute();
            BeginContext(10946, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-resume\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 10994, "\"", 11015, 1);
#line 181 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 11002, Inbox.Resume, 11002, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(11016, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(11018, 12, false);
#line 181 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                      Write(Inbox.Resume);

#line default
#line hidden
            EndContext();
            BeginContext(11030, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(11038, 31, true);
            WriteLiteral("                    <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 11069, "\"", 11125, 4);
            WriteAttributeValue("", 11079, "confirmDialogRunning(\'", 11079, 22, true);
#line 182 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 11101, workflow.Guid, 11101, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 11109, "\');return", 11109, 9, true);
            WriteAttributeValue(" ", 11118, "false;", 11119, 7, true);
            EndWriteAttribute();
            BeginContext(11126, 46, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-stop\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 11172, "\"", 11191, 1);
#line 182 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Unconditional stop link, keyed by Guid like every other stop link.
WriteAttributeValue("", 11180, Inbox.Stop, 11180, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(11192, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(11194, 10, false);
#line 182 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                      Write(Inbox.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(11204, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(11212, 42, true);
            WriteLiteral("                    <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 11254, "\"", 11325, 5);
            WriteAttributeValue("", 11264, "showModalWSP(\'", 11264, 14, true);
#line 183 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 11278, workflow.Guid, 11278, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 11286, "\',", 11286, 2, true);
#line 183 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Modal type PersistedUntil, again matching the row's status, for both details and tracking.
WriteAttributeValue("", 11288, (int)InboxModalWorkflowStatusTypes.PersistedUntil, 11288, 36, false);

#line default
#line hidden
            WriteAttributeValue("", 11324, ")", 11324, 1, true);
            EndWriteAttribute();
            BeginContext(11326, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-view-details\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 11374, "\"", 11398, 1);
#line 183 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 11382, History.Details, 11382, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(11399, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(11401, 15, false);
#line 183 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                         Write(History.Details);

#line default
#line hidden
            EndContext();
            BeginContext(11416, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(11424, 42, true);
            WriteLiteral("                    <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 11466, "\"", 11546, 5);
            WriteAttributeValue("", 11476, "showModalLiveTracking(\'", 11476, 23, true);
#line 184 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 11499, workflow.Guid, 11499, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 11507, "\',", 11507, 2, true);
#line 184 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 11509, (int)InboxModalWorkflowStatusTypes.PersistedUntil, 11509, 36, false);

#line default
#line hidden
            WriteAttributeValue("", 11545, ")", 11545, 1, true);
            EndWriteAttribute();
            BeginContext(11547, 49, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-live-tracking\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 11596, "\"", 11635, 1);
#line 184 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 11604, Inbox.InboxTrackingDescription, 11604, 31, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(11636, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(11638, 30, false);
#line 184 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                                                                             Write(Inbox.InboxTrackingDescription);

#line default
#line hidden
            EndContext();
            BeginContext(11668, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 185 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                    break;
                // Waiting for an event: the same four links as PersistedUntil, also without any
                // flag check.
                case WorkflowStateEnum.Waiting:

#line default
#line hidden
            BeginContext(11808, 31, true);
            WriteLiteral("                    <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 11839, "\"", 11905, 4);
            WriteAttributeValue("", 11849, "confirmDialogResume(\'", 11849, 21, true);
#line 186 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 11870, workflow.Guid, 11870, 8, false);

#line default
#line hidden
            // Adds two arguments, false then true, giving
            // confirmDialogResume('<Guid>',false,true);return false;, which sets this resume apart
            // from the PersistedUntil one that passes only true.
            WriteAttributeValue("", 11878, "\',false,true);return", 11878, 20, true);
            WriteAttributeValue(" ", 11898, "false;", 11899, 7, true);
            EndWriteAttribute();
            BeginContext(11906, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-resume\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 11954, "\"", 11975, 1);
#line 186 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 11962, Inbox.Resume, 11962, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(11976, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(11978, 12, false);
#line 186 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                      Write(Inbox.Resume);

#line default
#line hidden
            EndContext();
            BeginContext(11990, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(11998, 31, true);
            WriteLiteral("                    <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 12029, "\"", 12085, 4);
            WriteAttributeValue("", 12039, "confirmDialogRunning(\'", 12039, 22, true);
#line 187 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 12061, workflow.Guid, 12061, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 12069, "\');return", 12069, 9, true);
            WriteAttributeValue(" ", 12078, "false;", 12079, 7, true);
            EndWriteAttribute();
            BeginContext(12086, 46, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-stop\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 12132, "\"", 12151, 1);
#line 187 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 12140, Inbox.Stop, 12140, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(12152, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(12154, 10, false);
#line 187 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                      Write(Inbox.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(12164, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(12172, 42, true);
            WriteLiteral("                    <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 12214, "\"", 12286, 5);
            WriteAttributeValue("", 12224, "showModalWSP(\'", 12224, 14, true);
#line 188 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 12238, workflow.Guid, 12238, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 12246, "\',", 12246, 2, true);
#line 188 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Modal type Waiting for both the details and the tracking link of this case.
WriteAttributeValue("", 12248, (int)InboxModalWorkflowStatusTypes.Waiting, 12248, 37, false);

#line default
#line hidden
            WriteAttributeValue("", 12285, ")", 12285, 1, true);
            EndWriteAttribute();
            BeginContext(12287, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-view-details\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 12335, "\"", 12359, 1);
#line 188 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 12343, History.Details, 12343, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(12360, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(12362, 15, false);
#line 188 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                      Write(History.Details);

#line default
#line hidden
            EndContext();
            BeginContext(12377, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(12385, 42, true);
            WriteLiteral("                    <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 12427, "\"", 12508, 5);
            WriteAttributeValue("", 12437, "showModalLiveTracking(\'", 12437, 23, true);
#line 189 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 12460, workflow.Guid, 12460, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 12468, "\',", 12468, 2, true);
#line 189 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 12470, (int)InboxModalWorkflowStatusTypes.Waiting, 12470, 37, false);

#line default
#line hidden
            WriteAttributeValue("", 12507, ")", 12507, 1, true);
            EndWriteAttribute();
            BeginContext(12509, 49, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-live-tracking\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 12558, "\"", 12597, 1);
#line 189 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 12566, Inbox.InboxTrackingDescription, 12566, 31, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(12598, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(12600, 30, false);
#line 189 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                                                    Write(Inbox.InboxTrackingDescription);

#line default
#line hidden
            EndContext();
            BeginContext(12630, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 190 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                    break;
                // Terminated rows get no stop, details or tracking links; instead one link loads
                // the saved workflow state and another removes it.
                case WorkflowStateEnum.Terminated:

#line default
#line hidden
            BeginContext(12764, 98, true);
            // href, data-toggle and class are all written in one literal ahead of the onclick,
            // whereas the other links write their class after the handler.
            WriteLiteral("                    <a data-toggle=\"modal\" href=\"#\" class=\"btn btn-success btn-xs btn-saved-state\"");
            EndContext();
            // Six values assemble loadWorkflowState('<Guid>', 'false', <TimestampId>). The second
            // argument is the quoted string 'false', not a boolean, and TimestampId is written
            // without quotes, so it reaches the script as a bare literal.
            BeginWriteAttribute("onclick", " onclick=\"", 12862, "\"", 12927, 6);
            WriteAttributeValue("", 12872, "loadWorkflowState(\'", 12872, 19, true);
#line 193 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 12891, workflow.Guid, 12891, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 12899, "\',", 12899, 2, true);
            // This value and the next bring their own single-space prefixes, which put the spaces
            // after each comma.
            WriteAttributeValue(" ", 12901, "\'false\',", 12902, 9, true);
#line 193 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// TimestampId is HTML-encoded but not quoted; if it were null, Razor would skip it and its space
// prefix, leaving the comma directly before the closing parenthesis.
WriteAttributeValue(" ", 12910, workflow.TimestampId, 12911, 15, false);

#line default
#line hidden
            WriteAttributeValue("", 12926, ")", 12926, 1, true);
            EndWriteAttribute();
            BeginWriteAttribute("title", " title=\"", 12928, "\"", 12964, 1);
#line 193 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// InboxStateDescription fills both the title and the visible text of the load link.
WriteAttributeValue("", 12936, Inbox.InboxStateDescription, 12936, 28, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(12965, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(12967, 27, false);
#line 193 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                                    Write(Inbox.InboxStateDescription);

#line default
#line hidden
            EndContext();
            BeginContext(12994, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(13002, 109, true);
            WriteLiteral("                    <a data-toggle=\"modal\" href=\"#\" class=\"btn btn-success btn-xs btn-inbox-remove-persisted\"");
            EndContext();
            // Three values give removeWorkflowState('<Guid>'); this handler has no return false
            // after the call, unlike the confirm links.
            BeginWriteAttribute("onclick", " onclick=\"", 13111, "\"", 13152, 3);
            WriteAttributeValue("", 13121, "removeWorkflowState(\'", 13121, 21, true);
#line 194 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 13142, workflow.Guid, 13142, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 13150, "\')", 13150, 2, true);
            EndWriteAttribute();
            BeginWriteAttribute("title", " title=\"", 13153, "\"", 13199, 1);
#line 194 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// InboxRemovePersistedDescription serves as title and visible text of the remove link.
WriteAttributeValue("", 13161, Inbox.InboxRemovePersistedDescription, 13161, 38, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(13200, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(13202, 37, false);
#line 194 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                  Write(Inbox.InboxRemovePersistedDescription);

#line default
#line hidden
            EndContext();
            BeginContext(13239, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 195 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                    break;
                // Running: stop, details and tracking for every viewer, with no resume link.
                case WorkflowStateEnum.Running:

#line default
#line hidden
            BeginContext(13373, 31, true);
            WriteLiteral("                    <a href=\"#\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 13404, "\"", 13460, 4);
            WriteAttributeValue("", 13414, "confirmDialogRunning(\'", 13414, 22, true);
#line 198 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 13436, workflow.Guid, 13436, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 13444, "\');return", 13444, 9, true);
            WriteAttributeValue(" ", 13453, "false;", 13454, 7, true);
            EndWriteAttribute();
            BeginContext(13461, 46, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-inbox-stop\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 13507, "\"", 13526, 1);
#line 198 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 13515, Inbox.Stop, 13515, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(13527, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(13529, 10, false);
#line 198 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                      Write(Inbox.Stop);

#line default
#line hidden
            EndContext();
            BeginContext(13539, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(13547, 22, true);
            // This details anchor has neither href nor data-toggle, unlike the details links in
            // the other cases; it is a bare anchor with an onclick.
            WriteLiteral("                    <a");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 13569, "\"", 13633, 5);
            WriteAttributeValue("", 13579, "showModalWSP(\'", 13579, 14, true);
#line 199 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 13593, workflow.Guid, 13593, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 13601, "\',", 13601, 2, true);
#line 199 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
// Modal type Running for both details and tracking in this case.
WriteAttributeValue("", 13603, (int)InboxModalWorkflowStatusTypes.Running, 13603, 29, false);

#line default
#line hidden
            WriteAttributeValue("", 13632, ")", 13632, 1, true);
            EndWriteAttribute();
            BeginContext(13634, 48, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-view-details\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 13682, "\"", 13706, 1);
#line 199 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 13690, History.Details, 13690, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(13707, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(13709, 15, false);
#line 199 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                      Write(History.Details);

#line default
#line hidden
            EndContext();
            BeginContext(13724, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
            BeginContext(13732, 42, true);
            WriteLiteral("                    <a data-toggle=\"modal\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 13774, "\"", 13847, 5);
            WriteAttributeValue("", 13784, "showModalLiveTracking(\'", 13784, 23, true);
#line 200 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 13807, workflow.Guid, 13807, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 13815, "\',", 13815, 2, true);
#line 200 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 13817, (int)InboxModalWorkflowStatusTypes.Running, 13817, 29, false);

#line default
#line hidden
            WriteAttributeValue("", 13846, ")", 13846, 1, true);
            EndWriteAttribute();
            BeginContext(13848, 49, true);
            WriteLiteral(" class=\"btn btn-success btn-xs btn-live-tracking\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 13897, "\"", 13936, 1);
#line 200 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
WriteAttributeValue("", 13905, Inbox.InboxTrackingDescription, 13905, 31, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(13937, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(13939, 30, false);
#line 200 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                                                                                                                                                                                                                                                                   Write(Inbox.InboxTrackingDescription);

#line default
#line hidden
            EndContext();
            BeginContext(13969, 6, true);
            WriteLiteral("</a>\r\n");
            EndContext();
#line 201 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                    // Last case; with no default, any other status leaves the switch having
                    // written nothing into the actions cell.
                    break;
            }
            

#line default
#line hidden
            BeginContext(14078, 28, true);
            // Closes the actions cell and the row; this literal runs once per workflow at the end
            // of the loop body.
            WriteLiteral("\r\n        </td>\r\n    </tr>\r\n");
            EndContext();
#line 205 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
    }

#line default
#line hidden
            BeginContext(14109, 2, true);
            // A line break between the last row and the script block.
            WriteLiteral("\r\n");
            EndContext();
#line 207 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
      
        // LastOrDefault gives null for an empty list, which the script block below turns into
        // empty strings. The item is the last in enumeration order, which matches the last row
        // written above only if Workflows yields the same order on a second pass.
        var lastWorkflow = model.Workflows.LastOrDefault();
        // Count() enumerates the sequence again unless it is a collection that reports its own
        // size; the number equals the rows written above when the sequence is stable.
        var count = model.Workflows.Count();
    

#line default
#line hidden
            BeginContext(14231, 12, true);
            // Opens an inline script that assigns three variables without var, let or const, so
            // they refer to variables declared elsewhere in the page's scripts or, in non-strict
            // code, become globals.
            WriteLiteral("\r\n<script>\r\n");
            EndContext();
#line 212 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
     // Non-empty list: the script gets the last workflow's submit time and Guid inside single
     // quotes. Empty list: both become empty strings. Either way both variables are reassigned.
     if (lastWorkflow != null)
    {

#line default
#line hidden
            BeginContext(14293, 35, true);
            WriteLiteral("\r\n            lastDateTimeEntry = \'");
            EndContext();
            BeginContext(14329, 23, false);
#line 214 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                           // SubmittedTime goes through Write's default string conversion rather
                           // than DefaultFullDateFormat, so its text follows the server's current
                           // culture and can differ from the date shown in the row's cell.
                           Write(lastWorkflow.SubmittedTime);

#line default
#line hidden
            EndContext();
            BeginContext(14352, 33, true);
            // Closes the time string and the statement, then starts the Guid assignment on a new
            // line.
            WriteLiteral("\';\r\n            lastGuidEntry = \'");
            EndContext();
            BeginContext(14386, 14, false);
#line 215 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
                        // The Guid is written in the same way, HTML-encoded between single quotes,
                        // as a script string.
                        Write(lastWorkflow.Guid);

#line default
#line hidden
            EndContext();
            BeginContext(14400, 12, true);
            WriteLiteral("\';\r\n        ");
            EndContext();
#line 216 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
    }else{

#line default
#line hidden
            BeginContext(14459, 80, true);
            // Empty-list branch: both variables are set to empty strings, so they never keep a
            // value assigned before this script ran.
            WriteLiteral("\r\n            lastDateTimeEntry = \'\';\r\n            lastGuidEntry = \'\';\r\n        ");
            EndContext();
#line 219 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
    }

#line default
#line hidden
            BeginContext(14555, 14, true);
            // count is written without quotes, so the script receives a number, 0 when the list is
            // empty.
            WriteLiteral("\r\n    count = ");
            EndContext();
            BeginContext(14570, 12, false);
#line 220 "C:\Nautilus\Flowster\Source\Web\Views\Inbox\WorkflowsTableEntries.cshtml"
Write(count);

#line default
#line hidden
            EndContext();
            BeginContext(14582, 12, true);
            // Closes the script; no line break follows, so the fragment ends exactly at </script>.
            WriteLiteral(";\r\n</script>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Razor's activator sets each property marked RazorInject before ExecuteAsync runs; the
        /// private setters keep code outside the class from replacing them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// The URL helper, injected in the same way as the other marked properties.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        /// <summary>
        /// The view component helper, set by the activator like its neighbours.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// The JSON helper, set by the activator like its neighbours.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed with dynamic to match the RazorPage&lt;dynamic&gt; base class, since the page
        /// declares no model type of its own.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
