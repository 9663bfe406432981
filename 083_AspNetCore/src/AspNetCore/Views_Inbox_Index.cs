// Views/Inbox/Index.cshtml (the landing page) in its plainest working form, written as the Razor
// generator writes a compiled view: the inbox table, whose rows Inbox/InboxInfoPaginated renders
// (Inbox/WorkflowsTableEntries) page by page.
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Inbox_Index), @"mvc.1.0.view", @"/Views/Inbox/Index.cshtml")]
#pragma warning disable 1591
namespace AspNetCore
{
    using Microsoft.AspNetCore.Mvc.Rendering;

    public class Views_Inbox_Index : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "Inbox";
            WriteLiteral("<h1>Inbox</h1>\r\n");
            Write(Html.AntiForgeryToken());
            WriteLiteral(@"
<table id=""inboxTable"" class=""table"">
<thead><tr><th>Workflow</th><th>Started by</th><th>Submitted</th><th>Status</th><th></th></tr></thead>
<tbody id=""inboxEntries""></tbody>
</table>
<script>
(function () {
    fetch('/Inbox/InboxInfoPaginated', { method: 'POST', credentials: 'same-origin', headers: { 'Content-Type': 'application/json' }, body: '{}' })
        .then(function (r) { return r.text(); })
        .then(function (html) {
            var tbody = document.getElementById('inboxEntries');
            tbody.innerHTML = html;
            var token = document.querySelector('input[name=__RequestVerificationToken]');
            tbody.querySelectorAll('form').forEach(function (f) {
                if (token && !f.querySelector('input[name=__RequestVerificationToken]')) f.appendChild(token.cloneNode());
            });
        });
})();
</script>
");
        }
        #pragma warning restore 1998

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
