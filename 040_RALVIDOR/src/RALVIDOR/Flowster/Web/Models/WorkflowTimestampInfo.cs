/*
 * Carries the fields of a workflow timestamp form: identity, category, approval roles, user
 * groups, version and display name, an optional icon upload, and flags for visibility and
 * scheduling. Roles and groups each appear both as a structured list and as a companion string.
 * Display name and version appear as plain, initial and actual variants. The class holds data only
 * and enforces no rule between fields.
 */
#region Usings

using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using Microsoft.AspNetCore.Http;

#endregion

namespace RALVIDOR.Flowster.Web.Models
{
    public class WorkflowTimestampInfo
    {
        public int Id { get; set; }
        public string Comment { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public int IdCategory { get; set; }

        /// <summary>
        /// This structured list is paired with the ApprovalRolesValue string, and nothing here
        /// keeps the two in step.
        /// </summary>
        public List<ApprovalRoleInfo> ApprovalRoles { get; set; }

        public string ApprovalRolesValue { get; set; }

        /// <summary>
        /// Likewise paired with the UsersGroupsValue string, with no link kept between them.
        /// </summary>
        public List<GroupChildDto> UsersGroups { get; set; }

        public string UsersGroupsValue { get; set; }

        public string Version { get; set; }

        public string DisplayName { get; set; }

        public int IdVersion { get; set; }

        public int IdDisplayName { get; set; }

        /// <summary>
        /// Nullable, unlike IdCategory, so an absent starting category can be told apart from
        /// category zero.
        /// </summary>
        public int? InitialCategoryId { get; set; }

        public string InitialDisplayName { get; set; }

        public string InitialVersion { get; set; }

        /// <summary>
        /// The initial and actual variants are separate properties, so both values can be held at
        /// once, and nothing here compares them.
        /// </summary>
        public string ActualDisplayName { get; set; }

        public string ActualVersion { get; set; }

        public string FileName { get; set; }

        public string Source { get; set; }

        public string ZipName { get; set; }

        public bool IsNewWorkflow { get; set; }

        public int RuntimeGroupId { get; set; }

        public string ScreenshotPath { get; set; }

        /// <summary>
        /// IFormFile is the ASP.NET Core type for an uploaded file.
        /// </summary>
        public IFormFile Icon { get; set; } // file to upload

        public bool IsSnippets { get; set; }

        public string IconValue { get; set; } // path to image

        /// <summary>
        /// No rule in this class links ClearIcon to Icon or IconValue.
        /// </summary>
        public bool ClearIcon { get; set; }

        public bool IsPersistable { get; set; }

        public bool TreeWasInitialized { get; set; }

        public bool IsViewAllUsersVisible { get; set; }
        public bool IsFallbackVisible { get; set; }
        public bool IsDefaultViewAllUsersVisible { get; set; }
        public bool IsDefaultFallbackVisible { get; set; }
        public bool IsCommentVisible { get; set; }

        public string ReportingParametersValue { get; set; }

        public bool IsScheduleDisabled { get; set; }
        public int ScheduleMode { get; set; }
    }

    /// <summary>
    /// An id and name pair for one approval role, listed in ApprovalRoles.
    /// </summary>
    public class ApprovalRoleInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
