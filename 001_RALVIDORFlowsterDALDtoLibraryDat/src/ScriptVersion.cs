using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ScriptVersion
    {
        public ScriptVersion()
        {
            Script = new HashSet<Script>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public int IdFolderScript { get; set; }
        public string Name { get; set; }

        public ICollection<Script> Script { get; set; }
        public ScriptFolder ScriptFolder { get; set; }
    }
}
