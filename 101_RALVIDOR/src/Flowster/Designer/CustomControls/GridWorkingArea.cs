using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RALVIDOR.Flowster.Designer.Classes;

namespace RALVIDOR.Flowster.Designer.CustomControls
{
    /// <summary>
    /// One open workflow as a tab of the main window: the rehosted designer surface with its property
    /// grid, and under it the tracking records of the workflow's runs. The tab header is the
    /// workflow's file name.
    /// </summary>
    public class GridWorkingArea : TabItem
    {
        public WorkflowRuntime workflowRuntime;
        public DataGrid ui_listviewWorkflowTrackingData;
        private readonly Grid designerGrid = new Grid();

        public GridWorkingArea(WorkflowRuntime runtime)
        {
            workflowRuntime = runtime;
            runtime.Parent = this;
            runtime.TrackingAutoScroll = true;

            designerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            designerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            ui_listviewWorkflowTrackingData = new DataGrid { ItemsSource = runtime.TrackingGridViewSource, IsReadOnly = true, AutoGenerateColumns = false, Height = 160 };
            ui_listviewWorkflowTrackingData.Columns.Add(new DataGridTextColumn { Header = "Time", Binding = new Binding("TimeStamp") });
            ui_listviewWorkflowTrackingData.Columns.Add(new DataGridTextColumn { Header = "Sender", Binding = new Binding("Sender") });
            ui_listviewWorkflowTrackingData.Columns.Add(new DataGridTextColumn { Header = "Data", Binding = new Binding("Data") });

            var layout = new DockPanel();
            DockPanel.SetDock(ui_listviewWorkflowTrackingData, Dock.Bottom);
            layout.Children.Add(ui_listviewWorkflowTrackingData);
            layout.Children.Add(designerGrid);
            Content = layout;

            SetBinding(HeaderProperty, new Binding("FileName") { Source = runtime, Converter = new FileNameConverter() });
        }

        /// <summary>
        /// Puts the designer's view and property inspector of the loaded workflow into the tab (again
        /// after each load, since a checkout replaces the designer).
        /// </summary>
        internal void AppendDesignerUIElement()
        {
            designerGrid.Children.Clear();
            var view = workflowRuntime.Designer.View;
            var properties = workflowRuntime.Designer.PropertyInspectorView;
            Grid.SetColumn(view, 0);
            Grid.SetColumn(properties, 1);
            designerGrid.Children.Add(view);
            designerGrid.Children.Add(properties);
        }

        private class FileNameConverter : IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return string.IsNullOrEmpty(value as string) ? "Workflow" : System.IO.Path.GetFileNameWithoutExtension((string)value);
            }

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return Binding.DoNothing;
            }
        }
    }
}
