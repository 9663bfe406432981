using RALVIDOR.Bramelia.DAL.DtoLibrary.Contexts;
using RALVIDOR.Bramelia.DAL.DtoLibrary.Database;
using RALVIDOR.Bramelia.LoggingService.Interfaces;
using RALVIDOR.Bramelia.RestApi.Infrastructure.SwaggerModels.DashboardModels;
using RALVIDOR.Bramelia.SwaggerService.Interfaces;
using RALVIDOR.Bramelia.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Bramelia.SwaggerService
{
    public class DashboardSwaggerService : IDashboardSwaggerService, IDisposable
    {
        private readonly BrameliaContext _brameliaContext;
        private readonly ILoggingService _loggingService;
        private readonly IUserManagementService _userManagementService;

        public DashboardSwaggerService(BrameliaContext brameliaContext, ILoggingService loggingService, IUserManagementService userManagementService)
        {
            _brameliaContext = brameliaContext;
            _loggingService = loggingService;
            _userManagementService = userManagementService;
        }
        public async Task<List<DashboardSwaggerModel>> GetAllDashboardsForUser(DashboardGetAllSwaggerModel model)
        {
            try
            {
                var result = new List<DashboardSwaggerModel>();
                var dashboards = new List<Dashboard>();

                var userDashboards = await _brameliaContext.Dashboard.AsNoTracking()
                    .Where(o => o.UserId == model.UserId).ToListAsync();
                dashboards.AddRange(userDashboards);

                var sharedDashboardIds = await _brameliaContext.DashboardGroupChildMapping.AsNoTracking()
                    .Select(o => o.IdGroupChild).Distinct().ToListAsync();

                if (sharedDashboardIds.Count > 0)
                {
                    var groupsIds = await _userManagementService.GetAllGroupChildIdsForUser(model.UserId, sharedDashboardIds);

                    sharedDashboardIds = await _brameliaContext.DashboardGroupChildMapping.AsNoTracking()
                        .Where(o => groupsIds.Contains(o.IdGroupChild) || o.IdGroupChild == model.UserId)
                        .Select(x => x.IdDashboard).ToListAsync();

                    var sharedDashboards = await _brameliaContext.Dashboard.AsNoTracking()
                        .Where(o => sharedDashboardIds.Contains(o.Id)).ToListAsync();
                    dashboards.AddRange(sharedDashboards);
                }

                result.AddRange(dashboards.Select(o => new DashboardSwaggerModel(o)));

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAllDashboardsForUser(): ", ex);
                throw ex;
            }
        }

        public async Task<DashboardSwaggerModel> GetDashboardById(DashboardGetSwaggerModel model)
        {
            try
            {
                var dashboard = await _brameliaContext.Dashboard.AsNoTracking()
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

                await _brameliaContext.Dashboard.AddAsync(dashboard);
                await _brameliaContext.SaveChangesAsync();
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
                var dashboard = await _brameliaContext.Dashboard.FirstOrDefaultAsync(x => x.Id == model.Id);

                if (dashboard != null)
                {
                    dashboard.Name = model.Name;
                    dashboard.Description = model.Description;

                    await _brameliaContext.SaveChangesAsync();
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

        public async Task<bool> DeleteDashboard(DashboardDeleteSwaggerModel model)
        {
            try
            {
                var dashboard = await _brameliaContext.Dashboard.FirstOrDefaultAsync(x => x.Id == model.Id);
                if (dashboard != null)
                {
                    // remove dashboard groupchild mapping
                    var groupChild = await _brameliaContext.DashboardGroupChildMapping.Where(x => x.IdDashboard == dashboard.Id).ToListAsync();
                    _brameliaContext.DashboardGroupChildMapping.RemoveRange(groupChild);

                    // remove users default that match deleted dashboard
                    var usersDefault = await _brameliaContext.DashboardUsersDefault.Where(o => o.DashboardId == dashboard.Id).ToListAsync();
                    _brameliaContext.DashboardUsersDefault.RemoveRange(usersDefault);

                    // remove all mappings and widgets for dashboard
                    var gadgetsMapping = await _brameliaContext.DashboardDashboardGadgetMapping.Where(x => x.IdDashboard == dashboard.Id).ToListAsync();
                    _brameliaContext.DashboardDashboardGadgetMapping.RemoveRange(gadgetsMapping);

                    var gadgets = gadgetsMapping.Select(g => new DashboardGadget { Id = g.IdGadget });
                    _brameliaContext.DashboardGadget.RemoveRange(gadgets);

                    // remove gadget configurations for each gadget
                    foreach (var gadget in gadgetsMapping)
                    {
                        var gadgetConfigs = await _brameliaContext.DashboardGadgetConfiguration.Where(c => c.GadgetId == gadget.IdGadget).ToListAsync();
                        _brameliaContext.DashboardGadgetConfiguration.RemoveRange(gadgetConfigs);
                    }

                    // remove dashboard
                    _brameliaContext.Dashboard.Remove(dashboard);
                    await _brameliaContext.SaveChangesAsync();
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

        public async Task<List<DashboardShareSwaggerModel>> ShareGetDashboard(DashboardShareGetSwaggerModel model)
        {
            try
            {
                var result = new List<DashboardShareSwaggerModel>();

                var dashboard = await _brameliaContext.Dashboard.AsNoTracking()
                    .Where(o => o.Id == model.DashboardId).FirstOrDefaultAsync();

                if (dashboard != null)
                {
                    var childGroups = await _brameliaContext.DashboardGroupChildMapping.AsNoTracking()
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

        public async Task<bool> ShareSetDashboard(DashboardShareSetSwaggerModel model)
        {
            try
            {
                List<int> newUserAndGroupIds = model.UserIds;
                var existingShareUsers = await _brameliaContext.DashboardGroupChildMapping
                    .Where(o => o.IdDashboard == model.DashboardId).ToListAsync();

                var shareUserIdsToBeDeleted = existingShareUsers.Select(o => o.IdGroupChild)
                    .ToList().Except(newUserAndGroupIds).ToList();
                var shareUserIdsToBeAdded = newUserAndGroupIds.Except
                    (existingShareUsers.Select(o => o.IdGroupChild).ToList()).ToList();

                foreach (var shareUserIdToBeDeleted in shareUserIdsToBeDeleted)
                {
                    var dashboardDefaultUser = await _brameliaContext.DashboardUsersDefault.FirstOrDefaultAsync(o => o.DashboardId == model.DashboardId && o.GroupChildId == shareUserIdToBeDeleted);
                    if (dashboardDefaultUser != null)
                    {
                        _brameliaContext.DashboardUsersDefault.Remove(dashboardDefaultUser);
                    }
                }

                var shareUsersToBeDeleted = existingShareUsers.Where(o => shareUserIdsToBeDeleted.Contains(o.IdGroupChild)).ToList();
                _brameliaContext.DashboardGroupChildMapping.RemoveRange(shareUsersToBeDeleted);

                foreach (var shareUserIdToBeAdded in shareUserIdsToBeAdded)
                {
                    var shareUserToBeAdded = new DashboardGroupChildMapping();
                    shareUserToBeAdded.IdDashboard = model.DashboardId;
                    shareUserToBeAdded.IdGroupChild = shareUserIdToBeAdded;
                    await _brameliaContext.DashboardGroupChildMapping.AddAsync(shareUserToBeAdded);
                }
                await _brameliaContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ShareSetDashboard(): ", ex);
                throw ex;
            }
        }

        public async Task<List<WidgetSwaggerModel>> GetAllWidgetsForDashboard(WidgetGetAllSwaggerModel model)
        {
            try
            {
                var result = new List<WidgetSwaggerModel>();
                var dashboard = await _brameliaContext.Dashboard.AsNoTracking()
                    .Where(o => o.Id == model.DashboardId).FirstOrDefaultAsync();

                if (dashboard != null)
                {
                    var widgetIds = await _brameliaContext.DashboardDashboardGadgetMapping.AsNoTracking()
                            .Where(x => x.IdDashboard == model.DashboardId).Select(x => x.IdGadget).ToListAsync();

                    var userIsOwner = dashboard.UserId == model.UserId;

                    foreach (var widgetId in widgetIds)
                    {
                        var widget = await _brameliaContext.DashboardGadget.AsNoTracking()
                            .Where(x => x.Id == widgetId).FirstOrDefaultAsync();

                        if (widget != null)
                        {
                            if (userIsOwner || widget.IsConfigured)
                            {
                                var widgetConfigs = await _brameliaContext.DashboardGadgetConfiguration.AsNoTracking()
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
                await _loggingService.LogException("GetAllWidgetForDashboard(): ", ex);
                throw ex;
            }
        }

        public async Task<WidgetSwaggerModel> GetWidgetById(WidgetGetSwaggerModel model)
        {
            try
            {
                var widget = await _brameliaContext.DashboardGadget.AsNoTracking()
                            .Where(x => x.Id == model.Id).FirstOrDefaultAsync();
                if (widget != null)
                {
                    var widgetConfigs = await _brameliaContext.DashboardGadgetConfiguration.AsNoTracking()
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

        public async Task<bool> AddWidget(WidgetAddSwaggerModel model)
        {
            try
            {
                var dashboard = await _brameliaContext.Dashboard.FirstOrDefaultAsync(o => o.Id == model.DashboardId);
                if (dashboard != null)
                {
                    DashboardGadget widget = new DashboardGadget();
                    widget.Type = model.Type;
                    widget.Row = model.Row;
                    widget.Col = model.Col;
                    widget.SizeX = model.SizeX;
                    widget.SizeY = model.SizeY;
                    widget.IsConfigured = true;

                    await _brameliaContext.DashboardGadget.AddAsync(widget);
                    await _brameliaContext.SaveChangesAsync();

                    DashboardDashboardGadgetMapping gadget = new DashboardDashboardGadgetMapping();
                    gadget.IdGadget = widget.Id;
                    gadget.IdDashboard = dashboard.Id;
                    await _brameliaContext.DashboardDashboardGadgetMapping.AddAsync(gadget);
                    await _brameliaContext.SaveChangesAsync();

                    foreach (var configuration in model.Configurations)
                    {
                        DashboardGadgetConfiguration config = new DashboardGadgetConfiguration();
                        config.GadgetId = widget.Id;
                        config.Key = configuration.Key;
                        config.Value = configuration.Value;
                        config.Image = configuration.Image;

                        await _brameliaContext.DashboardGadgetConfiguration.AddAsync(config);
                    }
                    await _brameliaContext.SaveChangesAsync();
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

        public async Task<bool> EditWidget(WidgetEditSwaggerModel model)
        {
            try
            {
                var widget = await _brameliaContext.DashboardGadget.FirstOrDefaultAsync(o => o.Id == model.Id);
                if (widget != null)
                {
                    widget.Row = model.Row ?? widget.Row;
                    widget.Col = model.Col ?? widget.Col;
                    widget.SizeX = model.SizeX ?? widget.SizeX;
                    widget.SizeY = model.SizeY ?? widget.SizeY;

                    var configIdsToEdit = new List<int>();
                    if (model.Configurations != null)
                    {
                        configIdsToEdit = model.Configurations.Select(o => o.Id).ToList();
                        foreach (var configuration in model.Configurations)
                        {
                            var dboardGadgetConfig = await _brameliaContext.DashboardGadgetConfiguration.FirstOrDefaultAsync(o => o.Id == configuration.Id);
                            if (dboardGadgetConfig != null)
                            {
                                dboardGadgetConfig.Value = configuration.Value;
                                dboardGadgetConfig.Image = configuration.Image;
                            }
                        }
                    }
                    if (model.RemoveOldConfigurations)
                    {
                        var dboardGadgetConfigs = await _brameliaContext.DashboardGadgetConfiguration
                            .Where(o => o.GadgetId == widget.Id && !configIdsToEdit.Contains(o.Id)).ToListAsync();
                        _brameliaContext.RemoveRange(dboardGadgetConfigs);
                    }

                    await _brameliaContext.SaveChangesAsync();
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

        public async Task<bool> DeleteWidget(WidgetDeleteSwaggerModel model)
        {
            try
            {
                var widget = await _brameliaContext.DashboardGadget.FirstOrDefaultAsync(x => x.Id == model.Id);
                if (widget != null)
                {
                    _brameliaContext.DashboardGadget.Remove(widget);

                    var dashboardGadget = await _brameliaContext.DashboardDashboardGadgetMapping.FirstOrDefaultAsync(d => d.IdGadget == model.Id);
                    if (dashboardGadget != null)
                    {
                        _brameliaContext.DashboardDashboardGadgetMapping.Remove(dashboardGadget);
                    }
                    var gadgetConfigs = await _brameliaContext.DashboardGadgetConfiguration.Where(g => g.GadgetId == model.Id).ToListAsync();
                    _brameliaContext.DashboardGadgetConfiguration.RemoveRange(gadgetConfigs);

                    await _brameliaContext.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteWidget(): ", ex);
                throw ex;
            }
        }

        public void Dispose()
        {
            _brameliaContext.Dispose();
        }
    }
}
