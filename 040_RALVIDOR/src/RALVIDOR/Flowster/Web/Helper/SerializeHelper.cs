/*
 * Static loaders that read workflow export info and schedule data from JSON files or strings with
 * Newtonsoft.Json. Each catches exceptions, logs them against the HttpContext, and returns a
 * fallback object, so callers get an object back instead of an exception. The schedule loaders
 * share a date format and a three-string tuple converter so that dates and tuples read back in the
 * form these models expect.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Models;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using RALVIDOR.Helpers;

namespace RALVIDOR.Flowster.Web.Helper
{
    public static class SerializeHelper
    {
        /// <summary>
        /// A missing file is not an error: it yields an export info with every flag false and every
        /// list empty, while a read or parse failure is logged and yields the object built by the
        /// constructor that takes null.
        /// </summary>
        public static async Task<WorkflowExportInfo> GetWorkflowExportInfo(string exportInfoPath, HttpContext httpcontext)
        {
            try
            {
                if (!File.Exists(exportInfoPath))
                {
                    // Lists are created empty here so that callers can enumerate them without null
                    // checks.
                    return new WorkflowExportInfo
                    {
                        IsPersistable = false,
                        IsCommentVisible = false,
                        IsDefaultFallbackVisible = false,
                        IsDefaultViewAllUsersVisible = false,
                        IsFallbackVisible = false,
                        IsViewAllUsersVisible = false,
                        ReportingParameters = new System.Collections.Generic.List<RestApi.Infrastructure.Models.Reporting.ReportingParameter>(),
                        LinkedTimestamps = new System.Collections.Generic.List<int>(),
                        SnippetIds = new System.Collections.Generic.List<int>(),
                        IsDefault = false,
                        AllIntermediateCategories = new System.Collections.Generic.List<WorkflowExportInfoCategory>()
                    };
                }
                var content = File.ReadAllText(exportInfoPath);
                var workflowInfo = JsonConvert.DeserializeObject<WorkflowExportInfo>(content);
                return workflowInfo;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(httpcontext);
            }

            return new WorkflowExportInfo(null);
        }


        /// <summary>
        /// Reads schedule info using the shared date format and tuple converter; a missing file, or
        /// a failure that is logged, yields a new ScheduledWfForStaging.
        /// </summary>
        public static async Task<ScheduledWfForStaging> GetScheduleInfo(string scheduleInfoPath, HttpContext httpcontext)
        {
            try
            {
                if (File.Exists(scheduleInfoPath))
                {
                    var jsonSettings = new JsonSerializerSettings
                    {
                        DateFormatString = Constants.DefaultFullDateFormat
                    };
                    // The converter has to be registered before deserializing, or three-string
                    // tuples in the file are not read through it.
                    jsonSettings.Converters.Add(new TupleConverter<string, string, string>());
                    var content = File.ReadAllText(scheduleInfoPath);
                    var scheduleExportInfo = JsonConvert.DeserializeObject<ScheduledWfForStaging>(content, jsonSettings);

                    return scheduleExportInfo;
                }
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(httpcontext);
            }
            // Reached when the file is missing or reading failed.
            return new ScheduledWfForStaging();
        }

        /// <summary>
        /// Parses schedule data supplied as a JSON string rather than a file path, returning a new
        /// WorkflowDecompressModel after logging any failure.
        /// </summary>
        public static async Task<WorkflowDecompressModel> GetScheduleDecompress(string jsonStringified, HttpContext httpcontext)
        {
            try
            {
                var jsonSettings = new JsonSerializerSettings
                {
                    DateFormatString = Constants.DefaultFullDateFormat
                };
                // Unlike GetScheduleInfo, the converter is given the three names "item1", "item2"
                // and "item3".
                jsonSettings.Converters.Add(new TupleConverter<string, string, string>("item1","item2","item3"));
                var scheduleExportInfo = JsonConvert.DeserializeObject<WorkflowDecompressModel>(jsonStringified, jsonSettings);

                return scheduleExportInfo;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(httpcontext);
            }

            return new WorkflowDecompressModel();
        }
    }
}
