/*
 * Shows scheduled workflow start parameters as a local RDLC report in a WPF window. The list
 * handed to the constructor is bound to the viewer the first time its Load event fires; the
 * embedded ReportScheduled definition is then loaded and rendered.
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
    public partial class ReportScheduledHost : Window
    {
        private bool _isReportViewerLoaded;
        List<AdministratorExecutionController.WorkflowStartParameters> items;

        public ReportScheduledHost()
        {
            InitializeComponent();
        }

        public ReportScheduledHost(List<AdministratorExecutionController.WorkflowStartParameters> source)
            : this()
        {
            items = source;
            // The Load handler is hooked only here, after InitializeComponent has created
            // _reportViewer.
            this._reportViewer.Load += new System.EventHandler(this.ReportViewer_Load);
        }


        private void ReportViewer_Load(object sender, EventArgs e)
        {
            if (!_isReportViewerLoaded)
            {
                try
                {
                    ReportDataSource reportDataSource = new ReportDataSource();
                    // Has to match the dataset name used in the embedded RDLC.
                    reportDataSource.Name = "DataSet1";
                    reportDataSource.Value = items;
                    this._reportViewer.LocalReport.DataSources.Add(reportDataSource);
                }
                catch (Exception ex)
                {
                    // The error text comes from a phrase lookup rather than a message key, and the
                    // method continues to render afterward.
                    MessageBox.Show(LMC.Phrase["Error fetching data to the report. "] + ex.Message);
                }

                this._reportViewer.LocalReport.ReportEmbeddedResource = "RALVIDOR.Flowster.Administrator.Reports.ReportScheduled.rdlc";

                this._reportViewer.RefreshReport();

                // Set last, so a later Load event does not add DataSet1 a second time.
                this._isReportViewerLoaded = true;
            }
        }
    }
}
