/*
 * Reads memory figures for one named virtual machine through the Hyper-V WMI service
 * Msvm_VirtualSystemManagementService. Execute resolves the connection into a ManagementScope and
 * looks up the VM's setting object with Utility.GetVirtualSystemSetting. It then calls
 * GetSummaryInformation with three requested information codes. The memory usage value is passed
 * through as text. The available-memory value is converted by BytesToString into a scaled unit
 * string when it parses as a number. After a successful call the connection is released with
 * Helper.CloseConnection, and errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get Memory Usage")]
    [CustomDescription("Retrieves the current memory usage of the specified virtual system")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [Designer(typeof(VMGetMemoryUsageDesigner))]
    [ShowInToolbox(true)]
    public sealed class VMGetMemoryUsage : RALVIDORActivityBase
    {
        public VMGetMemoryUsage() { }

        /// <summary>
        /// Passed to Helper.PersistanceConnectionCheck to obtain the ManagementScope, and later
        /// passed to Helper.CloseConnection together with that scope.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description(@"Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description(@"Enter the name of virtual machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Usage")]
        [Description(@"Outputs the current memory usage of the virtual system in MB")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputUsage { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Available Memory")]
        [Description(@"Outputs the current available memory on the virtual machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputAvailable { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope managementScope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    using (ManagementObject service = Utility.GetServiceObject(managementScope, "Msvm_VirtualSystemManagementService"))
                    using (ManagementBaseObject methodParameters = service.GetMethodParameters("GetSummaryInformation"))
                    {
                        // GetSummaryInformation takes an array of setting objects, so the single
                        // VM's setting is wrapped in a one-element array.
                        ManagementObject[] settings = new ManagementObject[1] { Utility.GetVirtualSystemSetting(vmName.Get(context), managementScope) };
                        // 0x67 is 103 and 0x70 is 112, the literals tested in the loop below; the
                        // first entry matches neither branch, so it produces no output.
                        uint[] requestedInfo = new uint[3] { 0x0, 0x67, 0x70 };  // Memory Usage (0x67) and Available memory (0x70)

                        methodParameters["SettingData"] = settings;
                        methodParameters["RequestedInformation"] = requestedInfo;

                        using (ManagementBaseObject outParams = service.InvokeMethod("GetSummaryInformation", methodParameters, null))
                        {
                            // A nonzero ReturnValue only writes a console message, so no output is
                            // set, nothing is tracked, and no exception is raised.
                            if ((uint)(outParams["ReturnValue"]) == 0)
                            {
                                Console.WriteLine("Summary information was retrieved successfully.");
                                foreach (ManagementBaseObject sumInfo in (ManagementBaseObject[])outParams["SummaryInformation"])
                                {
                                    Console.WriteLine("\nVirtual System Summary Information:");

                                    // A summary entry with no Name is reported through tracking as
                                    // not found, and both outputs stay unset for that entry.
                                    if (sumInfo["Name"] == null || sumInfo["Name"].ToString().Length == 0)
                                    {
                                        TrackData(string.Empty, "\tThe VM or snapshot could not be found.", context);
                                    }
                                    else
                                    {
                                        foreach (uint uintInfo in requestedInfo)
                                        {
                                            if (uintInfo == 103)
                                            {
                                                // The usage value is stored exactly as WMI returns
                                                // it, with no unit conversion; if the property is
                                                // missing, an empty string is stored.
                                                string memoryUsage = sumInfo["MemoryUsage"]?.ToString() ?? string.Empty;
                                                OutputUsage.Set(context, memoryUsage);
                                                TrackData(string.Empty, $"\tMemory Usage: {memoryUsage}", context);
                                            }
                                            else if (uintInfo == 112)
                                            {
                                                string memoryAvailable = sumInfo["MemoryAvailable"]?.ToString() ?? string.Empty;
                                                // Only a value that parses as a long is reformatted;
                                                // anything else is output as the raw text.
                                                if (long.TryParse(memoryAvailable, out long bytes))
                                                {
                                                    memoryAvailable = BytesToString(bytes);
                                                }
                                                OutputAvailable.Set(context, memoryAvailable);
                                                TrackData(string.Empty, $"\tMemory Available: {memoryAvailable}", context);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Console.WriteLine("Failed to retrieve virtual system summary information");
                            }
                        }
                    }

                    // This is reached only when no exception occurs; any exception skips straight
                    // to the catch block, so the connection is not closed on that path.
                    Helper.CloseConnection(connection.Get(context), managementScope);
                }
                catch (Exception e)
                {
                    string err = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The text of the inner exception is appended to the message, so the new
                    // exception thrown below carries it without keeping the original exception
                    // object.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        err += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData(string.Empty, err, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);
                }
            }
        }

        private static string BytesToString(long byteCount)
        {
            string[] suffixes = new string[] { " B", " KB", " MB", " GB", " TB", " PB", " EB" };
            // Zero is handled first because Math.Log(0, 1024) is negative infinity and would give
            // an invalid suffix index.
            if (byteCount == 0)
            {
                return "0" + suffixes[0];
            }

            long absByteCount = Math.Abs(byteCount);
            // The index is the whole number of times 1024 fits into the value; for 1536, log base
            // 1024 is about 1.06, so the index is 1 and 1536 / 1024 gives "1.5 KB".
            int suffixIndex = Convert.ToInt32(Math.Floor(Math.Log(absByteCount, 1024)));
            double number = Math.Round(absByteCount / Math.Pow(1024, suffixIndex), 2);

            // The sign is applied to the rounded magnitude, so -2048 becomes "-2 KB".
            return (Math.Sign(byteCount) * number) + suffixes[suffixIndex];
        }
    }
}
