/*
 * One script version as a tree item, carrying its ScriptId and FolderId, body text, timestamp,
 * active flag, and version name and type held as strings.
 */
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class VersionJSTreeItemVM
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int FolderId { get; set; }

        public int ScriptId { get; set; }

        public string Value { get; set; }

        public DateTime Timestamp { get; set; }

        public bool IsActive { get; set; }

        public string VersionName { get; set; }

        public string VersionType { get; set; }
    }
}
