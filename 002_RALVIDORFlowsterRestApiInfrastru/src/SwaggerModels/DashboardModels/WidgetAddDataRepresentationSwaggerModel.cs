/*
 * Base class for widgets that display fetched data. It adds a required DisplayType and four
 * optional display sub-configurations. PopulateDateRepresenationConfigs flattens these into
 * Configurations: DisplayType comes first, followed by each non-null block in a fixed order of
 * chart, counter, table and data point. Subclasses create the Configurations list before calling
 * it, since it only appends and never creates or clears the list.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WidgetAddDataRepresentationSwaggerModel : WidgetAddSwaggerModel {
        [Required]
        public string DisplayType { get; set; }
        /// <summary>
        /// Any mix of Chart, Counter, Table and DataPoint may be set, and each non-null block adds
        /// its own entries.
        /// </summary>
        public ChartConfigurationSwaggerModel Chart { get; set; }
        public CounterConfigurationSwaggerModel Counter { get; set; }
        public TableConfigurationSwaggerModel Table { get; set; }
        public DataPointConfigurationSwaggerModel DataPoint { get; set; }
        /// <summary>
        /// Requires Configurations to be non-null. Calling it twice adds a second copy of every
        /// entry.
        /// </summary>
        public void PopulateDateRepresenationConfigs() {
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "DisplayType", Value = DisplayType });
            if (this.Chart != null) {
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "ChartType", Value = Chart.ChartType });
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "ChartLabel", Value = Chart.ChartLabel });
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "ChartDisplayLegend", Value = Chart.ChartDisplayLegend });
            }
            // The counter block adds five entries unconditionally and two more when the progress
            // bar is on.
            if (this.Counter != null) {
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "CounterLabel", Value = Counter.CounterLabel });
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "CounterProgressBar", Value = Counter.CounterProgressBar });
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "BackgroundColor", Value = Counter.BackgroundColor });
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "MeasurementLabel", Value = Counter.MeasurementLabel });
                // The icon entry stores the file name in Value and the bytes in Image, and either
                // may be null.
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "CounterIcon", Value = Counter.CounterIconName, Image = Counter.CounterIcon });
                // CounterProgressBar must be non-null here, because ToLower is called on it.
                // "True" or "TRUE" add MinValue and MaxValue, so a counter alone yields 8 entries
                // including DisplayType. Any other text, such as "yes", yields 6.
                if (Counter.CounterProgressBar.ToLower() == bool.TrueString.ToLower()) {
                    this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "MinValue", Value = Counter.MinValue });
                    this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "MaxValue", Value = Counter.MaxValue });
                }
            }
            if (this.Table != null) {
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "TableLabel", Value = Table.TableLabel });
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Columns", Value = Table.Columns });
            }
            if (this.DataPoint != null) {
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "DataPointsLabel", Value = DataPoint.DataPointsLabel });
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "DataPointsDisplayLegend", Value = DataPoint.DataPointsDisplayLegend });
            }
        }
    }
}
