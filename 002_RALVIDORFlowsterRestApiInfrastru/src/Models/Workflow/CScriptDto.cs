using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// A script file (ScriptVersion row) in a script folder, with its versions (Script rows).
    /// </summary>
    public class CScriptDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int FolderId { get; set; }
        public List<CScriptVersionDto> ScriptVersions { get; set; }

        public CScriptDto()
        {
            ScriptVersions = new List<CScriptVersionDto>();
        }

        /// <summary>
        /// Only the versions the user's administration groups may see are listed (see
        /// CScriptVersionDto.IsVisibleTo); with skipVersions none are.
        /// </summary>
        public CScriptDto(ScriptVersion script, List<int> adminGroupIds, bool isAdmin, bool skipVersions) : this()
        {
            Id = script.Id;
            Name = script.Name;
            Description = script.Description;
            FolderId = script.IdFolderScript;
            if (!skipVersions && script.Script != null)
            {
                ScriptVersions = script.Script.Select(x => new CScriptVersionDto(x))
                    .Where(x => x.IsVisibleTo(adminGroupIds, isAdmin)).ToList();
            }
        }
    }
}
