/*
 * Chart widget data: a label, chart type and legend flag, plus parallel sequences of category
 * labels and integer values.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard
{
    public class ChartViewModel : DataViewModel
    {
        public string ChartLabel { get; set; }
        public string ChartType { get; set; }
        public bool ChartDisplayLegend { get; set; }
        public IEnumerable<string> Labels { get; set; }
        public IEnumerable<int> Values { get; set; }
    }
}
