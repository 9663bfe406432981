/*
 * Request body that pairs one DashboardId with the list of user ids to share it with.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
   public class DashboardShareSetSwaggerModel {
      [Required]
      public int DashboardId { set; get; }
      [Required]
      public List<int> UserIds { set; get; }
   }
}
