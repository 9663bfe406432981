/*
 * Compacts a virtual hard disk file on the Hyper-V host by calling CompactVirtualHardDisk on the
 * image management service with the path from ImagePath. Execute gets the scope from the
 * connection argument, invokes the method, and counts only a 4096 return whose job then completes
 * as success. The result goes to OutputStatus and, when TrackOutputs is "Yes", to the tracking
 * log. Any exception is logged and, when StopOnError is "Yes", rethrown.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// This Activity compacts a dynamic virtual hard disk file.
    /// Compacting is the process of unallocating unused portions of the virtual hard disk.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Compact Virtual Hard Disk")]
    [CustomDescription("Compacts a dynamic virtual hard disk file. Compacting is the process of unallocating unused portions of the virtual hard disk")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolbox(true)]
    [Designer(typeof(CompactVirtualHardDiskDesigner))]
    public sealed class CompactVirtualHardDiskV2 : RALVIDORActivityBase
    {
        public CompactVirtualHardDiskV2()
        {
        }


        /// <summary>
        /// Read once to get the scope and again to close the connection at the end of a run that
        /// did not throw.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// A fully qualified path that specifies the location of the merging file.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("A fully qualified path that specifies the location of the merging file")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ImagePath { get; set; }

        /// <summary>
        /// Left unset when an exception is caught, because it is only assigned after the service
        /// call returns.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("A bool value indicating if the compacting was successfully done")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        /// <summary>
        /// Gets a virtual machine global setting data instance.
        /// </summary>
        /// <param name="scope">Instance of the scope object.</param>
        /// <param name="vmname">The virtual machine name.</param>
        /// <returns>Returns a virtual machine global setting data instance.</returns>
        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname)
        {
            // Creates an unsaved instance of the named settings class, sets its ElementName, and
            // returns it as CIM-DTD 2.0 text; both WMI objects are disposed once the text is
            // captured.
            ManagementPath classPath = new ManagementPath("Msvm_VirtualSystemGlobalsettingData");
            ManagementClass vssdClass = new ManagementClass(scope, classPath, null);

            ManagementObject vssdDefault;

            // Use the Virtual Machine
            vssdDefault = vssdClass.CreateInstance();

            vssdDefault["ElementName"] = vmname;

            var text = vssdDefault.GetText(TextFormat.CimDtd20);
            vssdDefault.Dispose();
            vssdClass.Dispose();

            return text;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // False is a safe default
                    bool bResult = false;
                    // Holds the message for the tracking log; each branch below sets it exactly
                    // once.
                    string sResult = null;

                    // Get the scope	
                    var scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    // Get the service
                    ManagementObject imageService = Utility.GetServiceObject(scope, "Msvm_ImageManagementService");

                    // The parameters object comes from the service's own method definition, so
                    // only the names set below are filled in.
                    ManagementBaseObject inParameters = imageService.GetMethodParameters("CompactVirtualHardDisk");


                    // Set the input parameters
                    inParameters["Mode"] = 1;
                    // The path is passed without checks; an empty or missing value is left for the
                    // service to reject.
                    inParameters["Path"] = ImagePath.Get(context);

                    // Invoke the method on the class to get the out parameters
                    ManagementBaseObject outParameters =
                        imageService.InvokeMethod("CompactVirtualHardDisk", inParameters, null);

                    // 4096 means the service started a job, so success is known only after
                    // Utility.JobCompleted waits on it.
                    if ((UInt32)outParameters["ReturnValue"] == 4096)
                    {
                        if (Utility.JobCompleted(outParameters, scope))
                        {
                            // The path is read back from inParameters, which is why they are
                            // disposed only after this message is built.
                            sResult = string.Format("{0} was compacted successfully.", inParameters["Path"]);
                            bResult = true;
                        }
                        else
                        {
                            // The job ran but did not complete, so bResult keeps its false
                            // default.
                            sResult = string.Format("Unable to compact {0}", inParameters["Path"]);
                        }
                    }
                    else
                    {
                        // Any return value other than 4096 is reported with its code and leaves
                        // bResult false.
                        sResult = string.Format("Compact {0} returned error {1}", inParameters["Path"], outParameters["ReturnValue"]);
                    }
                    // Free memory
                    inParameters.Dispose();
                    // Disposed after all three message branches, since each one reads Path from
                    // inParameters.
                    outParameters.Dispose();
                    imageService.Dispose();

                    // Set before tracking, so the output is in place even when TrackOutputs is
                    // off.
                    OutputStatus.Set(context, bResult);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("", sResult, context);

                    // Reached only when no exception was thrown above.
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception exc)
                {
                    // Combines the exception message with the inner exception's full text when
                    // there is one.
                    string errMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                        errMsg = errMsg + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    this.TrackData("", errMsg, context);
                    // With StopOnError set to "Yes", the run fails with a plain Exception carrying
                    // the composed text; otherwise it continues after logging.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errMsg);
                }
            }
        }
    }
}
