/*
 * Plain data shapes fed to the report viewer as data sets. WorkflowTrackingReport adds the joined
 * parameter text to the fields it inherits from ReportingData.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.Reports
{
    public class WorkflowTimestampReport
    {
        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string Parameters { get; set; }

        public string Security { get; set; }

        public string Source { get; set; }
    }

    class WorkflowTrackingReport : ReportingData
    {
        public string lstParamValue { get; set; }
    }
}
