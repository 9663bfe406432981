/*
 * Converts workflows between XAML and ActivityInfoModel for the designer, delegating the work to
 * WorkflowSourceHelper and WorkflowActivityBuilder. Both methods log and return null on any
 * exception; neither contains an await, so both complete synchronously.
 */
using System;
using System.Threading.Tasks;
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.Helper.WorkflowDesigner;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using Newtonsoft.Json;
using NLog;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Services
{
    public class WorkflowDesignerService : IWorkflowDesignerService
    {
        private readonly IActivitiesSyncService _activitiesSyncService;
        private readonly ILogger _logger;

        public WorkflowDesignerService(IActivitiesSyncService activitiesSyncService)
        {
            _activitiesSyncService = activitiesSyncService;
            _logger = LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Parses XAML source into a model; the activities sync service and the logger are passed
        /// on to the helper.
        /// </summary>
        public async Task<ActivityInfoModel> GetWorkflowBySource(string source)
        {
            try
            {
                return WorkflowSourceHelper.GetActivityFromXaml(source, _activitiesSyncService, _logger);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetWorkflowBySource()");
            }

            return null;
        }

        public async Task<string> ConvertWorkflowObjectToXaml(string wfModel)
        {
            try
            {
                //adjust CoreLib vs mscorlib from Net5 to NetFramework4.7
                wfModel = wfModel.Replace("System.Private.CoreLib", "mscorlib");

                // TypeNameHandling.All lets $type entries in the JSON decide which .NET types are
                // created, which is why assembly names are rewritten above. A null wfModel throws
                // at Replace and yields null.
                var item = JsonConvert.DeserializeObject<ActivityInfoModel>(wfModel, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.All
                });

                // The model is first built into an activity tree, which is then serialized to XAML
                // text.
                var activityWorkflow = WorkflowActivityBuilder.BuildActivityWorkflow(item, _logger);
                return WorkflowActivityBuilder.ToXaml(activityWorkflow);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "ConvertWorkflowObjectToXaml()");
            }

            return null;
        }
    }
}
