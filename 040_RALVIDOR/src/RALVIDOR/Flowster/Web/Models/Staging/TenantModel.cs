/*
 * Gathers everything staged for one tenant: scripts, global variables, profiles, scheduled
 * workflows and snippets, plus the variables and scripts tied to snippets. It also holds the
 * target tenant, instance, timestamp and destination category details. Every list starts empty
 * instead of null, so callers can enumerate each one without a null check. The Matching lists hold
 * plain DTOs rather than staging models.
 */
#region Usings

using System.Collections.Generic;
using RALVIDOR.Flowster.Web.Models.WorkflowTreeModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Attribute = System.Attribute;

#endregion

namespace RALVIDOR.Flowster.Web.Models.Staging
{
    public class TenantModel
    {
        public List<ScriptModel> Scripts { get; set; } = new List<ScriptModel>();
        public List<GVModel> GlobalVariables { get; set; } = new List<GVModel>();
        public List<ProfileModel> Profiles { get; set; } = new List<ProfileModel>();
        public List<ScheduledWfModel> ScheduledWfs { get; set; } = new List<ScheduledWfModel>();
        public List<SnippetModel> Snippets { get; set; } = new List<SnippetModel>();
        public List<GVModel> SnippetGVs { get; set; } = new List<GVModel>();
        /// <summary>
        /// Snippets are held twice, as workflow tree items here for tree display and as flat
        /// staging models in SnippetsList.
        /// </summary>
        public List<Models.WorkflowTreeModels.WorkflowBaseTreeItem> SnippetsTree { get; set; } = new List<WorkflowBaseTreeItem>();
        public List<SnippetModel> SnippetsList { get; set; } = new List<SnippetModel>();
        public List<ScriptModel> SnippetScripts { get; set; } = new List<ScriptModel>();
        // Tenant Details:
        public string StagingUser { get; set; }
        /// <summary>
        /// The numeric ids default to zero until they are filled.
        /// </summary>
        public int InstanceId { get; set; }
        public int TenantId { get; set; }
        public string TenantName { get; set; }
        public int TimestampId { get; set; }
        public WorkflowCategoryDto DestinationCategory { get; set; }
        public string FileName { get; set; }
        public string WfName { get; set; }
        public string WfVersion { get; set; }

        public List<CScriptVersionDto> MatchingScripts { get; set; } = new List<CScriptVersionDto>();
        public List<CVariableDto> MatchingGVs { get; set; } = new List<CVariableDto>();
        public List<VariableAttributeDto> MatchingGVAttributes { get; set; } = new List<VariableAttributeDto>();

        /// <summary>
        /// MakeActive and SameForAll start false and are not read anywhere in this class.
        /// </summary>
        public bool MakeActive { get; set; } = false;
        public bool SameForAll { get; set; } = false;

    }
}
