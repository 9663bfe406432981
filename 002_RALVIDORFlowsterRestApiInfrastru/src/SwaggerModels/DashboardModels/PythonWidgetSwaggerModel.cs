/*
 * Request body for a script widget with a required RefreshTime and Script. PopulateConfigs sets
 * Type to 12, creates the list, adds the representation entries and then these two.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
   public class PythonWidgetSwaggerModel : WidgetAddDataRepresentationSwaggerModel {
      [Required]
      public string RefreshTime { get; set; }
      [Required]
      public string Script { get; set; }
      public void PopulateConfigs() {
         this.Type = 12;
         this.Configurations = new List<WidgetAddConfigurationSwaggerModel>();
         // Runs only after the list exists, because it appends to Configurations. With no
         // sub-configurations set, the result is DisplayType, RefreshTime and Script in that
         // order.
         this.PopulateDateRepresenationConfigs();
         this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "RefreshTime", Value = RefreshTime });
         this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Script", Value = Script });
      }
   }
}
