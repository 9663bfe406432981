/*
 * Request body for editing the widget found by Id. Position and size are nullable so they can be
 * left unset, Configurations lists the settings to change, and RemoveOldConfigurations defaults to
 * false.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.CustomAttributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WidgetEditSwaggerModel {
        [Required]
        public int Id { get; set; }
        public int? Row { get; set; }
        public int? Col { get; set; }
        public int? SizeX { get; set; }
        public int? SizeY { get; set; }
        public IEnumerable<WidgetEditConfigurationSwaggerModel> Configurations { get; set; }
        public bool RemoveOldConfigurations { get; set; }
    }
}
