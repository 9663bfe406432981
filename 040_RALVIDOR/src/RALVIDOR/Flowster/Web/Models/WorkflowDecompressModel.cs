/*
 * Describes a workflow package read from an archive and offers two ways to fill it from export
 * metadata. FillInExportInfoNew copies everything from a WorkflowExportInfo, including the version
 * object, display name, timestamp translations and schedule settings. FillInExportInfoOld takes
 * display name, description and version from text lines and copies only the visibility flags and
 * reporting parameters from the export info, falling back to false and an empty list when it is
 * null. Both copy ZipName into Filename, so ZipName must be set first, and both return the same
 * instance so calls can be chained.
 */
using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.Web.Helper;

namespace RALVIDOR.Flowster.Web.Models
{
    public class WorkflowDecompressModel
    {
        public string Filename { get; set; }
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public string Version { get; set; }
        public string Source { get; set; }
        public bool AlreadyExists { get; set; }
        public object Parameters { get; set; }
        public string ZipName { get; set; }
        public string ScreenshotPath { get; set; }
        public byte[] Icon { get; set; }
        public bool IsPersistable { get; set; }
        public ScheduledWfForStaging Schedule { get; set; }
        public string ParentFolder { get; set; }
        public string WorkflowFileName { get; set; }
        public string Timestamp { get; set; }
        public bool IsScheduleDisabled { get; set; }
        public int ScheduleMode { get; set; }
        public bool IsViewAllUsersVisible { get; set; }
        public bool IsFallbackVisible { get; set; }
        public bool IsDefaultViewAllUsersVisible { get; set; }
        public bool IsDefaultFallbackVisible { get; set; }
        public bool IsCommentVisible { get; set; }
        public List<ReportingParameter> ReportingParameters { get; set; }
        public List<DAL.DtoLibrary.Database.WfTimestampTranslation> WfTimestampTranslations { get; set; }

        public WorkflowExportInfoVersion VersionObject { get; set; }

        /// <summary>
        /// Needs a non-null exportInfo whose Version and Version.DisplayName are set; a null at any
        /// step throws NullReferenceException. ReportingParameters and WfTimestampTranslations
        /// receive the same list references, so later changes to those lists show up in both
        /// objects.
        /// </summary>
        public WorkflowDecompressModel FillInExportInfoNew(WorkflowExportInfo exportInfo)
        {
            // Filename is null here if ZipName has not been set yet.
            Filename = ZipName;
            DisplayName = exportInfo.Version.DisplayName.Name;
            Description = exportInfo.Description;
            Version = exportInfo.Version.Name;
            IsPersistable = exportInfo.IsPersistable;
            IsCommentVisible = exportInfo.IsCommentVisible;
            IsDefaultFallbackVisible = exportInfo.IsDefaultFallbackVisible;
            IsDefaultViewAllUsersVisible = exportInfo.IsDefaultViewAllUsersVisible;
            IsFallbackVisible = exportInfo.IsFallbackVisible;
            IsViewAllUsersVisible = exportInfo.IsViewAllUsersVisible;
            ReportingParameters = exportInfo.ReportingParameters;
            WfTimestampTranslations = exportInfo.WfTimestampTranslations;

            VersionObject = exportInfo.Version;

            ScheduleMode = exportInfo.ScheduleMode;
            IsScheduleDisabled = exportInfo.IsScheduleDisabled;

            return this;
        }

        /// <summary>
        /// Expects the display name on the first line and the version on the last. Example: lines
        /// {"Name", "desc", "1.0"} give DisplayName "Name" and Version "1.0". With a single line
        /// both come from lines[0], and an empty array throws IndexOutOfRangeException.
        /// </summary>
        public WorkflowDecompressModel FillInExportInfoOld(WorkflowExportInfo exportInfo, string[] lines)
        {
            Filename = ZipName;
            DisplayName = lines[0];
            Description = StringHelper.ParseDetailsDescription(lines);
            Version = lines[lines.Length - 1];

            // With no export info, every flag becomes false and ReportingParameters an empty list,
            // so callers never see null there. Schedule fields, VersionObject and timestamp
            // translations are left untouched in both branches.
            if (exportInfo == null)
            {
                IsPersistable = false;
                IsCommentVisible = false;
                IsDefaultFallbackVisible = false;
                IsDefaultViewAllUsersVisible = false;
                IsFallbackVisible = false;
                IsViewAllUsersVisible = false;
                ReportingParameters = new List<ReportingParameter>();
            }
            else
            {
                IsPersistable = exportInfo.IsPersistable;
                IsCommentVisible = exportInfo.IsCommentVisible;
                IsDefaultFallbackVisible = exportInfo.IsDefaultFallbackVisible;
                IsDefaultViewAllUsersVisible = exportInfo.IsDefaultViewAllUsersVisible;
                IsFallbackVisible = exportInfo.IsFallbackVisible;
                IsViewAllUsersVisible = exportInfo.IsViewAllUsersVisible;
                ReportingParameters = exportInfo.ReportingParameters;
            }

            return this;
        }
    }
}
