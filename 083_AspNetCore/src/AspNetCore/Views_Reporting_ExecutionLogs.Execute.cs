// The execution log page of Reporting/ExecutionLogs in its plainest working form (its generated
// ExecuteAsync is missing; only the column chooser and a label survive): the log table, filled
// from Reporting/WorkflowReportingSummary, and the column chooser.
#pragma warning disable 1591
namespace AspNetCore
{
    public partial class Views_Reporting_ExecutionLogs
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "Execution logs";
            WriteLiteral("<h2>Execution logs</h2>\r\n<table id=\"executionLogsTable\" class=\"table\" data-show-persist-state=\"");
            Write(ViewData["showPersistState"]);
            WriteLiteral("\">\r\n<thead><tr><th>");
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Category);
            WriteLiteral("</th><th>");
            Write(RALVIDOR.Flowster.Web.Resources.Shared.WorkflowName);
            WriteLiteral("</th><th>");
            Write(RALVIDOR.Flowster.Web.Resources.Reporting.Version);
            WriteLiteral("</th><th>");
            Write(RALVIDOR.Flowster.Web.Resources.Shared.ExecutedBy);
            WriteLiteral("</th><th>");
            Write(RALVIDOR.Flowster.Web.Resources.Shared.ExecutedAt);
            WriteLiteral("</th><th>");
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Status);
            WriteLiteral("</th></tr></thead>\r\n<tbody></tbody>\r\n</table>\r\n<details id=\"columnChooser\"><summary>Columns</summary>\r\n");
            await RenderColumnChooserContentAsync();
            WriteLiteral(@"</details>
<script>
(function () {
    var body = new URLSearchParams({ DisplayStart: '0', DisplayLength: '50', SortColumn: '0', SortDirection: 'desc' });
    fetch('/Reporting/WorkflowReportingSummary', { method: 'POST', credentials: 'same-origin', body: body })
        .then(function (r) { return r.json(); })
        .then(function (result) {
            var rows = (result && result.data) || [];
            var tbody = document.querySelector('#executionLogsTable tbody');
            rows.forEach(function (row) {
                var tr = document.createElement('tr');
                [row.category, row.name, row.version, row.executedBy, row.executedAt, row.status].forEach(function (v) {
                    var td = document.createElement('td');
                    td.textContent = v == null ? '' : v;
                    tr.appendChild(td);
                });
                tbody.appendChild(tr);
            });
        });
})();
</script>
");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
