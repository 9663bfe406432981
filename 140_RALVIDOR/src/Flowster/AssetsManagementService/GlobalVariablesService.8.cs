/*
 * Finds global-variable tokens written as %#name#% or %#name.attribute#% in text and turns them
 * into DTOs. It also records which workflow timestamp's data-source parameter refers to which
 * variable and attribute. GlobalVariablesMatches extracts the token names. PushVariables resolves
 * them into a caller-owned list. AssignGlobalVariable checks a field for the tokens and delegates
 * attribute links to AssignGlobalVariableAttribute, which inserts a mapping row only after
 * checking for existing ones. All members share _flowsterContext, so each SaveChangesAsync call
 * also saves any other pending changes tracked on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        /// <summary>
        /// The lazy (.*?) makes "%#a#% x %#b#%" yield "a" and "b" rather than one long span, and
        /// group 1 drops the delimiters. Repeated tokens stay in the list, and null or blank
        /// content returns an empty list without running the regex.
        /// </summary>
        private List<string> GlobalVariablesMatches(string content)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(content))
                {
                    return Regex.Matches(content, @"%#(.*?)#%")
                        .Cast<Match>()
                        .Select(m => m.Groups[1].ToString())
                        .Select(a => a)
                        .ToList();
                }
                else
                    return new List<string>();
            }
            catch (Exception ex)
            {
                _loggingService.LogException("GlobalVariablesMatches()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Each token is resolved with one query. A token holding a dot is treated as
        /// variable.attribute, so "Server.Port" looks up attribute "Port" owned by variable
        /// "Server". Only the first two dot-separated parts are read, so "a.b.c" means variable "a"
        /// and attribute "b". Results are appended to finalList, which may already hold entries
        /// from the caller.
        /// </summary>
        private async Task PushVariables(List<string> variables, List<dynamic> finalList)
        {
            try
            {
                foreach (var item in variables)
                {
                    string gvName = item;
                    bool hasAttribute = false;
                    string attributeName = string.Empty;

                    if (gvName.Contains("."))
                    {
                        hasAttribute = true;
                        gvName = gvName.Split('.')[0];
                        attributeName = item.Split('.')[1];
                    }

                    if (!hasAttribute)
                    {
                        var gv = await _flowsterContext.GvVariable
                            .Include(x => x.GvAttribute)
                            .FirstOrDefaultAsync(a => a.Name == gvName);
                        if (gv != null)
                        {
                            // Before adding, finalList is searched only among CVariableDto entries
                            // with the same name, so a variable already present is not added
                            // twice.
                            if (finalList.Where(a => a is CVariableDto).Cast<CVariableDto>().FirstOrDefault(a => a.Name == gvName) == null)
                            {
                                var dto = new CVariableDto(gv);
                                finalList.Add(dto);
                            }
                        }
                    }
                    else
                    {
                        var gva = await _flowsterContext.GvAttribute
                            .Include(x => x.GvVariable)
                            .FirstOrDefaultAsync(a => a.Name == attributeName && a.GvVariable.Name == gvName);

                        if (gva != null)
                        {
                            // Attributes are matched by attribute name alone, so once "Port" of
                            // one variable is in the list, a "Port" of another variable is not
                            // added.
                            if (finalList.Where(a => a is VariableAttributeDto).Cast<VariableAttributeDto>().FirstOrDefault(a => a.Name == attributeName) == null)
                            {
                                var dto = new VariableAttributeDto(gva);
                                finalList.Add(dto);
                            }
                        }
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("PushVariables()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// True only when a row matches all four ids. The mapping table stores the timestamp id in
        /// its WorkflowId column.
        /// </summary>
        private async Task<bool> HasDatasourceAssignedGlobalVariableAttributes(int timestampId, int parameterId, int attributeId, int gvId) =>
            await _flowsterContext.GvAttributeDatasourceMapping
                .AnyAsync(a => a.GvAttributeId == attributeId &&
                          a.ParameterId == parameterId &&
                          a.WorkflowId == timestampId &&
                          a.GlobalVariableId == gvId);

        /// <summary>
        /// The type is lowered inside the query, so "Deleted" and "DELETED" both count.
        /// </summary>
        private async Task<bool> CheckIfTimestampIsDeleted(int timestampId) =>
            await _flowsterContext.WfTimestamp.AnyAsync(a => a.Id == timestampId && a.Type.ToLower() == "deleted");

        private async Task<bool> HasDatasourceAssignedGlobalVariable(int timestampId, int parameterId, int globalVariableId) =>
            (await _flowsterContext.GvDatasourceMapping.AnyAsync(a =>
             a.GlobalVariableId == globalVariableId &&
             a.WfParameterId == parameterId &&
             a.WfTimestampId == timestampId));

        /// <summary>
        /// Returns true only when a new row is inserted and saved. It returns false when the exact
        /// mapping exists or when the attribute is already mapped to this parameter and timestamp.
        /// It also returns false when nothing is saved or when an exception occurs; the exception
        /// is logged and not rethrown.
        /// </summary>
        private async Task<bool> AssignGlobalVariableAttribute(int timestampId, int attributeId, int parameterId, int globalVariableId)
        {
            try
            {
                if (await HasDatasourceAssignedGlobalVariableAttributes(timestampId, parameterId, attributeId, globalVariableId)) return false;

                // This second lookup ignores GlobalVariableId, so it also blocks a mapping stored
                // under a different variable id.
                if (await _flowsterContext.GvAttributeDatasourceMapping.FirstOrDefaultAsync(a =>
                    a.GvAttributeId == attributeId && a.ParameterId == parameterId && a.WorkflowId == timestampId) == null)
                {
                    _flowsterContext.GvAttributeDatasourceMapping.Add(new GvAttributeDataSourceMapping
                    {
                        GvAttributeId = attributeId,
                        ParameterId = parameterId,
                        WorkflowId = timestampId,
                        GlobalVariableId = globalVariableId
                    });

                    if (await _flowsterContext.SaveChangesAsync() > 0)
                        return true;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AssignGlobalVariableAttribute()", ex);
            }

            return false;
        }
        /// <summary>
        /// link a GlobalVariable and its attributes referenced in the content of a data-source field to the data-source parameter
        /// </summary>
        private async Task<bool> AssignGlobalVariable(string field, string name, int timestampId, int globalVariableId, int parameterId, bool hasAttribute = false)
        {
            try
            {
                // The name is put into the pattern unescaped, so regex metacharacters in it change
                // the match. With name "Server", a field "x %#Server#% y" matches. A null field is
                // treated as empty.
                if (Regex.IsMatch(field ?? "", "%#" + name + "#%"))
                {
                    if (!(await HasDatasourceAssignedGlobalVariable(timestampId, parameterId, globalVariableId)))
                    {
                        if (await _flowsterContext.GvDatasourceMapping.FirstOrDefaultAsync(a =>
                            a.GlobalVariableId == globalVariableId && a.WfParameterId == parameterId &&
                            a.WfTimestampId == timestampId) == null)
                        {
                            _flowsterContext.GvDatasourceMapping.Add(new GvDatasourceMapping
                            {
                                GlobalVariableId = globalVariableId,
                                WfParameterId = parameterId,
                                WfTimestampId = timestampId
                            });

                            // The count returned by the save is not checked.
                            await _flowsterContext.SaveChangesAsync();
                        }
                    }
                }

                // Attribute links are checked even when the bare %#name#% token is absent, because
                // a field may only contain "%#Server.Port#%". The dot in the built pattern is the
                // regex any-character. True means the method finished without an exception, not
                // that a link was made.
                var list = await GetGVAttributes(globalVariableId);

                foreach (var attribute in list)
                {
                    if (Regex.IsMatch(field ?? "", "%#" + name + "." + attribute.Name + "#%"))
                    {
                        await AssignGlobalVariableAttribute(timestampId, attribute.ID, parameterId, globalVariableId);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AssignGlobalVariable()", ex);
            }

            return false;
        }

        /// <summary>
        /// create a copy of a GV.
        /// </summary>
        /// <param name="gvId">GV id to duplicate</param>
        public async Task<CVariableDto> DuplicateGlobalVariableAsync(int gvId)
        {
            try
            {
                // AsNoTracking loads detached entities. Resetting their ids to 0 and adding the
                // graph makes EF insert new rows for the variable, its attributes and its group
                // mappings instead of updating the originals. If gvId does not exist, gv is null
                // and the next line throws; the exception is logged and rethrown.
                var gv = await _flowsterContext.GvVariable.Include(x => x.GvGroupMapping).Include(x => x.GvAttribute)
                    .AsNoTracking()
                    .FirstOrDefaultAsync(p => p.Id == gvId);
                gv.Id = 0;
                // The suffix is the local day, hour, seconds and milliseconds. For example,
                // "Server" at 14:05:30.123 on the 15th becomes "Server_c151430123". Minutes are
                // not included.
                gv.Name = gv.Name + "_c" + DateTime.Now.ToString("ddHHssfff");
                gv.GvAttribute = gv.GvAttribute.Select(a =>
                {
                    // Clearing IdGvVariable lets EF set the foreign key from the new parent when
                    // the graph is saved.
                    a.Id = 0; a.IdGvVariable = 0; return a;
                }).ToList();
                gv.GvGroupMapping = gv.GvGroupMapping.Select(a => { a.Id = 0; a.IdGv = 0; return a; }).ToList();
                gv.GvGroupMapping = gv.GvGroupMapping.Select(a => { a.Id = 0; a.IdGv = 0; return a; }).ToList();
                _flowsterContext.GvVariable.Add(gv);
                await _flowsterContext.SaveChangesAsync();
                return new CVariableDto(gv);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DuplicateGlobalVariableAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Checks only variable-level data-source mappings; attribute mappings are not consulted.
        /// Any row for the id gives true.
        /// </summary>
        public async Task<bool> HasAssignedGlobalVariablesFromDataSourceAsync(int globalVariableId)
        {
            try
            {
                //global variable has linked with atleast one workflow data-source
                if (await _flowsterContext.GvDatasourceMapping.FirstOrDefaultAsync(g =>
                        g.GlobalVariableId == globalVariableId) != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("HasAssignedGlobalVariablesFromDataSourceAsync()", ex);
                throw ex;
            }
        }


    }
}
