/*
 * Point-chart widget data with labels and a legend flag, whose values are DataPoint triples of
 * integer X, Y and R.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Dashboard
{
    public class DataPointsViewModel : DataViewModel
    {
        public string DataPointsLabel { get; set; }
        public bool DataPointsDisplayLegend { get; set; }
        public IEnumerable<string> Labels { get; set; }
        public IEnumerable<DataPoint> Values { get; set; }
    }

    public class DataPoint
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int R { get; set; }
    }
}
