/*
 * Carries two required table settings, both as strings, copied into TableLabel and Columns entries
 * when Table is set.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class TableConfigurationSwaggerModel {
        [Required]
        public string TableLabel { get; set; }
        [Required]
        public string Columns { get; set; }
    }
}
