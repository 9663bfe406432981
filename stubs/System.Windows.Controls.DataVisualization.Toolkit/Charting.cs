// Stand-in for the WPF Toolkit's charting: a chart lists, for each line series, its points
// "independent: dependent" read through IndependentValuePath and DependentValuePath.
using System.Collections;
using System.Collections.ObjectModel;

namespace System.Windows.Controls.DataVisualization.Charting
{
    public enum AxisOrientation
    {
        None,
        X,
        Y
    }

    public class DateTimeAxis : FrameworkElement
    {
        public AxisOrientation Orientation { get; set; }
    }

    public class LineSeries : FrameworkElement
    {
        private IEnumerable itemsSource;

        public string IndependentValuePath { get; set; }
        public string DependentValuePath { get; set; }

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                if (Chart != null) Chart.Draw();
            }
        }

        internal Chart Chart { get; set; }
    }

    public class Chart : ContentControl
    {
        public Chart()
        {
            Axes = new Collection<DateTimeAxis>();
            Series = new ObservableCollection<LineSeries>();
            Series.CollectionChanged += (s, e) =>
            {
                foreach (LineSeries series in Series) series.Chart = this;
                Draw();
            };
        }

        public Collection<DateTimeAxis> Axes { get; set; }
        public ObservableCollection<LineSeries> Series { get; set; }

        internal void Draw()
        {
            var panel = new StackPanel();
            foreach (LineSeries series in Series)
            {
                if (series.ItemsSource == null) continue;
                foreach (object point in series.ItemsSource)
                {
                    panel.Children.Add(new TextBlock { Text = Read(point, series.IndependentValuePath) + ": " + Read(point, series.DependentValuePath) });
                }
            }
            Content = panel;
        }

        private static string Read(object item, string path)
        {
            if (item == null || string.IsNullOrEmpty(path)) return string.Empty;
            var property = item.GetType().GetProperty(path);
            object value = property != null ? property.GetValue(item, null) : null;
            return value == null ? string.Empty : value.ToString();
        }
    }
}
