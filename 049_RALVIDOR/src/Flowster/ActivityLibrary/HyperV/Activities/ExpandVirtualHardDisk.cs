/*
 * Grows an existing virtual hard disk file on a Hyper-V host over WMI as a workflow activity.
 * Execute resolves the host scope from the connection argument and calls ExpandVirtualHardDisk on
 * Msvm_ImageManagementService with the file path and the requested size, which is scaled from
 * gibibytes to bytes. A started job is followed with Utility.JobCompleted, and the result is
 * written to OutputStatus and optionally to the tracking log. Errors are tracked and rethrown only
 * when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using ActivityDesigner = RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers.ExpandVirtualHardDiskDesigner;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Expand Virtual Hard Disk")]
    [CustomDescription("Expands an existing virtual hard disk (.vhd) file")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(ActivityDesigner))]
    public sealed class ExpandVirtualHardDisk : RALVIDORActivityBase
    {
        #region Constructor

        /// <summary>
        /// Basic constructor
        /// </summary>
        public ExpandVirtualHardDisk()
            : base()
        {
        }

        #endregion

        #region Parameters

        /// <summary>
        /// One gibibyte: 1024 × 1024 × 1024 = 1,073,741,824 bytes, the factor applied to
        /// MaxInternalSize before it is sent to WMI.
        /// </summary>
        private const UInt64 Size1G = 1024UL * 1024UL * 1024UL;

        /// <summary>
        /// The connection parameter
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> connection { get; set; }

        /// <summary>
        /// Passed unchanged as the Path parameter, so it must name the image file as the host sees
        /// it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("A fully qualified path that specifies the location of the disk image file")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> DiskImageLocation { get; set; }

        /// <summary>
        /// Execute multiplies this value by Size1G, so the number entered is taken as a count of
        /// gibibytes.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Max Internal Size")]
        [Description("The maximum size of the virtual hard disk as viewable by the virtual machine, in bytes.\r\nMaxInternalSize minimum value is DiskSize + 512 - (DiskSize mod 512).\r\n" +
                     "DiskSize is the disk image file in number of bytes. \r\nThe InvalidParameter error (32773) is returned if the MaxInternalSize value specified is less than the minimum value.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<UInt64> MaxInternalSize { get; set; }

        /// <summary>
        /// Always set after the WMI call returns, and true only when a started job reports
        /// completion.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("A bool value indicating if the expanding was successfully done")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Boolean> OutputStatus { get; set; }

        #endregion

        private string GetVirtualSystemGlobalSettingDataInstance(ManagementScope scope, string vmname)
        {
            ManagementPath path = new ManagementPath("Msvm_VirtualSystemGlobalsettingData");
            ManagementClass vSysGSettingDataClass = new ManagementClass(scope, path, null);
            ManagementObject vSysGSettingData = vSysGSettingDataClass.CreateInstance();
            vSysGSettingData["ElementName"] = vmname;
            string returnValue = vSysGSettingData.GetText(TextFormat.CimDtd20);

            vSysGSettingData.Dispose();
            vSysGSettingDataClass.Dispose();

            return returnValue;
        }

        #region Execute Method

        protected override void Execute(NativeActivityContext context)
        {
            // Disabled activities do nothing and leave OutputStatus unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool status = false;

                    // check the persisted WMI connection
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    // Stays null unless the return code is 4096, and is then passed to TrackData
                    // as null.
                    string message = null;
                    // Disk image operations live on Msvm_ImageManagementService, not on the system
                    // management service that the VM activities use.
                    ManagementObject msvms = Utility.GetServiceObject(scope, "Msvm_ImageManagementService");
                    ManagementBaseObject inParams = msvms.GetMethodParameters("ExpandVirtualHardDisk");
                    inParams["Path"] = DiskImageLocation.Get(context);
                    // For example, an input of 40 becomes 40 × 1,073,741,824 = 42,949,672,960
                    // bytes in the MaxInternalSize parameter.
                    inParams["MaxInternalSize"] = Size1G * MaxInternalSize.Get(context);

                    ManagementBaseObject outParams = msvms.InvokeMethod("ExpandVirtualHardDisk", inParams, null);

                    // Only 4096, the code for a started job, is examined. For any other return
                    // code, including 0, status stays false and message stays null.
                    if ((uint)outParams["ReturnValue"] == 4096u)
                    {
                        if (Utility.JobCompleted(outParams, scope))
                        {
                            // The message reads Path back from inParams, so it must be built
                            // before inParams is disposed below.
                            message = string.Format("{0} was expanded successfully.", inParams["Path"]);
                            status = true;
                        }
                        else
                        {
                            message = string.Format("Unable to expand {0}", inParams["Path"]);
                        }
                    }

                    // cleanup
                    inParams.Dispose();
                    outParams.Dispose();
                    msvms.Dispose();

                    // Set after the WMI objects are disposed, from the local flag, which does not
                    // depend on them.
                    OutputStatus.Set(context, status);

                    // The success or failure message is tracked only when TrackOutputs is "Yes".
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", message, context);
                    }

                    // cleanup the persisted WMI connection
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // The full text of the inner exception is added when present, so WMI details
                    // wrapped by helpers are kept.
                    string strErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", strErrorMessage, context);

                    // Under StopOnError "Yes" the workflow faults with the combined message;
                    // otherwise it continues with OutputStatus unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strErrorMessage);
                    }
                }
            }
        }

        #endregion
    }
}
