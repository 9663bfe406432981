/*
 * Keeps per-tenant, per-user snapshots of workflow parameters in static dictionaries shared by
 * every request in the process, keyed "tenant_user_parameterId", with -1 standing in for a missing
 * session value. StoreValues and GetStoredValues save and restore a parameter's current state,
 * SetDefaultValues and ResetToDefaultValues do the same for a default snapshot (resetting also
 * overwrites an existing current entry), and display values keep a separate list.
 * ClearStoredValues drops all three kinds of entry for the session's tenant and user. Errors are
 * caught and passed to the exception logger without being awaited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.Web.Extensions
{
    public static class ParameterStorageValuesExtension
    {
        /// <summary>
        /// Current parameter state as JSON, written by StoreValues and by ResetToDefaultValues when
        /// an entry already exists.
        /// </summary>
        private static Dictionary<string, string> globalValues = new Dictionary<string, string>();
        /// <summary>
        /// Default snapshots as JSON; only SetDefaultValues adds them, so ResetToDefaultValues has
        /// nothing to restore until it has run.
        /// </summary>
        private static Dictionary<string, string> defaultValues = new Dictionary<string, string>();

        private static Dictionary<string, List<string>> displayValues = new Dictionary<string, List<string>>();

        /// <summary>
        /// Type names are written into the JSON so that members declared as base types come back as
        /// their concrete types.
        /// </summary>
        private static JsonSerializerSettings jsonSettings = new JsonSerializerSettings { Formatting = Formatting.Indented, TypeNameHandling = TypeNameHandling.All };

        public static void StoreValues(this WorkflowParameterDto parameter, HttpContext context)
        {
            try
            {
                int TenantId = context.Session.GetInt32("TenantId") ?? -1;
                int userId = context.Session.GetInt32("userID") ?? -1;

                // Tenant 5, user 12, parameter 7 gives "5_12_7"; with no session values it is
                // "-1_-1_7".
                string key = TenantId.ToString() + "_" + userId.ToString() + "_" + parameter.Id.ToString();


                if (!globalValues.ContainsKey(key))
                {
                    // Storing JSON instead of the object keeps a snapshot that later changes to
                    // the caller's instance cannot alter.
                    globalValues.Add(key, JsonConvert.SerializeObject(parameter, jsonSettings));
                }
                else
                {
                    globalValues[key] = JsonConvert.SerializeObject(parameter, jsonSettings);
                }
            }
            catch (Exception exception)
            {
                // The logging task is started but not awaited, so this method returns before the
                // log call completes.
                exception.LogFlowsterException(context);
            }
        }

        public static void StoreDisplayValues(this WorkflowParameterDto parameter, HttpContext context, List<string> parameterDisplayValues)
        {
            try
            {
                int TenantId = context.Session.GetInt32("TenantId") ?? -1;
                int userId = context.Session.GetInt32("userID") ?? -1;

                string key = TenantId.ToString() + "_" + userId.ToString() + "_" + parameter.Id.ToString();

                if (!displayValues.ContainsKey(key))
                {
                    // A first store copies the list; a null list makes AddRange throw after the
                    // empty entry is already added.
                    displayValues.Add(key, new List<string>());
                    displayValues[key].AddRange(parameterDisplayValues);
                }
                else
                {
                    // A later store keeps the caller's own list, so the caller's later edits show
                    // through in the stored entry.
                    displayValues[key] = parameterDisplayValues;
                }
            }
            catch (Exception exception)
            {
                exception.LogFlowsterException(context);
            }
        }

        public static List<string> GetStoredDisplayValues(this WorkflowParameterDto parameter, HttpContext context)
        {
            try
            {
                int TenantId = context.Session.GetInt32("TenantId") ?? -1;
                int userId = context.Session.GetInt32("userID") ?? -1;

                string key = TenantId.ToString() + "_" + userId.ToString() + "_" + parameter.Id.ToString();

                if (displayValues.ContainsKey(key))
                {
                    // The stored list itself is returned, not a copy, so changes made by the
                    // caller alter the stored entry.
                    return displayValues[key];
                }
            }
            catch (Exception exception)
            {
                exception.LogFlowsterException(context);
            }

            return new List<string>();
        }

        public static WorkflowParameterDto GetStoredValues(this WorkflowParameterDto parameter, HttpContext context)
        {
            try
            {
                int TenantId = context.Session.GetInt32("TenantId") ?? -1;
                int userId = context.Session.GetInt32("userID") ?? -1;

                string key = TenantId.ToString() + "_" + userId.ToString() + "_" + parameter.Id.ToString();


                if (globalValues.ContainsKey(key))
                {
                    // Deserializing yields a new object; with no stored entry the caller's
                    // instance comes back unchanged.
                    parameter = JsonConvert.DeserializeObject<WorkflowParameterDto>(globalValues[key], jsonSettings);
                }

                return parameter;
            }
            catch (Exception exception)
            {
                exception.LogFlowsterException(context);
            }

            // Reached only after an exception, so failures give an empty parameter instead of the
            // original.
            return new WorkflowParameterDto();
        }

        public static void ClearStoredValues(this HttpContext context)
        {
            try
            {
                int TenantId = context.Session.GetInt32("TenantId") ?? -1;
                int userId = context.Session.GetInt32("userID") ?? -1;

                // The trailing underscore keeps prefix "5_1_" from also matching user 12's "5_12_"
                // keys.
                string key = TenantId.ToString() + "_" + userId.ToString() + "_";

                // Matching keys are copied to a list first because removing from a dictionary
                // while enumerating its keys throws.
                List<string> storedValuesToDelete = globalValues.Keys.Where(storedKey => storedKey.StartsWith(key)).ToList();
                foreach (string storedValues in storedValuesToDelete)
                {
                    globalValues.Remove(storedValues);
                }

                List<string> defaultValuesToDelete = defaultValues.Keys.Where(storedKey => storedKey.StartsWith(key)).ToList();
                foreach (string defaultValue in defaultValuesToDelete)
                {
                    defaultValues.Remove(defaultValue);
                }

                List<string> displayValuesToDelete = displayValues.Keys.Where(storedKey => storedKey.StartsWith(key)).ToList();
                foreach (string displayValue in displayValuesToDelete)
                {
                    displayValues.Remove(displayValue);
                }
            }
            catch (Exception exception)
            {
                exception.LogFlowsterException(context);
            }
        }

        public static void SetDefaultValues(this WorkflowParameterDto parameter, HttpContext context, bool overwrite = false)
        {
            try
            {
                int TenantId = context.Session.GetInt32("TenantId") ?? -1;
                int userId = context.Session.GetInt32("userID") ?? -1;

                string key = TenantId.ToString() + "_" + userId.ToString() + "_" + parameter.Id.ToString();

                // With an entry present, only overwrite replaces it; otherwise the first snapshot
                // stays.
                if (defaultValues.ContainsKey(key) & overwrite)
                {
                    defaultValues[key] = JsonConvert.SerializeObject(parameter, jsonSettings);
                }
                else if (!defaultValues.ContainsKey(key))
                {
                    defaultValues.Add(key, JsonConvert.SerializeObject(parameter, jsonSettings));
                }
            }
            catch (Exception exception)
            {
                exception.LogFlowsterException(context);
            }
        }

        public static WorkflowParameterDto ResetToDefaultValues(this WorkflowParameterDto parameter, HttpContext context)
        {
            try
            {
                int TenantId = context.Session.GetInt32("TenantId") ?? -1;
                int userId = context.Session.GetInt32("userID") ?? -1;

                string key = TenantId.ToString() + "_" + userId.ToString() + "_" + parameter.Id.ToString();

                if (defaultValues.ContainsKey(key))
                {
                    parameter = JsonConvert.DeserializeObject<WorkflowParameterDto>(defaultValues[key], jsonSettings);
                    // The current entry is replaced only if it already exists, so resetting never
                    // creates one.
                    if (globalValues.ContainsKey(key))
                    {
                        globalValues[key] = JsonConvert.SerializeObject(parameter, jsonSettings);
                    }
                }

                return parameter;
            }
            catch (Exception exception)
            {
                exception.LogFlowsterException(context);
            }

            return new WorkflowParameterDto();
        }


    }
}
