/*
 * Takes the connection object produced by ConnectToVCloud, casts it to VCloudConnection, clears
 * the Connection argument's value in the current context, and sets Output to "true". It runs only
 * when Enabled is "Yes". Five listed exception types are caught and their messages tracked, while
 * others, such as an InvalidCastException from the cast, propagate.
 */
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities.Cloud
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("VMCloudDisconnect")]
    [CustomDescription("VMCloudDisconnect")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMwareDisconnectDesigner))]
    public sealed class VMWareDisconnect : RALVIDORActivityBase
    {
        /// <summary>
        /// Expected to hold the session output of ConnectToVCloud; any other non-null type fails
        /// the cast in Execute.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("Enter the VM Connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The cast only checks the type: a null value passes and execution continues
                    // to the clear step.
                    VCloudConnection tempConn = (VCloudConnection)this.Connection.Get(context);
                                      
                    // Only clears the argument's value for this context; no close or logout call
                    // is made on tempConn here.
                    this.Connection.Set(context, null);
                    this.Output.Set(context, "true");
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    // Each caught type is tracked by message only and swallowed, leaving Output
                    // unset and ignoring StopOnError.
                    this.TrackData("", ex.Message, context);
                }
                catch (com.vmware.vcloud.sdk.utility.VCloudException ex2)
                {
                    this.TrackData("", ex2.Message, context);
                }
                catch (System.ArithmeticException ex3)
                {
                    this.TrackData("", ex3.Message, context);
                }
                catch (System.IO.IOException ex4)
                {
                    this.TrackData("", ex4.Message, context);
                }
                catch (System.ApplicationException ex5)
                {
                    this.TrackData("", ex5.Message, context);
                }
            }
        }
    }
}
