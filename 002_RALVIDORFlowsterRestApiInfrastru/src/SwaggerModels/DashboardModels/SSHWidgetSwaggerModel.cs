/*
 * Request body for a widget that runs a Script on a Machine, with a required Separator and
 * optional credentials, Certificate and Passphrase. PopulateConfigs sets Type to 5. It then
 * flattens every value into key-value entries placed after the representation entries.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class SSHWidgetSwaggerModel : WidgetAddDataRepresentationSwaggerModel {
        [Required]
        public string RefreshTime { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Machine { get; set; }
        [Required]
        public string Script { get; set; }
        [Required]
        public string Separator { get; set; }
        public string Certificate { get; set; }
        public string Passphrase { get; set; }
        /// <summary>
        /// Replaces Configurations. The representation call must follow the new list, because it
        /// appends to it.
        /// </summary>
        public void PopulateConfigs() {
            this.Type = 5;
            this.Configurations = new List<WidgetAddConfigurationSwaggerModel>();
            this.PopulateDateRepresenationConfigs();
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "RefreshTime", Value = RefreshTime });
            // Optional values are stored even when null, so all eight keys are always present.
            // With no sub-configurations set, that gives nine entries including DisplayType.
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Username", Value = Username });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Password", Value = Password });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Machine", Value = Machine });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Script", Value = Script });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Separator", Value = Separator });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Certificate", Value = Certificate });
            this.Configurations.Add(new WidgetAddConfigurationSwaggerModel { Key = "Passphrase", Value = Passphrase });
        }
    }
}
