/*
 * Request body that carries the required UserId for listing dashboards.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class DashboardGetAllSwaggerModel {
        [Required]
        public int UserId { set; get; }
    }
}
