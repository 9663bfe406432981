/*
 * Maps a WfVersion row into a serialisable DTO holding its id, name, a WorkflowDisplayNameDto
 * parent and a list of timestamp DTOs, and turns the DTO back into a new WfVersion row. The
 * constructors differ in where the parent comes from and whether timestamps are loaded.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    [Serializable()]
    [DataContract(IsReference = true)]
    public class WorkflowVersionDto
    {
        public WorkflowVersionDto()
        {
        }

        /// <summary>
        /// Reads WfDisplayName without a null check and never loads timestamps;
        /// WorkflowTimestampDto builds its Parent through this form, so the mapping does not loop.
        /// </summary>
        public WorkflowVersionDto(WfVersion wfVersion)
        {
            Parent = new WorkflowDisplayNameDto(wfVersion.WfDisplayName, false);
            IdWorkflowVersion = wfVersion.Id;
            VersionName = wfVersion.Name;
            WorkflowTimestamps = new List<WorkflowTimestampDto>();
        }

        public WorkflowVersionDto(WfVersion wfVersion, bool loadTimestamps)
        {
            if (wfVersion.WfDisplayName != null)
            {
                Parent = new WorkflowDisplayNameDto(wfVersion.WfDisplayName, false);
            }
            IdWorkflowVersion = wfVersion.Id;
            VersionName = wfVersion.Name;
            WorkflowTimestamps = new List<WorkflowTimestampDto>();
            if (loadTimestamps)
            {
                // Each timestamp is built with skipParents true, so it gets no Parent and no
                // checkouts, which breaks the version-to-timestamp cycle.
                WorkflowTimestamps = wfVersion.WfTimestamp.Select(x => new WorkflowTimestampDto(x, true, false)).ToList();
            }
        }

        /// <summary>
        /// Takes the display name and category from the caller instead of the version's navigation;
        /// a null display name leaves Parent null.
        /// </summary>
        public WorkflowVersionDto(WfVersion wfVersion, WfDisplayName wfDisplayName, Category wfCategory, bool loadTimestamps)
        {
            if (wfDisplayName != null)
            {
                Parent = new WorkflowDisplayNameDto(wfDisplayName, wfCategory, false);
            }
            IdWorkflowVersion = wfVersion.Id;
            VersionName = wfVersion.Name;
            WorkflowTimestamps = new List<WorkflowTimestampDto>();
            if (loadTimestamps)
            {
                WorkflowTimestamps = wfVersion.WfTimestamp.Select(x => new WorkflowTimestampDto(x, true, false)).ToList();
            }
        }

        /// <summary>
        /// Parent must be set, since its IdWorkflowDisplayName is read; only that id and the name
        /// are copied, so IdWorkflowVersion does not reach the new row.
        /// </summary>
        public WfVersion ToDatabase()
        {
            var added = new WfVersion
            {
                IdWfDisplayName = Parent.IdWorkflowDisplayName,
                Name = VersionName
            };
            return added;
        }


        [DataMember]
        public WorkflowDisplayNameDto Parent { get; set; }

        [DataMember]
        public Int32 IdWorkflowVersion { get; set; }

        [DataMember]
        public String VersionName { get; set; }

        [DataMember]
        public List<WorkflowTimestampDto> WorkflowTimestamps { get; set; }
    }
}
