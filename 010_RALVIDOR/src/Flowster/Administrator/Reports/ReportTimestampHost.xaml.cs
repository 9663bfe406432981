/*
 * Shows one workflow timestamp as a local RDLC report in a WPF window. The WorkflowTimestamp
 * constructor does its work up front: it fetches the full record through ServiceInterface, copies
 * selected fields into the public item, and builds two multi-line text fields. The viewer's Load
 * handler then wraps that item in a one-element list, binds it, loads the embedded report and
 * refreshes it, at most once.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using Microsoft.Reporting.WinForms;
using RALVIDOR.Flowster.Administrator.Pages;
using System.Security.Permissions;

namespace RALVIDOR.Flowster.Administrator.Reports
{
    public partial class ReportTimestampHost : Window
    {
        private bool _isReportViewerLoaded;

        public WorkflowTimestampReport item = new WorkflowTimestampReport();

        public ReportTimestampHost()
        {
            InitializeComponent();
        }

        public ReportTimestampHost(WorkflowTimestamp timestamp)
            : this()
        {
            // Only ID_Timestamp of the argument is used; every field shown comes from this fresh
            // fetch.
            var workflowTimestamp = ServiceInterface.GetWorkflowTimestamp(timestamp.ID_Timestamp);

            item.Name = workflowTimestamp.Filename;
            item.Description = workflowTimestamp.Description;
            item.Source = workflowTimestamp.Source.ToString();
            // Reads two levels of Parent, so a null at either level makes the constructor throw.
            item.DisplayName = workflowTimestamp.Parent.Parent.DisplayName;
            item.Security = "";
            foreach (var workflow in workflowTimestamp.UsersGroups)
            {
                // Exact type comparison: only entries whose runtime type is GroupChild itself are
                // listed, and subclasses are skipped.
                if (workflow.GetType() == typeof(GroupChild))
                {
                    GroupChild gr = (GroupChild)workflow;
                    item.Security = item.Security + Environment.NewLine + gr.Identifier;
                }
            }

            // Each match was prefixed with a newline, so the leading one is stripped here; for
            // identifiers A and B, "\nA\nB" becomes "A\nB". Any leading CR or LF characters are
            // removed, including ones inside the first identifier.
            item.Security = item.Security.TrimStart(Environment.NewLine.ToCharArray());

            item.Parameters = String.Join(Environment.NewLine,
                ServiceInterface.GetParametersFromDB(workflowTimestamp.ID_Timestamp).Select(x => x.DisplayName).ToList());

            this._reportViewer.Load += new System.EventHandler(this.ReportViewer_Load);
        }

        private void ReportViewer_Load(object sender, EventArgs e)
        {
            if (!_isReportViewerLoaded)
            {
                // The data source is given a collection, so the single item is wrapped in a list.
                var list = new List<WorkflowTimestampReport>() { item };

                try
                {
                    ReportDataSource reportDataSource = new ReportDataSource();
                    reportDataSource.Name = "DataSet1";
                    reportDataSource.Value = list;
                    this._reportViewer.LocalReport.DataSources.Add(reportDataSource);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(LMC.Word["MG297",LMC.TranslateTypes.UpperFirstLetters] + ex.Message);
                }

                this._reportViewer.LocalReport.ReportEmbeddedResource = "RALVIDOR.Flowster.Administrator.Reports.ReportTimestamp.rdlc";

                this._reportViewer.RefreshReport();

                this._isReportViewerLoaded = true;
            }
        }
    }
}
