/*
 * Request body for a widget whose only setting is a required RefreshTime. PopulateConfigs sets
 * Type to 2 and builds a one-entry list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WorkflowTopWidgetSwaggerModel : WidgetAddSwaggerModel {
        [Required]
        public string RefreshTime { get; set; }
        /// <summary>
        /// Replaces any Configurations set beforehand with a new list.
        /// </summary>
        public void PopulateConfigs() {
            this.Type = 2;
            this.Configurations = new List<WidgetAddConfigurationSwaggerModel>();
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "RefreshTime", Value = RefreshTime });
        }
    }
}
