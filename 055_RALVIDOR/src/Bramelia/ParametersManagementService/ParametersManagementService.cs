/*
 * Reads, copies and writes per-workflow parameter rows in the VirtualParametersLog table through
 * the shared _flowsterContext. Every public method logs any exception through _loggingService and
 * then rethrows it. GetDisplayValues returns either a workflow's initial-value rows or, for each
 * name, its latest non-initial row, mapped to ParameterLogVM. LogVirtualParameters and
 * LogActionParameters both feed LogParameters, which updates or inserts rows and saves once.
 * AddInitialDisplayValuesFromASpecificWorkflow clones selected rows from one workflow guid to
 * another.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        public async Task<List<ParameterLogVM>> GetDisplayValues(string wfGuid, bool initialValues = false)
        {
            try
            {
                List<VirtualParametersLog> visibleLogs;
                if (initialValues)
                {
                    visibleLogs = await _flowsterContext.VirtualParametersLog.Where(a => a.WfGuid == wfGuid && a.IsInitialValue == true).ToListAsync();
                }
                else
                {
                    // Per Name, the row with the highest Id wins, so the most recently inserted
                    // value is shown; e.g. rows Id 3 x=1 and Id 7 x=2 yield x=2.
                    visibleLogs = await _flowsterContext.VirtualParametersLog.Where(a => a.WfGuid == wfGuid && a.IsInitialValue != true)
                        .GroupBy(x => x.Name).Select(x => x.OrderBy(o => o.Id).Last()).ToListAsync();
                }

                // A Type of null or false counts as virtual, because LogParameters stores Type =
                // true only for action parameters. The in-memory GroupBy then keeps the last item
                // per Name; in the initialValues branch this collapses duplicate initial rows to
                // the last one in list order.
                return visibleLogs.Select((VirtualParametersLog virtualPs) =>
                {
                    return new ParameterLogVM
                    {
                        Name = virtualPs.Name,
                        Value = virtualPs.Value,
                        DisplayValue = virtualPs.DisplayValue,
                        IsVirtual = !virtualPs.Type.GetValueOrDefault()
                    };
                }).ToList().GroupBy(x => x.Name).Select(x => x.Last()).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(GetDisplayValues)}()", ex);
                // Rethrowing after logging lets callers still see the failure.
                throw ex;
            }
        }

        public async Task<bool> AddInitialDisplayValuesFromASpecificWorkflow(string sourceGuid, string targetGuid)
        {
            try
            {
                // Matches rows that are initial values, or whose Type is not true (null is treated
                // as false), i.e. virtual parameters.
                var initialOrParametersValues = _flowsterContext.VirtualParametersLog.Where(a => a.WfGuid == sourceGuid &&
                    ((a.IsInitialValue ?? false) == true || (a.Type ?? false) == false));

                if (initialOrParametersValues.Count() > 0)
                {
                    // Only WfGuid is retargeted; IdWf, Type and IsInitialValue are copied
                    // unchanged, and Id is not copied.
                    foreach (var log in initialOrParametersValues)
                    {
                        await _flowsterContext.VirtualParametersLog.AddAsync(new VirtualParametersLog
                        {
                            DisplayValue = log.DisplayValue,
                            IdWf = log.IdWf,
                            Name = log.Name,
                            Type = log.Type,
                            Value = log.Value,
                            WfGuid = targetGuid,
                            IsInitialValue = log.IsInitialValue
                        });
                    }

                    // Returns true only if at least one row was written; the method returns false
                    // when the source workflow has no matching rows.
                    return await _flowsterContext.SaveChangesAsync() > 0;
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(AddInitialDisplayValuesFromASpecificWorkflow)}()", ex);
                throw ex;
            }
        }

        public async Task<bool> LogVirtualParameters(string wfGuid, List<ParameterLogVM> virtualParams)
        {
            try
            {
                // Uses the default wfTimestamp of -1, so LogParameters does not filter by IdWf,
                // and Type false marks the rows as virtual.
                return await LogParameters(wfGuid, virtualParams);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(LogVirtualParameters)}()", ex);
                throw ex;
            }
        }

        public async Task<bool> LogActionParameters(int wfTimestamp, string wfGuid, List<ParameterLogVM> actionParams, bool isInitial = false)
        {
            try
            {
                // Action parameters are matched on IdWf = wfTimestamp and stored with Type = true.
                return await LogParameters(wfGuid, actionParams, wfTimestamp, true, isInitial);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(LogActionParameters)}()", ex);
                throw ex;
            }
        }

        private async Task<bool> LogParameters(string wfGuid, List<ParameterLogVM> parameters, int wfTimestamp = -1, bool isActionParameter = false, bool isInitial = false)
        {
            try
            {
                // A wfTimestamp of -1 turns off the IdWf filter; a null Type matches only when
                // isActionParameter is false.
                var foundParameterLogs = _flowsterContext.VirtualParametersLog.Where(x => (x.IdWf == wfTimestamp || wfTimestamp == -1 ? true : false) &&
                    x.WfGuid == wfGuid && (x.Type ?? false) == isActionParameter);

                // If no matching rows exist yet, or isInitial is set, every parameter is inserted
                // with IsInitialValue = true. As a result, the first batch logged for a workflow
                // becomes its initial values.
                if (foundParameterLogs.Any() && !isInitial)
                {
                    foreach (ParameterLogVM vParam in parameters)
                    {
                        // Initial rows are skipped here so the initial snapshot is never
                        // overwritten; a name with no non-initial row gets a new row with
                        // IsInitialValue left unset.
                        var log = await foundParameterLogs.FirstOrDefaultAsync(x => x.Name == vParam.Name && x.IsInitialValue != true);

                        if (log != null)
                        {
                            // The changes are made on the tracked entity, so the SaveChangesAsync
                            // call below persists them.
                            log.Value = vParam.Value;
                            log.DisplayValue = vParam.DisplayValue;
                        }
                        else
                        {
                            await _flowsterContext.VirtualParametersLog.AddAsync(new VirtualParametersLog
                            {
                                IdWf = wfTimestamp,
                                WfGuid = wfGuid,
                                Name = vParam.Name,
                                Value = vParam.Value,
                                DisplayValue = vParam.DisplayValue,
                                Type = isActionParameter
                            });
                        }
                    }
                }
                else
                {
                    foreach (var vParam in parameters)
                    {
                        await _flowsterContext.VirtualParametersLog.AddAsync(new VirtualParametersLog
                        {
                            IdWf = wfTimestamp,
                            Name = vParam.Name,
                            WfGuid = wfGuid,
                            Value = vParam.Value,
                            IsInitialValue = true,
                            Type = isActionParameter,
                            DisplayValue = vParam.DisplayValue
                        });
                    }
                }

                // Saves all updates and inserts in one call; the method returns true whatever the
                // number of rows affected.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException($"{nameof(LogParameters)}()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Maps the ids in dependsOn to names. For example, "4;9;" splits into "4", "9" and "", the
        /// empty entry is removed, and ids whose name is empty are skipped. Any exception,
        /// including a null dependsOn or a non-numeric item, returns whatever was added before it.
        /// </summary>
        private async Task<Dictionary<int, string>> ConvertToDictionary(string dependsOn)
        {
            Dictionary<int, string> dependsDictionary = new Dictionary<int, string>();

            try
            {
                if (dependsOn.Contains(";"))
                {
                    var arrDependsOn = dependsOn.Split(';').ToList();
                    // Only the first empty entry is removed, so "4;;9" still holds one empty item,
                    // and its conversion throws into the catch.
                    arrDependsOn.Remove("");
                    foreach (string item in arrDependsOn)
                    {
                        var name = await GetParamNameForID(Convert.ToInt32(item));
                        if (!string.IsNullOrEmpty(name))
                        {
                            dependsDictionary.Add(Convert.ToInt32(item), name);
                        }
                    }
                }
                else
                {
                    // A value without a semicolon is treated as a single id.
                    if (!string.IsNullOrEmpty(dependsOn))
                    {
                        var name = await GetParamNameForID(Convert.ToInt32(dependsOn));
                        if (!string.IsNullOrEmpty(name))
                        {
                            dependsDictionary.Add(Convert.ToInt32(dependsOn), name);
                        }
                    }
                }
            }
            catch
            {
            }

            return dependsDictionary;
        }
    }
}
