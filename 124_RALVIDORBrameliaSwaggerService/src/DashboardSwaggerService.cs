/*
 * Reads and writes dashboards, their widgets (stored as gadgets), the widgets' key/value
 * configurations and the share mappings that give groups or users access to a dashboard, all
 * through one Entity Framework context. Read methods query with AsNoTracking and convert rows into
 * swagger models; write methods load tracked entities, change or remove them and then call
 * SaveChangesAsync. Deleting a dashboard or widget clears the dependent mapping, default and
 * configuration rows in code before the parent is removed. Every public method logs any exception
 * under its own name and then throws it again, so callers still see the failure.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels;
using RALVIDOR.Flowster.SwaggerService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.SwaggerService
{
    public class DashboardSwaggerService : IDashboardSwaggerService, IDisposable
    {
        /// <summary>
        /// Shared by every method and disposed by Dispose; entities loaded without AsNoTracking
        /// stay tracked here until the next SaveChangesAsync writes them.
        /// </summary>
        private readonly FlowsterContext _flowsterContext;
        private readonly ILoggingService _loggingService;
        /// <summary>
        /// Used only by GetAllDashboardsForUser, to find which group-child ids the user belongs to.
        /// </summary>
        private readonly IUserManagementService _userManagementService;

        public DashboardSwaggerService(FlowsterContext flowsterContext, ILoggingService loggingService, IUserManagementService userManagementService)
        {
            _flowsterContext = flowsterContext;
            _loggingService = loggingService;
            _userManagementService = userManagementService;
        }
        /// <summary>
        /// Returns the dashboards the user owns, followed by the dashboards shared with the user
        /// directly or with any group the user belongs to.
        /// </summary>
        public async Task<List<DashboardSwaggerModel>> GetAllDashboardsForUser(DashboardGetAllSwaggerModel model)
        {
            try
            {
                var result = new List<DashboardSwaggerModel>();
                var dashboards = new List<Dashboard>();

                var userDashboards = await _flowsterContext.Dashboard.AsNoTracking()
                    .Where(o => o.UserId == model.UserId).ToListAsync();
                dashboards.AddRange(userDashboards);

                // Gathers every distinct group-child id found in any share mapping, across all
                // dashboards, so the user management service can pick out the ones that apply to
                // this user.
                var sharedDashboardIds = await _flowsterContext.DashboardGroupChildMapping.AsNoTracking()
                    .Select(o => o.IdGroupChild).Distinct().ToListAsync();

                // With no share mappings at all, the lookup is skipped and only owned dashboards
                // are returned.
                if (sharedDashboardIds.Count > 0)
                {
                    var groupsIds = await _userManagementService.GetAllGroupChildIdsForUser(model.UserId, sharedDashboardIds);

                    // The variable is reused from here on to hold dashboard ids rather than
                    // group-child ids. A mapping matches when its group-child id is one of the
                    // user's groups or equals the user id itself, so a user can be shared with
                    // directly. For example, user 5 in group 12 matches mappings for 12 and for 5.
                    sharedDashboardIds = await _flowsterContext.DashboardGroupChildMapping.AsNoTracking()
                        .Where(o => groupsIds.Contains(o.IdGroupChild) || o.IdGroupChild == model.UserId)
                        .Select(x => x.IdDashboard).ToListAsync();

                    var sharedDashboards = await _flowsterContext.Dashboard.AsNoTracking()
                        .Where(o => sharedDashboardIds.Contains(o.Id)).ToListAsync();
                    dashboards.AddRange(sharedDashboards);
                }

                // Owned dashboards come first in the list, then shared ones, in the order the
                // queries returned them.
                result.AddRange(dashboards.Select(o => new DashboardSwaggerModel(o)));

                return result;
            }
            catch (Exception ex)
            {
                // The method name is passed as a prefix so the log shows which operation failed;
                // the exception is then thrown again to the caller.
                await _loggingService.LogException("GetAllDashboardsForUser(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns null rather than throwing when no dashboard has the requested id.
        /// </summary>
        public async Task<DashboardSwaggerModel> GetDashboardById(DashboardGetSwaggerModel model)
        {
            try
            {
                var dashboard = await _flowsterContext.Dashboard.AsNoTracking()
                    .Where(o => o.Id == model.DashboardId).FirstOrDefaultAsync();

                if (dashboard != null)
                    return new DashboardSwaggerModel(dashboard);

                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetDashboardById(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Only name, description and owner come from the model; the key is left for the save to
        /// fill in. The result is true whenever the save succeeds.
        /// </summary>
        public async Task<bool> AddDashboard(DashboardAddSwaggerModel model)
        {
            try
            {

                Dashboard dashboard = new Dashboard()
                {
                    Name = model.Name,
                    Description = model.Description,
                    UserId = model.UserId,
                };

                await _flowsterContext.Dashboard.AddAsync(dashboard);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddDashboard(): ", ex);
                throw ex;
            }
        }

        public async Task<bool> EditDashboard(DashboardEditSwaggerModel model)
        {
            try
            {
                // Loaded with tracking so the two property changes below are detected and written
                // by SaveChangesAsync. Only name and description change; the owner is left as it
                // is.
                var dashboard = await _flowsterContext.Dashboard.FirstOrDefaultAsync(x => x.Id == model.Id);

                if (dashboard != null)
                {
                    dashboard.Name = model.Name;
                    dashboard.Description = model.Description;

                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditDashboard(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns false when the dashboard does not exist. Otherwise it marks for removal its
        /// share mappings, the default entries pointing to it, its widget mappings, the widgets,
        /// their configurations and the dashboard itself, and one SaveChangesAsync at the end
        /// writes all of these.
        /// </summary>
        public async Task<bool> DeleteDashboard(DashboardDeleteSwaggerModel model)
        {
            try
            {
                var dashboard = await _flowsterContext.Dashboard.FirstOrDefaultAsync(x => x.Id == model.Id);
                if (dashboard != null)
                {
                    // remove dashboard groupchild mapping
                    var groupChild = await _flowsterContext.DashboardGroupChildMapping.Where(x => x.IdDashboard == dashboard.Id).ToListAsync();
                    _flowsterContext.DashboardGroupChildMapping.RemoveRange(groupChild);

                    // remove users default that match deleted dashboard
                    var usersDefault = await _flowsterContext.DashboardUsersDefault.Where(o => o.DashboardId == dashboard.Id).ToListAsync();
                    _flowsterContext.DashboardUsersDefault.RemoveRange(usersDefault);

                    // remove all mappings and widgets for dashboard
                    var gadgetsMapping = await _flowsterContext.DashboardDashboardGadgetMapping.Where(x => x.IdDashboard == dashboard.Id).ToListAsync();
                    _flowsterContext.DashboardDashboardGadgetMapping.RemoveRange(gadgetsMapping);

                    // Each gadget is removed through a new object holding only its Id, so the
                    // gadgets are deleted by key without loading them from the database.
                    var gadgets = gadgetsMapping.Select(g => new DashboardGadget { Id = g.IdGadget });
                    _flowsterContext.DashboardGadget.RemoveRange(gadgets);

                    // remove gadget configurations for each gadget
                    foreach (var gadget in gadgetsMapping)
                    {
                        // One query per widget mapping; the gadget ids come from the mapping list
                        // read above.
                        var gadgetConfigs = await _flowsterContext.DashboardGadgetConfiguration.Where(c => c.GadgetId == gadget.IdGadget).ToListAsync();
                        _flowsterContext.DashboardGadgetConfiguration.RemoveRange(gadgetConfigs);
                    }

                    // remove dashboard
                    _flowsterContext.Dashboard.Remove(dashboard);
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteDashboard(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the share mappings of one dashboard, or an empty list when the dashboard is not
        /// found.
        /// </summary>
        public async Task<List<DashboardShareSwaggerModel>> ShareGetDashboard(DashboardShareGetSwaggerModel model)
        {
            try
            {
                var result = new List<DashboardShareSwaggerModel>();

                var dashboard = await _flowsterContext.Dashboard.AsNoTracking()
                    .Where(o => o.Id == model.DashboardId).FirstOrDefaultAsync();

                if (dashboard != null)
                {
                    var childGroups = await _flowsterContext.DashboardGroupChildMapping.AsNoTracking()
                        .Where(o => o.IdDashboard == dashboard.Id).ToListAsync();
                    result.AddRange(childGroups.Select(o => new DashboardShareSwaggerModel(o)));
                }
                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ShareGetDashboard(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Makes the dashboard's share mappings equal the given list of user and group ids by
        /// working out the difference. For example, existing {4, 7} and new {7, 9} give 4 to delete
        /// and 9 to add, while 7 is left as it is.
        /// </summary>
        public async Task<bool> ShareSetDashboard(DashboardShareSetSwaggerModel model)
        {
            try
            {
                List<int> newUserAndGroupIds = model.UserIds;
                var existingShareUsers = await _flowsterContext.DashboardGroupChildMapping
                    .Where(o => o.IdDashboard == model.DashboardId).ToListAsync();

                // Except returns distinct values, so a duplicated id in either list is handled
                // only once.
                var shareUserIdsToBeDeleted = existingShareUsers.Select(o => o.IdGroupChild)
                    .ToList().Except(newUserAndGroupIds).ToList();
                var shareUserIdsToBeAdded = newUserAndGroupIds.Except
                    (existingShareUsers.Select(o => o.IdGroupChild).ToList()).ToList();

                // A default entry for a user or group that loses access is removed too, matched by
                // dashboard and group-child id.
                foreach (var shareUserIdToBeDeleted in shareUserIdsToBeDeleted)
                {
                    var dashboardDefaultUser = await _flowsterContext.DashboardUsersDefault.FirstOrDefaultAsync(o => o.DashboardId == model.DashboardId && o.GroupChildId == shareUserIdToBeDeleted);
                    if (dashboardDefaultUser != null)
                    {
                        _flowsterContext.DashboardUsersDefault.Remove(dashboardDefaultUser);
                    }
                }

                var shareUsersToBeDeleted = existingShareUsers.Where(o => shareUserIdsToBeDeleted.Contains(o.IdGroupChild)).ToList();
                _flowsterContext.DashboardGroupChildMapping.RemoveRange(shareUsersToBeDeleted);

                // New mappings carry only the dashboard and group-child ids. They are written in
                // the same SaveChangesAsync as the removals above, and the method returns true
                // after that save.
                foreach (var shareUserIdToBeAdded in shareUserIdsToBeAdded)
                {
                    var shareUserToBeAdded = new DashboardGroupChildMapping();
                    shareUserToBeAdded.IdDashboard = model.DashboardId;
                    shareUserToBeAdded.IdGroupChild = shareUserIdToBeAdded;
                    await _flowsterContext.DashboardGroupChildMapping.AddAsync(shareUserToBeAdded);
                }
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ShareSetDashboard(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Lists a dashboard's widgets together with their configurations. The owner sees all
        /// widgets, while other users see only widgets flagged IsConfigured.
        /// </summary>
        public async Task<List<WidgetSwaggerModel>> GetAllWidgetsForDashboard(WidgetGetAllSwaggerModel model)
        {
            try
            {
                var result = new List<WidgetSwaggerModel>();
                var dashboard = await _flowsterContext.Dashboard.AsNoTracking()
                    .Where(o => o.Id == model.DashboardId).FirstOrDefaultAsync();

                if (dashboard != null)
                {
                    var widgetIds = await _flowsterContext.DashboardDashboardGadgetMapping.AsNoTracking()
                            .Where(x => x.IdDashboard == model.DashboardId).Select(x => x.IdGadget).ToListAsync();

                    // Ownership is decided by comparing the dashboard's UserId with the caller's
                    // user id from the model.
                    var userIsOwner = dashboard.UserId == model.UserId;

                    // Each widget and its configurations are fetched with separate queries, so the
                    // number of round trips grows with the widget count. A mapping whose gadget no
                    // longer exists is skipped.
                    foreach (var widgetId in widgetIds)
                    {
                        var widget = await _flowsterContext.DashboardGadget.AsNoTracking()
                            .Where(x => x.Id == widgetId).FirstOrDefaultAsync();

                        if (widget != null)
                        {
                            if (userIsOwner || widget.IsConfigured)
                            {
                                var widgetConfigs = await _flowsterContext.DashboardGadgetConfiguration.AsNoTracking()
                                    .Where(c => c.GadgetId == widget.Id).ToListAsync();

                                result.Add(new WidgetSwaggerModel(widget, widgetConfigs));
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // The logged name differs slightly from the method's own name, so search for this
                // text when reading the logs.
                await _loggingService.LogException("GetAllWidgetForDashboard(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns null when no widget has the id; otherwise the widget is returned with all of its
        /// configurations.
        /// </summary>
        public async Task<WidgetSwaggerModel> GetWidgetById(WidgetGetSwaggerModel model)
        {
            try
            {
                var widget = await _flowsterContext.DashboardGadget.AsNoTracking()
                            .Where(x => x.Id == model.Id).FirstOrDefaultAsync();
                if (widget != null)
                {
                    var widgetConfigs = await _flowsterContext.DashboardGadgetConfiguration.AsNoTracking()
                        .Where(c => c.GadgetId == widget.Id).ToListAsync();

                    return new WidgetSwaggerModel(widget, widgetConfigs);
                }
                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWidgetById(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns false when the dashboard does not exist. Otherwise it adds the widget, its
        /// dashboard mapping and its configurations in three separate saves.
        /// </summary>
        public async Task<bool> AddWidget(WidgetAddSwaggerModel model)
        {
            try
            {
                var dashboard = await _flowsterContext.Dashboard.FirstOrDefaultAsync(o => o.Id == model.DashboardId);
                if (dashboard != null)
                {
                    DashboardGadget widget = new DashboardGadget();
                    widget.Type = model.Type;
                    widget.Row = model.Row;
                    widget.Col = model.Col;
                    widget.SizeX = model.SizeX;
                    widget.SizeY = model.SizeY;
                    // Widgets created here are always marked configured, so non-owners can see
                    // them in GetAllWidgetsForDashboard.
                    widget.IsConfigured = true;

                    await _flowsterContext.DashboardGadget.AddAsync(widget);
                    // The widget is saved first so that widget.Id carries the key assigned on
                    // save; the mapping and the configurations below need that key. Each save
                    // commits on its own, so an exception in a later step leaves the earlier rows
                    // stored.
                    await _flowsterContext.SaveChangesAsync();

                    DashboardDashboardGadgetMapping gadget = new DashboardDashboardGadgetMapping();
                    gadget.IdGadget = widget.Id;
                    gadget.IdDashboard = dashboard.Id;
                    await _flowsterContext.DashboardDashboardGadgetMapping.AddAsync(gadget);
                    await _flowsterContext.SaveChangesAsync();

                    foreach (var configuration in model.Configurations)
                    {
                        DashboardGadgetConfiguration config = new DashboardGadgetConfiguration();
                        config.GadgetId = widget.Id;
                        config.Key = configuration.Key;
                        config.Value = configuration.Value;
                        config.Image = configuration.Image;

                        await _flowsterContext.DashboardGadgetConfiguration.AddAsync(config);
                    }
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddWidget(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns false when the widget does not exist. Otherwise it updates position and size,
        /// updates the listed configurations and can prune the ones that were not listed.
        /// </summary>
        public async Task<bool> EditWidget(WidgetEditSwaggerModel model)
        {
            try
            {
                var widget = await _flowsterContext.DashboardGadget.FirstOrDefaultAsync(o => o.Id == model.Id);
                if (widget != null)
                {
                    // A null value in the model keeps the current one. For example, Row null and
                    // Col 3 leave Row unchanged and set Col to 3.
                    widget.Row = model.Row ?? widget.Row;
                    widget.Col = model.Col ?? widget.Col;
                    widget.SizeX = model.SizeX ?? widget.SizeX;
                    widget.SizeY = model.SizeY ?? widget.SizeY;

                    // Starts empty, so when no configurations are sent the prune step below treats
                    // every configuration of the widget as unlisted.
                    var configIdsToEdit = new List<int>();
                    if (model.Configurations != null)
                    {
                        configIdsToEdit = model.Configurations.Select(o => o.Id).ToList();
                        foreach (var configuration in model.Configurations)
                        {
                            // Each configuration is looked up by its own Id; ids that are not
                            // found are skipped. Only Value and Image are overwritten and Key
                            // stays as stored.
                            var dboardGadgetConfig = await _flowsterContext.DashboardGadgetConfiguration.FirstOrDefaultAsync(o => o.Id == configuration.Id);
                            if (dboardGadgetConfig != null)
                            {
                                dboardGadgetConfig.Value = configuration.Value;
                                dboardGadgetConfig.Image = configuration.Image;
                            }
                        }
                    }
                    // Removes this widget's configurations whose ids were not in the request. For
                    // example, stored ids 1, 2 and 3 with request ids {2} remove 1 and 3; with no
                    // configurations in the request, all three are removed.
                    if (model.RemoveOldConfigurations)
                    {
                        var dboardGadgetConfigs = await _flowsterContext.DashboardGadgetConfiguration
                            .Where(o => o.GadgetId == widget.Id && !configIdsToEdit.Contains(o.Id)).ToListAsync();
                        _flowsterContext.RemoveRange(dboardGadgetConfigs);
                    }

                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditWidget(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Removes the widget, its dashboard mapping and its configurations in one save. The method
        /// returns true whether or not the widget was found.
        /// </summary>
        public async Task<bool> DeleteWidget(WidgetDeleteSwaggerModel model)
        {
            try
            {
                var widget = await _flowsterContext.DashboardGadget.FirstOrDefaultAsync(x => x.Id == model.Id);
                if (widget != null)
                {
                    _flowsterContext.DashboardGadget.Remove(widget);

                    // Only the first mapping for this gadget is removed; the code expects a widget
                    // to belong to a single dashboard.
                    var dashboardGadget = await _flowsterContext.DashboardDashboardGadgetMapping.FirstOrDefaultAsync(d => d.IdGadget == model.Id);
                    if (dashboardGadget != null)
                    {
                        _flowsterContext.DashboardDashboardGadgetMapping.Remove(dashboardGadget);
                    }
                    var gadgetConfigs = await _flowsterContext.DashboardGadgetConfiguration.Where(g => g.GadgetId == model.Id).ToListAsync();
                    _flowsterContext.DashboardGadgetConfiguration.RemoveRange(gadgetConfigs);

                    await _flowsterContext.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteWidget(): ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Disposes the context received through the constructor, so this service must not be used
        /// again after Dispose.
        /// </summary>
        public void Dispose()
        {
            _flowsterContext.Dispose();
        }
    }
}
