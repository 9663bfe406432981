using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    /// <summary>
    /// Contract for per-user dashboards and the gadgets placed on them. A user can own several
    /// dashboards, and one of them is tracked as current through GetCurrentDashboardForUser and
    /// SetCurrentDashboardForUser. Sharing is a read-then-write pair: GetShareDashboard takes a
    /// DashboardShareVM and returns it filled with the user groups and the groups already shared
    /// to. SetShareDashboard takes the same model back to store the rights. CopyDashboard needs
    /// both the source dashboard id and the new name in DashboardCopyVM. Gadget calls are keyed
    /// partly by dashboard id and partly by gadget id, so a gadget is not reached through its
    /// dashboard alone. AddGadget returns an int rather than the bool the other mutating calls
    /// return. UpdateGadgets takes a dashboard id and a whole collection, and returns a collection,
    /// so callers should use the returned items instead of the ones they passed in. RemoveGadget
    /// needs the gadget name as well as both ids, so callers must supply all three.
    /// </summary>
    public interface IDashboardService
    {
        /// <summary>
        /// Gets the dashboards for the specified user.
        /// </summary>
        /// <param name="userId">The id of the user.</param>
        /// <returns>The collection of dashboards.</returns>
        Task<List<Dashboard>> GetDashboardsForUser(int userId);

        /// <summary>
        /// Gets the currently selected dashboards for the specified user.
        /// </summary>
        /// <param name="userId">The id of the user.</param>
        /// <returns>The collection of dashboards.</returns>
        Task<Dashboard> GetCurrentDashboardForUser(int userId);

        /// <summary>
        /// Sets the current dashboard for the specified user.
        /// </summary>
        /// <param name="userId">The id of the user.</param>
        /// <param name="dashboardId">The id of the dashboard.</param>
        /// <returns>The result of the operation.</returns>
        Task<bool> SetCurrentDashboardForUser(int userId, int dashboardId);

        /// <summary>
        /// Creates a new dashboard.
        /// </summary>
        /// <param name="dashboard">The new dashboard.</param>
        /// <param name="userId">The user id of the new dashboard.</param>
        /// <returns>The result of the create operation.</returns>
        Task<bool> CreateDashboard(DashboardVM dashboard, int userId);

        /// <summary>
        /// Updates the existing dashboard.
        /// </summary>
        /// <param name="dashboard">The new dashboard.</param>
        /// <returns>The result of the update operation.</returns>
        Task<bool> UpdateDashboard(DashboardVM dashboard);

        /// <summary>
        /// Deletes the dashboard.
        /// </summary>
        /// <param name="dashboardId">The id of the dashboard.</param>
        /// <returns>The result of the delete operation.</returns>
        Task<bool> DeleteDashboard(int dashboardId);

        /// <summary>
        /// Gets the info for the share dashboard model.
        /// </summary>
        /// <param name="dashboardShare">The dashboard share model.</param>
        /// <returns>The user groups and the shared to user groups.</returns>
        Task<DashboardShareVM> GetShareDashboard(DashboardShareVM dashboardShare);

        /// <summary>
        /// Sets the dashboard rights for the specified dashboard.
        /// </summary>
        /// <param name="dashboardShare">The dashboard share model.</param>
        /// <returns>The result of the operation.</returns>
        Task<bool> SetShareDashboard(DashboardShareVM dashboardShare);

        /// <summary>
        /// Copies a dashboard.
        /// </summary>
        /// <param name="dashboardCopy">The dashboard id and the new name.</param>
        /// <returns>The result of the operation.</returns>
        Task<bool> CopyDashboard(DashboardCopyVM dashboardCopy);

        /// <summary>
        /// Gets all gadgets for the specified dashboard.
        /// </summary>
        /// <param name="model">The dashboard id.</param>
        /// <returns>The gadget collection.</returns>
        Task<List<DashboardGadgetVM>> GetGadgetsForDashboard(DashboardGetGadgetsVM model);

        /// <summary>
        /// Gets a gadget for the supplied id.
        /// </summary>
        /// <param name="gadgetId">The gadget id.</param>
        /// <returns>The gadget object.</returns>
        Task<DashboardGadgetVM> GetGadget(int gadgetId);

        /// <summary>
        /// Adds a new gadget for a dashboard.
        /// </summary>
        /// <param name="dashId">The Id of the dashboard.</param>
        /// <param name="gadget">The new gadget object.</param>
        /// <returns>The result of the operation.</returns>
        Task<int> AddGadget(int dashId, AddGadgetViewModel gadget);

        /// <summary>
        /// Configures the specified gadget with a new config string.
        /// </summary>
        /// <param name="model">The configured gadget.</param>
        /// <returns>The result of the operation.</returns>
        Task<bool> ConfigureGadget(DashboardGadgetConfigurationObjVM model);

        /// <summary>
        /// Updates the gadget.
        /// </summary>
        /// <param name="gadgetId">The gadget id.</param>
        /// <param name="gadget">The up to date gadget.</param>
        /// <returns>The result of the update.</returns>
        Task<bool> UpdateGadget(int gadgetId, AddGadgetViewModel gadget);

        /// <summary>
        /// Updates a collection of gadgets.
        /// </summary>
        /// <param name="gadgets">The collection of gadgets.</param>
        /// <returns>The updated collection.</returns>
        Task<IEnumerable<AddGadgetViewModel>> UpdateGadgets(int dashboardId, IEnumerable<AddGadgetViewModel> gadgets);

        /// <summary>
        /// Removes the Gadget from the dashboard.
        /// </summary>
        /// <param name="dashId">The dashboard id.</param>
        /// <param name="gadgetId">The gadget id.</param>
        /// <returns>True if successfull, false if not. </returns>
        Task<bool> RemoveGadget(int dashId, int gadgetId, string gadgetName);

        /// <summary>
        /// Gets the image from record with ID
        /// </summary>
        /// <param name="gadgetId">Id of the record in db</param>
        /// <returns>image as a byte collection</returns>
        Task<byte[]> GetCounterImage(int gadgetId);
    }
}
