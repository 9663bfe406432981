/*
 * Request body for editing the dashboard found by Id, with a required Name and an optional
 * Description.
 */
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
   public class DashboardEditSwaggerModel {
      [Required]
      public int Id { get; set; }
      [Required]
      public string Name { set; get; }
      public string Description { set; get; }
   }
}
