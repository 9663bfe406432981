/*
 * Describes one global variable together with its folder. It is typed by GlobalVariableType and
 * has an optional file name, a text value and the ids of the admin groups assigned to it.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models
{
    public class GlobalVariableDto
    {
        public int Id { get; set; }
        public int FolderId { get; set; }
        public string FolderName { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public GlobalVariableType Type { get; set; }
        public string FileName { get; set; }
        public string Value { get; set; }
        public List<int> AssignedAdminGroups { get; set; }
    }
}
