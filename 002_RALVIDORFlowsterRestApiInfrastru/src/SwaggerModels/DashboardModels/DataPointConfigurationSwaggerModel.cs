/*
 * Carries two required data-point settings, copied into DataPointsLabel and
 * DataPointsDisplayLegend entries when DataPoint is set.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class DataPointConfigurationSwaggerModel {
        [Required]
        public string DataPointsLabel { get; set; }
        [Required]
        public string DataPointsDisplayLegend { get; set; }
    }
}
