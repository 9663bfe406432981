/*
 * Turns incoming workflow parameter values into ParameterLogVM entries, and converts JSON-derived
 * values into a requested .NET type plus a string form. GetParametersWithDisplayValues walks a
 * name-to-value dictionary and skips names already in the supplied log list. It formats each
 * remaining value by its runtime shape (string array, nested string collection, or single value),
 * using the same-named WorkflowParameterDto's control type and config. A failure on one parameter
 * is logged and collected so the rest are still processed, and a single summarizing exception is
 * thrown at the end. GetParameterValue converts a JArray into a typed array and any other value
 * through a JSON round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Helpers;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Appends to the paramActionLog list it is given and returns that same list, so entries
        /// added before a final throw stay in the caller's list.
        /// </summary>
        private async Task<List<ParameterLogVM>> GetParametersWithDisplayValues(Dictionary<string, object> parameters, List<WorkflowParameterDto> dbParams, List<ParameterLogVM> paramActionLog)
        {
            List<KeyValuePair<string, Exception>> exceptions = new List<KeyValuePair<string, Exception>>();
            foreach (var item in parameters)
            {
                try
                {
                    // An entry already present for this name is left as it is and not overwritten.
                    if (paramActionLog.Any(x => x.Name == item.Key))
                    {
                        continue; // value already saved                        
                    }

                    var optionList = new List<ParameterLogVM>();
                    // If no database parameter has this name, param is null and the later member
                    // accesses throw; that name is then recorded in the exceptions list.
                    var param = dbParams.FirstOrDefault(x => x.Name == item.Key);
                    if (item.Value?.GetType() == typeof(string[]))
                    {
                        string[] selectedValues = (string[])item.Value;
                        // ComboBox controls join with Constants.DefaultSeparator and every other
                        // control joins with a comma, e.g. {"a","b"} becomes "a,b".
                        var separator = param.ControlTypeID == CustomControlTypeEnum.ComboBox || param.ControlTypeID == CustomControlTypeEnum.ComboBox ? Constants.DefaultSeparator : ",";
                        ParameterLogVM paramLog = new ParameterLogVM() { Name = item.Key, Value = String.Join(separator, selectedValues) };
                        paramLog.DisplayValue = String.Join(",", optionList.Where(x => selectedValues.Any(s => s == x.Value)).Select(x => x.DisplayValue));

                        paramActionLog.Add(paramLog);
                    }
                    else if (item.Value?.GetType() == typeof(Collection<Collection<String>>))
                    {
                        var value = "";
                        var colectionValues = item.Value as Collection<Collection<String>>;
                        string separator = ",";
                        // A "MatrixSeparator" config entry replaces the default comma separator.
                        if (param.Config.FirstOrDefault(a => a.Name == "MatrixSeparator") != null)
                        {
                            separator = param.Config.FirstOrDefault(a => a.Name == "MatrixSeparator").Value;
                        }
                        foreach (var item2 in colectionValues)
                        {
                            foreach (var item3 in item2)
                            {
                                // Each cell is stripped of leading commas and of the separator's
                                // first character at both ends, then followed by the separator,
                                // and every row gets one extra separator. With "," the rows
                                // [["x","y"],["z"]] build "x,y,,z,,".
                                value += item3.TrimStart(',', separator.Length > 0 ? separator[0] : ',').TrimEnd(separator.Length > 0 ? separator[0] : ',') + separator;
                            }
                            value += separator;
                        }

                        // Trailing separator characters are trimmed, so "x,y,,z,," is stored as
                        // "x,y,,z". An empty separator falls back to trimming commas.
                        ParameterLogVM paramLog = new ParameterLogVM() { Name = item.Key, Value = value.TrimEnd(separator.Length > 0 ? separator[0] : ',') };
                        paramLog.DisplayValue = String.Join(",", optionList.Where(x => colectionValues.Any(s => s.Contains(x.Value))).Select(x => x.DisplayValue));
                        paramActionLog.Add(paramLog);
                    }
                    else
                    {
                        // A null value is stored as an empty string.
                        ParameterLogVM paramLog = new ParameterLogVM() { Name = item.Key, Value = (item.Value?.ToString() ?? "") };
                        if (item.Value is DateTime)
                        {
                            // If the value's text contains ":", it is parsed as "dd/MM/yyyy
                            // HH:mm", otherwise with Constants.DefaultDateFormat. Text that does
                            // not match throws and is collected like any other failure.
                            if ((item.Value as DateTime?).ToString().Contains(":"))
                                paramLog.Value = DateTime.ParseExact(item.Value.ToString(), "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture).ToString();
                            else
                                paramLog.Value = DateTime.ParseExact(item.Value.ToString(), Constants.DefaultDateFormat, CultureInfo.InvariantCulture).ToString();
                        }
                        // Password fields keep the raw Value, but their display text is the fixed
                        // word "Encrypted".
                        if (param.ControlTypeID != CustomControlTypeEnum.PasswordBox)
                        {
                            paramLog.DisplayValue = optionList.FirstOrDefault(x => x.Value == paramLog.Value)?.DisplayValue;
                        }
                        else
                        {
                            paramLog.DisplayValue = "Encrypted";
                        }
                        paramActionLog.Add(paramLog);
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and continues with the next parameter rather than stopping
                    // the loop.
                    await _loggingService.LogException("GetParametersWithDisplayValues() for '" + item.Key + "'", ex);
                    exceptions.Add(new KeyValuePair<string, Exception>(item.Key, ex));
                }
            }
            if (exceptions.Any())
            {
                // The message quotes every failed name but includes only the first exception's
                // text.
                throw new Exception($"Error saving display value for {String.Join(",", exceptions.Select(x => "'" + x.Key + "'"))} : {exceptions.First().Value}");
            }
            return paramActionLog;
        }

        /// <summary>
        /// objectVal receives the value converted to the given type, and stringVal receives a
        /// comma-joined or ToString form of it.
        /// </summary>
        private void GetParameterValue(KeyValuePair<string, object> pair, Type __parameterValueType, out string stringVal, out object objectVal)
        {
            try
            {
                // The typed-array path runs only when the target type is an array and the value is
                // a JArray.
                if (__parameterValueType.IsArray && pair.Value is JArray jValue)
                {
                    var elementType = __parameterValueType.GetElementType();
                    if (elementType == typeof(int))
                    {
                        var val = jValue.ToObject<int[]>();
                        stringVal = String.Join(",", val);
                        objectVal = val;
                    }
                    else if (elementType == typeof(String))
                    {
                        var val = jValue.ToObject<String[]>();
                        stringVal = String.Join(",", val);
                        objectVal = val;
                    }
                    else if (elementType == typeof(bool))
                    {
                        var val = jValue.ToObject<bool[]>();
                        stringVal = String.Join(",", val);
                        objectVal = val;
                    }
                    else
                    {
                        // Other element types become object[], and each element's ToString is used
                        // in the joined string.
                        var val = jValue.ToObject<Object[]>();
                        stringVal = String.Join(",", val);
                        objectVal = val;
                    }
                }
                else
                {
                    // Any other value is serialized and then deserialized into the target type,
                    // e.g. a JObject into a DTO. A null result yields an empty stringVal.
                    objectVal = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(pair.Value), __parameterValueType);
                    stringVal = objectVal?.ToString() ?? "";
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and then rethrows it to the caller.
                _loggingService.LogException("GetParameterValue()", ex);
                throw ex;
            }
        }
    }
}
