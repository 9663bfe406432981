/*
 * Flat view of a script together with one version: folder, version id and name, body in Value,
 * type, timestamp and active flag.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ScriptVM
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int FolderId { get; set; }

        public int VersionId { get; set; }

        public string Value { get; set; }

        public string Type { get; set; }

        public DateTime Timestamp { get; set; }

        public bool IsActive { get; set; }

        public string VersionName { get; set; }

        /// <summary>
        /// Named AssignedGroupAdmins here, unlike AssignedAdminGroups on the folder view models, so
        /// a mapping between them must name each side.
        /// </summary>
        public List<int> AssignedGroupAdmins { get; set; }
    }
}
