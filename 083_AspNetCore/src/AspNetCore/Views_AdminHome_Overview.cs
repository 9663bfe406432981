/*
 * Renders the admin overview page by writing two partial views, approval details and then task
 * details, and registering a "scripts" section. Each partial gets a LocalizedPanel that pairs a
 * localized AdminHome title with this page's Model. The section adds the datatables script.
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
#line 1 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/AdminHome/Overview.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
    using Microsoft.Extensions.Localization;
#line 1 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 2 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#line 3 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#line 4 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/_ViewImports.cshtml"

#line default
#line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"af5381b9e3e2da294830ac1bd5f5eed197f114f60e94fb06bfcac43d7e1a0de5", @"/Views/AdminHome/Overview.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_AdminHome_Overview : Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            #line 3 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/AdminHome/Overview.cshtml"
// The partial is awaited before the next Write, so the approval panel's markup is always written
// ahead of the task panel's.
Write(await Html.PartialAsync("OverviewTabs/ApprovalDetails", new LocalizedPanel() {
	Label = AdminHome.ApprovalMappingTitle,
	ViewModel = Model
}));

#line default
#line hidden
            #line 7 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/AdminHome/Overview.cshtml"
// The Model passed here is the same object given to the approval panel; only the Label differs.
Write(await Html.PartialAsync("OverviewTabs/TaskDetails", new LocalizedPanel() {
	Label = AdminHome.TaskPropertiesTitle,
	ViewModel = Model
}));

#line default
#line hidden
            // DefineSection only stores this callback under "scripts"; its content is written
            // wherever the layout renders that section, not at this point in the page.
            DefineSection("scripts", async() => {
                // Marks a literal span of 64 characters starting at offset 258 in the view source;
                // the true flag means literal text rather than an expression.
                BeginContext(258, 64, true);
                WriteLiteral("    <script src=\"/m/Scorecard/Scripts/datatables.js\"></script>\r\n");
                EndContext();
            }
            );
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
