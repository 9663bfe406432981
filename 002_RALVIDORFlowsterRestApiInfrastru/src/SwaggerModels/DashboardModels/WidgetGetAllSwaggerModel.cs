/*
 * Request body carrying the required DashboardId and UserId for listing widgets.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WidgetGetAllSwaggerModel {
        [Required]
        public int DashboardId { set; get; }
        [Required]
        public int UserId { set; get; }
    }
}
