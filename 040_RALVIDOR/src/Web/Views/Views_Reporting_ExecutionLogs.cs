// The execution log (Views/Reporting/ExecutionLogs.cshtml, a partial of the administration pages),
// written as the Razor generator writes a compiled view: the rows come from
// Reporting/GetAllWorkflowReportingSummary.
using System.Threading.Tasks;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Reporting_ExecutionLogs), @"mvc.1.0.view", @"/Views/Reporting/ExecutionLogs.cshtml")]
namespace AspNetCore
{
    public class Views_Reporting_ExecutionLogs : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
#pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("<h1>Execution log</h1>\r\n<table>\r\n<thead><tr><th>Workflow</th><th>Category</th><th>Version</th><th>User</th><th>Started</th><th>State</th></tr></thead>\r\n<tbody id=\"executionLogs\"></tbody>\r\n</table>\r\n");
            WriteLiteral(@"<script>
fetch('/Reporting/GetAllWorkflowReportingSummary', { method: 'POST', credentials: 'same-origin', body: new URLSearchParams({ DisplayStart: '0', DisplayLength: '50' }) })
    .then(function (r) { return r.json(); })
    .then(function (result) {
        var body = document.getElementById('executionLogs');
        (result.data || []).forEach(function (log) {
            var row = body.insertRow();
            [log.name, log.category, log.version, log.user, log.timestamp, log.status].forEach(function (value) {
                row.insertCell().textContent = value == null ? '' : value;
            });
        });
    });
</script>
");
        }
#pragma warning restore 1998
    }
}
