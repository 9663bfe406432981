/*
 * Lists the names of the systems visible through a Hyper-V WMI connection, optionally narrowed by
 * a name filter, and returns them with their count. Execute checks the Enabled switch and calls
 * GetCynoTec. GetCynoTec resolves the connection into a ManagementScope and queries ElementName
 * from Msvm_ComputerSystem. For each row, IsHostSystem and MatchesFilter decide whether the name
 * is kept. Execute then writes the names and count to the outputs and, if TrackOutputs is on,
 * tracks them; errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get CynoTec (Optimized)")]
    [CustomDescription("Optimized retrieval of CynoTec with async operations and filtering")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V4")]
    [Designer(typeof(HyperVGetCynoTecDesigner))]
    [ShowInToolbox(true)]
    public sealed class HyperVGetCynoTecV4 : RALVIDORActivityBase
    {
        /// <summary>
        /// The value must be something Helper.PersistanceConnectionCheck can turn into a
        /// ManagementScope; a null result makes GetCynoTec throw "Invalid connection".
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [Category("Parameters")]
        [DisplayName("Filter")]
        [Description("Optional filter for VM names (supports wildcards)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Filter { get; set; }

        /// <summary>
        /// Stored as a plain string and compared with the text of YesNo.Yes, so any other value,
        /// including the default "No", causes names equal to the local machine name to be dropped.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Include Host")]
        [Description("Include host computer system in results")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string IncludeHost { get; set; } = YesNoEditor.YesNo.No.ToString();

        [Category("Read-Only Output")]
        [DisplayName("VM Names")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputCollection { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("VM Count")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> VMCount { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes the activity does nothing and both outputs stay unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var vmNames = GetCynoTec(context);
                    OutputCollection.Set(context, vmNames);
                    VMCount.Set(context, vmNames.Count);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("VM Count", vmNames.Count.ToString(), context);
                        // Only the first ten names are tracked individually, while the count
                        // covers all of them; with 25 names, VM[0] to VM[9] are tracked and "VM
                        // Count" is 25.
                        for (int i = 0; i < Math.Min(vmNames.Count, 10); i++)
                        {
                            TrackData($"VM[{i}]", vmNames[i], context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    var error = "Failed to retrieve CynoTec: " + ex.Message;
                    TrackData("", error, context);

                    // When StopOnError is not Yes the failure is only tracked, OutputCollection
                    // and VMCount are never set, and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error, ex);
                    }
                }
            }
        }

        private Collection<string> GetCynoTec(NativeActivityContext context)
        {
            var scope = Helper.PersistanceConnectionCheck(connection.Get(context));
            if (scope == null)
                throw new Exception("Invalid connection");

            var query = new ObjectQuery("SELECT ElementName FROM Msvm_ComputerSystem");
            using (var searcher = new ManagementObjectSearcher(scope, query))
            {
                ManagementObjectCollection results;
                try
                {
                    results = searcher.Get();
                }
                catch (ManagementException ex)
                {
                    var error = "WMI query error: " + ex.Message;
                    // An access-denied status replaces the WMI text with a credentials hint, and
                    // the original ManagementException is kept as the inner exception.
                    if (ex.ErrorCode == ManagementStatus.AccessDenied)
                        error = "Access denied. Check credentials and permissions.";
                    throw new Exception(error, ex);
                }

                var vmNames = new Collection<string>();
                var filter = Filter.Get(context);
                var includeHost = IncludeHost == YesNoEditor.YesNo.Yes.ToString();

                // Names are added in the order WMI returns them, and duplicates are not merged.
                foreach (ManagementObject vm in results)
                {
                    var name = vm["ElementName"]?.ToString();

                    // Rows with a null or empty ElementName are skipped before the host and filter
                    // checks run.
                    if (string.IsNullOrEmpty(name))
                        continue;

                    // Skip host system if not including it
                    if (!includeHost && IsHostSystem(name))
                        continue;

                    // Apply filtering if specified
                    if (string.IsNullOrEmpty(filter) || MatchesFilter(name, filter))
                    {
                        vmNames.Add(name);
                    }
                }

                return vmNames;
            }
        }

        /// <summary>
        /// Determines if a system is the host system (should be excluded from guest VM list)
        /// </summary>
        private static bool IsHostSystem(string vmName)
        {
            // Environment.MachineName is the computer that runs the activity, so only an entry
            // with exactly that name, in any letter case, counts as the host.
            return string.Equals(vmName, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks if VM name matches the filter (supports wildcards)
        /// </summary>
        private static bool MatchesFilter(string vmName, string filter)
        {
            // With wildcards, the filter is escaped and then "*" and "?" are restored as regex
            // wildcards; for example "web*" escapes to "web\*", becomes "^web.*$", and matches
            // "Web01" but not "oldweb".
            if (filter.Contains("*") || filter.Contains("?"))
            {
                var regexPattern = "^" + Regex.Escape(filter)
                    .Replace(@"\*", ".*")
                    .Replace(@"\?", ".") + "$";

                return Regex.IsMatch(vmName, regexPattern, RegexOptions.IgnoreCase);
            }

            // Without wildcards the filter is a case-insensitive substring test, so "eb" matches
            // both "Web01" and "oldweb".
            return vmName.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
