// Stand-in for the ListViewLayout library: a layout manager that keeps a ListView's columns within
// their ranges, and the minimum/maximum widths a grid view column may take (attached properties;
// a column with none set keeps its current width).
using System.Windows;
using System.Windows.Controls;

namespace Itenso.Windows.Controls.ListViewLayout
{
    public class ListViewLayoutManager
    {
        public ListViewLayoutManager(ListView listView)
        {
            ListView = listView;
        }

        public ListView ListView { get; private set; }

        /// <summary>Keeps every grid view column of the list within its minimum and maximum width.</summary>
        public void Refresh()
        {
            var view = ListView.View as GridView;
            if (view == null) return;
            foreach (GridViewColumn column in view.Columns)
            {
                double min = (double)column.GetValue(RangeColumn.MinWidthProperty);
                double max = (double)column.GetValue(RangeColumn.MaxWidthProperty);
                if (!double.IsNaN(min) && column.Width < min) column.Width = min;
                if (!double.IsNaN(max) && column.Width > max) column.Width = max;
            }
        }
    }

    public static class RangeColumn
    {
        public static readonly DependencyProperty MinWidthProperty =
            DependencyProperty.RegisterAttached("MinWidth", typeof(double), typeof(RangeColumn), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty MaxWidthProperty =
            DependencyProperty.RegisterAttached("MaxWidth", typeof(double), typeof(RangeColumn), new PropertyMetadata(double.NaN));

        public static double GetMinWidth(DependencyObject column)
        {
            return WidthOf(column, MinWidthProperty);
        }

        public static void SetMinWidth(DependencyObject column, double value)
        {
            column.SetValue(MinWidthProperty, value);
        }

        public static double GetMaxWidth(DependencyObject column)
        {
            return WidthOf(column, MaxWidthProperty);
        }

        public static void SetMaxWidth(DependencyObject column, double value)
        {
            column.SetValue(MaxWidthProperty, value);
        }

        private static double WidthOf(DependencyObject column, DependencyProperty property)
        {
            double width = (double)column.GetValue(property);
            if (!double.IsNaN(width)) return width;
            var gridColumn = column as GridViewColumn;
            return gridColumn != null ? gridColumn.Width : double.NaN;
        }
    }
}
