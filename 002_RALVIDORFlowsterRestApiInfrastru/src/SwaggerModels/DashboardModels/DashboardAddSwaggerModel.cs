/*
 * Request body for creating a dashboard: Name and UserId are marked required and Description is
 * optional.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
   public class DashboardAddSwaggerModel {
      [Required]
      public string Name { set; get; }
      public string Description { set; get; }
      [Required]
      public int UserId { get; set; }
   }
}
