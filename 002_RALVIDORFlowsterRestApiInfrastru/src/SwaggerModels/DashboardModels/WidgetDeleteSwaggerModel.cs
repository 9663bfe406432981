/*
 * Request body that names by Id the widget to delete.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class WidgetDeleteSwaggerModel {
        [Required]
        public int Id { set; get; }
    }
}
