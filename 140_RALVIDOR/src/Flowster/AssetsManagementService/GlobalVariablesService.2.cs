/*
 * Stores and edits global variables, their attributes and the admin-group mappings that grant
 * rights on them, all through the shared _flowsterContext. Each method loads or changes entities
 * on that context and commits with SaveChangesAsync. Several methods commit in more than one step,
 * so earlier steps stay saved if a later one fails. DTO type values are turned into stored strings
 * by GetGlobalVariableString, and the Check methods compare stored types lower-cased against a
 * parsed GlobalVariableType. Most methods log exceptions through _loggingService and rethrow them;
 * the Check methods and GetGVAttributes return false or an empty list instead, and the two
 * rights-saving methods have no handler.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        /// <summary>
        /// Creates the variable in three commits: the variable row, then one commit per default
        /// admin group, then all attributes in one batch. If a later step throws, the rows already
        /// committed stay in the database.
        /// </summary>
        public async Task<int> AddGlobalVariable(CVariableDto variable, List<int> defaultAdminGrps)
        {
            try
            {
                var variableToAdd = new GvVariable
                {
                    Name = variable.Name,
                    Description = variable.Description,
                    Type = await GetGlobalVariableString(variable.Type),
                    Value = variable.Value,
                    FolderName = variable.FolderName,
                    FileName = variable.FileName
                };
                // The row must be saved before the group mappings and attributes are built,
                // because they need its generated Id.
                _flowsterContext.GvVariable.Add(variableToAdd);
                await _flowsterContext.SaveChangesAsync();
                // Reloads the row by name to get its Id, so the Id comes from the first variable
                // with that name.
                var added = await _flowsterContext.GvVariable.FirstAsync(x => x.Name == variable.Name);
                var idVariable = added.Id;

                #region GvGroupMapping
                if (defaultAdminGrps != null)
                {
                    foreach (var assignGroup in defaultAdminGrps)
                    {
                        // Each id in defaultAdminGrps is resolved through the user management
                        // service, and the mapping uses the returned group's Id. If the lookup
                        // returns null, reading group.Id throws, and the exception is logged and
                        // rethrown with the variable already saved.
                        var group = await _userManagementService.GetGroupByIdAsync(assignGroup, true);
                        var m = new GvGroupMapping
                        {
                            IdGrp = group.Id,
                            IdGv = idVariable
                        };
                        _flowsterContext.GvGroupMapping.Add(m);
                        await _flowsterContext.SaveChangesAsync();
                    }
                }
                #endregion GvGroupMapping

                // A null or empty Attributes list skips this block, so the variable is created
                // with no attributes.
                if (variable.Attributes != null && variable.Attributes.Any())
                {
                    // The Select is lazy, so the projection runs when AddRange enumerates it. Each
                    // type conversion blocks on GetGlobalVariableString while that happens.
                    var attributes = variable.Attributes.Select(x => new GvAttribute
                    {
                        Name = x.Name,
                        Description = x.Description,
                        Type = GetGlobalVariableString(x.Type).GetAwaiter().GetResult(),
                        Value = x.Value,
                        IdGvVariable = variableToAdd.Id
                    });

                    _flowsterContext.GvAttribute.AddRange(attributes);
                    await _flowsterContext.SaveChangesAsync();
                }

                // Returns the key of the entity that was added, not the one found by the name
                // lookup.
                return variableToAdd.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddVariable", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Adds the attributes to an existing variable in one commit. It returns false without
        /// saving when the list is empty or no variable has variableId.
        /// </summary>
        public async Task<bool> AddGVAttributes(List<VariableAttributeDto> attributes, int variableId)
        {
            try
            {
                // A null list makes Any throw, so the exception is logged and rethrown rather than
                // returning false.
                if (!attributes.Any() || !_flowsterContext.GvVariable.Any(x => x.Id == variableId))
                    return false;

                var attributesToAdd = attributes.Select(x => new GvAttribute
                {
                    Name = x.Name,
                    Description = x.Description,
                    Type = GetGlobalVariableString(x.Type).GetAwaiter().GetResult(),
                    Value = x.Value,
                    IdGvVariable = variableId
                });

                _flowsterContext.GvAttribute.AddRange(attributesToAdd);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(AddGVAttributes), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Finds the attribute by its Id and overwrites every field from the DTO, including
        /// IdGvVariable. Setting a different IdGvVariable therefore moves the attribute to another
        /// variable.
        /// </summary>
        public async Task<bool> EditGVAttribute(VariableAttributeDto attribute)
        {
            try
            {
                var editingGVAttribute = await _flowsterContext.GvAttribute.FirstOrDefaultAsync(x => x.Id == attribute.ID);
                if (editingGVAttribute == null)
                    return false;

                editingGVAttribute.Name = attribute.Name;
                editingGVAttribute.Description = attribute.Description;
                editingGVAttribute.Type = await GetGlobalVariableString(attribute.Type);
                editingGVAttribute.Value = attribute.Value;
                editingGVAttribute.IdGvVariable = attribute.IdGvVariable;

                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(EditGVAttribute), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when a variable named gvName exists whose stored type matches
        /// gvImportedType. A string that ParseToEnum rejects by throwing is logged and gives false.
        /// </summary>
        public async Task<bool> CheckGVSameType(string gvName, string gvImportedType)
        {
            GlobalVariableType gvType;
            try
            {
                gvType = TypeConverter.ParseToEnum<GlobalVariableType>(gvImportedType, true, false);
                // Both sides are lower-cased, so a stored type in any casing matches the enum
                // name.
                var gv = await _flowsterContext.GvVariable.AnyAsync(a => a.Name == gvName && a.Type.ToLower() == gvType.ToString().ToLower());
                return gv;
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(CheckGVSameType), e);
            }
            return false;
        }

        /// <summary>
        /// Same check as CheckGVSameType, but for one attribute, found by its own name together
        /// with its parent variable's name.
        /// </summary>
        public async Task<bool> CheckGVAttributeSameType(string gvName, string gvAttribute, string gvAttributeImportedType)
        {
            GlobalVariableType gvAttributeType;
            try
            {
                gvAttributeType = TypeConverter.ParseToEnum<GlobalVariableType>(gvAttributeImportedType, true, false);
                var gv = await _flowsterContext.GvAttribute.Include(a => a.GvVariable).AnyAsync(a => a.Name == gvAttribute && a.GvVariable.Name == gvName && a.Type.ToLower() == gvAttributeType.ToString().ToLower());
                return gv;
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(CheckGVAttributeSameType), e);
            }
            return false;
        }

        /// <summary>
        /// Unlike EditGVAttribute, the attribute is found by the pair of variable name and
        /// attribute name. The DTO's Name and IdGvVariable then overwrite the stored ones, so one
        /// call can rename the attribute and move it to another variable.
        /// </summary>
        public async Task<bool> EditGVAttributeByName(VariableAttributeDto attribute, string gvName, string gvAttribute)
        {
            try
            {
                var editingGVAttribute = await _flowsterContext.GvAttribute.Include(a => a.GvVariable).FirstOrDefaultAsync(x => x.Name == gvAttribute && x.GvVariable.Name == gvName);
                if (editingGVAttribute == null)
                    return false;

                editingGVAttribute.Name = attribute.Name;
                editingGVAttribute.Description = attribute.Description;
                editingGVAttribute.Type = await GetGlobalVariableString(attribute.Type);
                editingGVAttribute.Value = attribute.Value;
                editingGVAttribute.IdGvVariable = attribute.IdGvVariable;

                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(EditGVAttributeByName), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Matches on the joined name "Variable.Attribute". For example, gvName "Db" and
        /// attributeName "Port" match an attribute Port under variable Db.
        /// </summary>
        public async Task<bool> CheckGVAttribute(string gvName, string attributeName)
        {
            try
            {
                return await _flowsterContext.GvAttribute.Include(a=>a.GvVariable).AnyAsync(attribute=> (attribute.GvVariable.Name + "." + attribute.Name )== gvName + "." + attributeName);
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(CheckGVAttribute), e);
            }
            return false;
        }


        /// <summary>
        /// Returns null for an unknown id, so callers must check for null. Query errors are logged
        /// and rethrown.
        /// </summary>
        public async Task<VariableAttributeDto> GetGVAttribute(int id)
        {
            try
            {
                var attribute = await _flowsterContext.GvAttribute.FirstOrDefaultAsync(x => x.Id == id);
                if (attribute != null)
                    return new VariableAttributeDto(attribute);
                return null;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetGVAttribute), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns false when no attribute has that id; otherwise it removes the attribute and
        /// commits at once.
        /// </summary>
        public async Task<bool> DeleteGVAttribute(int attributeId)
        {
            try
            {
                var gvAttribute = await _flowsterContext.GvAttribute.FirstOrDefaultAsync(x => x.Id == attributeId);

                if (gvAttribute == null)
                    return false;

                _flowsterContext.GvAttribute.Remove(gvAttribute);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(DeleteGVAttribute), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Eager-loads the attributes through the parent variable. An unknown variable id and any
        /// exception both give an empty list, so callers cannot tell "no attributes" from a failed
        /// query.
        /// </summary>
        public async Task<List<VariableAttributeDto>> GetGVAttributes(int variableId)
        {
            try
            {
                var gvAttributes = await _flowsterContext.GvVariable.Include(gv => gv.GvAttribute).FirstOrDefaultAsync(x => x.Id == variableId);

                if (gvAttributes == null)
                    return new List<VariableAttributeDto>();

                return gvAttributes.GvAttribute.Select(x => new VariableAttributeDto(x)).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetGVAttributes), ex);
                return new List<VariableAttributeDto>();
            }
        }

        /// <summary>
        /// Looks the variable up by name and overwrites its description, type and value. Name is
        /// set to the value it was found by, so it stays the same. FolderName, FileName and the
        /// group mappings are left unchanged.
        /// </summary>
        public async Task<bool> EditGvValueByNameAsync(CVariableDto variable)
        {
            try
            {
                var variableToEdit = await _flowsterContext.GvVariable.FirstOrDefaultAsync(p => p.Name == variable.Name);
                if (variableToEdit == null)
                {
                    return false;
                }

                variableToEdit.Name = variable.Name;
                variableToEdit.Description = variable.Description;
                variableToEdit.Type = await GetGlobalVariableString(variable.Type);
                variableToEdit.Value = variable.Value;

                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(EditGvValueByNameAsync), ex);
                throw ex;
            }
        }
        /// <summary>
        /// Replaces every group mapping of the variable with AssignedAdminGroups. The deletes and
        /// inserts go to the database in a single SaveChangesAsync.
        /// </summary>
        public async Task<bool> SaveGlobalVariableRights(int gvId, List<int> AssignedAdminGroups)
        {
            var variableToEdit = await _flowsterContext.GvVariable.FirstOrDefaultAsync(p => p.Id == gvId);
            if (variableToEdit == null)
            {
                return false;
            }

            // The query is only enumerated when RemoveRange runs, so the existing mappings are
            // marked for deletion before the new ones are added.
            var gvGM = _flowsterContext.GvGroupMapping.Where(x => x.IdGv == variableToEdit.Id);

            _flowsterContext.GvGroupMapping.RemoveRange(gvGM);
            for (int i = 0; i < AssignedAdminGroups.Count(); i++)
            {
                var m = new GvGroupMapping();
                m.IdGrp = AssignedAdminGroups[i];
                m.IdGv = gvId;
                _flowsterContext.GvGroupMapping.Add(m);
            }
            // True when any row changed. For example, 2 old mappings and the list [3, 5] give 2
            // deletes and 2 inserts, so 4 > 0 is true. No old mappings and an empty list give 0,
            // so the result is false.
            return (await _flowsterContext.SaveChangesAsync() > 0);
        }

        /// <summary>
        /// Resolves the folder by id and passes its name, not its id, to AssignGVRights. A missing
        /// folder or a false result from AssignGVRights returns false without saving.
        /// </summary>
        public async Task<bool> SaveFolderGlobalVariableRights(int folderId, List<int> AssignedAdminGroups)
        {
            var variablesFolder = await _flowsterContext.GvFolder.Where(p => p.Id == folderId).FirstOrDefaultAsync();

            var success = false;
            if (variablesFolder != null)
            {
                success = await AssignGVRights(variablesFolder.Name, AssignedAdminGroups);
                if (success)
                {
                    // Commits whatever AssignGVRights left pending on the context. If it wrote
                    // nothing, the result is false even though AssignGVRights succeeded.
                    success = (await _flowsterContext.SaveChangesAsync() > 0);
                }
            }
            return success;
        }

        /// <summary>
        /// Updates the variable and then rebuilds its group mappings, in separate commits. If
        /// adding a mapping fails, the edited fields and the removed old mappings stay saved.
        /// </summary>
        public async Task<bool> EditGlobalVariable(CVariableDto variable)
        {
            try
            {
                var variableToEdit = await _flowsterContext.GvVariable.FirstOrDefaultAsync(p => p.Id == variable.Id);
                if (variableToEdit == null)
                {
                    return false;
                }
                variableToEdit.Name = variable.Name;
                variableToEdit.Description = variable.Description;
                variableToEdit.Type = await GetGlobalVariableString(variable.Type);
                variableToEdit.Value = variable.Value;
                variableToEdit.FolderName = variable.FolderName;
                variableToEdit.FileName = variable.FileName;

                await _flowsterContext.SaveChangesAsync();

                // Old mappings are removed and committed before the new ones are added. A null
                // AssignedAdminGroups therefore leaves the variable with no mappings at all.
                var gvGM = _flowsterContext.GvGroupMapping.Where(x => x.IdGv == variable.Id);

                _flowsterContext.GvGroupMapping.RemoveRange(gvGM);
                await _flowsterContext.SaveChangesAsync();

                if (variable.AssignedAdminGroups != null)
                {
                    // Group ids are stored as given, without checking that the groups exist, and
                    // each mapping is committed on its own.
                    foreach (var assignGroup in variable.AssignedAdminGroups)
                    {
                        var m = new GvGroupMapping();
                        m.IdGrp = assignGroup;
                        m.IdGv = variable.Id;
                        _flowsterContext.GvGroupMapping.Add(m);
                        await _flowsterContext.SaveChangesAsync();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditVariable", ex);
                throw ex;
            }
        }

        public async Task<CVariableDto> GetGlobalVariable(int id)
        {
            try
            {
                // Loads the group mappings and attributes along with the variable, so they are
                // available to the CVariableDto constructor. An unknown id returns null.
                var gvariable = await _flowsterContext.GvVariable.Include(gv => gv.GvGroupMapping).Include(gv => gv.GvAttribute).FirstOrDefaultAsync(p => p.Id == id);
                if (gvariable != null)
                {
                    return new CVariableDto(gvariable);
                }
                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetGlobalVariable), ex);
                throw ex;
            }
        }
    }
}
