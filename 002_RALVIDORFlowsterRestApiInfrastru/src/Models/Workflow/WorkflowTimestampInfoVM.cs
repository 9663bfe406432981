/*
 * Flat, settable record for one workflow timestamp: ids for itself, its category, version and
 * display name; plain, initial and actual names and versions; file, zip, source and screenshot
 * fields; and flags for new workflows, snippets and trigger-on-empty. It holds no logic, so every
 * value is whatever the caller assigns.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    public class WorkflowTimestampInfoVM
    {
		public int Id { get; set; }

		public string Comment { get; set; }

		public string Description { get; set; }

		public string Type { get; set; }

		public int IdCategory { get; set; }

		public string ApprovalRolesValue { get; set; }
        
		public string UsersGroupsValue { get; set; }

		public string Version { get; set; }

		public string DisplayName { get; set; }

		public int IdVersion { get; set; }

		public int IdDisplayName { get; set; }

		public int? InitialCategoryId { get; set; }

		public string InitialDisplayName { get; set; }

		public string InitialVersion { get; set; }

		public string ActualDisplayName { get; set; }

		public string ActualVersion { get; set; }

		public string FileName { get; set; }

		public string Source { get; set; }

		public string ZipName { get; set; }

		public bool IsNewWorkflow { get; set; }

		public int RuntimeGroupId { get; set; }

		public string ScreenshotPath { get; set; }

		public bool IsSnippets { get; set; }

		public DateTime Timestamp { get; set; }

		public bool? TriggerOnEmpty { get; set; }
	}
}
