using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// One version of a script file (Script row). ScriptId is the file it belongs to (the
    /// ScriptVersion row named by VersionId) and VersionName that file's name.
    /// </summary>
    public class CScriptVersionDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int FolderId { get; set; }
        public int ScriptId { get; set; }
        public string VersionName { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public DateTime Timestamp { get; set; }
        public bool IsActive { get; set; }
        public List<int> AssignedGroupAdmins { get; set; }
        public List<GroupContainerDto> AssignedAdminGroupsObj { get; set; }

        public CScriptVersionDto()
        {
            AssignedGroupAdmins = new List<int>();
            AssignedAdminGroupsObj = new List<GroupContainerDto>();
        }

        /// <summary>
        /// The group ids come from the version's ScriptGroupMapping when it is loaded.
        /// </summary>
        public CScriptVersionDto(Script script) : this()
        {
            Id = script.Id;
            Name = script.Name;
            Description = script.Description;
            FolderId = script.FolderId;
            ScriptId = script.VersionId.GetValueOrDefault();
            VersionName = script.ScriptVersion?.Name;
            Type = script.Type;
            Value = script.Value;
            Timestamp = script.Timestamp.GetValueOrDefault();
            IsActive = script.IsActive.GetValueOrDefault();
            if (script.ScriptGroupMapping != null)
            {
                AssignedGroupAdmins = script.ScriptGroupMapping.Select(x => x.IdGr).ToList();
            }
        }

        /// <summary>
        /// Seen by a user whose administration groups are adminGroupIds: always for administrators
        /// and members of group 1, else when one of the version's groups is among them.
        /// </summary>
        internal bool IsVisibleTo(List<int> adminGroupIds, bool isAdmin)
        {
            return isAdmin || adminGroupIds.Contains(1) || AssignedGroupAdmins.Any(adminGroupIds.Contains);
        }
    }
}
