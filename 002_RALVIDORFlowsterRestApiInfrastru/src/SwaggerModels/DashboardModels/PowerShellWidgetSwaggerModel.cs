/*
 * Request body for a script widget with an optional Username, Password and Machine.
 * PopulateConfigs sets Type to 4 and starts a new Configurations list. It then lets the base class
 * add the display-representation entries and appends five script entries after them.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class PowerShellWidgetSwaggerModel : WidgetAddDataRepresentationSwaggerModel {
        [Required]
        public string RefreshTime { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
        [Required]
        public string Script { get; set; }
        public void PopulateConfigs() {
            this.Type = 4;
            this.Configurations = new List<WidgetAddConfigurationSwaggerModel>();
            // Must come after the list is created, because this call appends to Configurations and
            // would throw on null. As a result, the representation keys precede RefreshTime.
            this.PopulateDateRepresenationConfigs();
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "RefreshTime", Value = RefreshTime });
            // Optional values are added even when null, so these keys are always present. With no
            // display sub-configurations set, the list holds six entries.
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Username", Value = Username });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Password", Value = Password });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Machine", Value = Machine });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Script", Value = Script });
        }
    }
}
