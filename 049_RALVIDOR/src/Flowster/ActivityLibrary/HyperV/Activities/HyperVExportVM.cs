/*
 * Exports a Hyper-V virtual machine to a folder through the WMI ExportVirtualSystemEx method. A
 * private helper builds an Msvm_VirtualSystemExportSettingData instance and serializes it to CIM
 * text. Execute passes that text, with the VM's path and the target folder, to the
 * Msvm_VirtualSystemManagementService object. The call's return code decides between following an
 * asynchronous job and reporting at once, and every outcome is written only to tracking.
 */
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Management;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("HyperV Export VM")]
    [CustomDescription("Exports a virtual computer system, or a snapshot of a virtual computer system, in the 'powered off' or 'saved' state to a file.")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(HyperVExportVMDesigner))]
    public sealed class HyperVExportVM : RALVIDORActivityBase
    {
        public HyperVExportVM()
        {
            #region defaultvalueassignment

            #endregion
        }
        #region Activity properties

        #region Parameters

        /// <summary>
        /// Resolved to a ManagementScope by Helper.PersistanceConnectionCheck, so the connect
        /// activity's output can be bound here directly.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine to export")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// Not marked as required. A null value makes Directory.CreateDirectory in Execute throw
        /// ArgumentNullException, which ends in the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Folder")]
        [Description("Enter the folder path from the HyperV host machine to which to save the exported vm")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<string> exportDirectory { get; set; }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new, unsaved instance of the export settings class in the given scope and
        /// returns its CIM DTD 2.0 text, because the export method takes its settings as an
        /// embedded instance string. The instance is never written to the host, and both it and its
        /// class object are disposed once the text has been read.
        /// </summary>
        private string GetVirtualSystemExportSettingDataInstance(
            ManagementScope scope)
        {
            ManagementPath p = new ManagementPath("Msvm_VirtualSystemExportSettingData");
            ManagementClass vmsettings = new ManagementClass(scope, p, null);

            ManagementObject instance = vmsettings.CreateInstance();

            instance["CopySnapshotConfiguration"] = (int)0;
            // These flags ask the export to include the VM's runtime information and storage, and
            // to place the output in a subdirectory created for the VM.
            instance["CopyVmRuntimeInformation"] = true;
            instance["CopyVmStorage"] = true;
            instance["CreateVmExportSubdirectory"] = true;
            string embeddedInstance = instance.GetText(TextFormat.CimDtd20);

            instance.Dispose();
            vmsettings.Dispose();
            return embeddedInstance;
        }


        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    ManagementScope host = Helper.PersistanceConnectionCheck(connection.Get(context));
                    string embeddedInstance = GetVirtualSystemExportSettingDataInstance(host);
                    ManagementObject service = Utility.GetServiceObject(host, "Msvm_VirtualSystemManagementService");

                    ManagementBaseObject inParams =
                    service.GetMethodParameters("ExportVirtualSystemEx");
                    // ExportVirtualSystemEx identifies the machine by the VM's WMI object path.
                    ManagementObject vm = Utility.GetTargetComputer(vmName.Get(context), host);
                    inParams["ComputerSystem"] = vm.Path.Path;
                    // Directory.Exists and CreateDirectory run in the process executing the
                    // workflow and act on the path as that machine resolves it. The same string is
                    // then sent to the host unchanged.
                    if (!Directory.Exists(exportDirectory.Get(context))) { Directory.CreateDirectory(exportDirectory.Get(context)); }
                    inParams["ExportDirectory"] = exportDirectory.Get(context);
                    inParams["ExportSettingData"] = GetVirtualSystemExportSettingDataInstance(host);

                    ManagementBaseObject outParams = service.InvokeMethod("ExportVirtualSystemEx", inParams, null);

                    // A value of 4096 means the export started as an asynchronous job, which
                    // Utility.JobCompleted follows. A value of 0 means it finished immediately,
                    // and any other code is tracked as the failure value.
                    if ((uint)outParams["ReturnValue"] == 4096)
                    {
                        if (Utility.JobCompleted(outParams, host))
                        {

                            TrackData("", string.Format("VM '{0}' was exported successfully.", vm["ElementName"]) , context);
                        }
                        else
                        {
                            TrackData("", "Failed to export VM" , context);
                        }
                    }
                    else if ((uint)outParams["ReturnValue"] == 0)
                    {
                        TrackData("", string.Format("VM '{0}' was exported successfully.", vm["ElementName"]) , context);
                    }
                    else
                    {
                        TrackData("", string.Format("Export virtual system failed with error:{0}", outParams["ReturnValue"]) , context);
                    }
                    // Cleanup and CloseConnection run only when no exception occurs. Errors jump
                    // straight to the catch block.
                    inParams.Dispose();
                    outParams.Dispose();
                    vm.Dispose();
                    service.Dispose();
                    Helper.CloseConnection(connection.Get(context), host);
                }
                catch (Exception ex)
                {
                    // When StopOnError is not "Yes", the failure is only tracked. Otherwise a
                    // plain Exception carrying the composed message and the inner exception text
                    // is thrown.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", msg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

        #endregion
    }
}
