/*
 * Response shape for a dashboard. The mapping constructor copies Id, Name, Description and UserId
 * from a Dashboard entity, while the parameterless constructor leaves them at their defaults for
 * the caller to set.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class DashboardSwaggerModel {
        public int Id { set; get; }
        public string Name { set; get; }
        public string Description { set; get; }
        public int UserId { get; set; }
        public DashboardSwaggerModel() { }
        public DashboardSwaggerModel(Dashboard model) {
            this.Id = model.Id;
            this.Name = model.Name;
            this.Description = model.Description;
            this.UserId = model.UserId;
        }
    }
}
