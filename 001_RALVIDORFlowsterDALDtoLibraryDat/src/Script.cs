using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Script
    {
        public Script()
        {
            ScriptGroupMapping = new HashSet<ScriptGroupMapping>();
            ScriptsTimestampsMapping = new HashSet<ScriptsTimestampsMapping>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public int FolderId { get; set; }
        public bool? IsActive { get; set; }
        public string Name { get; set; }
        public DateTime? Timestamp { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public int? VersionId { get; set; }

        public ScriptFolder ScriptFolder { get; set; }
        public ScriptVersion ScriptVersion { get; set; }
        public ICollection<ScriptGroupMapping> ScriptGroupMapping { get; set; }
        public ICollection<ScriptsTimestampsMapping> ScriptsTimestampsMapping { get; set; }
    }
}
