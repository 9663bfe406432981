/*
 * Request body for a script widget with an optional Username, Password and Machine.
 * PopulateConfigs sets Type to 13, creates the list and adds the representation entries, then
 * appends RefreshTime, the three optional values and Script.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
   public class WMIWidgetSwaggerModel : WidgetAddDataRepresentationSwaggerModel {
      [Required]
      public string RefreshTime { get; set; }
      public string Username { get; set; }
      public string Password { get; set; }
      public string Machine { get; set; }
      [Required]
      public string Script { get; set; }
      public void PopulateConfigs() {
         this.Type = 13;
         this.Configurations = new List<WidgetAddConfigurationSwaggerModel>();
         // Must run after the list is created, because it appends to Configurations.
         this.PopulateDateRepresenationConfigs();
         this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "RefreshTime", Value = RefreshTime });
         // Null optional values still produce entries, so with no sub-configurations set the list
         // always has six keys.
         this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Username", Value = Username });
         this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Password", Value = Password });
         this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Machine", Value = Machine });
         this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Script", Value = Script });
      }
   }
}
