/*
 * Copies folder and global-variable objects returned by the administration service into the REST
 * API DTO types, field by field. The variable conversion also converts each attribute and turns
 * the string type names into GlobalVariableType values.
 */
using System.Linq;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Helpers
{
    public static class GVOldNewExtension
    {
        public static CFolderDto ConvertToCurrent(this CFolder oldFolder)
        {
            return new CFolderDto
            {
                AssignedAdminGroups = oldFolder.AssignedAdminGroups,
                Description = oldFolder.Description,
                ID = oldFolder.ID,
                Name = oldFolder.Name,
                ParentID = oldFolder.ParentID,
                ParentName = oldFolder.ParentName
            };
        }

        /// <summary>
        /// Both the variable and each of its attributes get their Type by uppercasing the first
        /// character and parsing the result as a member name. For example, "abc" becomes "Abc".
        /// Enum.Parse is case-sensitive here, so a name that matches no member after this step
        /// throws ArgumentException. An empty Type string makes Substring throw. A null Attributes
        /// collection makes Select throw. Any of these aborts the whole conversion.
        /// </summary>
        public static CVariableDto ConvertToCurrent(this CVariable oldVariable)
        {
            return new CVariableDto
            {
                AssignedAdminGroups = oldVariable.AssignedAdminGroups,
                Attributes =
                    oldVariable.Attributes.Select(
                        a =>
                            new VariableAttributeDto
                            {
                                Description = a.Description,
                                IdGvVariable = a.ID_GV_Variable,
                                IsVisible = a.IsVisible,
                                Name = a.Name,
                                Type =
                                    (GlobalVariableType)
                                        (System.Enum.Parse(typeof(GlobalVariableType),
                                            a.Type.Substring(0, 1).ToUpper() + a.Type.Substring(1))),
                                Value = a.Value
                            }).ToList(),
                Description = oldVariable.Description,
                FolderID = oldVariable.FolderID,
                FolderName = oldVariable.FolderName,
                Name = oldVariable.Name,
                Type =
                    (GlobalVariableType)
                        (System.Enum.Parse(typeof(GlobalVariableType),
                            oldVariable.Type.Substring(0, 1).ToUpper() + oldVariable.Type.Substring(1))),
                Value = oldVariable.Value
            };
        }
    }
}
