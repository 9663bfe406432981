/*
 * Carries three required chart settings as strings, which WidgetAddDataRepresentationSwaggerModel
 * copies into key-value configuration entries when Chart is set.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class ChartConfigurationSwaggerModel {
        [Required]
        public string ChartType { get; set; }
        [Required]
        public string ChartLabel { get; set; }
        [Required]
        public string ChartDisplayLegend { get; set; }
    }
}
