// The inbox, the portal's landing page (Views/Inbox/Index.cshtml), written as the Razor generator
// writes a compiled view: the entries come from Inbox/InboxInfoPaginated (the
// WorkflowsTableEntries partial), each approval with the vote form Inbox/ActivityApproval takes.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using Microsoft.AspNetCore.Mvc.Rendering;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Inbox_Index), @"mvc.1.0.view", @"/Views/Inbox/Index.cshtml")]
namespace AspNetCore
{
    public class Views_Inbox_Index : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
#pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "Inbox";
            Layout = "_Layout";
            WriteLiteral("<h1>");
            Write(ViewData["InboxTitle"]);
            WriteLiteral("</h1>\r\n<form id=\"inboxToken\">");
            Write(Html.AntiForgeryToken());
            WriteLiteral("</form>\r\n<table>\r\n<thead><tr><th>Workflow</th><th>Started by</th><th>Submitted</th><th>State</th><th></th></tr></thead>\r\n<tbody id=\"inboxEntries\"></tbody>\r\n</table>\r\n");
            WriteLiteral(@"<script>
fetch('/Inbox/InboxInfoPaginated', { method: 'POST', credentials: 'same-origin', headers: { 'Content-Type': 'application/json' }, body: '{}' })
    .then(function (r) { return r.text(); })
    .then(function (html) {
        document.getElementById('inboxEntries').innerHTML = html;
        var token = document.querySelector('#inboxToken input[name=__RequestVerificationToken]').value;
        document.querySelectorAll('#inboxEntries input[name=__RequestVerificationToken]').forEach(function (i) { i.value = token; });
    });
</script>
");
        }
#pragma warning restore 1998

        [RazorInject]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
