using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ScriptFolder
    {
        public ScriptFolder()
        {
            Script = new HashSet<Script>();
            ScriptFolderGroupMapping = new HashSet<ScriptFolderGroupMapping>();
            ScriptVersion = new HashSet<ScriptVersion>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string ParentId { get; set; }

        public ICollection<Script> Script { get; set; }
        public ICollection<ScriptFolderGroupMapping> ScriptFolderGroupMapping { get; set; }
        public ICollection<ScriptVersion> ScriptVersion { get; set; }
    }
}
