/*
 * Request body for a widget with a required RefreshTime and IntervalDays. PopulateConfigs sets
 * Type to 8 and turns both into entries.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WorkflowStatusWidgetSwaggerModel : WidgetAddSwaggerModel {
        [Required]
        public string RefreshTime { get; set; }
        /// <summary>
        /// Kept as a string and stored as given, with no numeric parsing.
        /// </summary>
        [Required]
        public string IntervalDays { get; set; }
        /// <summary>
        /// Assigns a new list, so any Configurations set beforehand are replaced.
        /// </summary>
        public void PopulateConfigs() {
            this.Type = 8;
            this.Configurations = new List<WidgetAddConfigurationSwaggerModel>();
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "RefreshTime", Value = RefreshTime });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "IntervalDays", Value = IntervalDays });
        }
    }
}
