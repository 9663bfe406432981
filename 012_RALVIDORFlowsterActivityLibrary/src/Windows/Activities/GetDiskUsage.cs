/*
 * Reports how much space is used and free on one Windows drive or on every drive, as a workflow
 * activity. Execute reads the inputs and, per drive, calls GetDriveUsage, which reads DriveInfo
 * and builds a private DriveUsageInfo record. FormatDriveInfo turns each record into one text
 * line. In single-drive mode a missing or not-ready drive raises an error. In all-drives mode each
 * drive's failure is caught and the drive is listed as not ready. All errors end in one catch
 * block that tracks the message and rethrows only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{
    [DisplayName("Get Disk Usage")]
    [Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.folder_16x16.png")]
    [Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Retrieves current disk usage and remaining capacity for specified drives")]
    [Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Windows Server")]
    [Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
    [Designer(typeof(GetDiskUsageDesigner))]
    public sealed class GetDiskUsage : RALVIDORActivityBase
    {
        public string UID = "18";

        /// <summary>
        /// Defaults make a new activity check drive C: alone; IncludeAllDrives is stored as the
        /// text of YesNo.No so it matches the string comparisons in Execute.
        /// </summary>
        public GetDiskUsage()
        {
            DriveLetter = "C:";
            IncludeAllDrives = Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString();
        }

        #region Input Arguments

        [DefaultValue("C:")]
        [Category("Parameters")]
        [DisplayName("Drive Letter")]
        [Description("Specify the drive letter to check (e.g., C:, D:). Use $using:variableName for external workflow variables")]
        [Browsable(true)]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DriveLetter { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed at design time and cannot come
        /// from a workflow variable; only the exact text of YesNo.Yes turns all-drives mode on.
        /// </summary>
        [DefaultValue("No")]
        [Category("Parameters")]
        [DisplayName("Include All Drives")]
        [Description("If set to 'Yes', retrieves information for all available drives. If 'No', only checks the specified drive letter")]
        [Browsable(true)]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string IncludeAllDrives { get; set; }

        #endregion

        #region Output Arguments

        [Category("Read-Only Output")]
        [DisplayName("Total Size (GB)")]
        [Description("Total size of the disk in Gigabytes")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<double> TotalSizeGB { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Used Space (GB)")]
        [Description("Used space on the disk in Gigabytes")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<double> UsedSpaceGB { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Free Space (GB)")]
        [Description("Available free space on the disk in Gigabytes")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<double> FreeSpaceGB { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Usage Percentage")]
        [Description("Percentage of disk space used")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<double> UsagePercentage { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Disk Information")]
        [Description("Detailed disk information as formatted string")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> DiskInfo { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("All Drives Information")]
        [Description("Information for all drives when Include All Drives is enabled")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> AllDrivesInfo { get; set; }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds a usage record for one drive name such as "C:" or "C:\"; a drive that is not
        /// ready yields a record with IsReady false, zero sizes and no file system, rather than an
        /// exception.
        /// </summary>
        private DriveUsageInfo GetDriveUsage(string driveLetter)
        {
            try
            {
                DriveInfo drive = new DriveInfo(driveLetter);

                // TotalSize and DriveFormat are not read for a not-ready drive (for example an
                // empty optical drive); only the name and type are kept.
                if (!drive.IsReady)
                {
                    return new DriveUsageInfo
                    {
                        DriveName = driveLetter,
                        DriveType = drive.DriveType.ToString(),
                        IsReady = false
                    };
                }

                // Get disk space information in bytes
                long totalBytes = drive.TotalSize;
                long freeBytes = drive.AvailableFreeSpace;
                // AvailableFreeSpace is the space open to the current user, which can be less than
                // the drive's total free space, so "used" here counts any space held back from
                // this user as used.
                long usedBytes = totalBytes - freeBytes;

                // Convert to Gigabytes (1 GB = 1,073,741,824 bytes)
                double totalGB = Math.Round(totalBytes / (1024.0 * 1024.0 * 1024.0), 2);
                double freeGB = Math.Round(freeBytes / (1024.0 * 1024.0 * 1024.0), 2);
                double usedGB = Math.Round(usedBytes / (1024.0 * 1024.0 * 1024.0), 2);
                // The percentage is taken from the already rounded GB values: total 500.00 and
                // free 128.50 give used 371.50 and 371.50 / 500.00 * 100 = 74.30. A drive whose
                // total rounds to 0.00 GB reports 0 rather than dividing by zero.
                double usagePercentage = totalGB > 0 ? Math.Round((usedGB / totalGB) * 100.0, 2) : 0;

                return new DriveUsageInfo
                {
                    DriveName = driveLetter,
                    DriveType = drive.DriveType.ToString(),
                    TotalSizeGB = totalGB,
                    UsedSpaceGB = usedGB,
                    FreeSpaceGB = freeGB,
                    UsagePercentage = usagePercentage,
                    FileSystem = drive.DriveFormat,
                    IsReady = true
                };
            }
            catch (Exception ex)
            {
                // Only the original message text is carried over, so the new exception has no
                // InnerException and the catch in Execute adds no extra error detail for it.
                throw new Exception($"Error accessing drive {driveLetter}: {ex.Message}");
            }
        }

        /// <summary>
        /// Gives one line per drive, such as "Drive C:\ [Fixed, NTFS] - Total: 500.00 GB, Used:
        /// 371.50 GB (74.3%), Free: 128.50 GB"; a not-ready drive gives only the name, type and
        /// "Not Ready".
        /// </summary>
        private string FormatDriveInfo(DriveUsageInfo info)
        {
            if (!info.IsReady)
            {
                return $"Drive {info.DriveName} [{info.DriveType}] - Not Ready";
            }

            return $"Drive {info.DriveName} [{info.DriveType}, {info.FileSystem}] - " +
                   $"Total: {info.TotalSizeGB:N2} GB, " +
                   $"Used: {info.UsedSpaceGB:N2} GB ({info.UsagePercentage:N1}%), " +
                   $"Free: {info.FreeSpaceGB:N2} GB";
        }

        #endregion

        #region Main Execution

        /// <summary>
        /// Does nothing at all unless Enabled is "Yes". Outputs are set only for a ready drive, so
        /// when no ready drive is found they keep whatever they held before.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool includeAllDrives = (IncludeAllDrives == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString());
                    // Read in both modes: in all-drives mode it only chooses which drive fills the
                    // single-drive outputs.
                    string driveLetter = DriveLetter.Get(context);

                    // Validate input
                    if (!includeAllDrives && string.IsNullOrWhiteSpace(driveLetter))
                    {
                        // This check applies only in single-drive mode; in all-drives mode a blank
                        // letter simply means the first ready drive is used.
                        throw new Exception("Please specify a drive letter or enable 'Include All Drives'");
                    }

                    List<DriveUsageInfo> drives = new List<DriveUsageInfo>();

                    if (includeAllDrives)
                    {
                        // Get all drives
                        foreach (DriveInfo driveInfo in DriveInfo.GetDrives())
                        {
                            // Each drive has its own try block, so one drive that throws (for
                            // example a network drive that drops) does not stop the rest from
                            // being listed.
                            try
                            {
                                DriveUsageInfo info = GetDriveUsage(driveInfo.Name);
                                drives.Add(info);
                            }
                            catch (Exception ex)
                            {
                                // Add drive with error info
                                drives.Add(new DriveUsageInfo
                                {
                                    DriveName = driveInfo.Name,
                                    DriveType = driveInfo.DriveType.ToString(),
                                    IsReady = false
                                });

                                // Drive errors are tracked only when TrackOutputs is "Yes";
                                // otherwise the failure shows only as "Not Ready" in
                                // AllDrivesInfo.
                                if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("Drive Error", $"Error accessing drive {driveInfo.Name}: {ex.Message}", context);
                                }
                            }
                        }

                        // Set all drives info
                        string allDrivesText = string.Join(Environment.NewLine,
                            drives.Select(FormatDriveInfo));
                        // One line per drive, in the order DriveInfo.GetDrives returned them, with
                        // failed drives included as not ready.
                        AllDrivesInfo.Set(context, allDrivesText);

                        // Set individual drive outputs (using specified drive or first available drive)
                        // Treat empty or whitespace drive letter as "drive not specified"
                        DriveUsageInfo targetDrive = null;
                        if (!string.IsNullOrWhiteSpace(driveLetter))
                        {
                            // GetDrives names drives as root paths such as "C:\", so a
                            // case-insensitive prefix match lets "c", "C:" and "C:\" all select
                            // it; the first match in list order wins.
                            targetDrive = drives.FirstOrDefault(d =>
                                d.DriveName.StartsWith(driveLetter, StringComparison.OrdinalIgnoreCase));
                        }

                        // If no specific drive found or specified, use the first ready drive
                        if (targetDrive == null)
                        {
                            // Used both when no letter was given and when the given letter matched
                            // no drive.
                            targetDrive = drives.FirstOrDefault(d => d.IsReady);
                        }

                        // If the given letter matched a drive that is not ready, the fallback
                        // above is skipped because targetDrive is not null, so none of the
                        // single-drive outputs are set.
                        if (targetDrive != null && targetDrive.IsReady)
                        {
                            TotalSizeGB.Set(context, targetDrive.TotalSizeGB);
                            UsedSpaceGB.Set(context, targetDrive.UsedSpaceGB);
                            FreeSpaceGB.Set(context, targetDrive.FreeSpaceGB);
                            UsagePercentage.Set(context, targetDrive.UsagePercentage);
                            DiskInfo.Set(context, FormatDriveInfo(targetDrive));
                        }
                    }
                    else
                    {
                        // Get specific drive
                        if (!driveLetter.EndsWith(":"))
                        {
                            // A bare letter is made into a drive name: "D" becomes "D:".
                            driveLetter += ":";
                        }

                        DriveUsageInfo info = GetDriveUsage(driveLetter);
                        // The list holds only this drive, so the tracking below reports exactly
                        // this drive.
                        drives.Add(info);

                        if (info.IsReady)
                        {
                            TotalSizeGB.Set(context, info.TotalSizeGB);
                            UsedSpaceGB.Set(context, info.UsedSpaceGB);
                            FreeSpaceGB.Set(context, info.FreeSpaceGB);
                            UsagePercentage.Set(context, info.UsagePercentage);
                            DiskInfo.Set(context, FormatDriveInfo(info));
                            AllDrivesInfo.Set(context, FormatDriveInfo(info));
                        }
                        else
                        {
                            // Sent to the catch below, where StopOnError decides whether the
                            // workflow fails.
                            throw new Exception($"Drive {driveLetter} is not ready or accessible");
                        }
                    }

                    #region Track outputs

                    // Tracking runs only after all outputs for the chosen mode have been set,
                    // because it reads AllDrivesInfo and DiskInfo back from the context.
                    if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (includeAllDrives)
                        {
                            TrackData("All Drives Information", AllDrivesInfo.Get(context), context);
                            TrackData("Drives Count", drives.Count.ToString(), context);
                            TrackData("Ready Drives Count", drives.Count(d => d.IsReady).ToString(), context);
                        }
                        else
                        {
                            TrackData("Target Drive", driveLetter, context);
                            TrackData("Disk Information", DiskInfo.Get(context), context);
                        }

                        // Track individual values for the first available drive
                        DriveUsageInfo trackDrive = drives.FirstOrDefault(d => d.IsReady);
                        // trackDrive is the first ready drive in the list, so in all-drives mode
                        // the tracked values can belong to a different drive than the one chosen
                        // for the output arguments.
                        if (trackDrive != null)
                        {
                            TrackData("Total Size (GB)", trackDrive.TotalSizeGB.ToString("N2"), context);
                            TrackData("Used Space (GB)", trackDrive.UsedSpaceGB.ToString("N2"), context);
                            TrackData("Free Space (GB)", trackDrive.FreeSpaceGB.ToString("N2"), context);
                            TrackData("Usage Percentage", $"{trackDrive.UsagePercentage:N1}%", context);
                        }
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // Errors are tracked even when TrackOutputs is "No".
                    TrackData("", "Error: " + ex.Message, context);
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }
                    TrackData("", errorMessage, context);

                    // With StopOnError other than "Yes" the activity completes normally after an
                    // error, with outputs set only as far as execution got.
                    if (StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// One drive's results, with sizes in GB rounded to two places; when IsReady is false the
        /// numeric fields stay 0 and FileSystem stays null.
        /// </summary>
        private class DriveUsageInfo
        {
            public string DriveName { get; set; }

            public string DriveType { get; set; }

            public double TotalSizeGB { get; set; }

            public double UsedSpaceGB { get; set; }

            public double FreeSpaceGB { get; set; }

            public double UsagePercentage { get; set; }

            public string FileSystem { get; set; }

            public bool IsReady { get; set; }
        }
    }
}
