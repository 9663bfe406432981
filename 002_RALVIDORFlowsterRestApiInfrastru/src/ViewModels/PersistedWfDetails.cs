/*
 * Bundles a username with filters on assigned user id and workflow GUID, plus a workflow type.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class PersistedWfDetails
    {
        /// <summary>
        /// This is the only constructor, and it takes all four values; assignedUserIdFilter may be
        /// null.
        /// </summary>
        public PersistedWfDetails(string username, int? assignedUserIdFilter, WorkflowTypeEnum type, string wfGuidFilter)
        {
            Username = username;
            AssignedUserIdFilter = assignedUserIdFilter;
            Type = type;
            WfGuidFilter = wfGuidFilter;
        }

        public string Username { get; set; }
        public int? AssignedUserIdFilter { get; set; }
        public WorkflowTypeEnum Type { get; set; }
        public string WfGuidFilter { get; set; }
    }
}
