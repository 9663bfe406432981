/*
 * Turns the workflow parameter list stored as JSON in the session back into typed objects, and
 * adds a DistinctBy helper for sequences. GetSessionWorkflowParameters reads the list once. It
 * then rewrites each parameter's DataSource and Value in place, picking the target types from its
 * DataSourceType, and returns that same list. DistinctBy does not depend on it: it streams a
 * sequence and keeps the first element seen for each key.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.Web.Services.Extensions;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.Web.Helper
{
    /// <summary>
    /// Represents the custom extensions helper class.
    /// </summary>
    public static class CustomExtensions
    {
        /// <summary>
        /// Gets the session workflow parameters.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <returns>List&lt;WorkflowParameterDto&gt;.</returns>
        public static List<WorkflowParameterDto> GetSessionWorkflowParameters(this ISession session)
        {
            // Reads the "Parameters" session entry. If this comes back null, the ForEach below
            // throws, the error goes to the console and null is returned.
            List<WorkflowParameterDto> workflowParameters = session.GetObjectFromJson<List<WorkflowParameterDto>>("Parameters");
            try
            {
                // Parameters are changed in place one at a time. An exception part-way through
                // leaves the earlier parameters converted and the later ones in their raw form,
                // and that mixed list is still returned.
                workflowParameters.ForEach(param =>
                {
                    switch (param.DataSourceType)
                    {
                        case DataSourceTypeEnum.SQL:
                            // Each DataSource element is turned back into JSON text with
                            // ToString() and read again as the typed DTO. DataSource must be a
                            // List<object>: any other object makes the cast throw, and null makes
                            // Select throw.
                            param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterSQLDataSourceDto>(d.ToString())).ToList<object>();
                            // A present Value becomes a list of strings; a null Value stays null.
                            if (param.Value != null)
                                param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            break;
                        // With no data source only Value is converted, and DataSource keeps
                        // whatever the session JSON produced.
                        case DataSourceTypeEnum.None:
                            if (param.Value != null)
                                param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            break;
                        case DataSourceTypeEnum.AD:
                            param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterADDatasourceDto>(d.ToString())).ToList<object>();
                            if (param.Value != null)
                            {
                                // Value is read as string pairs only when Config holds both a
                                // "DisplayValueType" and a "SentValueType" entry; if either is
                                // missing it falls back to plain strings. A null Config throws
                                // here and ends the loop as described above.
                                var isDisplayValue = param.Config
                                    .Where(x => x.Name == "DisplayValueType")
                                    .FirstOrDefault();

                                var isSentValue = param.Config
                                    .Where(x => x.Name == "SentValueType")
                                    .FirstOrDefault();

                                if(isDisplayValue == null || isSentValue == null)
                                {
                                    param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                                }
                                else
                                {
                                    param.Value = JsonConvert.DeserializeObject<List<Tuple<string, string>>>(param.Value.ToString());
                                }
                            }
                            break;
                        case DataSourceTypeEnum.VM:
                            // VM pickers are the one case whose Value is read as VMItemDto objects
                            // rather than strings.
                            param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterVMPickerDataSourceDto>(d.ToString())).ToList<object>();
                            if (param.Value != null)
                                param.Value = JsonConvert.DeserializeObject<List<VMItemDto>>(param.Value.ToString());
                            break;
                        case DataSourceTypeEnum.PS:
                            param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterPowershellDto>(d.ToString())).ToList<object>();
                            if (param.Value != null)
                                param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            break;
                        case DataSourceTypeEnum.WMI:
                            param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterWMIDataSourceDto>(d.ToString())).ToList<object>();
                            if (param.Value != null)
                                param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            break;
                        case DataSourceTypeEnum.SSH:
                            param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterSSHDto>(d.ToString())).ToList<object>();
                            if (param.Value != null)
                                param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            break;
                        case DataSourceTypeEnum.VMwareHostPicker:
                            param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterVMwareHostPickerDataSourceDto>(d.ToString())).ToList<object>();
                            if (param.Value != null)
                                param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            break;
                        case DataSourceTypeEnum.JavaScript:
                            param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterJavaScriptDataSourceDto>(d.ToString())).ToList<object>();
                            if (param.Value != null)
                                param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            break;
                        case DataSourceTypeEnum.Python:
                            param.DataSource = ((List<object>)param.DataSource).Select(d => JsonConvert.DeserializeObject<WfParameterPythonDataSourceDto>(d.ToString())).ToList<object>();
                            if (param.Value != null)
                                param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            break;
                        // Any other DataSourceType value only has its Value converted.
                        default:
                            if (param.Value != null)
                                param.Value = JsonConvert.DeserializeObject<List<string>>(param.Value.ToString());
                            break;

                    }
                });

            }
            catch (Exception ex)
            {
                // The exception is only written to the console and not rethrown, so callers get
                // the list in whatever state the loop reached.
                System.Console.WriteLine("ERROR GetSessionWorkflowParameters: " + ex.Message);
            }

            return workflowParameters;
        }

        /// <summary>
        /// Returns the elements with distinct keys.
        /// </summary>
        /// <typeparam name="TSource">The type of the t source.</typeparam>
        /// <typeparam name="TKey">The type of the t key.</typeparam>
        /// <param name="source">The source.</param>
        /// <param name="keySelector">The key selector.</param>
        /// <returns>IEnumerable&lt;TSource&gt;.</returns>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // Keys seen so far, compared with the default equality comparer for TKey.
            var knownKeys = new HashSet<TKey>();
            // Results are lazy: the source and keySelector run only as the caller enumerates, and
            // they run again on each enumeration.
            foreach (TSource element in source)
            {
                // HashSet.Add returns false for a key already present, so only the first element
                // per key is yielded. For keys 1, 2, 1 the third element is skipped.
                if (knownKeys.Add(keySelector(element)))
                    yield return element;
            }
        }
    }
}
