using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// startString and endString are inserted into the pattern unescaped, so they are read as
        /// regex syntax and characters such as "{", "$" or "." must be escaped by the caller. The
        /// lazy ".*?" takes the shortest span, so "\{\{" and "\}\}" on "a {{x}} b {{y}}" give two
        /// matches, "{{x}}" and "{{y}}", rather than one long one. "." does not match a newline, so
        /// a placeholder split across lines is not found. A null text yields an empty list.
        /// </summary>
        public async Task<List<string>> ExtractFromStringWithChars(string text, string startString, string endString)
        {
            List<string> matchedValues = new List<string>();
            try
            {
                if (text != null)
                {
                    string strRegex = startString + @"(?<variable>(.*?))" + endString;

                    foreach (System.Text.RegularExpressions.Match myMatch in System.Text.RegularExpressions.Regex.Matches(text, strRegex))
                    {
                        matchedValues.Add(myMatch.Value);
                    }
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("ParametersManagement.ExtractFromStringWithChars()", e);
                throw e;
            }

            return matchedValues;
        }

        public async Task<List<string>> ExtractFromStringWithoutChars(string text, string startString, string endString)
        {
            List<string> matchedValues = new List<string>();
            try
            {
                if (text != null)
                {
                    string strRegex = startString + @"(?<variable>(.*?))" + endString;

                    foreach (System.Text.RegularExpressions.Match myMatch in System.Text.RegularExpressions.Regex.Matches(text, strRegex))
                    {
                        // Only the inner "variable" group is kept, so the same example gives "x"
                        // and "y".
                        matchedValues.Add(myMatch.Groups["variable"].Value);
                    }
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("ParametersManagement.ExtractFromStringWithoutChars()", e);
                throw e;
            }

            return matchedValues;
        }

        public async Task<KeyValuePair<string, string>> GetSelectedParameterDataSourceName(int id)
        {
            try
            {
                // A missing id leaves wfParam null, and the next line then throws; the exception
                // is logged and rethrown.
                WfParameter wfParam = await _flowsterContext.WfParameter.FirstOrDefaultAsync(a => a.Id == id);
                // Enum.Parse on a numeric string also accepts numbers with no named member, and
                // ToString then returns the digits.
                CustomControlTypeEnum customControlType = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), wfParam.IdCustomControlType.ToString());
                // HyperV parameters whose DataSourceType is not 5, 3 or 6 fall through to the
                // generic lookup below.
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                if (customControlType == CustomControlTypeEnum.HyperVParams) //HyperV params
                {
                    if (wfParam.DataSourceType == 5)
                    {
                        return new KeyValuePair<string, string>(customControlType.ToString(), "HyperV V2");
                    }
                    if (wfParam.DataSourceType == 3)
                    {
                        return new KeyValuePair<string, string>(customControlType.ToString(), "VMWare");
                    }
                    if (wfParam.DataSourceType == 6)
                    {
                        return new KeyValuePair<string, string>(customControlType.ToString(), "XENServer");
                    }
                }
#endif
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                if (customControlType == CustomControlTypeEnum.Database) //Database params
                {
                    // A Database parameter without an "IsStandard" config row also falls through
                    // to the generic lookup.
                    WfParameterConfig dbMode = await _flowsterContext.WfParameterConfig.FirstOrDefaultAsync(a => (a.IdWfParameter == id) && (a.Name == "IsStandard"));
                    if (dbMode != null)
                    {
                        // The comparison is ordinal and case-sensitive, so any value other than
                        // exactly "true" reports Advanced.
                        if (dbMode.Value == "true")
                        {
                            return new KeyValuePair<string, string>(customControlType.ToString(), "Standard");
                        }
                        else
                        {
                            return new KeyValuePair<string, string>(customControlType.ToString(), "Advanced");
                        }
                    }
                }
#endif
                DataSourceTypeEnum dataSourceType = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), wfParam.DataSourceType.ToString());
                return new KeyValuePair<string, string>(customControlType.ToString(), dataSourceType.ToString());
            }
            catch (Exception e)
            {
                await _loggingService.LogException("ParametersManagement.GetSelectedParameterDataSourceName()", e);
                throw e;
            }
        }

        public async Task<bool> EditParameterGroup(WorkflowParameterGroupDto grp)
        {
            try
            {
                int groupId = grp.Id;
                WfParameterGroup paramGroup = await _flowsterContext.WfParameterGroup.FirstOrDefaultAsync(a => a.Id == groupId);
                if (paramGroup != null)
                {
                    paramGroup.Name = grp.Name;
                    paramGroup.Description = grp.Description;
                    paramGroup.Icon = grp.Icon;

                    if (grp.WfParameterGroupTranslations != null)
                    {
                        // A null or empty translation list keeps the stored translations. Only a
                        // non-empty list replaces them.
                        if (grp.WfParameterGroupTranslations.Count() > 0)
                        {
                            List<WfParameterGroupTranslation> tempOld = await _flowsterContext.WfParameterGroupTranslations
                                .Where(o => o.WfParameterGroupId == grp.Id).ToListAsync();
                            // The old rows are deleted and the new set attached in the same
                            // SaveChanges call.
                            _flowsterContext.RemoveRange(tempOld);

                            paramGroup.WfParameterGroupTranslations = grp.WfParameterGroupTranslations;
                        }
                    }
                        
                    // This is also false when the group exists but no tracked value changed.
                    return (await _flowsterContext.SaveChangesAsync()) > 0;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("ParametersManagement.EditParameterGroup()", e);
                throw e;
            }
        }

        public async Task<bool> RemoveParameterGroup(int groupId)
        {
            try
            {
                WfParameterGroup paramGroup = await _flowsterContext.WfParameterGroup.FirstOrDefaultAsync(a => a.Id == groupId);
                if (paramGroup != null)
                {
                    IQueryable<WfParameter> parameters = _flowsterContext.WfParameter.Where(a => a.IdWfParameterGroup == groupId);
                    foreach (WfParameter pGroup in parameters)
                    {
                        WfParameter par = await _flowsterContext.WfParameter.Where(p => p.Id == pGroup.Id).FirstOrDefaultAsync();
                        if (par != null)
                        {
                            // The ungrouped parameters of the same timestamp are renumbered from
                            // 1, and the detached parameter is appended after them. With three
                            // ungrouped parameters, they get 1 to 3 and this one gets 4.
                            int orderIndex = 1;
                            foreach (WfParameter param in _flowsterContext.WfParameter.Where(x => x.IdWfTimestamp == par.IdWfTimestamp && x.IdWfParameterGroup == null))
                            {
                                param.OrderIndex = orderIndex;
                                orderIndex++;
                            }

                            par.IdWfParameterGroup = null;
                            par.OrderIndex = orderIndex;
                        }
                    }
                    // Parameters are detached before the group is removed, and both changes are
                    // saved together.
                    _flowsterContext.WfParameterGroup.Remove(paramGroup);
                }
                await _flowsterContext.SaveChangesAsync();
                // This is true even when no group with this id exists.
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("ParametersManagement.RemoveParameterGroup()", e);
                throw e;
            }
        }

        public async Task<bool> UpdateGlobalVariableNameForParameters(string oldName, string newName, int globalVariableId, int attributeId = -1) {
            IQueryable<GvDatasourceMapping> dataSourceMappings = _flowsterContext.GvDatasourceMapping.Where(a => a.GlobalVariableId == globalVariableId);
            // With the default -1 and a newName without ".", the whole variable is renamed in
            // direct and attribute mappings. In every other case only mappings of attributeId are
            // touched.
            if (attributeId == -1 && !newName.Contains("."))
            {
                foreach (GvDatasourceMapping dsMapping in dataSourceMappings)
                {
                    await ReplaceGVValuesInDataSources(dsMapping.WfParameterId, oldName, newName);
                }
                IQueryable<GvAttributeDataSourceMapping> attributeDataSourceMappings = _flowsterContext.GvAttributeDatasourceMapping.Where(a => a.GlobalVariableId == globalVariableId);
                foreach (GvAttributeDataSourceMapping dsMapping in attributeDataSourceMappings)
                {
                    await ReplaceGVValuesInDataSources(dsMapping.ParameterId, oldName, newName);
                }
            }
            else {
                IQueryable<GvAttributeDataSourceMapping> attributeDataSourceMappings = _flowsterContext.GvAttributeDatasourceMapping.Where(a => a.GvAttributeId == attributeId);
                foreach (GvAttributeDataSourceMapping dsMapping in attributeDataSourceMappings)
                {
                    await ReplaceGVValuesInDataSources(dsMapping.ParameterId, oldName, newName);
                }
            }
            // This reports false when none of the replacements changed a row.
            return (await _flowsterContext.SaveChangesAsync()) > 0;
        }
    }
}
