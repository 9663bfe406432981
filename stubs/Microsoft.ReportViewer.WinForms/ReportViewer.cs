// Stand-in for the ReportViewer Windows Forms control: it holds a local report (the name of its
// embedded report definition and its named data sources); RefreshReport lists the report's data
// rows in the control. The report rendering engine itself is not part of the stand-in.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource() { }

        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class LocalReport
    {
        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        /// <summary>Manifest resource name of the report definition (.rdlc).</summary>
        public string ReportEmbeddedResource { get; set; }

        public ReportDataSourceCollection DataSources { get; private set; }
    }

    public class ReportViewer : UserControl
    {
        private readonly ListBox rows = new ListBox { Dock = DockStyle.Fill };

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            Controls.Add(rows);
        }

        public LocalReport LocalReport { get; private set; }

        public void RefreshReport()
        {
            rows.Items.Clear();
            foreach (ReportDataSource source in LocalReport.DataSources)
            {
                var items = source.Value as IEnumerable;
                if (items == null) continue;
                foreach (object item in items)
                {
                    rows.Items.Add(item);
                }
            }
        }
    }
}
