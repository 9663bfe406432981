/*
 * Client-side proxy for dashboard and gadget operations on a remote API, built on the inherited
 * PostAsync, GetAsync and PutAsync helpers. Each method builds a relative route under
 * api/Dashboard, puts its arguments either into a single body (a Tuple, a ValueTuple or a view
 * model) or into the route path, and returns the deserialized result. Every call catches all
 * exceptions and returns a fallback instead: an empty list, a default-constructed object, false, 0
 * or null. The methods share no state of their own and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.Web.Infrastructure;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Tuple = System.Tuple;
using RALVIDOR.Flowster.Web.Services.Extensions;
using Microsoft.AspNetCore.Http;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public class DashboardService : HttpClientService, IDashboardService
    {
        /// <summary>
        /// Base-class settings come from the current HttpContext at construction time, so
        /// construction depends on an HttpContext being available.
        /// </summary>
        public DashboardService(System.Net.Http.HttpClient httpClient, IHttpContextAccessor contextAccessor): base(httpClient, contextAccessor.HttpContext.GetAppSettings()) { }

        #region Dashboard
        public async Task<List<Dashboard>> GetDashboardsForUser(int userId)
        {
            string route = $"api/Dashboard/GetDashboardsForUser";

            try
            {
                // The user id alone is the request body; the route carries no parameter.
                return await PostAsync<List<Dashboard>>(route, userId);
            }
            catch (Exception qe)
            {
                return new List<Dashboard>();
            }
        }

        public async Task<Dashboard> GetCurrentDashboardForUser(int userId)
        {
            string route = $"api/Dashboard/GetCurrentDashboardForUser";

            try
            {
                return await PostAsync<Dashboard>(route, userId);
            }
            catch (Exception qe)
            {
                // On failure a new, default-constructed Dashboard is returned rather than null, so
                // a null check cannot detect the error.
                return new Dashboard();
            }
        }

        public async Task<bool> SetCurrentDashboardForUser(int userId, int dashboardId)
        {
            string route = $"api/Dashboard/SetCurrentDashboardForUser";

            try
            {
                // Both ids travel in one System.Tuple body because the helper takes a single
                // payload object.
                return await PostAsync<bool>(route, new Tuple<int, int>(userId, dashboardId));
            }
            catch (Exception qe)
            {
                return false;
            }
        }

        public async Task<bool> CreateDashboard(DashboardVM dashboard, int userId)
        {
            string route = $"api/Dashboard/CreateDashboard";

            try
            {
                // Unlike the other multi-value calls, this sends a C# ValueTuple, whose serialized
                // shape depends on the serializer used by the base class.
                return await PostAsync<bool>(route, (dashboard, userId));
            }
            catch (Exception qe)
            {
                return false;
            }
        }

        public async Task<bool> UpdateDashboard(DashboardVM dashboard)
        {
            string route = $"api/Dashboard/UpdateDashboard";

            try
            {
                return await PostAsync<bool>(route, dashboard);
            }
            catch (Exception qe)
            {
                return false;
            }
        }

        public async Task<bool> DeleteDashboard(int dashboardId)
        {
            string route = $"api/Dashboard/DeleteDashboard";

            try
            {
                return await PostAsync<bool>(route, dashboardId);
            }
            catch (Exception qe)
            {
                return false;
            }
        }

        public async Task<DashboardShareVM> GetShareDashboard(DashboardShareVM dashboardShare)
        {
            string route = $"api/Dashboard/GetShareDashboard";

            try
            {
                // The same view model type is both the request and the reply; on failure an empty
                // instance comes back.
                return await PostAsync<DashboardShareVM>(route, dashboardShare);
            }
            catch (Exception qe)
            {
                return new DashboardShareVM();
            }
        }

        public async Task<bool> SetShareDashboard(DashboardShareVM dashboardShare)
        {
            string route = $"api/Dashboard/SetShareDashboard";

            try
            {
                return await PostAsync<bool>(route, dashboardShare);
            }
            catch (Exception qe)
            {
                return false;
            }
        }

        public async Task<bool> CopyDashboard(DashboardCopyVM dashboardCopy)
        {
            string route = $"api/Dashboard/CopyDashboard";

            try
            {
                return await PostAsync<bool>(route, dashboardCopy);
            }
            catch (Exception qe)
            {
                return false;
            }
        }
        #endregion

        #region Gadgets
        public async Task<List<DashboardGadgetVM>> GetGadgetsForDashboard(DashboardGetGadgetsVM model)
        {
            string route = $"api/Dashboard/GetGadgetsForDashboard";

            try
            {
                return await PostAsync<List<DashboardGadgetVM>>(route, model);
            }
            catch (Exception qe)
            {
                return new List<DashboardGadgetVM>();
            }
        }

        public async Task<DashboardGadgetVM> GetGadget(int gadgetId)
        {
            // The gadget id is carried in the path and fetched with GET, whereas most lookups here
            // post their key as the body.
            string route = $"api/Dashboard/GetGadget/{gadgetId}";
            try
            {
                return await GetAsync<DashboardGadgetVM>(route);
            }
            catch (Exception qe)
            {
                return new DashboardGadgetVM();
            }
        }

        public async Task<int> AddGadget(int dashId, AddGadgetViewModel gadget)
        {
            string route = $"api/Dashboard/AddGadget";

            try
            {
                return await PostAsync<int>(route, new Tuple<int, AddGadgetViewModel>(dashId, gadget));
            }
            catch (Exception qe)
            {
                // Zero is the failure value, so callers must check for it before using the result.
                return 0;
            }
        }

        public async Task<bool> ConfigureGadget(DashboardGadgetConfigurationObjVM model)
        {
            string route = $"api/Dashboard/ConfigureGadget/";

            try
            {
                // Configuration changes are sent with PUT; the trailing slash in the route is kept
                // as written.
                return await PutAsync<bool>(route, model);
            }
            catch (Exception qe)
            {
                return false;
            }
        }

        public async Task<bool> UpdateGadget(int gadgetId, AddGadgetViewModel gadget)
        {
            string route = $"api/Dashboard/UpdateGadget/{gadgetId}";

            try
            {
                return await PutAsync<bool>(route, gadget);
            }
            catch (Exception qe)
            {
                return false;
            }
        }

        public async Task<IEnumerable<AddGadgetViewModel>> UpdateGadgets(int dashboardId, IEnumerable<AddGadgetViewModel> gadgets)
        {
            string route = $"api/Dashboard/UpdateGadgets/{dashboardId}";

            try
            {
                // The reply is deserialized as a collection of the same view model; on failure an
                // empty list comes back, which looks the same as an empty reply.
                return await PutAsync<IEnumerable<AddGadgetViewModel>>(route, gadgets);
            }
            catch (Exception qe)
            {
                return new List<AddGadgetViewModel>();
            }
        }

        public async Task<bool> RemoveGadget(int dashId, int gadgetId, string gadgetName) 
        {
            string route = $"api/Dashboard/RemoveGadget";

            try
            {
                // Dashboard id, gadget id and gadget name are packed in that order into a
                // three-item Tuple body.
                return await PostAsync<bool>(route, new Tuple<int, int, string>(dashId, gadgetId, gadgetName));
            }
            catch (Exception qe)
            {
                return false;
            }
        }

        public async Task<byte[]> GetCounterImage(int gadgetId)
        {
            string route = $"api/Dashboard/CounterImage/{gadgetId}";

            try
            {
                // The null and false arguments are options of the base GetAsync. On failure this
                // returns null, not an empty array, so callers must null-check before using the
                // bytes.
                return await GetAsync<byte[]>(route, null, false);
            }
            catch (Exception qe)
            {
                return null;
            }
        }
        #endregion
    }
}
