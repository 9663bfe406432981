/*
 * Response item for dashboard sharing that exposes a single user id.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels {
    public class DashboardShareSwaggerModel {
        public int UserId { get; set; }
        public DashboardShareSwaggerModel() { }
        /// <summary>
        /// UserId is taken from the mapping's IdGroupChild. The empty constructor leaves it at
        /// zero.
        /// </summary>
        public DashboardShareSwaggerModel(DashboardGroupChildMapping model) {
            this.UserId = model.IdGroupChild;
        }
    }
}
