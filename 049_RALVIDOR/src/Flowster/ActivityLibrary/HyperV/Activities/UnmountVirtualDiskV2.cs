/*
 * Defines a workflow activity that detaches a mounted virtual disk image on a Hyper-V host.
 * Execute gets a ManagementScope from the connection input and passes it, with the path argument,
 * to DetachVirtualHardDisk. That method walks every Msvm_MountedStorageImage instance and invokes
 * DetachVirtualHardDisk on each one whose Name equals the path, ignoring case. Each detached name
 * is tracked, Output is set, and the connection goes back to Helper.CloseConnection. Exceptions
 * become a tracked message and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Activities.Presentation.ViewState;
using System.Activities.Statements;
using System.ComponentModel;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Management;


namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// Listed under the V2 V3 tree path and shown with UnmountVirtualDiskDesigner.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [DisplayName("Unmount Virtual Disk")]
    [CustomDescriptionAttribute("Unmounts a virtual disk image file")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolbox(true)]

    [Designer(typeof(UnmountVirtualDiskDesigner))]
    public sealed class UnmountVirtualDiskV2 : RALVIDORActivityBase
    {
        #region Constructor
        public UnmountVirtualDiskV2()
            : base()
        {
        }
        #endregion

        #region Properties

        #region Inputs

        /// <summary>
        /// Passed unchanged to Helper.PersistanceConnectionCheck to get the scope, then to
        /// Helper.CloseConnection once the detach step returns.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Compared to each mounted image's Name with OrdinalIgnoreCase, so "C:\Disks\A.vhdx"
        /// matches "c:\disks\a.vhdx". The path is not normalized, so a differently written path to
        /// the same file does not match.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Specify A fully qualified path that specifies the location of the disk image file")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> path
        {
            get;
            set;
        }

        #endregion

        #region Outputs
        /// <summary>
        /// Gets true whenever the detach step returns without an exception, including when no image
        /// matched the path. It is not set when an exception is caught or when Enabled is not Yes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs 'true' if the specified virtual disk was deleted, otherwise 'false'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output
        {
            get;
            set;
        }

        #endregion

        #endregion

        /// <summary>
        /// Returns the Name of every image on which the detach method was invoked; an empty list
        /// means nothing matched. If several instances share the path, each one is detached and
        /// listed.
        /// </summary>
        internal static List<String> DetachVirtualHardDisk(ManagementScope scope, string VirtualHardDiskPath)
        {
            List<String> ListOfUnmountedCynotec = new List<string>();

            // Assigning Scope before GetInstances makes the enumeration run on the host behind the
            // supplied connection.
            ManagementClass MountedDisks = new ManagementClass("Msvm_MountedStorageImage");
            MountedDisks.Scope = scope;

            using (ManagementObjectCollection ObjectCollection = MountedDisks.GetInstances())
            {
                foreach (ManagementObject ManagementObject in ObjectCollection)
                {
                    // Disposes each instance after its comparison, whether or not it matched.
                    using (ManagementObject)
                    {
                        // If Name is null, ToString throws, and the exception ends the loop and
                        // reaches Execute's catch block.
                        string key = ManagementObject.GetPropertyValue("Name").ToString();

                        if (string.Equals(key, VirtualHardDiskPath, StringComparison.OrdinalIgnoreCase))
                        {
                            // The WMI return value is not inspected; only an exception from the
                            // call stops the loop, and the key is added only after the call
                            // returns.
                            ManagementObject.InvokeMethod("DetachVirtualHardDisk", null, null);
                            ListOfUnmountedCynotec.Add(key);
                        }

                    }
                }
            }

            return ListOfUnmountedCynotec;
        }

       

        /// <summary>
        /// Returns at once, with Output unset, unless Enabled is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;

            try
            {
                bool unmounted = false;

                ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                List<String> ListOfUnmountedCynotec = DetachVirtualHardDisk(scope, path.Get(context));

                // Reached only when DetachVirtualHardDisk returned normally, regardless of how
                // many images it detached.
                unmounted = true;

                foreach (string MountedVM in ListOfUnmountedCynotec)
                {
                    // Produces one tracked line per detached image, and none when the list is
                    // empty.
                    TrackData("", "VM: " +  MountedVM + "  unmounted", context);
                }
               

                Output.Set(context, unmounted);
                Helper.CloseConnection(connection.Get(context), scope);                

            }
            catch (Exception e)
            {
                string ErrorString = "An error has occurred. The error is \""
                                     + e.Message.ToString()
                                     + "\"";
                if ((e.InnerException != null)
                    && (e.InnerException.ToString().Length > 0))
                {
                    ErrorString = ErrorString
                                  + "\nAdditional error info: \""
                                  + e.InnerException.ToString()
                                  + "\"";
                }
                TrackData("", ErrorString, context);
                // When StopOnError is not Yes, the error is only tracked and the workflow goes on
                // with Output unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(ErrorString);
            }
        }
    }
}
