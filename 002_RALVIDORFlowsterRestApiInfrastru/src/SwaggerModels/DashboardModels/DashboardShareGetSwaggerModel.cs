/*
 * Request body that carries the required DashboardId for reading its sharing.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class DashboardShareGetSwaggerModel {
        [Required]
        public int DashboardId { set; get; }
    }
}
