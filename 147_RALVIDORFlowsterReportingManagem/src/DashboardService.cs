/*
 * Manages dashboards and their gadgets through one Entity Framework Core context: listing,
 * creating, editing, deleting and copying dashboards, sharing them with users and groups, tracking
 * each user's current dashboard, and laying out and configuring gadgets. Dashboards link to
 * gadgets through DashboardDashboardGadgetMapping rows and to users or groups through
 * DashboardGroupChildMapping rows, and each gadget owns key/value rows in
 * DashboardGadgetConfiguration, so deletes and copies walk these tables in turn. Read paths use
 * AsNoTracking, while write paths load tracked entities, change them and call SaveChangesAsync.
 * Where a new row's generated Id is needed for a link row, the code saves first and then adds the
 * link.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    /// <inheritdoc />
    public class DashboardService : IDashboardService, IDisposable
    {
        /// <summary>
        /// Single context shared by every method of this instance; Dispose disposes it, so the
        /// service owns it from construction on.
        /// </summary>
        private FlowsterContext _flowsterContext;

        /// <summary>
        /// Receives every exception caught in the data methods before it is rethrown.
        /// </summary>
        private ILoggingService _loggingService;

        /// <summary>
        /// Used to resolve group memberships for sharing and to list the users and groups that a
        /// dashboard can be shared with.
        /// </summary>
        private IUserManagementService _userManagementService;

        /// <summary>
        /// Stores the injected dependencies without checking them for null.
        /// </summary>
        public DashboardService(FlowsterContext flowsterContext, ILoggingService loggingService, IUserManagementService userManagementService)
        {
            _flowsterContext = flowsterContext;
            _loggingService = loggingService;
            _userManagementService = userManagementService;
        }

        /// <inheritdoc />
        public async Task<List<Dashboard>> GetDashboardsForUser(int userId)
        {
            try
            {
                // Collects dashboards the user owns first, then dashboards shared with them.
                var result = new List<Dashboard>();
                var add = await _flowsterContext.Dashboard
                .AsNoTracking()
                .Where(o => o.UserId == userId)
                .ToListAsync();
                result.AddRange(add);

                // Distinct IDs of every user or group that has any dashboard shared with it,
                // across all dashboards, not just the caller's.
                List<int> entityGroupIds = await _flowsterContext.DashboardGroupChildMapping
                .AsNoTracking()
                .Select(o => o.IdGroupChild)
                .Distinct()
                .ToListAsync();

                // With no share rows at all, nothing can be shared with the user, so the
                // membership call and the two follow-up queries are skipped and only owned
                // dashboards return.
                if(entityGroupIds.Count > 0)
                {
                    // Hands the share-target list and the user to the user management service,
                    // whose result limits which group shares apply to this user.
                    var groupsIds = await _userManagementService.GetAllGroupChildIdsForUser(userId, entityGroupIds);
                    // A share row matches either through one of those returned IDs or by naming
                    // the user directly, since users and groups are both stored as IdGroupChild
                    // values.
                    List<int> sharedDashboardIds = await _flowsterContext.DashboardGroupChildMapping
                            .AsNoTracking()
                            .Where(o => groupsIds.Contains(o.IdGroupChild) || o.IdGroupChild == userId)
                            .Select(x => x.IdDashboard)
                            .ToListAsync();

                    var @do = await _flowsterContext.Dashboard
                    .AsNoTracking()
                    .Where(o => sharedDashboardIds.Contains(o.Id))
                    .ToListAsync();
                    result.AddRange(@do);
                }
                return result;
            }
            catch(Exception ex)
            {
                // Each data method logs with its own name as prefix and then rethrows, so callers
                // still see the failure.
                await _loggingService.LogException("GetDashboardsForUser(): ", ex);

                throw ex;
            }
        }
        /// <inheritdoc />
        public async Task<Dashboard> GetCurrentDashboardForUser(int userId)
        {
            try
            {
                // The default row is keyed by GroupChildId holding the user ID; FirstOrDefault
                // takes one row if several exist.
                var userDefaultDashboard = await _flowsterContext.DashboardUsersDefault
                    .AsNoTracking()
                    .Where(o => o.GroupChildId == userId)
                    .FirstOrDefaultAsync();

                if (userDefaultDashboard != null)
                {
                    // Returns null as well when the default row points at a dashboard that no
                    // longer exists.
                    return await _flowsterContext.Dashboard
                                    .AsNoTracking()
                                    .Where(o => o.Id == userDefaultDashboard.DashboardId)
                                    .FirstOrDefaultAsync();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCurrentDashboardForUser(): ", ex);

                throw ex;
            }
        }
        /// <inheritdoc />
        public async Task<bool> SetCurrentDashboardForUser(int userId, int dashboardId)
        {
            try
            {
                // Loaded with tracking so that changing DashboardId below is picked up by
                // SaveChangesAsync.
                var userDefaultDashboard = await _flowsterContext.DashboardUsersDefault.Where(o => o.GroupChildId == userId).FirstOrDefaultAsync();

                // Acts as an upsert: update the user's existing default row, else insert one; the
                // dashboard ID is not checked against the Dashboard table.
                if (userDefaultDashboard != null)
                {
                    userDefaultDashboard.DashboardId = dashboardId;
                    await _flowsterContext.SaveChangesAsync();
                }
                else
                {
                    var userChildDashboard = new DashboardUsersDefault
                    {
                        GroupChildId =  userId,
                        DashboardId = dashboardId
                    };
                    await _flowsterContext.AddAsync(userChildDashboard);
                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SetCurrentDashboardForUser(): ", ex);

                throw ex;
            }
        }
        /// <inheritdoc />
        public async Task<bool> CreateDashboard(DashboardVM dashboard, int forUser)
        {
            try
            {
                // The dashboard belongs to forUser, not to any user value carried on the view
                // model; Id is left for the database to assign.
                var addDashboard = new Dashboard
                {
                    Name = dashboard.Name,
                    Description = dashboard.Description,
                    UserId = forUser,
                };
                _flowsterContext.Dashboard.Add(addDashboard);
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CreateDashboard(): ", ex);

                throw ex;
            }
        }
        /// <inheritdoc />
        public async Task<bool> UpdateDashboard(DashboardVM dashboard)
        {
            try
            {
                // Tracked load, so assigning Name and Description below is enough for
                // SaveChangesAsync to write them; returns false when no dashboard has that Id.
                var updateDashboard = _flowsterContext.Dashboard.FirstOrDefault(x => x.Id == dashboard.Id);
                if(updateDashboard != null)
                {
                    updateDashboard.Name = dashboard.Name;
                    updateDashboard.Description = dashboard.Description;

                    await _flowsterContext.SaveChangesAsync();

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdateDashboard(): ", ex);

                throw ex;
            }
        }
        /// <inheritdoc />
        public async Task<bool> DeleteDashboard(int dashboardId)
        {
            try
            {
                // Dependent rows are gathered first and removed together with the dashboard in the
                // single SaveChangesAsync at the end.
                var dashboard = await _flowsterContext.Dashboard.FirstOrDefaultAsync(x => x.Id == dashboardId);
                if(dashboard != null)
                {
                    // Share rows are removed so no user or group keeps a link to the deleted
                    // dashboard.
                    var shares = await _flowsterContext.DashboardGroupChildMapping.Where(x => x.IdDashboard == dashboardId).ToListAsync();
                    _flowsterContext.DashboardGroupChildMapping.RemoveRange(shares);

                    // Users whose current dashboard was this one lose their default row, so
                    // GetCurrentDashboardForUser returns null for them afterwards.
                    var defaults = await _flowsterContext.DashboardUsersDefault.Where(o => o.DashboardId == dashboard.Id).ToListAsync();
                    _flowsterContext.DashboardUsersDefault.RemoveRange(defaults);

                    var gadgets = await _flowsterContext.DashboardDashboardGadgetMapping.Where(x => x.IdDashboard == dashboardId).ToListAsync();
                    _flowsterContext.DashboardDashboardGadgetMapping.RemoveRange(gadgets);

                    // Stub gadget entities carrying only the key; passing untracked entities to
                    // RemoveRange attaches them in the Deleted state, so the gadgets are removed
                    // without being loaded.
                    var newGadgets = gadgets.Select((DashboardDashboardGadgetMapping g) => new DashboardGadget { Id = g.IdGadget} );
                    _flowsterContext.DashboardGadget.RemoveRange(newGadgets);

                    // One query per gadget collects its configuration rows; a dashboard with three
                    // gadgets issues three queries here.
                    foreach (var gadget in gadgets)
                    {
                        var gadgetConfigurations = await _flowsterContext.DashboardGadgetConfiguration.Where(c => c.GadgetId == gadget.IdGadget).ToListAsync();
                        _flowsterContext.DashboardGadgetConfiguration.RemoveRange(gadgetConfigurations);
                    }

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
        /// <inheritdoc />
        public async Task<DashboardShareVM> GetShareDashboard(DashboardShareVM dashboardShare)
        {
            try
            {
                var response = new DashboardShareVM();

                // Candidate share targets are every user or group that belongs to at least one
                // group, minus the requesting user, who owns or is viewing the dashboard.
                var children = await _userManagementService.GetAllChildrenAsync();
                children = children.Where(o => o.IdGroups.Count > 0).ToList();
                children = children.Where(o => o.Id != dashboardShare.UserId).ToList();

                // Users and the three group kinds go to separate lists; a child of any other
                // ChildType appears in neither.
                response.Users = children.Where(x => x.ChildType == RestApi.Infrastructure.Enums.GroupChildTypeEnum.User).ToList();
                response.UserGroups = children.Where(x => x.ChildType == RestApi.Infrastructure.Enums.GroupChildTypeEnum.Group || x.ChildType == RestApi.Infrastructure.Enums.GroupChildTypeEnum.LocalGroup || x.ChildType == RestApi.Infrastructure.Enums.GroupChildTypeEnum.ExternalGroup).ToList();

                // IDs already holding a share row for this dashboard, used only to preselect
                // entries.
                List<int> usersAndGroupsSharedIds = await _flowsterContext.DashboardGroupChildMapping
                        .AsNoTracking()
                        .Where(o => o.IdDashboard == dashboardShare.DashboardId)
                        .Select(o => o.IdGroupChild)
                        .ToListAsync();

                // Sets IsSelected on each listed user and group whose ID has a share row, so the
                // response reflects the stored sharing state.
                response.Users.ToList().ForEach(o => o.IsSelected = usersAndGroupsSharedIds.Contains(o.Id));
                response.UserGroups.ToList().ForEach(o => o.IsSelected = usersAndGroupsSharedIds.Contains(o.Id));

                return response;
            }
            catch(Exception ex)
            {
                await _loggingService.LogException("GetShareDashboard(): ", ex);

                throw ex;
            }
        }

        /// <inheritdoc />
        public async Task<bool> SetShareDashboard(DashboardShareVM dashboardShare)
        {
            try
            {
                // Null selections count as empty, and Union drops duplicates, so an ID picked as
                // both user and group yields one share row.
                var newUserAndGroupIds = (dashboardShare.UsersSelectedValues ?? Enumerable.Empty<int>()).Union((dashboardShare.UserGroupsSelectedValues ?? Enumerable.Empty<int>()));

                List<DashboardGroupChildMapping> existingShareUsers = await _flowsterContext.DashboardGroupChildMapping
                        .Where(o => o.IdDashboard == dashboardShare.DashboardId)
                        .ToListAsync();

                // Diffs the stored shares against the requested set; for example, stored {3, 5}
                // and requested {5, 7} gives delete {3} and add {7}, leaving 5 untouched.
                var shareUserIdsToBeDeleted = existingShareUsers.Select(o => o.IdGroupChild).ToList().Except(newUserAndGroupIds).ToList();
                var shareUserIdsToBeAdded = newUserAndGroupIds.Except(existingShareUsers.Select(o => o.IdGroupChild).ToList()).ToList();

                // A user or group losing access also loses this dashboard as its current default,
                // if it was one.
                foreach (var shareUserIdToBeDeleted in shareUserIdsToBeDeleted)
                {
                    var dashboardDefault = await _flowsterContext.DashboardUsersDefault.FirstOrDefaultAsync(o => o.DashboardId == dashboardShare.DashboardId && o.GroupChildId == shareUserIdToBeDeleted);
                    if(dashboardDefault != null)
                    {
                        _flowsterContext.DashboardUsersDefault.Remove(dashboardDefault);
                    }
                }

                _flowsterContext.DashboardGroupChildMapping.RemoveRange(existingShareUsers.Where(o => shareUserIdsToBeDeleted.Contains(o.IdGroupChild)).ToList());

                foreach (var shareUserIdToBeAdded in shareUserIdsToBeAdded)
                {
                    var newShareUsers = new DashboardGroupChildMapping();
                    newShareUsers.IdDashboard = dashboardShare.DashboardId;
                    newShareUsers.IdGroupChild = shareUserIdToBeAdded;
                    await _flowsterContext.DashboardGroupChildMapping.AddAsync(newShareUsers);
                }

                // Removals and additions are committed by this single save.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch(Exception ex)
            {
                await _loggingService.LogException("SetShareDashboard(): ", ex);

                throw ex;
            }
        }
        /// <inheritdoc />
        public async Task<bool> CopyDashboard(DashboardCopyVM dashboardCopy)
        {
            try
            {
                // Loaded untracked so the same object can be re-added as a new row below.
                var dashboard = await _flowsterContext.Dashboard
                                                .AsNoTracking()
                                                .Where(o => o.Id == dashboardCopy.DashboardId)
                                                .FirstOrDefaultAsync();
                if (dashboard != null)
                {
                    var widgetIds = await _flowsterContext.DashboardDashboardGadgetMapping
                                        .AsNoTracking()
                                        .Where(o => o.IdDashboard == dashboard.Id)
                                        .Select(o => o.IdGadget)
                                        .ToListAsync();

                    // Only configured gadgets are copied; unconfigured ones are left out of the
                    // copy.
                    var widgets = await _flowsterContext.DashboardGadget
                                        .AsNoTracking()
                                        .Where(o => widgetIds.Contains(o.Id) && o.IsConfigured == true)
                                        .ToListAsync();

                    // Configurations are fetched for every mapped gadget, but only those belonging
                    // to copied gadgets are used in the loop.
                    var configurations = await _flowsterContext.DashboardGadgetConfiguration
                                        .AsNoTracking()
                                        .Where(o => widgetIds.Contains(o.GadgetId))
                                        .ToListAsync();

                    // Resetting the key makes AddAsync insert a new row with a generated Id; the
                    // copy is assigned to the target user and keeps name and description, while
                    // shares and defaults are not copied.
                    dashboard.Id = 0;
                    dashboard.UserId = dashboardCopy.UserId;
                    await _flowsterContext.AddAsync(dashboard);
                    // Saved immediately so dashboard.Id holds the new key needed by the mapping
                    // rows below.
                    await _flowsterContext.SaveChangesAsync();

                    foreach (var widget in widgets)
                    {
                        // Materialised before widget.Id is reset, because the filter must still
                        // match the source gadget's old Id.
                        var widgetConfigs = configurations.Where(o => o.GadgetId == widget.Id).ToList();

                        widget.Id = 0;
                        // Each gadget copy is saved on its own so its new Id exists before the
                        // mapping and configuration rows refer to it.
                        await _flowsterContext.AddAsync(widget);
                        await _flowsterContext.SaveChangesAsync();

                        var dashboardGadgetMapping = new DashboardDashboardGadgetMapping();
                        dashboardGadgetMapping.IdDashboard = dashboard.Id;
                        dashboardGadgetMapping.IdGadget = widget.Id;
                        await _flowsterContext.AddAsync(dashboardGadgetMapping);
                        await _flowsterContext.SaveChangesAsync();

                        // Configuration copies get fresh keys and point at the new gadget; they
                        // are committed by the save after the loop.
                        foreach (var config in widgetConfigs)
                        {
                            config.Id = 0;
                            config.GadgetId = widget.Id;
                            await _flowsterContext.AddAsync(config);
                        }
                    }
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CopyDashboard(): ", ex);

                throw ex;
            }
        }

        public async Task<List<DashboardGadgetVM>> GetGadgetsForDashboard(DashboardGetGadgetsVM model)
        {
            try
            {
                GC.Collect();

                var results = new List<DashboardGadgetVM>();

                var dashboard = await _flowsterContext.Dashboard
                                                .AsNoTracking()
                                                .Where(o => o.Id == model.DashboardId)
                                                .FirstOrDefaultAsync();
                if (dashboard != null)
                {
                    // Owners see every gadget on the dashboard; other users see only gadgets with
                    // IsConfigured set.
                    var userIsOwner = dashboard.UserId == model.UserId;

                    // Not materialised here; the query is run when the foreach enumerates it.
                    var gadgetIds = _flowsterContext.DashboardDashboardGadgetMapping
                                        .AsNoTracking()
                                        .Where(x => x.IdDashboard == model.DashboardId)
                                        .Select(x => x.IdGadget);

                    foreach (var idGadget in gadgetIds)
                    {
                        var gadget = _flowsterContext.DashboardGadget
                                            .AsNoTracking()
                                            .FirstOrDefault(x => x.Id == idGadget);

                        if (gadget != null && (userIsOwner || gadget.IsConfigured))
                        {
                            var configurations = await _flowsterContext.DashboardGadgetConfiguration
                                                .AsNoTracking()
                                                .Where(c => c.GadgetId == gadget.Id)
                                                .ToListAsync();

                            // Gadget and configuration entities become view models through casts
                            // on those types.
                            var vm = (DashboardGadgetVM)gadget;
                            vm.Configurations = configurations.Select(c => (DashboardGadgetConfigurationVM)c);

                            results.Add(vm);
                        }
                    }
                }

                return results;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetGadgetsForDashboard(): ", ex);

                throw ex;
            }
        }
        /// <summary>
        /// Returns the gadget with all its configuration rows as view models, or null when no
        /// gadget has that Id.
        /// </summary>
        public async Task<DashboardGadgetVM> GetGadget(int id)
        {
            try
            {
                var gadget = await _flowsterContext.DashboardGadget
                                    .AsNoTracking()
                                    .FirstOrDefaultAsync(x => x.Id == id);
                if (gadget != null)
                {
                    var vm = (DashboardGadgetVM)gadget;
                    var configurations = await _flowsterContext.DashboardGadgetConfiguration
                                    .AsNoTracking()
                                    .Where(c => c.GadgetId == id)
                                    .ToListAsync();

                    var configurationsVM = new List<DashboardGadgetConfigurationVM>();
                    foreach (var config in configurations)
                    {
                        configurationsVM.Add((DashboardGadgetConfigurationVM)config);
                    }
                    vm.Configurations = configurationsVM;

                    return vm;
                }
                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetGadget(): ", ex);

                throw ex;
            }
        }
        /// <summary>
        /// Creates an unconfigured gadget on a dashboard and returns its generated Id.
        /// </summary>
        public async Task<int> AddGadget(int dashboardId, AddGadgetViewModel gadgetViewModel)
        {
            try
            {
                // New gadgets start with IsConfigured false, so only the dashboard owner sees them
                // until ConfigureGadget runs.
                var gadget = new DashboardGadget
                {
                    IsConfigured = false,
                    Col = gadgetViewModel.Col,
                    Row = gadgetViewModel.Row,
                    SizeX = gadgetViewModel.SizeX,
                    SizeY = gadgetViewModel.SizeY,
                    Type = gadgetViewModel.Type
                };

                // The gadget is only inserted when the dashboard exists.
                var dashboardFromDb = await _flowsterContext.Dashboard.FirstOrDefaultAsync(d => d.Id == dashboardId);
                if(dashboardFromDb != null)
                {
                    _flowsterContext.DashboardGadget.Add(gadget);
                    // First save assigns gadget.Id, which the mapping row below needs.
                    await _flowsterContext.SaveChangesAsync();

                    var dashboardGadgetMapping = new DashboardDashboardGadgetMapping
                    {
                        IdDashboard = dashboardId,
                        IdGadget = gadget.Id
                    };
                    _flowsterContext.DashboardDashboardGadgetMapping.Add(dashboardGadgetMapping);
                    await _flowsterContext.SaveChangesAsync();
                }

                return gadget.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddGadget(): ", ex);

                throw ex;
            }
        }
        /// <summary>
        /// Replaces or merges a gadget's key/value configuration and marks the gadget as
        /// configured.
        /// </summary>
        public async Task<bool> ConfigureGadget(DashboardGadgetConfigurationObjVM model)
        {
            try
            {
                // get the gadget
                var gadget = await _flowsterContext.DashboardGadget
                                    .FirstOrDefaultAsync(x => x.Id == model.Id);

                if (gadget != null)
                {
                    // Overwrite mode deletes all stored rows and inserts the model's; for stored
                    // keys {A, B} and model keys {B, C} the result is {B, C}.
                    if (model.OverWriteConfig)
                    {
                        var configurations = await _flowsterContext.DashboardGadgetConfiguration
                                        .Where(o => o.GadgetId == gadget.Id)
                                        .ToListAsync();

                        _flowsterContext.RemoveRange(configurations);

                        foreach (var config in model.Configurations)
                        {
                            var item = (DashboardGadgetConfiguration)config;
                            // model.Id equals gadget.Id here, since the gadget was looked up by
                            // it.
                            item.GadgetId = model.Id;
                            _flowsterContext.DashboardGadgetConfiguration.Add(item);
                        }
                    }
                    else
                    {
                        // Merge mode upserts by Key; for stored {A, B} and model {B, C} the result
                        // is A unchanged, B with new Value and Image, and C added.
                        foreach (var item in model.Configurations)
                        {
                            var dbItem = await _flowsterContext.DashboardGadgetConfiguration
                                            .FirstOrDefaultAsync(o => o.Key == item.Key && o.GadgetId == gadget.Id);

                            // check if already exists. update else add
                            if (dbItem != null)
                            {
                                dbItem.Value = item.Value;
                                dbItem.Image = item.Image;
                                _flowsterContext.DashboardGadgetConfiguration.Update(dbItem);
                            }
                            else
                            {
                                var newItem = (DashboardGadgetConfiguration)item;
                                newItem.GadgetId = model.Id;
                                _flowsterContext.DashboardGadgetConfiguration.Add(newItem);
                            }
                        }
                    }

                    // update configured flag & save
                    gadget.IsConfigured = true;

                    // The gadget was loaded with tracking, so the IsConfigured change and all
                    // configuration edits are written by this one save.
                    await _flowsterContext.SaveChangesAsync();
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ConfigureGadget(): ", ex);

                throw ex;
            }
        }
        /// <summary>
        /// Changes only position and size; Type, IsConfigured and configurations are left as they
        /// are.
        /// </summary>
        public async Task<bool> UpdateGadget(int gadgetId, AddGadgetViewModel gadgetVM)
        {
            try
            {
                // check if the gadget exists
                var gadget = await _flowsterContext.DashboardGadget
                            .FirstOrDefaultAsync(x => x.Id == gadgetId);

                if (gadget != null)
                {
                    // update row, col, sizeX, sizeY
                    gadget.Row = gadgetVM.Row;
                    gadget.Col = gadgetVM.Col;
                    gadget.SizeX = gadgetVM.SizeX;
                    gadget.SizeY = gadgetVM.SizeY;

                    // Marks the whole entity modified; the entity is already tracked, so the
                    // changed fields would be saved anyway.
                    _flowsterContext.DashboardGadget.Update(gadget);

                    await _flowsterContext.SaveChangesAsync();

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdateGadget(): ", ex);

                throw ex;
            }
        }
        /// <summary>
        /// Brings a dashboard's gadget set in line with the given list: update known gadgets,
        /// create unknown ones, delete mapped ones missing from the list.
        /// </summary>
        public async Task<List<AddGadgetViewModel>> UpdateGadgets(int dashboardId, List<AddGadgetViewModel> gadgets)
        {
            try
            {
                var dashboardFromDb = await _flowsterContext.Dashboard.FirstOrDefaultAsync(d => d.Id == dashboardId);
                if (dashboardFromDb != null)
                {
                    // Captured before the loop so gadgets created below are never treated as
                    // candidates for deletion.
                    var existingGadgetIds = _flowsterContext.DashboardDashboardGadgetMapping
                                            .Where(d => d.IdDashboard == dashboardId)
                                            .Select(d => d.IdGadget);

                    var existingGadgets = await existingGadgetIds.ToListAsync();

                    // check if the gadget exists
                    // check if the gadget has an id in db
                    foreach (var gadgetVM in gadgets)
                    {
                        // A view model whose Id matches no gadget, such as 0 for one not yet
                        // saved, is created as a new gadget.
                        var gadget = await _flowsterContext.DashboardGadget.FirstOrDefaultAsync(x => x.Id == gadgetVM.Id);
                        if (gadget != null)
                        {
                            // update row, col, sizeX, sizeY
                            gadget.Row = gadgetVM.Row;
                            gadget.Col = gadgetVM.Col;
                            gadget.SizeX = gadgetVM.SizeX;
                            gadget.SizeY = gadgetVM.SizeY;
                            _flowsterContext.DashboardGadget.Update(gadget);
                            await _flowsterContext.SaveChangesAsync();
                        }
                        else
                        {
                            var newGadget = new DashboardGadget
                            {
                                IsConfigured = false,
                                Col = gadgetVM.Col,
                                Row = gadgetVM.Row,
                                SizeX = gadgetVM.SizeX,
                                SizeY = gadgetVM.SizeY,
                                Type = gadgetVM.Type
                            };
                            _flowsterContext.DashboardGadget.Add(newGadget);
                            await _flowsterContext.SaveChangesAsync();

                            // Writes the generated Id back into the caller's list, so the returned
                            // list holds database IDs and the deletion diff below keeps the new
                            // gadget.
                            gadgetVM.Id = newGadget.Id;

                            var dashboardGadgetMapping = new DashboardDashboardGadgetMapping
                            {
                                IdDashboard = dashboardId,
                                IdGadget = newGadget.Id
                            };
                            _flowsterContext.DashboardDashboardGadgetMapping.Add(dashboardGadgetMapping);
                            await _flowsterContext.SaveChangesAsync();
                        }
                    }

                    var gadgetIds = gadgets.Select(g => g.Id).ToList();
                    // For example, mapped {4, 9} and incoming IDs {4, 12} after creation deletes
                    // gadget 9.
                    var gadgetsToDelete = existingGadgets.Except(gadgetIds);

                    // delete gadgets not in sent collection
                    foreach (var gadgetId in gadgetsToDelete)
                    {
                        // Each removal saves separately through RemoveGadget.
                        await RemoveGadget(gadgetId);
                    }

                    return gadgets;
                }

                // Null signals that the dashboard was not found; nothing is changed in that case.
                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdateGadgets(): ", ex);

                throw ex;
            }
        }
        /// <summary>
        /// Deletes a gadget together with its dashboard link and configuration rows in one save.
        /// </summary>
        public async Task<bool> RemoveGadget(int gadgetId)
        {
            try
            {
                var gadget = await _flowsterContext.DashboardGadget
                                        .FirstOrDefaultAsync(x => x.Id == gadgetId);
                if (gadget != null)
                {
                    _flowsterContext.DashboardGadget.Remove(gadget);

                    // Only the first mapping row that references the gadget is removed.
                    var dashboardGadgetMapping = await _flowsterContext.DashboardDashboardGadgetMapping
                                        .FirstOrDefaultAsync(d => d.IdGadget == gadgetId);

                    if (dashboardGadgetMapping != null)
                    {
                        _flowsterContext.DashboardDashboardGadgetMapping.Remove(dashboardGadgetMapping);
                    }

                    var gadgetConfigurations = await _flowsterContext.DashboardGadgetConfiguration.Where(g => g.GadgetId == gadgetId).ToListAsync();
                    _flowsterContext.DashboardGadgetConfiguration.RemoveRange(gadgetConfigurations);

                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("RemoveGadget(): ", ex);

                throw ex;
            }
        }

        public async Task<byte[]> GetCounterImage(int gadgetId)
        {
            try
            {
                var gadget = await _flowsterContext.DashboardGadget
                                        .AsNoTracking()
                                        .FirstOrDefaultAsync(x => x.Id == gadgetId);
                if (gadget != null)
                {
                    // The counter image is stored in the Image column of the configuration row
                    // whose Key is "CounterIcon".
                    var iconConfig = await _flowsterContext.DashboardGadgetConfiguration
                            .AsNoTracking()
                            .FirstOrDefaultAsync(c => c.Key == "CounterIcon" && c.GadgetId == gadgetId);

                    if (iconConfig != null)
                    {
                        return iconConfig.Image;
                    }

                    // Null means the gadget exists but has no icon row; the null below means the
                    // gadget was not found.
                    return null;
                }

                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCounterImage(): ", ex);

                throw ex;
            }
        }
        /// <summary>
        /// Disposes the context handed in through the constructor, so that context must not be used
        /// after this service is disposed.
        /// </summary>
        public void Dispose()
        {
            _flowsterContext.Dispose();
        }
    }
}
