using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// A script folder (ScriptFolder row) with its script files. ParentId is the parent folder's id
    /// as text; empty marks a root folder. SubFolders are filled by the caller.
    /// </summary>
    public class CScriptFolderDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ParentId { get; set; }
        public List<int> AssignedAdminGroups { get; set; }
        /// <summary>The assigned administrator groups themselves (the portal clears it with the ids).</summary>
        public List<Administration.GroupContainerDto> AssignedAdminGroupsObj { get; set; }
        public List<CScriptDto> Scripts { get; set; }
        public List<CScriptFolderDto> SubFolders { get; set; }

        public CScriptFolderDto()
        {
            AssignedAdminGroups = new List<int>();
            Scripts = new List<CScriptDto>();
            SubFolders = new List<CScriptFolderDto>();
        }

        /// <summary>
        /// Every file and version of the folder, as an administrator sees it.
        /// </summary>
        public CScriptFolderDto(ScriptFolder folder) : this(folder, new List<int>(), true, false)
        {
        }

        public CScriptFolderDto(ScriptFolder folder, List<int> adminGroupIds, bool isAdmin, bool skipVersions) : this()
        {
            Id = folder.Id;
            Name = folder.Name;
            Description = folder.Description;
            ParentId = folder.ParentId;
            if (folder.ScriptFolderGroupMapping != null)
            {
                AssignedAdminGroups = folder.ScriptFolderGroupMapping.Select(x => x.IdGr).ToList();
            }
            if (folder.ScriptVersion != null)
            {
                Scripts = folder.ScriptVersion.Select(x => new CScriptDto(x, adminGroupIds, isAdmin, skipVersions)).ToList();
            }
        }
    }
}
