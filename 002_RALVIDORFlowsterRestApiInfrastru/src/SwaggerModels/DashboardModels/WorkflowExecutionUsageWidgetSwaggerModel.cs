/*
 * Request body for a widget whose only setting is a required RefreshTime. PopulateConfigs sets
 * Type to 1 and builds a one-entry list.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WorkflowExecutionUsageWidgetSwaggerModel : WidgetAddSwaggerModel {
        [Required]
        public string RefreshTime { get; set; }
        /// <summary>
        /// Assigns a new list, so any Configurations set beforehand are replaced.
        /// </summary>
        public void PopulateConfigs() {
            this.Type = 1;
            this.Configurations = new List<WidgetAddConfigurationSwaggerModel>();
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "RefreshTime", Value = RefreshTime });
        }
    }
}
