/*
 * Reads one workflow parameter from the database and turns it into a WorkflowParameterDto, and
 * saves single edited fields of a parameter back. GetParameterValues loads the parameter row and
 * its related data, copies the values, configs and translations into the DTO, and can also look up
 * the names of the parameters it depends on. SaveParameterInfo changes only the field selected by
 * the request type. For display name and help it also replaces that field's translation rows
 * before one SaveChangesAsync call. Both methods log any exception under a method label through
 * _loggingService and rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Newtonsoft.Json;
using NCalc;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.LoggingService.Interfaces;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {


        #region [ Parameters ]
        /// <summary>
        /// Builds the DTO for parameterId. skipTranslations loads only the value rows, leaving out
        /// configs and translations. loadDataSource additionally resolves the parameter's
        /// dependencies to names. An unknown id yields an empty DTO, not null.
        /// </summary>
        public async Task<WorkflowParameterDto> GetParameterValues(int parameterId, bool loadDataSource = false, bool skipTranslations = false)
        {
            //1. Get parameter description from DB
            try
            {
                WfParameter wfParam;

                // The full query eagerly loads configs with their translations, the parameter's
                // own translations and its values, so the copying below reads only loaded
                // navigation data.
                if (!skipTranslations)
                {
                    wfParam = await _flowsterContext.WfParameter.Include(a => a.WfParameterConfig).ThenInclude(o => o.WfParameterConfigTranslations)
                                                            .Include(a => a.WfParameterTranslations)
                                                            .Include(a => a.WfParameterValue)
                                                            .Where(a => a.Id == parameterId).FirstOrDefaultAsync();
                }
                else
                {
                    wfParam = await _flowsterContext.WfParameter.Include(a => a.WfParameterValue)
                                                            .Where(a => a.Id == parameterId).FirstOrDefaultAsync();
                }

                var configs = new List<WfParameterConfigDto>();
                WorkflowParameterDto parameter = new WorkflowParameterDto();

                // With no matching row every step is skipped and the freshly created, empty DTO is
                // returned.
                if (wfParam != null)
                {
                    foreach (var conf in wfParam.WfParameterConfig)
                    {
                        var confDto = new WfParameterConfigDto();
                        confDto.IdWfParameter = conf.IdWfParameter;
                        confDto.Name = conf.Name;
                        confDto.Value = conf.Value;
                        // Sets the key and foreign key of each config translation to 0 before the
                        // same objects are handed out, so the returned entries carry no row
                        // identifiers.
                        conf.WfParameterConfigTranslations.ToList().ForEach(o => { o.Id = 0; o.WfParameterConfigId = 0; });
                        confDto.WfParameterConfigTranslations =
                            conf.WfParameterConfigTranslations.ToList();
                        configs.Add(confDto);
                    }

                    var values = wfParam.WfParameterValue;
                    if (values != null)
                    {
                        List<KeyValuePair<string, string>> sPairs = new List<KeyValuePair<string, string>>();

                        // Each value row becomes a pair of display text and stored value, e.g.
                        // ("Yes", "1"), kept in row order.
                        foreach (var v in values)
                        {
                            sPairs.Add(new KeyValuePair<string, string>(v.DisplayValue, v.Value));
                        }

                        parameter.DisplaySentValues = new List<KeyValuePair<string, string>>();
                        parameter.DisplaySentValues.AddRange(sPairs);
                    }

                    // The stored numeric code is turned into its text and parsed back into the
                    // enum, so a stored 2 maps to the member whose value is 2.
                    parameter.ControlTypeID = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), wfParam.IdCustomControlType.ToString() ?? "");
                    parameter.DataSourceType = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), wfParam.DataSourceType.ToString() ?? "");
                    parameter.OrderIndex = wfParam.OrderIndex;
                    parameter.Type = wfParam.Type;
                    parameter.Ldap = wfParam.Ldap;
                    parameter.IdWfParameterGroup = wfParam.IdWfParameterGroup;
                    // ToList makes a separate list, so replacing its items below leaves the
                    // entity's own translation collection unchanged.
                    var tr = wfParam.WfParameterTranslations?.ToList();

                    if (tr != null)
                    {
                        var pars = tr.Count;
                        for (int i = 0; i < pars; i++)
                        {
                            // Each translation is replaced by a new object holding only language,
                            // field type and text, so the DTO holds no ids or links to the loaded
                            // entities.
                            tr[i] = new WfParameterTranslation()
                            {
                                LanguageId = tr[i].LanguageId,
                                TranslationFieldType = tr[i].TranslationFieldType,
                                TranslationValue = tr[i].TranslationValue,
                            };
                        }
                    }

                    parameter.WfParameterTranslations = tr;


                    if (loadDataSource)
                    {
                        // DependsOn holds ids separated by semicolons, e.g. "3;;7;" gives "3" and
                        // "7" because empty pieces are dropped.
                        var dependencies = wfParam.DependsOn.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                        foreach (var d in dependencies)
                        {
                            // A piece that is not a number makes Convert.ToInt32 throw, which ends
                            // up in the catch block and is logged and rethrown.
                            int idDep = Convert.ToInt32(d);
                            // Each dependency costs one more awaited lookup of that parameter's
                            // name.
                            string depParamName = await GetParamNameForID(idDep);
                            parameter.DependsOn.Add(idDep, depParamName);
                        }
                    }

                    parameter.Adfilter = wfParam.Adfilter;
                    parameter.Adusprop = wfParam.Adusprop;
                    parameter.DefaultValue = wfParam.DefaultValue;
                    parameter.Description = wfParam.Description;
                    parameter.DisplayName = wfParam.DisplayName;
                    parameter.MaxDateValue = wfParam.MaxDateValue;
                    parameter.MinDateValue = wfParam.MinDateValue;
                    parameter.Ldap = wfParam.Ldap;
                    parameter.Today = wfParam.Today;
                    parameter.IsVirtual = wfParam.IsVirtual;
                    parameter.Name = wfParam.Name;
                    parameter.Id = wfParam.Id;
                    parameter.IsOptional = wfParam.IsOptional;
                    parameter.IsHidden = wfParam.IsHidden.GetValueOrDefault(false);
                    parameter.Description = wfParam.Description;
                    parameter.IsPassword = wfParam.IsPassword;
                    // The config DTOs gathered at the start are appended to whatever Config
                    // already holds.
                    parameter.Config.AddRange(configs);
                }

                return parameter;
            }
            catch (Exception ex)
            {
                // The exception is logged first and then rethrown, so callers still see the
                // failure.
                await _loggingService.LogException("ParametersManagement.GetParameterValues()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Applies one change chosen by paramInfo.Type to the parameter with paramInfo.Id and
        /// returns whether saving wrote any rows.
        /// </summary>
        public async Task<bool> SaveParameterInfo(ParameterSmallInfoVM paramInfo)
        {
            try
            {
                // Loaded without related data, because each case sets plain fields or replaces
                // translations by a separate query.
                WfParameter wfParam = await _flowsterContext.WfParameter.Where(a => a.Id == paramInfo.Id).FirstOrDefaultAsync();

                if (wfParam != null)
                {
                    // Only the four listed types change anything; any other value falls to default
                    // and stages no change.
                    switch (paramInfo.Type)
                    {
                        case SaveType.DisplayName:
                            wfParam.DisplayName = paramInfo.DisplayName;
                            // Translations are replaced only when the request carries at least
                            // one; a null or empty list keeps the existing rows.
                            if (paramInfo.WfParameterTranslations != null && paramInfo.WfParameterTranslations.Count() > 0)
                            {
                                // All stored display-name translations of this parameter are
                                // removed, whatever their language.
                                var origValues = await _flowsterContext.WfParameterTranslations.Where(o => o.WfParameterId == paramInfo.Id && o.TranslationFieldType == TranslationFieldTypes.DisplayName).ToListAsync();
                                _flowsterContext.RemoveRange(origValues);
                                // Only incoming entries of the DisplayName field type are kept, so
                                // a request holding only Description entries deletes the old
                                // display names and adds none.
                                wfParam.WfParameterTranslations = paramInfo.WfParameterTranslations.Where(o => o.TranslationFieldType == TranslationFieldTypes.DisplayName).ToList();
                            }
                            break;
                        case SaveType.Help:
                            wfParam.Description = paramInfo.Help;
                            if (paramInfo.WfParameterTranslations != null && paramInfo.WfParameterTranslations.Count() > 0)
                            {
                                // The same replacement as the display-name case, limited to
                                // Description translations, so display-name rows are left alone.
                                var origValues = await _flowsterContext.WfParameterTranslations.Where(o => o.WfParameterId == paramInfo.Id && o.TranslationFieldType == TranslationFieldTypes.Description).ToListAsync();
                                _flowsterContext.RemoveRange(origValues);
                                wfParam.WfParameterTranslations = paramInfo.WfParameterTranslations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Description).ToList();
                            }
                            break;
                        case SaveType.Optional:
                            // Optional and Hidden set a single flag and do not touch translations.
                            wfParam.IsOptional = paramInfo.IsOptional;
                            break;
                        case SaveType.Hidden:
                            wfParam.IsHidden = paramInfo.IsHidden;
                            break;
                        default:
                            break;
                    }
                }

                // For an unknown id no change is staged here, so the result is false unless the
                // context already holds other pending changes.
                return (await _flowsterContext.SaveChangesAsync() > 0);
            }
            catch (Exception ex)
            {
                // Same handling as in GetParameterValues: the failure is logged under this
                // method's label and rethrown.
                await _loggingService.LogException("ParametersManagement.SaveParameterInfo()", ex);
                throw ex;
            }
        }

        #endregion
    }
}
