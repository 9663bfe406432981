/*
 * Request body that names by Id the widget to fetch.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WidgetGetSwaggerModel {
        [Required]
        public int Id { set; get; }
    }
}
