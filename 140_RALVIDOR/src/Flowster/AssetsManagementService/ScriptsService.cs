/*
 * Stores and serves a tree of script folders, the named script entries inside each folder, and the
 * content versions of each entry, all through one Entity Framework context. ScriptVersion rows are
 * the named entries in a folder, and Script rows are content versions that point back to an entry
 * through VersionId. Folders link to their parent through a string ParentId that holds the
 * parent's numeric id, so tree walks compare against the id formatted as text and issue one query
 * per level. User reads find the user's admin groups through the user management service and
 * filter by group mappings; several of them also let master tenants and members of group id 1 see
 * everything. Rights edits replace the mappings on a folder and everything below it, and add any
 * missing groups to the folders above.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Utils;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    /// <summary>
    /// Every method works on the single FlowsterContext passed in, so entities loaded by a tracked
    /// query in one call stay attached, and the next SaveChangesAsync on this instance writes any
    /// changes made to them.
    /// </summary>
    public class ScriptsService : IScriptsService
    {
        /// <summary>
        /// Queries without AsNoTracking return attached entities. The edit methods rely on this:
        /// they change properties on those entities and then call SaveChangesAsync, with no
        /// explicit Update call.
        /// </summary>
        private FlowsterContext _flowsterContext;
        private ILoggingService _loggingService;
        /// <summary>
        /// Supplies user lookups by id, group memberships and the master-tenant check, from which
        /// the admin group id lists below are built.
        /// </summary>
        private IUserManagementService _userManagementService;

        public ScriptsService(FlowsterContext flowsterContext, ILoggingService loggingService,
            IUserManagementService userManagementService)
        {
            _flowsterContext = flowsterContext;
            _loggingService = loggingService;
            _userManagementService = userManagementService;
        }

        /// <summary>
        /// Returns a CScriptVersionDto for each Script row whose Name is in scriptNames, with the
        /// parent ScriptVersion and the script's group mappings loaded. An empty list gives an
        /// empty result. Name matching is a SQL IN, so case handling follows the database
        /// collation.
        /// </summary>
        public async Task<List<CScriptVersionDto>> GetMatchingWorkflowScripts(List<string> scriptNames)
        {
            try
            {
                // ToListAsync runs first, so the DTO constructor runs in memory on the loaded
                // entities and is not translated into SQL.
                return ((await _flowsterContext.Script.Include(a => a.ScriptVersion).Include(b => b.ScriptGroupMapping)
                    .Where(x => scriptNames.Contains(x.Name))
                    .ToListAsync()).Select(x =>
                {
                    return new CScriptVersionDto(x);
                }).ToList());
            }
            catch (Exception e)
            {
                // Logs the failure under a method label and rethrows it, so callers still receive
                // the exception. The other catch blocks in this class follow the same pattern.
                await _loggingService.LogException("GetMatchingWorkflowScripts()", e);
                throw e;
            }
        }

        /// <summary>
        /// Switches off every Script in the DTO's folder whose VersionId equals script.ScriptId.
        /// Then, only if the DTO arrived with IsActive false, it switches on the row with
        /// script.Id. For example, a DTO with IsActive false turns that row on and its siblings
        /// off, and one with IsActive true leaves all of them off. It returns true unless an
        /// exception is thrown.
        /// </summary>
        public async Task<bool> ToggleScriptVersionActive(CScriptVersionDto script)
        {
            try
            {
                // The loop runs over a tracked query, so setting IsActive marks each entity as
                // modified. The save below writes all of them in one batch.
                foreach (var version in _flowsterContext.Script.Where(x =>
                    x.FolderId == script.FolderId && x.VersionId == script.ScriptId))
                {
                    version.IsActive = false;
                }

                await _flowsterContext.SaveChangesAsync();
                if (!script.IsActive)
                {
                    // First throws when no row has script.Id. The catch then logs and rethrows,
                    // after the deactivations above have already been saved.
                    _flowsterContext.Script.Where(x => x.Id.Equals(script.Id)).First().IsActive = true;
                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("ToggleScriptActive()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns the link rows for one timestamp with their Script navigation loaded. The rows
        /// are tracked, so they remain attached to the shared context after the call.
        /// </summary>
        public async Task<List<ScriptsTimestampsMapping>> GetScriptTimestampMappings(int timestampId)
        {
            try
            {
                return await _flowsterContext.ScriptsTimestampsMapping.Include(st => st.Script)
                    .Where(stm => stm.TimestampId == timestampId).ToListAsync();
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetScriptTimestampMappings()", e);
                throw e;
            }
        }

        /// <summary>
        /// Inserts a link between a script and a timestamp. It returns false, writing nothing, when
        /// the same pair already exists, and true after the new row is saved. The existence check
        /// and the insert are two separate round trips.
        /// </summary>
        public async Task<bool> AddScriptTimestampMapping(int timestampId, int scriptId)
        {
            try
            {
                if (_flowsterContext.ScriptsTimestampsMapping.Any(x => x.ScriptId == scriptId && x.TimestampId == timestampId))
                {
                    return false;
                }

                var newMapping = new ScriptsTimestampsMapping()
                {
                    ScriptId = scriptId,
                    TimestampId = timestampId
                };
                _flowsterContext.ScriptsTimestampsMapping.Add(newMapping);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("AddScriptTimestampMapping()", e);
                throw e;
            }
           
        }

        /// <summary>
        /// Removes the link for the given pair and returns false when there is none. If duplicate
        /// rows for the pair exist, only the first one found is removed.
        /// </summary>
        public async Task<bool> DeleteScriptTimestampMapping(int timestampId, int scriptId)
        {
            try
            {
                var mapping =
                    _flowsterContext.ScriptsTimestampsMapping.FirstOrDefault(x =>
                        x.ScriptId == scriptId && x.TimestampId == timestampId);
                if (mapping == null)
                {
                    return false;
                }

                _flowsterContext.ScriptsTimestampsMapping.Remove(mapping);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("DeleteScriptTimestampMapping()", e);
                throw e;
            }
        }

        /// <summary>
        /// Builds folder trees for a user. Admin group ids are the user's GroupContainerDto groups
        /// whose GroupType is AdminGroup, and the master-tenant flag is fetched separately. With
        /// the default id of -1, each visible root folder (ParentId null, empty or whitespace) is
        /// expanded through the private recursive helper. Any other id builds only the subtree
        /// rooted at that id, without checking whether it is a root.
        /// </summary>
        public async Task<List<CScriptFolderDto>> GetScriptFoldersRecursiveByIdForUser(string user, string domain, int id = -1)
        {
            List<GroupUserBaseDto> grps = await _userManagementService.GetGroupsForUser(user, true, domain);
            List<int> adminGroupIdsForUser = new List<int>();
            bool isUserMaster = await _userManagementService.IsUserMasterTenant(user, domain);
            foreach (GroupUserBaseDto g in grps)
            {
                // This is an exact type comparison, so subclasses of GroupContainerDto and other
                // GroupUserBaseDto kinds are not counted as admin groups.
                if (g.GetType() == typeof(GroupContainerDto))
                {
                    var bg = (GroupContainerDto)g;
                    if (bg.GroupType == GroupTypeEnum.AdminGroup)
                    {
                        adminGroupIdsForUser.Add(bg.Id);
                    }
                }
            }
            List<CScriptFolderDto> scriptFolders = new List<CScriptFolderDto>();
            // A folder passes the filter when any of its group mappings is in the user's admin
            // groups, when the user holds group id 1, or when the user is a master tenant. Either
            // of the last two admits every root.
            var g2 = await _flowsterContext.ScriptFolder
                .AsNoTracking()
                .Include(sf => sf.ScriptFolderGroupMapping)
                .Include(sf => sf.ScriptVersion)
                .ThenInclude(sv => sv.Script)
                .ThenInclude(s => s.ScriptGroupMapping)
                .Where(x => x.ScriptFolderGroupMapping.Any(m => adminGroupIdsForUser.Contains(m.IdGr)) || adminGroupIdsForUser.Contains(1) || isUserMaster)
                .Where(a => string.IsNullOrWhiteSpace(a.ParentId) == true).ToListAsync();
            if (id == -1)
            {
                foreach (var folder in g2)
                {
                    // Only the Id of each loaded root is used here; the helper reloads the folder
                    // and its children itself.
                    CScriptFolderDto retFolder = await GetScriptFolderRecursiveByIdForUser(adminGroupIdsForUser, isUserMaster, folder.Id);
                    scriptFolders.Add(retFolder);
                }
            }
            else
            {
                // If the user cannot see this id, the helper returns an empty CScriptFolderDto
                // with an empty SubFolders list, and that empty DTO is still added to the result.
                CScriptFolderDto retFolder = await GetScriptFolderRecursiveByIdForUser(adminGroupIdsForUser, isUserMaster, id);
                scriptFolders.Add(retFolder);
            }
            return scriptFolders;
        }
        /// <summary>
        /// Loads one folder under the visibility filter, then its visible direct children, and
        /// recurses depth first into each child. This costs two queries per visited folder. An id
        /// of -1, or a folder that fails the filter, yields the default DTO with an empty
        /// SubFolders list. For example, folder 7 with children 9 and 12 becomes a DTO whose
        /// SubFolders hold the expanded DTOs for 9 and 12.
        /// </summary>
        private async Task<CScriptFolderDto> GetScriptFolderRecursiveByIdForUser(List<int> adminGroupIdsForUser, bool isMaster, int id = -1)
        {
            CScriptFolderDto scriptFolder = new CScriptFolderDto();
            scriptFolder.SubFolders = new List<CScriptFolderDto>();
            if (id != -1)
            {
                
                var g = await _flowsterContext.ScriptFolder
                .AsNoTracking()
                .Include(sf => sf.ScriptFolderGroupMapping)
                .Include(sf => sf.ScriptVersion)
                .ThenInclude(sv => sv.Script)
                .ThenInclude(s => s.ScriptGroupMapping)
                .Where(x => x.ScriptFolderGroupMapping.Any(m => adminGroupIdsForUser.Contains(m.IdGr)) ||  adminGroupIdsForUser.Contains(1) || isMaster)
                .Where(a => a.Id == id).FirstOrDefaultAsync();
                if (g != null)
                {
                    // Only membership in group id 1 sets isAdmin; master-tenant status is not
                    // passed on to the DTO.
                    bool isAdmin = adminGroupIdsForUser?.Contains(1) ?? false;
                    scriptFolder = new CScriptFolderDto(g, adminGroupIdsForUser, isAdmin, false);
                    // The child filter places the group id 1 test inside Any. A child with no
                    // group mappings at all therefore passes only for master tenants. ParentId is
                    // text, so the id is interpolated to match; for example, 42 is compared as
                    // "42".
                    List<ScriptFolder> subfolders = await _flowsterContext.ScriptFolder
                        .AsNoTracking()
                        .Include(sf => sf.ScriptFolderGroupMapping)
                        .Include(sf => sf.ScriptVersion)
                        .ThenInclude(sv => sv.Script)
                        .ThenInclude(s => s.ScriptGroupMapping)
                        .Where(x => x.ScriptFolderGroupMapping.Any(m => adminGroupIdsForUser.Contains(m.IdGr) || adminGroupIdsForUser.Contains(1)) || isMaster)
                        .Where(a => a.ParentId == $"{id}")
                        .ToListAsync();
                    foreach (ScriptFolder sub in subfolders)
                    {
                        CScriptFolderDto subf = await GetScriptFolderRecursiveByIdForUser(adminGroupIdsForUser, isMaster, sub.Id);
                        scriptFolder.SubFolders.Add(subf);

                    }
                }
            }
           
            return scriptFolder;
        }

        /// <summary>
        /// Returns every folder as a flat list, with folder mappings, ScriptVersion entries, their
        /// Script rows and the script group mappings loaded. No user filtering is applied, and the
        /// entities are tracked.
        /// </summary>
        public async Task<List<CScriptFolderDto>> GetScriptFolders()
        {
            try
            {
                List<CScriptFolderDto> result = new List<CScriptFolderDto>();
                foreach (var x in await _flowsterContext.ScriptFolder.Include(sf => sf.ScriptFolderGroupMapping).Include(sf => sf.ScriptVersion)
                    .ThenInclude(sv => sv.Script).ThenInclude(s => s.ScriptGroupMapping).ToListAsync())
                {
                    result.Add(new CScriptFolderDto(x));
                }

                return result;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetScriptFolders()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns a flat list of the folders visible to userId. For a master tenant, the admin id
        /// list stays empty and isUserMaster alone admits every folder. Otherwise the ids come from
        /// UserOperations.GetAdminGroupIds, which is given the groupIds string. An unknown user
        /// gives a null userObj, so the Identifier access throws, and the catch logs and rethrows.
        /// </summary>
        public async Task<List<CScriptFolderDto>> GetScriptFoldersForUser(int userId, bool skipVersions = false, string groupIds = "")
        {
            try
            {
                var userObj = await _userManagementService.GetUserById(userId);
                bool isUserMaster = await _userManagementService.IsUserMasterTenant(userObj.Identifier, userObj.Domain);
                List<int> adminGroupIdsForUser = new List<int>();
                if (!isUserMaster)
                {
                    adminGroupIdsForUser = await UserOperations.GetAdminGroupIds(_userManagementService,
                        _loggingService, groupIds, userObj.Identifier, userObj.Domain);
                }
                List<CScriptFolderDto> result = new List<CScriptFolderDto>();
                var folders = new List<ScriptFolder>();
                // Both branches use the same filter. They differ only in whether the Script level
                // under each ScriptVersion, and its group mappings, are loaded.
                if (skipVersions)
                {
                    folders = await _flowsterContext.ScriptFolder.Include(sf => sf.ScriptFolderGroupMapping).Include(sf => sf.ScriptVersion)
                        .AsNoTracking()
                        .Where(x => x.ScriptFolderGroupMapping.Any(m => adminGroupIdsForUser.Contains(m.IdGr)) || adminGroupIdsForUser.Contains(1) || isUserMaster).ToListAsync();
                }
                else
                {
                    folders = await _flowsterContext.ScriptFolder.Include(sf => sf.ScriptFolderGroupMapping).Include(sf => sf.ScriptVersion)
                    .ThenInclude(sv => sv.Script).ThenInclude(s => s.ScriptGroupMapping)
                    .AsNoTracking()
                    .Where(x => x.ScriptFolderGroupMapping.Any(m => adminGroupIdsForUser.Contains(m.IdGr)) || adminGroupIdsForUser.Contains(1) || isUserMaster).ToListAsync();
                }
                foreach (var x in folders)
                {
                    // isAdmin is always passed as false here. skipVersions is forwarded so the DTO
                    // knows whether the Script level was loaded.
                    result.Add(new CScriptFolderDto(x, adminGroupIdsForUser, false, skipVersions));
                }

                return result;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetScriptFolders()", e);
                throw e;
            }
        }
        
        /// <summary>
        /// Returns one folder only when one of its group mappings matches one of the user's admin
        /// groups. Unlike the other user reads, there is no group id 1 or master-tenant bypass.
        /// When nothing matches, FirstOrDefaultAsync gives null, and that null is passed directly
        /// into the CScriptFolderDto constructor.
        /// </summary>
        public async Task<CScriptFolderDto> GetScriptFolderByIdForUser(int folderId, int userId)
        {
            try
            {
                var user = await _userManagementService.GetUserById(userId);
                List<GroupUserBaseDto> grps = await _userManagementService.GetGroupsForUser(user.Identifier, true, user.Domain);
                List<int> adminGroupIdsForUser = new List<int>();
                foreach (GroupUserBaseDto g in grps)
                {
                    if (g.GetType() == typeof(GroupContainerDto))
                    {
                        var bg = (GroupContainerDto)g;
                        if (bg.GroupType == GroupTypeEnum.AdminGroup)
                        {
                            adminGroupIdsForUser.Add(bg.Id);
                        }
                    }
                }
                return new CScriptFolderDto(await _flowsterContext.ScriptFolder.Include(sf => sf.ScriptFolderGroupMapping).Include(sf => sf.ScriptVersion)
                    .ThenInclude(sv => sv.Script).ThenInclude(s => s.ScriptGroupMapping).AsNoTracking()
                    .Where(x => x.Id == folderId && x.ScriptFolderGroupMapping.Any(m => adminGroupIdsForUser.Contains(m.IdGr)))
                    .FirstOrDefaultAsync(), adminGroupIdsForUser, false, false);
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetScriptFolderByIdForUser()", e);
                throw e;
            }
        }

        /// <summary>
        /// Creates a folder whose name is unique across all folders, ignoring case. It then adds
        /// one mapping for each entry in AssignedAdminGroups and returns the new id. Example: if
        /// "reports" and "Reports_1" exist and the request is "Reports", the loop tries
        /// "Reports_1", finds it taken, and settles on "Reports_2". The DTO's Name is changed in
        /// place to the final name.
        /// </summary>
        public async Task<int> AddScriptFolder(CScriptFolderDto folder)
        {
            try
            {
                int i = 1;
                var initName = folder.Name;
                while (await _flowsterContext.ScriptFolder.AnyAsync(x => x.Name.ToLower() == folder.Name.ToLower()))
                {
                    folder.Name = string.Format("{0}_{1}", initName, i);
                    i++;
                }

                ScriptFolder newFolder = new ScriptFolder()
                {
                    Name = folder.Name,
                    Description = folder.Description,
                    ParentId = folder.ParentId,
                };
                _flowsterContext.ScriptFolder.Add(newFolder);
                await _flowsterContext.SaveChangesAsync();
                // The final name was free of case-insensitive matches before the insert, so this
                // exact-name lookup finds the row just saved. Its id is then used for the group
                // mappings.
                var savedFolder = await _flowsterContext.ScriptFolder.FirstOrDefaultAsync(a => a.Name == folder.Name);
                if (savedFolder != null)
                {
                    // With null AssignedAdminGroups, the folder is saved without mappings, so the
                    // user filters in this class admit it only for group id 1 members and master
                    // tenants.
                    if (folder.AssignedAdminGroups != null)
                    {
                        foreach (var g in folder.AssignedAdminGroups)
                        {
                            ScriptFolderGroupMapping mapping = new ScriptFolderGroupMapping()
                            {
                                IdGr = g,
                                IdFolder = savedFolder.Id
                            };
                            _flowsterContext.ScriptFolderGroupMapping.Add(mapping);
                        }

                        await _flowsterContext.SaveChangesAsync();
                    }
                }

                // SaveChangesAsync fills in the generated key on newFolder, so this is the id of
                // the inserted row.
                return newFolder.Id;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("AddScriptFolder", e);
                throw e;
            }
        }

        /// <summary>
        /// Creates a ScriptVersion entry from a CScriptDto. Names only need to be unique within the
        /// same folder, and they are compared without ToLower, so case handling follows the
        /// collation. For example, "run" in folder 3 becomes "run_1" when folder 3 already has a
        /// "run", while a "run" in folder 4 is ignored. The x.Id != version.Id clause keeps a DTO
        /// that carries an existing id from clashing with itself.
        /// </summary>
        public async Task<int> AddScript(CScriptDto version)
        {
            try
            {
                int i = 1;
                var initName = version.Name;
                while (await _flowsterContext.ScriptVersion.AnyAsync(x =>
                    x.Name == version.Name && x.IdFolderScript == version.FolderId && x.Id != version.Id))
                {
                    version.Name = string.Format("{0}_{1}", initName, i);
                    i++;
                }

                ScriptVersion newVersion = new ScriptVersion()
                {
                    Name = version.Name,
                    Description = version.Description,
                    IdFolderScript = version.FolderId,
                };
                _flowsterContext.ScriptVersion.Add(newVersion);
                await _flowsterContext.SaveChangesAsync();
                return newVersion.Id;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("AddVersion", e);
                throw e;
            }
        }

        /// <summary>
        /// Creates a Script row, one content version, with a name unique across all Script rows. It
        /// stores Type in lower case and links the row to its folder and to its ScriptVersion
        /// through VersionId = script.ScriptId. A null Type throws inside the initializer, before
        /// anything is added. Group mappings are written after the first save because they need the
        /// new row's id.
        /// </summary>
        public async Task<int> AddScriptVersion(CScriptVersionDto script)
        {
            try
            {
                int i = 1;
                var initName = script.Name;
                while (await _flowsterContext.Script.AnyAsync(x => x.Name == script.Name))
                {
                    script.Name = string.Format("{0}_{1}", initName, i);
                    i++;
                }

                Script newScript = new Script()
                {
                    Name = script.Name,
                    Description = script.Description,
                    Type = script.Type.ToLower(),
                    Value = script.Value,
                    FolderId = script.FolderId,
                    VersionId = script.ScriptId,
                    Timestamp = script.Timestamp,
                };
                _flowsterContext.Script.Add(newScript);
                await _flowsterContext.SaveChangesAsync();
                // The name was checked as free just before the insert, so this lookup by name
                // finds the new row.
                var savedScript = await _flowsterContext.Script.FirstOrDefaultAsync(a => a.Name == script.Name);
                if (savedScript != null && script.AssignedGroupAdmins != null)
                {
                    foreach (var g in script.AssignedGroupAdmins)
                    {
                        ScriptGroupMapping mapping = new ScriptGroupMapping()
                        {
                            IdGr = g,
                            IdScript = savedScript.Id
                        };
                        _flowsterContext.ScriptGroupMapping.Add(mapping);
                    }

                    await _flowsterContext.SaveChangesAsync();
                }

                return newScript.Id;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("AddScript", e);
                throw e;
            }
        }

        /// <summary>
        /// Reads one Script row by its Id, untracked, with its ScriptVersion and group mappings
        /// loaded. It returns null when the id is unknown; despite the parameter name, it matches
        /// Script.Id.
        /// </summary>
        public async Task<CScriptVersionDto> GetScriptVersion(int versionId)
        {
            try
            {
                var res = await _flowsterContext.Script.Include(s => s.ScriptVersion).Include(s => s.ScriptGroupMapping).AsNoTracking()
                    .FirstOrDefaultAsync(s => s.Id == versionId);
                if (res != null)
                {
                    return new CScriptVersionDto(res);
                }

                return null;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetScriptVersion", e);
                throw e;
            }
        }

        /// <summary>
        /// Sets IsActive on the Script with scriptDto.Id to the DTO's value. When activating, it
        /// also turns off every other Script with the same VersionId in the same save, so that row
        /// ends up the only active version of its entry. Deactivating touches only that row, which
        /// can leave an entry with no active version. It returns false for an unknown id.
        /// </summary>
        public async Task<bool> EditScriptActiveToggle(CScriptVersionDto scriptDto)
        {
            try
            {
                var script = await _flowsterContext.Script.FirstOrDefaultAsync(s => s.Id == scriptDto.Id);
                if (script != null)
                {
                    script.IsActive = scriptDto.IsActive;
                    if (scriptDto.IsActive)
                    {
                        (await _flowsterContext.Script.Where(o => o.VersionId == script.VersionId && o.Id != script.Id)
                            .ToListAsync()).ForEach(o => { o.IsActive = false; });
                    }
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("EditScriptActiveToggle", e);
                throw e;
            }
        }

        /// <summary>
        /// Loads one ScriptVersion entry with all its Script rows and their group mappings, and
        /// builds a CScriptDto with the user's admin group ids. The query itself applies no access
        /// filter.
        /// </summary>
        public async Task<CScriptDto> GetScriptForUser(int id, string user, string domain)
        {
            try
            {
                var grps = await _userManagementService.GetGroupsForUser(user, true, domain);
                List<int> adminGroupIdsForUser = new List<int>();
                foreach (GroupUserBaseDto g in grps)
                {
                    if (g.GetType() == typeof(GroupContainerDto))
                    {
                        var bg = (GroupContainerDto)g;
                        if (bg.GroupType == GroupTypeEnum.AdminGroup)
                        {
                            adminGroupIdsForUser.Add(bg.Id);
                        }
                    }
                }

                // A master tenant gets group id 1 added to the list passed to the DTO, so the DTO
                // receives the same list as for a group 1 member. The Contains check keeps 1 from
                // being added twice.
                if ((await _userManagementService.IsUserMasterTenant(user, domain)) && !adminGroupIdsForUser.Contains(1))
                {
                    adminGroupIdsForUser.Add(1);
                }


                var version = await _flowsterContext.ScriptVersion.Include(v => v.Script).ThenInclude(o => o.ScriptGroupMapping).Include(v => v.Script)
                    .AsNoTracking()
                    .FirstOrDefaultAsync(s => s.Id == id);

                if (version != null)
                {
                    return new CScriptDto(version, adminGroupIdsForUser, false, false);
                }

                return null;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetScript", e);
                throw e;
            }
        }

        /// <summary>
        /// Renames a folder, updates its description, and replaces its group mappings with
        /// AssignedAdminGroups. The uniqueness loop excludes the folder's own id and compares
        /// without ToLower, unlike AddScriptFolder. ParentId is left unchanged. An unknown id
        /// leaves folderToEdit null, so the first assignment throws after the rename loop.
        /// </summary>
        public async Task<bool> EditFolder(CScriptFolderDto folder)
        {
            try
            {
                var folderToEdit = await _flowsterContext.ScriptFolder.Where(p => p.Id == folder.Id)
                    .FirstOrDefaultAsync();
                int i = 1;
                var initName = folder.Name;
                while (await _flowsterContext.ScriptFolder.AnyAsync(x => x.Name == folder.Name && x.Id != folder.Id))
                {
                    folder.Name = string.Format("{0}_{1}", initName, i);
                    i++;
                }

                folderToEdit.Name = folder.Name;
                folderToEdit.Description = folder.Description;
                await _flowsterContext.SaveChangesAsync();
                var mappings =
                    _flowsterContext.ScriptFolderGroupMapping.Where(x => x.IdFolder == folder.Id);
                // The old mappings are removed and saved before the new set is added, so the
                // folder ends up with exactly the new groups. With null AssignedAdminGroups, it is
                // left with none.
                _flowsterContext.ScriptFolderGroupMapping.RemoveRange(mappings);
                await _flowsterContext.SaveChangesAsync();
                if (folder.AssignedAdminGroups != null)
                {
                    foreach (var g in folder.AssignedAdminGroups)
                    {
                        ScriptFolderGroupMapping newMapping = new ScriptFolderGroupMapping()
                        {
                            IdGr = g,
                            IdFolder = folder.Id
                        };
                        _flowsterContext.ScriptFolderGroupMapping.Add(newMapping);
                        // Each new mapping is saved on its own, so a failure partway through
                        // leaves the earlier mappings already stored.
                        await _flowsterContext.SaveChangesAsync();
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("EditFolder", e);
                throw e;
            }
        }

        /// <summary>
        /// Updates the name and description of a ScriptVersion entry, checking name uniqueness
        /// within version.FolderId; the entry's stored folder is not changed. It returns whether
        /// SaveChangesAsync reported any affected rows, so resubmitting identical values gives
        /// false.
        /// </summary>
        public async Task<bool> EditScript(CScriptDto version)
        {
            try
            {
                var scriptToEdit = await _flowsterContext.ScriptVersion.FirstOrDefaultAsync(s => s.Id == version.Id);
                int i = 1;
                var initName = version.Name;
                while (await _flowsterContext.ScriptVersion.AnyAsync(x =>
                    x.Name == version.Name && x.IdFolderScript == version.FolderId && x.Id != version.Id))
                {
                    version.Name = string.Format("{0}_{1}", initName, i);
                    i++;
                }

                scriptToEdit.Name = version.Name;
                scriptToEdit.Description = version.Description;
                return (await _flowsterContext.SaveChangesAsync()) > 0;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("EditVersion", e);
                throw e;
            }
        }

        /// <summary>
        /// Overwrites a Script row's fields, with the name unique across all Script rows except
        /// this one, and replaces its group mappings with AssignedGroupAdmins. An unknown id makes
        /// scriptToEdit null, and the first assignment throws. A null AssignedGroupAdmins throws at
        /// the loop, after the field changes and the removal of the old mappings have already been
        /// saved together.
        /// </summary>
        public async Task<bool> EditScriptVersion(CScriptVersionDto script)
        {
            try
            {
                var scriptToEdit = await _flowsterContext.Script.FirstOrDefaultAsync(s => s.Id == script.Id);
                int i = 1;
                var initName = script.Name;
                while (await _flowsterContext.Script.AnyAsync(x => x.Name == script.Name && x.Id != script.Id))
                {
                    script.Name = string.Format("{0}_{1}", initName, i);
                    i++;
                }

                scriptToEdit.Name = script.Name;
                scriptToEdit.Description = script.Description;
                scriptToEdit.Type = script.Type.ToLower();
                scriptToEdit.Value = script.Value;
                // The DTO's ScriptId re-links the row's VersionId, while FolderId keeps its stored
                // value.
                scriptToEdit.VersionId = script.ScriptId;
                scriptToEdit.Timestamp = script.Timestamp;
                var oldGroups =
                    await _flowsterContext.ScriptGroupMapping.Where(x => x.IdScript == scriptToEdit.Id).ToListAsync();
                _flowsterContext.ScriptGroupMapping.RemoveRange(oldGroups);
                await _flowsterContext.SaveChangesAsync();
                foreach (var groupId in script.AssignedGroupAdmins)
                {
                    var group = new ScriptGroupMapping()
                    {
                        IdGr = groupId,
                        IdScript = scriptToEdit.Id
                    };
                    _flowsterContext.ScriptGroupMapping.Add(group);
                }

                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("EditScript", e);
                throw e;
            }
        }

        /// <summary>
        /// Sets a folder's groups to exactly assignedGroups, then spreads the change. Going up the
        /// parent chain, only missing groups are added. Going down, every descendant folder's
        /// mappings are replaced. Every Script stored in this folder or in a descendant has its
        /// script mappings replaced. Example: for folder 5 with parent 2 set to [3,4], folder 2
        /// gains whichever of 3 and 4 it lacks, and each folder under 5 gets exactly [3,4]. It
        /// returns false for an unknown folder.
        /// </summary>
        public async Task<bool> EditScriptFolderRights(int id, List<int> assignedGroups)
        {
            try
            {
                var folder = await _flowsterContext.ScriptFolder.Include(x => x.ScriptFolderGroupMapping)
                    .FirstOrDefaultAsync(x => x.Id == id);
                if (folder != null)
                {
                    // newMappings is a lazy Select. Any() and AddRange each enumerate it, so
                    // AddRange receives fresh entity instances from its own enumeration.
                    var newMappings = assignedGroups.Select(x => new ScriptFolderGroupMapping()
                    {
                        IdGr = x,
                        IdFolder = folder.Id
                    });
                    // The old mappings are removed and saved first; with an empty assignedGroups,
                    // the folder is left with no mappings.
                    if (folder.ScriptFolderGroupMapping.Any())
                    {
                        _flowsterContext.ScriptFolderGroupMapping.RemoveRange(folder.ScriptFolderGroupMapping);
                        await _flowsterContext.SaveChangesAsync();
                    }

                    if (newMappings.Any())
                    {
                        _flowsterContext.ScriptFolderGroupMapping.AddRange(newMappings);
                        await _flowsterContext.SaveChangesAsync();
                    }

                    // ParentId is parsed back to an int. A non-numeric value makes Convert.ToInt32
                    // throw, and the catch logs and rethrows.
                    if (!string.IsNullOrWhiteSpace(folder.ParentId))
                    {
                        await CheckParentFolderAndAddRights(Convert.ToInt32(folder.ParentId), assignedGroups);
                    }

                    await SetSubfolderRights(id, assignedGroups);
                    var subversions = await _flowsterContext.Script.Where(x => x.FolderId == id).ToListAsync();
                    foreach (var script in subversions)
                    {
                        // Passing true skips the parent walk for each script, because the walk for
                        // this folder's ancestors was done above, and this folder already holds
                        // exactly these groups.
                        await EditScriptVersionRights(script.Id, assignedGroups, true);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("EditScriptFolderRights", e);
                throw e;
            }
        }

        /// <summary>
        /// Works depth first through the children of parentId. For each child, it replaces the
        /// folder mappings, resets the script mappings of the Script rows stored directly in it,
        /// and then recurses into its own children. It returns true, including when there are no
        /// children.
        /// </summary>
        private async Task<bool> SetSubfolderRights(int parentId, List<int> assignedGroups)
        {
            try
            {
                List<ScriptFolder> folders = await _flowsterContext.ScriptFolder.Include(x => x.ScriptFolderGroupMapping)
                    .Where(x => x.ParentId == parentId.ToString()).ToListAsync();
                if (folders.Any())
                {
                    foreach (var folder in folders)
                    {
                        // This is the same lazy Select pattern as in EditScriptFolderRights; each
                        // enumeration builds new mapping instances for this child folder.
                        var newMappings = assignedGroups.Select(x => new ScriptFolderGroupMapping()
                        {
                            IdGr = x,
                            IdFolder = folder.Id
                        });
                        if (folder.ScriptFolderGroupMapping.Any())
                        {
                            _flowsterContext.ScriptFolderGroupMapping.RemoveRange(folder.ScriptFolderGroupMapping);
                            await _flowsterContext.SaveChangesAsync();
                        }

                        if (newMappings.Any())
                        {
                            _flowsterContext.ScriptFolderGroupMapping.AddRange(newMappings);
                            await _flowsterContext.SaveChangesAsync();
                        }

                        var subversions = await _flowsterContext.Script.Where(x => x.FolderId == folder.Id).ToListAsync();
                        foreach (var script in subversions)
                        {
                            await EditScriptVersionRights(script.Id, assignedGroups, true);
                        }

                        // The recursion runs only when this child has children of its own; a call
                        // for a leaf would find none and simply return true.
                        if (await _flowsterContext.ScriptFolder.AnyAsync(x => x.ParentId == $"{folder.Id}"))
                        {
                            await SetSubfolderRights(folder.Id, assignedGroups);
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("EditScriptVersionRights", e);
                throw e;
            }
        }

        /// <summary>
        /// Replaces a Script row's group mappings with assignedGroups. Unless skipParentCheck is
        /// true, it then adds any of those groups that are missing from the script's folder and
        /// from each ancestor folder. Null and false both run that parent check. An empty
        /// assignedGroups removes every mapping. It returns false when the id is unknown.
        /// </summary>
        public async Task<bool> EditScriptVersionRights(int id, List<int> assignedGroups, bool? skipParentCheck = null)
        {
            try
            {
                var scriptToEdit = await _flowsterContext.Script.FirstOrDefaultAsync(s => s.Id == id);
                if (scriptToEdit == null)
                {
                    return false;
                }

                var oldGroups =
                    await _flowsterContext.ScriptGroupMapping.Where(x => x.IdScript == scriptToEdit.Id).ToListAsync();
                // The old rows are removed and saved before the new ones are added, so the script
                // ends up with exactly assignedGroups.
                _flowsterContext.ScriptGroupMapping.RemoveRange(oldGroups);
                await _flowsterContext.SaveChangesAsync();
                foreach (var groupId in assignedGroups)
                {
                    var group = new ScriptGroupMapping()
                    {
                        IdGr = groupId,
                        IdScript = scriptToEdit.Id
                    };
                    _flowsterContext.ScriptGroupMapping.Add(group);
                }

                await _flowsterContext.SaveChangesAsync();
                var folderId = scriptToEdit.FolderId;

                if (skipParentCheck == null || skipParentCheck == false)
                {
                    await CheckParentFolderAndAddRights(folderId, assignedGroups);
                }

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("EditScriptVersionRights", e);
                throw e;
            }
        }

        /// <summary>
        /// Walks up from directFolderId through ParentId, adding groups that are not yet mapped and
        /// never removing any. It stops at a folder with an empty ParentId or an unknown id.
        /// Example: for script groups [3,4], if folder 8 has [4] and its parent 2 has none, folder
        /// 8 gains 3 and folder 2 gains 3 and 4. Exceptions here propagate to the calling method's
        /// catch.
        /// </summary>
        public async Task CheckParentFolderAndAddRights(int directFolderId, List<int> scriptRights)
        {
            var f = await _flowsterContext.ScriptFolder.FirstOrDefaultAsync(x => x.Id == directFolderId);
            var folder = f;
            if (folder != null)
            {
                // mappedGroups is read once per folder, so a group id that appears twice in
                // scriptRights is inserted twice. Each insert is saved individually.
                List<int> mappedGroups = await _flowsterContext.ScriptFolderGroupMapping
                    .Where(x => x.IdFolder == folder.Id).Select(x => x.IdGr).ToListAsync();
                foreach (var grp in scriptRights)
                {
                    if (!mappedGroups.Any(x => x == grp))
                    {
                        ScriptFolderGroupMapping mapping = new ScriptFolderGroupMapping()
                        {
                            IdGr = grp,
                            IdFolder = folder.Id
                        };
                        _flowsterContext.ScriptFolderGroupMapping.Add(mapping);
                        await _flowsterContext.SaveChangesAsync();
                    }
                }

                // ParentId text is converted to the parent's id; a non-numeric value throws from
                // Convert.ToInt32.
                if (!string.IsNullOrWhiteSpace(folder.ParentId))
                {
                    await CheckParentFolderAndAddRights(Convert.ToInt32(folder.ParentId), scriptRights);
                }
            }
        }

        /// <summary>
        /// Deletes one Script row together with its timestamp links and group mappings in a single
        /// save. An unknown id leaves script null, and the script.Id access throws.
        /// </summary>
        public async Task<bool> DeleteScriptVersion(int id)
        {
            try
            {
                var script = _flowsterContext.Script.FirstOrDefault(a => a.Id == id);
                var timestampMappings = await _flowsterContext.ScriptsTimestampsMapping.Where(x => x.ScriptId == script.Id).ToListAsync();
                if (timestampMappings.Any())
                {
                    _flowsterContext.ScriptsTimestampsMapping.RemoveRange(timestampMappings);
                }
                // groupMappings is a deferred query; Any and RemoveRange each run it against the
                // database.
                var groupMappings =
                    _flowsterContext.ScriptGroupMapping.Where(a => a.IdScript == id);
                if (groupMappings.Any())
                {
                    _flowsterContext.ScriptGroupMapping.RemoveRange(groupMappings);
                }

                _flowsterContext.Script.Remove(script);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("DeleteScript", e);
                throw e;
            }
        }
         /// <summary>
         /// Deletes a ScriptVersion entry, every Script row that points to it through VersionId,
         /// and those rows' group mappings, all in a single save. Only group mappings are removed
         /// along with each Script row.
         /// </summary>
         public async Task<bool> DeleteScript(int id)
        {
            try
            {
                var scriptVersion = _flowsterContext.ScriptVersion.FirstOrDefault(a => a.Id == id);
                // The removals are only staged while the loop runs; all of them reach the database
                // together at the SaveChangesAsync below.
                foreach (var script in _flowsterContext.Script.Where(a => a.VersionId == id))
                {
                    var groupMappings =
                        _flowsterContext.ScriptGroupMapping.Where(a => a.IdScript == script.Id);
                    _flowsterContext.ScriptGroupMapping.RemoveRange(groupMappings);
                    _flowsterContext.Script.Remove(script);
                }

                _flowsterContext.ScriptVersion.Remove(scriptVersion);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("DeleteScriptVersion", e);
                throw e;
            }
        }
        /// <summary>
        /// Deletes a folder subtree from the bottom up. Each child folder is deleted by a recursive
        /// call that saves on its own. Then this folder's ScriptVersion entries, their Script rows
        /// and the script group mappings are removed, followed by the folder's own mappings and the
        /// folder itself, in one save. An unknown id throws once the null folder is used.
        /// </summary>
        public async Task<bool> DeleteScriptFolder(int id)
        {
            try
            {
                var folder = await _flowsterContext.ScriptFolder.FirstOrDefaultAsync(a => a.Id == id);
                var scriptFolder = folder;
                var folders = _flowsterContext.ScriptFolder.Where(a => a.ParentId == $"{id}");
                //subfolders
                if (await folders.CountAsync() > 0)
                {
                    // ToList loads the child ids first, so the recursive calls, which save, do not
                    // run while this query is still being read.
                    foreach (var sf in folders.ToList())
                    {
                        await DeleteScriptFolder(sf.Id);
                    }
                }

                // Each ScriptVersion in this folder is removed after its Script rows and their
                // group mappings; all these removals share the final save.
                foreach (var scriptVersion in _flowsterContext.ScriptVersion.Where(a => a.IdFolderScript == id)
                    .ToList())
                {
                    foreach (var script in _flowsterContext.Script.Where(a => a.VersionId == scriptVersion.Id)
                        .ToList())
                    {
                        var groupMappings =
                            _flowsterContext.ScriptGroupMapping.Where(a => a.IdScript == script.Id);
                        _flowsterContext.ScriptGroupMapping.RemoveRange(groupMappings);
                        _flowsterContext.Script.Remove(script);
                    }

                    _flowsterContext.ScriptVersion.Remove(scriptVersion);
                }

                foreach (var mapping in _flowsterContext.ScriptFolderGroupMapping.Where(a => a.IdFolder == scriptFolder.Id))
                {
                    _flowsterContext.ScriptFolderGroupMapping.Remove(mapping);
                }
                _flowsterContext.ScriptFolder.Remove(scriptFolder);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("DeleteScriptFolder", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns one folder as a DTO, or null when the id is unknown. With includeAllChildren,
        /// SubFolders is filled with the whole subtree, one query per folder plus one per child
        /// list. No user filtering is applied.
        /// </summary>
        public async Task<CScriptFolderDto> GetFolderById(int id, bool includeAllChildren = false)
        {
            try
            {
                var folder = await _flowsterContext.ScriptFolder.Include(sf => sf.ScriptFolderGroupMapping).Include(sf => sf.ScriptVersion)
                    .ThenInclude(sv => sv.Script).ThenInclude(s => s.ScriptGroupMapping)
                    .FirstOrDefaultAsync(x => x.Id == id);
                if (folder != null)
                {
                    var fold = new CScriptFolderDto(folder);
                    if (includeAllChildren)
                    {
                        // Appending "" converts the int to the text form stored in ParentId; for
                        // example, 15 is compared as "15".
                        List<int> folders = await _flowsterContext.ScriptFolder.Where(a => a.ParentId == id + "").Select(x => x.Id).ToListAsync();
                        List<CScriptFolderDto> subfolders = new List<CScriptFolderDto>();
                        foreach (var f in folders)
                        {
                            subfolders.Add(await GetFolderById(f, true));
                        }

                        fold.SubFolders = subfolders;
                    }

                    return fold;
                }

                return null;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetFolderById()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns true when any timestamp links to the Script id. When timestampId is given, it
        /// returns true only if that specific link exists.
        /// </summary>
        public async Task<bool> IsScriptUsedByTimestamp(int id, int? timestampId = null)
        {
            try
            {
                if (timestampId == null)
                {
                    return await _flowsterContext.ScriptsTimestampsMapping.AnyAsync(p => p.ScriptId == id);
                }

                return await _flowsterContext.ScriptsTimestampsMapping.AnyAsync(p =>
                    p.ScriptId == id && p.TimestampId == timestampId);
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetFolderById()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns the distinct folders that hold at least one Script row visible to the user,
        /// optionally only active ones. Non-masters without group id 1 see only the Script rows
        /// mapped to one of their admin groups; for masters, the group lookup is skipped. Folders
        /// come from the scripts, not from folder mappings, so a folder with no visible script is
        /// left out.
        /// </summary>
        public async Task<List<CScriptFolderDto>> GetFileRepositoryTreeForUser(int userId, bool onlyActive)
        {
            try
            {
                List<CScriptFolderDto> result = new List<CScriptFolderDto>();
                var user = await _userManagementService.GetUserById(userId);
                bool isUserMaster = await _userManagementService.IsUserMasterTenant(user.Identifier, user.Domain);
                List<int> adminGroupIdsForUser = new List<int>();
                List<GroupUserBaseDto> grps = new List<GroupUserBaseDto>();
                if (!isUserMaster)
                {
                    grps = await _userManagementService.GetGroupsForUser(user.Identifier, true, user.Domain);
                    foreach (GroupUserBaseDto g in grps)
                    {
                        if (g.GetType() == typeof(GroupContainerDto))
                        {
                            var bg = (GroupContainerDto)g;
                            if (bg.GroupType == GroupTypeEnum.AdminGroup)
                            {
                                adminGroupIdsForUser.Add(bg.Id);
                            }
                        }
                    }
                }
                IQueryable<Script> fileVersions = _flowsterContext.Script.Include(o => o.ScriptVersion).ThenInclude(o => o.ScriptFolder);
                if (!isUserMaster && !adminGroupIdsForUser.Contains(1))
                {
                    // The ids of the mapped Script rows are fetched first and then used as an IN
                    // filter on the main query.
                    var mappedFileVersionIds = await _flowsterContext.ScriptGroupMapping.Where(o => adminGroupIdsForUser.Contains(o.IdGr)).Select(o => o.IdScript).ToListAsync();
                    fileVersions = fileVersions.Where(o => mappedFileVersionIds.Contains(o.Id));
                }

                if (onlyActive)
                {
                    fileVersions = fileVersions.Where(o => o.IsActive == true);
                }

                // Distinct compares entity references. Because this is a tracked query, EF returns
                // one instance per row, so repeated entries and folders collapse. For example,
                // three Script rows under two entries of the same folder yield one folder.
                var folders = (await fileVersions.ToListAsync()).Select(o => o.ScriptVersion).Distinct().ToList().Select(o => o.ScriptFolder).Distinct().ToList();
                result.AddRange(folders.Select(o => new CScriptFolderDto(o)));
                return result;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetFileRepositoryTreeForUser()", e);
                throw e;
            }
        }

        /// <summary>
        /// Turns a slash-separated path into the decrypted content of a file's active version. The
        /// first segment names a root folder, ignoring case; the middle segments name nested
        /// subfolders; the last segment names the ScriptVersion entry. Example:
        /// "Root/Sub/Deep/file.txt" looks up root Root, then Sub under it, then Deep under Sub, and
        /// reads file.txt from Deep. A path with fewer than two segments, or any failed lookup,
        /// gives an empty string.
        /// </summary>
        public async Task<string> GetFileRepositoryContentByFilePath(string filePath)
        {
            try
            {
                // The path is split on '/' only, and no segment is trimmed.
                string[] filePathParts = filePath.Split('/');
                if (filePathParts.Length >= 2)
                {
                    // A root here needs a null or empty ParentId; a ParentId of only whitespace is
                    // not treated as a root by this check.
                    var folder = await _flowsterContext.ScriptFolder.FirstOrDefaultAsync(o =>
                        o.Name.ToLower() == filePathParts[0].ToLower() && string.IsNullOrEmpty(o.ParentId));
                    if (folder != null)
                    {
                        // With exactly two segments, the file is read directly from the root
                        // folder.
                        if (filePathParts.Length == 2)
                        {
                            return await GetActiveFileVersionContent(folder.Id, filePathParts[1]);
                        }

                        // rest holds the segments between the root and the file name. With four
                        // segments, Skip(1).Take(2) gives indices 1 and 2.
                        var rest = filePathParts.Skip(1).Take(filePathParts.Length - 2).ToList();
                        int lookupFolderId = folder.Id;
                        bool bUsedParentFolder = false;
                        foreach (var pathPart in rest)
                        {
                            var currentPart = await GetScriptChildByNameAndParentId(lookupFolderId, pathPart);
                            if (currentPart != null)
                            {
                                lookupFolderId = currentPart.Id;
                                // The flag is set when a segment whose text equals the last middle
                                // segment resolves. The loop stops at the first segment that fails
                                // to resolve.
                                if (pathPart == rest.Last())
                                    bUsedParentFolder = true;
                            }
                            else
                            {
                                break;
                            }
                        }

                        if (bUsedParentFolder)
                        {
                            return await GetActiveFileVersionContent(lookupFolderId, filePathParts.Last());
                        }
                    }
                }

                return "";
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetFileRepositoryContentByFilePath()", e);
                throw e;
            }
        }

        /// <summary>
        /// Finds a direct child folder by parent id and name, ignoring case. If several children
        /// share the name, the first one found is returned.
        /// </summary>
        private async Task<ScriptFolder> GetScriptChildByNameAndParentId(int parentId, string name)
        {
            try
            {
                return await _flowsterContext.ScriptFolder.FirstOrDefaultAsync(o =>
                    o.ParentId == parentId.ToString() && o.Name.ToLower() == name.ToLower());
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetScriptChildByNameAndParentId()", e);
                throw e;
            }
        }

        /// <summary>
        /// Finds the ScriptVersion entry by name, ignoring case, within the folder, then takes the
        /// first Script row marked active for it. It returns that row's Value decrypted by
        /// Decrypt.WithAES, which is passed the string from Globals.GetString(Globals.lsb).
        /// </summary>
        private async Task<string> GetActiveFileVersionContent(int folderId, string fileName)
        {
            try
            {
                var file = await _flowsterContext.ScriptVersion.FirstOrDefaultAsync(o =>
                    o.Name.ToLower() == fileName.ToLower() && o.IdFolderScript == folderId);
                if (file != null)
                {
                    var script = await _flowsterContext.Script.FirstOrDefaultAsync(o =>
                        o.IsActive == true && o.VersionId == file.Id);
                    if (script != null)
                    {
                        return Decrypt.WithAES(script.Value, Globals.GetString(Globals.lsb));
                    }
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("GetActiveFileVersionContent()", e);
                throw e;
            }

            // Reached when the file entry or its active version is not found; callers receive an
            // empty string, not null.
            return "";
        }
    }
}
