/*
 * Request body that carries the required DashboardId for a single dashboard lookup.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class DashboardGetSwaggerModel {
        [Required]
        public int DashboardId { set; get; }
    }
}
