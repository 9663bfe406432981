/*
 * Declares an asynchronous contract for user dashboards and their widgets, with list, fetch, add,
 * edit and delete methods for each, plus reading and setting dashboard sharing; every method takes
 * one request model.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.SwaggerService.Interfaces
{
    public interface IDashboardSwaggerService
    {
        Task<List<DashboardSwaggerModel>> GetAllDashboardsForUser(DashboardGetAllSwaggerModel model);
        Task<DashboardSwaggerModel> GetDashboardById(DashboardGetSwaggerModel model);

        /// <summary>
        /// Write operations return only a bool rather than the stored model.
        /// </summary>
        Task<bool> AddDashboard(DashboardAddSwaggerModel model);
        Task<bool> EditDashboard(DashboardEditSwaggerModel model);
        Task<bool> DeleteDashboard(DashboardDeleteSwaggerModel model);

        /// <summary>
        /// Sharing is read as a list of share models but set through a single request.
        /// </summary>
        Task<List<DashboardShareSwaggerModel>> ShareGetDashboard(DashboardShareGetSwaggerModel model);
        Task<bool> ShareSetDashboard(DashboardShareSetSwaggerModel model);

        /// <summary>
        /// Widgets are listed per dashboard.
        /// </summary>
        Task<List<WidgetSwaggerModel>> GetAllWidgetsForDashboard(WidgetGetAllSwaggerModel model);
        Task<WidgetSwaggerModel> GetWidgetById(WidgetGetSwaggerModel model);

        Task<bool> AddWidget(WidgetAddSwaggerModel model);
        Task<bool> EditWidget(WidgetEditSwaggerModel model);
        Task<bool> DeleteWidget(WidgetDeleteSwaggerModel model);
    }
}
