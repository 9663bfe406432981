/*
 * Deletes a vCloud VM that the workflow passes in as an object. When Enabled is "Yes", Execute
 * casts the CloudVM argument to VM, calls Delete on it and sets Output to "true". A failure of one
 * of the five caught exception types is recorded with TrackData and leaves Output unset.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using com.vmware.vcloud.api.rest.schema;
using com.vmware.vcloud.sdk;
using com.vmware.vcloud.sdk.constants;
using com.vmware.vcloud.sdk.utility;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities.Cloud
{
    [CustomDescription("Delete VM")]
    [DisplayName("DeleteVM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [ShowInToolbox(false)]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    [Designer(typeof(VMRemoveAllSnapshotsSVCDesigner))]
    public sealed class DeleteVM : RALVIDORActivityBase
    {
        public DeleteVM()
        {

        }

        /// <summary>
        /// Must hold a vCloud SDK VM object. Execute casts it directly, so a value of another type
        /// throws InvalidCastException, which is not among the handled types and propagates out of
        /// Execute.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VMCloud")]
        [Description("Enter the VM Cloud")]
        [ShowDropDown(true)]
        [RequiredArgument()]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> CloudVM { get; set; }

        //Output
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting operation")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Get Input Values
                    VM vmCloud = (VM)CloudVM.Get(context);
                    // Deletion is requested through the VM object itself; any exception here skips
                    // the Output assignment below.
                    vmCloud.Delete();
                    
                    Output.Set(context, "true");
                }
                catch (UnauthorizedAccessException ex)
                {
                    // Only the message is recorded; the activity then ends with Output unset.
                    TrackData("", ex.Message, context);
                }
                catch (VCloudException ex)
                {
                    TrackData("", ex.Message, context);
                }
                catch (ArithmeticException ex)
                {
                    TrackData("", ex.Message, context);
                }
                catch (IOException ex)
                {
                    TrackData("", ex.Message, context);
                }
                catch (ApplicationException ex)
                {
                    TrackData("", ex.Message, context);
                }

            }
        }
    }
}
