/*
 * Sets the console display resolution of a virtual machine through the VMware vSphere web service
 * as a workflow activity. Execute reuses the client from the Connection argument and builds a
 * VirtualMachine reference from the VM argument. It then converts the Width and Height strings to
 * integers and calls either the blocking or the async SetScreenResolution proxy, depending on
 * Wait. Any failure, including a malformed number, is caught, logged through TrackData and
 * rethrown only when StopOnError is Yes.
 */
using System;

using System.ComponentModel;

using System.Activities;

using System.Activities.Presentation.PropertyEditing;

using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Sealed workflow activity whose Enabled, StopOnError and TrackData members come from
    /// RALVIDORActivityBase.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.lcd_16x16.png")]
    [DisplayName("VM Set Display Resolution")]
    [CustomDescriptionAttribute("Sets the Display Resolution of the console window for the selected virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMSetScreenResolutionSVCDesigner))]
    public sealed class VMSetScreenResolutionSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Only Wait gets a default, the literal "true", through InArgument's implicit conversion
        /// from string.
        /// </summary>
        public VMSetScreenResolutionSVC()
        {
            this.Wait = "true";
        }
        #region Activity Parameters
        #region Required Parameters

        /// <summary>
        /// Session object from an earlier connect activity; it is resolved into the client at the
        /// start of Execute and handed back to Utils.CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]

        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Either an id or a bound Get VM output; getVMidFromCustomString reduces it to the id
        /// stored in the VirtualMachine reference.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to set screen resolution (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }


        #endregion
        #region Optional Properties

        /// <summary>
        /// Trimmed and lower-cased before comparison, so only text equal to "true" after that makes
        /// the call blocking.
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        /// <summary>
        /// Kept as text and converted with Convert.ToInt32 at run time: "1920" gives 1920, null
        /// gives 0, and text such as "1920px" throws FormatException, which the catch block
        /// reports.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Width")]
        [Description("Enter Screen Width. For example: 1920")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> displayWidth { get; set; }

        /// <summary>
        /// Converted like Width, e.g. "1080" gives 1080; an out-of-range value throws
        /// OverflowException and is reported the same way.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Height")]
        [Description("Enter Screen Height.For example: 1080")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> displayHeight { get; set; }

        #endregion
        #endregion
        #region Activity Output Parameters
        #endregion
        #region Activity Validation
        #endregion
        #region Activity Execution Code
        /// <summary>
        /// Does nothing at all unless Enabled is exactly "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    
                    VMwareSVC.Connect sc = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference hostnameRef = new ManagedObjectReference();

                    hostnameRef = sc.sic.searchIndex;

                    ManagedObjectReference VMRef = new ManagedObjectReference();
                    VMRef.type = "VirtualMachine";
                    VMRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // A null or empty VM stops the activity with the invalid-VM message before any
                    // service call.
                    if ((VM.Get(context) == null) || (VM.Get(context) == String.Empty))
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // For example, Wait = " TRUE" selects the blocking call, while "false" or
                    // "yes" selects the async one.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // Waits for the service to answer before the activity closes the
                        // connection and completes.
                        sc.service.SetScreenResolution(VMRef, Convert.ToInt32(displayWidth.Get(context)), Convert.ToInt32(displayHeight.Get(context)));
                    }
                    else
                    {
                        // Starts the async proxy call and goes on to the close step without
                        // waiting for its outcome.
                        sc.service.SetScreenResolutionAsync(VMRef, Convert.ToInt32(displayWidth.Get(context)), Convert.ToInt32(displayHeight.Get(context)));

                    }

                    // Reached only when nothing above threw; an exception jumps straight to the
                    // catch block.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), sc);
                }
                catch (Exception exc)
                {
                    // Combines the exception message and, when present, the inner exception's full
                    // text into one tracked message.
                    string error = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if ((exc.InnerException != null) && exc.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", error, context);
                    // Rethrowing depends on StopOnError; with any other value the workflow
                    // continues after the error is tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }

        }
        #endregion
    }
}
