/*
 * Request body for adding a widget with one required Url. PopulateConfigs sets Type to 6 and makes
 * Url the only configuration entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class IFrameWidgetSwaggerModel : WidgetAddSwaggerModel {
        [Required]
        public string Url { get; set; }
        /// <summary>
        /// Assigns a fresh list, so any Configurations set earlier are discarded.
        /// </summary>
        public void PopulateConfigs() {
            this.Type = 6;
            this.Configurations = new List<WidgetAddConfigurationSwaggerModel>();
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Url", Value = Url });
        }
    }
}
