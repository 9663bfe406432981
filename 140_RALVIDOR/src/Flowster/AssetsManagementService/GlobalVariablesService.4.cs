/*
 * Links global variables and their attributes to workflow timestamps and their parameters through
 * mapping tables in the shared database context. Some links are made one at a time from ids, and
 * others are datasource links that are rebuilt per parameter from what that parameter's datasource
 * resolves to. AssignGVsFromDataSourceToTimestamp decides whether a rebuild is needed and then
 * drives AddGVToWFTimestamp. That method deletes a parameter's old datasource rows before it
 * writes new ones. CloneGVDataSourceByTimestampId copies datasource rows from one timestamp to
 * another, and every method logs any exception under a method label and rethrows it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using Microsoft.EntityFrameworkCore;
using VariableAttributeDto = RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables.VariableAttributeDto;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        /// <summary>
        /// Task that will check to see if the timestamps assigned or not to this folder.
        /// </summary>
        /// <param name="gvFolderID"></param>
        /// <returns></returns>
        public async Task<bool> CheckGVFolderForAnyTimestampsAssigned(int gvFolderID)
        {
            try
            {
                // The folder lookup runs synchronously, and an unknown id falls through to false.
                var gvFolderEntity = _flowsterContext.GvFolder.FirstOrDefault(x => x.Id == gvFolderID);

                if (gvFolderEntity != null)
                {
                    // The folder's variables are fetched by the folder's name rather than its id,
                    // so the helper's name matching decides which variables count.
                    var possibleGVs = await GetAllVariablesForGVFolderName(gvFolderEntity.Name);


                    // Returns true as soon as one variable of the folder has at least one row in
                    // the direct timestamp mapping table. Datasource mappings are not considered
                    // here, and an empty folder gives false.
                    if (possibleGVs.Any(x => _flowsterContext.GvTimestampMapping.Any(t => t.IdGlobalVariable == x.Id)))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckGVFolderForAnyTimestampsAssigned()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Task that will clone the gv datasources from old timestamp in the new one based on the parameters id.
        /// </summary>
        /// <param name="newTimestampId"></param>
        /// <param name="oldTimestampId"></param>
        /// <returns></returns>
        public async Task<bool> CloneGVDataSourceByTimestampId(int newTimestampId, int oldTimestampId)
        {
            try
            {
                // Only the old timestamp's datasource rows are read, and rows for the new
                // timestamp are only ever added, never updated.
                var gvDatasourcesMapping = await _flowsterContext.GvDatasourceMapping
                    .Where(a => a.WfTimestampId == oldTimestampId).ToListAsync();

                // All parameters of every timestamp are loaded, then filtered to the new timestamp
                // in memory on each pass of the outer loop.
                var parameters = await _flowsterContext.WfParameter.ToListAsync();

                // Rows are paired by position, so the nth old mapping gets the nth parameter of
                // the new timestamp. Example: with three old rows and two new parameters, rows 0
                // and 1 go onto parameters 0 and 1, while row 2 finds nothing after Skip(2) and is
                // not copied. No OrderBy is applied, so position follows the order the queries
                // return.
                var mappingIdx = 0;
                foreach (var gvDatasource in gvDatasourcesMapping)
                {
                    // This loop runs at most once, because the break after the Add keeps the copy
                    // to one new row per old row.
                    foreach (var parameter in parameters.Where(a => a.IdWfTimestamp == newTimestampId).Skip(mappingIdx))
                    {
                        _flowsterContext.GvDatasourceMapping.Add(new GvDatasourceMapping()
                        {
                            GlobalVariableId = gvDatasource.GlobalVariableId,
                            WfParameterId = parameter.Id,
                            WfTimestampId = newTimestampId
                        });

                        break;
                    }

                    // The index grows even when no parameter was left, so every later row also
                    // finds none.
                    mappingIdx++;
                }

                // All new rows are saved in one call, and true is returned even when nothing was
                // copied.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckGVFolderForAnyTimestampsAssigned()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Task that will assign to the selected timestamp an attribute from a global variable.
        /// </summary>
        /// <param name="gvId"></param>
        /// <param name="timestampId"></param>
        /// <param name="gvAttribute"></param>
        /// <returns></returns>
        public async Task<bool> AssignGlobalVariableAttributeToTimestamp(int gvId, int timestampId, string gvAttribute)
        {
            try
            {
                // A timestamp whose Type is "deleted", in any letter case, is treated as absent
                // and gives false.
                var selectedTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(x => x.Id == timestampId && x.Type.ToLower() != "deleted");

                if (selectedTimestamp != null)
                {
                    var gvEntity = await _flowsterContext.GvVariable.FirstOrDefaultAsync(x => x.Id == gvId);

                    if (gvEntity != null)
                    {
                        var attributesForGv = await GetGVAttributes(gvEntity.Id);

                        // The attribute is chosen by name from the variable's own attributes, so a
                        // name belonging to another variable is not found.
                        var attributeFound = attributesForGv.FirstOrDefault(a => a.Name == gvAttribute);

                        if (attributeFound != null)
                        {
                            // If the attribute, variable and timestamp are already linked, nothing
                            // is added and the method returns false, so repeating the call changes
                            // nothing.
                            if (!await _flowsterContext.GvAttributeTimestampMapping.AnyAsync(a =>
                                    a.AttributeId == attributeFound.ID && a.VariableId == gvId &&
                                    a.TimestampId == timestampId))
                            {
                                var newGVAttributeTimestamp = new GvAttributeTimestampMapping()
                                {
                                    TimestampId = timestampId,
                                    VariableId = gvId,
                                    AttributeId = attributeFound.ID
                                };

                                await _flowsterContext.GvAttributeTimestampMapping.AddAsync(newGVAttributeTimestamp);

                                // Reports true only when the save affected at least one row.
                                return await _flowsterContext.SaveChangesAsync() > 0;
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AssignGlobalVariableAttributeToTimestamp()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Task that will assign a Global Variable to the selected timestamp.
        /// </summary>
        /// <param name="gvID"></param>
        /// <param name="timestampID"></param>
        /// <returns></returns>
        public async Task<bool> AssignGlobalVariableToTimestamp(int gvID, int timestampID)
        {
            try
            {
                // Deleted timestamps are skipped by the same case-insensitive Type check as in the
                // attribute method.
                var selectedTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(x => x.Id == timestampID && x.Type.ToLower() != "deleted");

                if (selectedTimestamp != null)
                {
                    var selectedGV = await _flowsterContext.GvVariable.FirstOrDefaultAsync(x => x.Id == gvID);

                    if (selectedGV != null)
                    {
                        // There is no duplicate check here, so every successful call adds another
                        // mapping row, even for a pair that is already linked.
                        GvTimestampMapping newTimestampGvMapping = new GvTimestampMapping()
                        {
                            IdGlobalVariable = selectedGV.Id,
                            IdWfTimestamp = selectedTimestamp.Id,
                        };

                        _flowsterContext.GvTimestampMapping.Add(newTimestampGvMapping);
                        await _flowsterContext.SaveChangesAsync();

                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AssignGlobalVariableToTimestamp()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Task that will check if any datasource mapping is present on the workflow.
        /// Case: Not found => will assign the GVs to it.
        /// Case: Found => will do nothing.
        /// </summary>
        /// <param name="timestampID"></param>
        /// <param name="parameterID"></param>
        /// <returns></returns>
        public async Task<bool> AssignGVsFromDataSourceToTimestamp(int timestampID, int parameterID = -1)
        {
            try
            {
                // For a single parameter (id above zero) the check is skipped, so this stays false
                // and that parameter's mappings are always rebuilt.
                bool datasourceFound = false;

                // With no parameter given, the check runs with the same non-positive id and
                // therefore looks for any datasource row on the timestamp. One found row stops the
                // whole rebuild.
                if (parameterID <= 0)
                    datasourceFound = await CheckGVTimestampWithDataSourceExistence(timestampID, parameterID);

                if (!datasourceFound)
                {
                    //Get all the timestamp's parameters
                    if (parameterID <= 0)
                    {
                        var parameters = await _flowsterContext.WfParameter.Where(a => a.IdWfTimestamp == timestampID)
                            .ToListAsync();

                        // Parameters are rebuilt one by one, and each rebuild saves on its own, so
                        // an exception partway through leaves the earlier parameters already
                        // rewritten.
                        foreach (var parameter in parameters)
                        {
                            int paramId = parameter.Id;
                            await AddGVToWFTimestamp(timestampID, paramId);
                        }

                        return true;
                    }
                    else
                    {
                        await AddGVToWFTimestamp(timestampID, parameterID);
                        return true;
                    }
                }

                // False means the timestamp already had datasource mappings and nothing was
                // changed.
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AssignGVsFromDataSourceToTimestamp()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Task that will return if gvs are assigned to a paramterer or not.
        /// </summary>
        /// <param name="timestampId"></param>
        /// <param name="parameterId"></param>
        /// <returns></returns>
        public async Task<bool> CheckGVTimestampWithDataSourceExistence(int timestampId, int parameterId = -1)
        {
            try
            {
                //parameterId => Change a datasource for a single parameter
                //parameterid = -1 => Change a downstream impact on timestamp
                if (parameterId > 0)
                    return (await _flowsterContext.GvDatasourceMapping.FirstOrDefaultAsync(a =>
                                a.WfTimestampId == timestampId && a.WfParameterId == parameterId) !=
                            null);

                // Reached for a zero or negative parameter id, where any datasource row on the
                // timestamp counts, whatever its parameter.
                return (await _flowsterContext.GvDatasourceMapping.FirstOrDefaultAsync(a =>
                            a.WfTimestampId == timestampId) !=
                        null);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckGVTimestampWithDataSourceExistence()",
                    ex);
                throw ex;
            }
        }


        /// <summary>
        /// Method that will add to the workfow timestamp the existing variables in the datasource
        /// </summary>
        /// <param name="timestampId"></param>
        /// <param name="paramId"></param>
        /// <returns></returns>
        public async Task AddGVToWFTimestamp(int timestampId, int paramId)
        {
            try
            {
                // The helper's result mixes CVariableDto items for variables with
                // VariableAttributeDto items for attributes, and the two loops below split them by
                // type.
                var parameters = await GetTimestampParameterGlobalVariablesById(timestampId, paramId);


                // The rows are loaded without tracking and passed to RemoveRange, which marks them
                // deleted. Saving straight away clears the parameter's old variable rows before
                // the new ones are looked up.
                var possibleWrongGVDatasourceMapping = await _flowsterContext.GvDatasourceMapping.AsNoTracking()
                    .Where(a => a.WfParameterId == paramId && a.WfTimestampId == timestampId).ToListAsync();

                _flowsterContext.GvDatasourceMapping.RemoveRange(possibleWrongGVDatasourceMapping);
                await _flowsterContext.SaveChangesAsync();

                foreach (var gvName in parameters.Where(a => a is CVariableDto).Cast<CVariableDto>())
                {
                    // Variables are matched to the datasource by name only.
                    var gvVariableFound = await _flowsterContext.GvVariable.FirstOrDefaultAsync(a => a.Name == gvName.Name);

                    // A name with no matching variable is still recorded, with a GlobalVariableId
                    // of -1.
                    int gvId = -1;
                    if (gvVariableFound != null)
                    {
                        gvId = gvVariableFound.Id;
                    }

                    // This query reads the database, where this parameter's rows were just
                    // deleted, and rows added earlier in this loop are unsaved and so not seen by
                    // it.
                    var gvTimestampFound = await _flowsterContext.GvDatasourceMapping.FirstOrDefaultAsync(a => a.GlobalVariableId == gvId && a.WfParameterId == paramId && a.WfTimestampId == timestampId);

                    if (gvTimestampFound == null)
                    {
                        _flowsterContext.GvDatasourceMapping.Add(new GvDatasourceMapping()
                        {
                            GlobalVariableId = gvId,
                            WfParameterId = paramId,
                            WfTimestampId = timestampId,
                        });
                    }
                }

                // The parameter's attribute rows are cleared the same way, and in this table
                // WorkflowId holds the timestamp id.
                var possibleWrongGVAttributeDatasourceMapping = await _flowsterContext.GvAttributeDatasourceMapping.AsNoTracking()
                    .Where(a => a.ParameterId == paramId && a.WorkflowId == timestampId).ToListAsync();

                _flowsterContext.GvAttributeDatasourceMapping.RemoveRange(possibleWrongGVAttributeDatasourceMapping);

                await _flowsterContext.SaveChangesAsync();

                foreach (var attribute in parameters.Where(a => a is VariableAttributeDto).Cast<VariableAttributeDto>())
                {
                    // The lookup needs both the name and the owning variable id, so equal
                    // attribute names on different variables stay apart.
                    var gvAttributeFound = await _flowsterContext.GvAttribute.FirstOrDefaultAsync(a => a.Name == attribute.Name && a.IdGvVariable == attribute.IdGvVariable);

                    // An unmatched attribute is still stored with -1 as its id, while its
                    // GlobalVariableId comes from the dto.
                    int atId = -1;
                    if (gvAttributeFound != null)
                    {
                        atId = gvAttributeFound.Id;
                    }

                    var gvTimestampFound = await _flowsterContext.GvAttributeDatasourceMapping.FirstOrDefaultAsync(a => a.GvAttributeId == atId && a.ParameterId == paramId && a.WorkflowId == timestampId);

                    if (gvTimestampFound == null)
                    {
                        _flowsterContext.GvAttributeDatasourceMapping.Add(new GvAttributeDataSourceMapping()
                        {
                            GvAttributeId = atId,
                            ParameterId = paramId,
                            WorkflowId = timestampId,
                            GlobalVariableId = attribute.IdGvVariable,
                        });
                    }
                }

                // One save writes every new variable and attribute row. The two earlier saves have
                // already applied the deletions, so an exception here leaves the parameter without
                // datasource mappings.
                await _flowsterContext.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddGVToWFTimestamp()", ex);
                throw ex;
            }
        }
    }
}
