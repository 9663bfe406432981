/*
 * Request body for a widget with four required string settings and a list of selected version ids.
 * PopulateConfigs sets Type to 11, adds the four settings as entries and then adds one entry per
 * version id.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WorkflowExecutionsWidgetSwaggerModel : WidgetAddSwaggerModel {
        [Required]
        public string RefreshTime { get; set; }
        [Required]
        public string ChartDisplayName { get; set; }
        [Required]
        public string DisplayType { get; set; }
        [Required]
        public string ReportOnlyActiveTimestamps { get; set; }
        /// <summary>
        /// Must be non-null when PopulateConfigs runs, because it is enumerated there. An empty
        /// list simply adds no version entries.
        /// </summary>
        [Required]
        public List<string> SelectedWfVersionIds { get; set; }
        public void PopulateConfigs() {
            this.Type = 11;
            this.Configurations = new List<WidgetAddConfigurationSwaggerModel>();
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "RefreshTime", Value = RefreshTime });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "ChartDisplayName", Value = ChartDisplayName });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "DisplayType", Value = DisplayType });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "ReportOnlyActiveTimestamps", Value = ReportOnlyActiveTimestamps });
            // Every id uses the same key, so entries repeat that key. For example, two ids give
            // two SelectedWfVersionId entries and six entries in total.
            foreach (var versionId in SelectedWfVersionIds) {
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "SelectedWfVersionId", Value = versionId });
            }
        }
    }
}
