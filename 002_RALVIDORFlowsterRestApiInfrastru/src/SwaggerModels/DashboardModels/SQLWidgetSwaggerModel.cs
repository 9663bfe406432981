/*
 * Request body for a widget that runs a Command against a ConnectionString. PopulateConfigs sets
 * Type to 3 and rebuilds Configurations. It adds the representation entries, then RefreshTime,
 * ConnectionString and Command, and finally MongoDbFields if one is given.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class SQLWidgetSwaggerModel : WidgetAddDataRepresentationSwaggerModel {
        [Required]
        public string RefreshTime { get; set; }
        [Required]
        public string ConnectionString { get; set; }
        [Required]
        public string Command { get; set; }
        /// <summary>
        /// Optional. It becomes a configuration entry only when neither null nor empty.
        /// </summary>
        public string MongoDbFields { get; set; }
        public void PopulateConfigs() {
            this.Type = 3;
            this.Configurations = new List<WidgetAddConfigurationSwaggerModel>();
            this.PopulateDateRepresenationConfigs();
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "RefreshTime", Value = RefreshTime });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "ConnectionString", Value = ConnectionString });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Command", Value = Command });
            // With no sub-configurations set, the list holds 4 entries (DisplayType, RefreshTime,
            // ConnectionString, Command), or 5 when MongoDbFields has text.
            if (!string.IsNullOrEmpty(MongoDbFields)) {
                this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "MongoDbFields", Value = MongoDbFields });
            }
        }
    }
}
