/*
 * Shows one workflow run's tracking report in a report viewer. The two-argument constructor stores
 * the ReportingData record and the workflow GUID. The viewer's Load handler then looks up the
 * workflow's parameter definitions, masks password parameters, and binds two data sets to an
 * embedded RDLC report before rendering it.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.Administrator.Reports
{
    public partial class ReportTrackingHost
    {
        /// <summary>
        /// Set at the end of the first Load handling so that later Load events don't add the data
        /// sources a second time.
        /// </summary>
        private bool _isReportViewerLoaded;

        public ReportingData item;
        public string wf_guid;

        public ReportTrackingHost()
        {
            this.InitializeComponent();
        }

        public ReportTrackingHost(ReportingData source, string wfGuid)
        {
            this.InitializeComponent();
            this.item = source;
            this.wf_guid = wfGuid;
            // Data binding waits for the viewer's Load event rather than happening in the
            // constructor.
            this._reportViewer.Load += new EventHandler(this.ReportViewer_Load);
        }


        private void ReportViewer_Load(object sender, EventArgs e)
        {
            if (!this._isReportViewerLoaded)
            {
                List<ReportingData> list = new List<ReportingData>();
                list.Add(this.item);

                List<WorkflowParameter_DTO> wfparamlist = ServiceInterface.GetParametersFromDB(ServiceInterface.GetWfIDForGuid(this.wf_guid));
                Dictionary<string, string> paramconv = new Dictionary<string, string>();
                foreach (var item in this.item.lstParams)
                {
                    // Each parameter name is matched against the workflow's stored definitions. A
                    // password parameter has its value replaced by the literal text Encrypted, so
                    // its real value never reaches the report.
                    if (wfparamlist.FirstOrDefault(ps => ps.Name == item.Key).IsPassword == true)
                    {
                        paramconv.Add(item.Key, "Encrypted");
                    }
                    else
                    {
                        paramconv.Add(item.Key, item.Value);
                    }

                }
                WorkflowTrackingReport wtr = new WorkflowTrackingReport();
                // Each pair becomes one Key=Value line. For example, user=bob and pwd=Encrypted
                // are joined by a newline.
                wtr.lstParamValue = String.Join(Environment.NewLine, paramconv.Select(x => x.Key + "=" + x.Value).ToArray());
                List<WorkflowTrackingReport> second = new List<WorkflowTrackingReport>();
                second.Add(wtr);

                try
                {
                    ReportDataSource reportDataSource = new ReportDataSource();
                    // The names DataSet1 and DataSet2 must match the data set names that the RDLC
                    // report declares.
                    reportDataSource.Name = "DataSet1";
                    reportDataSource.Value = list;
                    this._reportViewer.LocalReport.DataSources.Add(reportDataSource);

                    ReportDataSource reportDataSource2 = new ReportDataSource();
                    reportDataSource2.Name = "DataSet2";
                    reportDataSource2.Value = second;
                    this._reportViewer.LocalReport.DataSources.Add(reportDataSource2);
                }
                catch (Exception ex)
                {

                    System.Windows.MessageBox.Show(LMC.Word["MG297", LMC.TranslateTypes.UpperFirstLetters] + ex.Message);

                }

                this._reportViewer.LocalReport.ReportEmbeddedResource = "RALVIDOR.Flowster.Administrator.Reports.ReportTracking.rdlc";



                this._reportViewer.RefreshReport();
                this._isReportViewerLoaded = true;
            }
        }
    }
}
