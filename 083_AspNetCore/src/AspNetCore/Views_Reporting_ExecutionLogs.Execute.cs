// The execution log page of Reporting/ExecutionLogs in its plainest working form (its generated
// ExecuteAsync is missing; only the column chooser and a label survive, and their resource strings
// have no .resx): the log table, filled from Reporting/WorkflowReportingSummary.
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
            WriteLiteral(@""">
<thead><tr><th>Category</th><th>Workflow</th><th>Version</th><th>Executed by</th><th>Executed at</th><th>Status</th></tr></thead>
<tbody></tbody>
</table>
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
                ['category', 'name', 'version', 'user', 'execTime', 'execStatus'].forEach(function (key) {
                    var v = row[key] !== undefined ? row[key] : row[key.charAt(0).toUpperCase() + key.slice(1)];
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
