/*
 * Request body that names by Id the dashboard to delete.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
   public class DashboardDeleteSwaggerModel {
      [Required]
      public int Id { set; get; }
   }
}
