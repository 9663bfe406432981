/*
 * Shows a list of executed workflows as a local RDLC report inside a WPF window. The list-taking
 * constructor stores the list and hooks the viewer's Load event. That handler binds the list,
 * loads the embedded report definition and refreshes the viewer, at most once per window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using Microsoft.Reporting.WinForms;
using AdministratorExecutionController = RALVIDOR.Flowster.Administrator.ExecutionController;

namespace RALVIDOR.Flowster.Administrator.Reports
{
    public partial class ReportExecutionHost : Window
    {
        private bool _isReportViewerLoaded;
        List<Pages.ExecutedWorkflow> items;

        public ReportExecutionHost()
        {
            InitializeComponent();
        }

        public ReportExecutionHost(List<Pages.ExecutedWorkflow> source)
            : this()
        {
            items = source;
            // Only this constructor attaches the handler, so a window built with the parameterless
            // one never loads a report.
            this._reportViewer.Load += new System.EventHandler(this.ReportViewer_Load);
        }

        
        private void ReportViewer_Load(object sender, EventArgs e)
        {
            if (!_isReportViewerLoaded)
            {
                try
                {
                    ReportDataSource reportDataSource = new ReportDataSource();
                    // This name must match the dataset name declared inside the RDLC definition,
                    // or the report's fields get no data.
                    reportDataSource.Name = "DataSet1";
                    reportDataSource.Value = items;
                    this._reportViewer.LocalReport.DataSources.Add(reportDataSource);
                }
                catch (Exception ex)
                {
                    // Execution continues after the message, so the report definition is still set
                    // and refreshed.
                    MessageBox.Show(LMC.Word["MG297",LMC.TranslateTypes.UpperFirstLetters] + ex.Message);
                }

                this._reportViewer.LocalReport.ReportEmbeddedResource = "RALVIDOR.Flowster.Administrator.Reports.ReportExecution.rdlc";

                this._reportViewer.RefreshReport();

                this._isReportViewerLoaded = true;
            }
        }
    }
}
