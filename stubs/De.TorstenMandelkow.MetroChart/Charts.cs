// Stand-in for the Modern UI charts: each chart shows its title, subtitle and, per series, one
// line "display: value" for every item of the series, read through DisplayMember and ValueMember.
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
                    panel.Children.Add(new TextBlock { Text = Read(item, series.DisplayMember) + ": " + Read(item, series.ValueMember) });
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
