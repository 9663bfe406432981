// Stand-in for the Modern UI charts: each chart shows its title, subtitle and, per series, one
// line "display: value" for every item of the series, read through DisplayMember and ValueMember;
// clicking a line makes its item the SelectedItem.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace De.TorstenMandelkow.MetroChart
{
    public class ChartSeries : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ChartSeries), new PropertyMetadata(null, OnSeriesChanged));

        public string SeriesTitle { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        internal ChartBase Chart { get; set; }

        private static void OnSeriesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var series = (ChartSeries)d;
            if (series.Chart != null) series.Chart.Draw();
        }
    }

    public abstract class ChartBase : ContentControl
    {
        protected ChartBase()
        {
            Series = new ObservableCollection<ChartSeries>();
            Series.CollectionChanged += (s, e) =>
            {
                foreach (ChartSeries series in Series)
                {
                    series.Chart = this;
                    if (series.Parent == null) AddLogicalChild(series);
                }
                Draw();
            };
        }

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(ChartBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>The data item the user picked in the chart, or null.</summary>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public string ChartTitle { get; set; }
        public string ChartSubTitle { get; set; }
        public ObservableCollection<ChartSeries> Series { get; private set; }

        internal void Draw()
        {
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = ChartTitle, FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = ChartSubTitle });
            foreach (ChartSeries series in Series)
            {
                if (series.ItemsSource == null) continue;
                foreach (object item in series.ItemsSource)
                {
                    var line = new TextBlock { Text = Read(item, series.DisplayMember) + ": " + Read(item, series.ValueMember), Tag = item };
                    line.MouseLeftButtonUp += (s, e) => SelectedItem = ((TextBlock)s).Tag;
                    panel.Children.Add(line);
                }
            }
            Content = panel;
        }

        private static string Read(object item, string member)
        {
            if (item == null || string.IsNullOrEmpty(member)) return string.Empty;
            var property = item.GetType().GetProperty(member);
            object value = property != null ? property.GetValue(item, null) : null;
            return value == null ? string.Empty : value.ToString();
        }
    }

    public class ClusteredBarChart : ChartBase { }

    public class PieChart : ChartBase { }

    public class DoughnutChart : ChartBase { }

    public class RadialGaugeChart : ChartBase { }
}
