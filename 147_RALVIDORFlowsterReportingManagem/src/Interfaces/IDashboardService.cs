/*
 * Declares the asynchronous contract for per-user dashboards: listing them, choosing the current
 * one, creating, updating, deleting, sharing and copying them, and managing the gadgets placed on
 * each.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ReportingManagementService.Interfaces {
  public interface IDashboardService {
    Task<List<Dashboard>> GetDashboardsForUser(int userId);
    Task<Dashboard> GetCurrentDashboardForUser(int userId);
    Task<bool> SetCurrentDashboardForUser(int userId, int dashboardId);

    /// <summary>
    /// The owning user is passed separately here, while UpdateDashboard takes only the view model.
    /// </summary>
    Task<bool> CreateDashboard(DashboardVM dashboard, int forUser);
    Task<bool> UpdateDashboard(DashboardVM dashboard);

    Task<bool> DeleteDashboard(int dashboardId);

    Task<DashboardShareVM> GetShareDashboard(DashboardShareVM dashboardShare);
    Task<bool> SetShareDashboard(DashboardShareVM dashboardShare);

    Task<bool> CopyDashboard(DashboardCopyVM dashboardCopy);


    Task<List<DashboardGadgetVM>> GetGadgetsForDashboard(DashboardGetGadgetsVM model);
    Task<DashboardGadgetVM> GetGadget(int id);
    /// <summary>
    /// Returns an int, unlike the bool results of the other gadget edits.
    /// </summary>
    Task<int> AddGadget(int dashboardId, AddGadgetViewModel gadget);
    Task<bool> ConfigureGadget(DashboardGadgetConfigurationObjVM model);
    Task<bool> UpdateGadget(int gadgetId, AddGadgetViewModel gadget);
    /// <summary>
    /// Takes a whole list for one dashboard and returns a list of the same view model type, not a
    /// bool.
    /// </summary>
    Task<List<AddGadgetViewModel>> UpdateGadgets(int dashboardId, List<AddGadgetViewModel> gadget);
    Task<bool> RemoveGadget(int gadgetId);


    Task<byte[]> GetCounterImage(int gadgetId);
  }
}
