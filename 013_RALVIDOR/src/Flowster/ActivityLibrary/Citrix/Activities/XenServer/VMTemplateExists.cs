/*
 * Checks whether a VM found by UUID, or by name label when the UUID is empty, exists on the
 * XenServer connection and is flagged as a template, writing the answer to the Boolean Output.
 * Either identifier must be supplied, or an error is raised and handled by the shared catch block.
 * The tracked message is derived by reading Output back from the context after it has been set.
 * The session comes from and is returned to HelperPersistance.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Template Exists")]
    [CustomDescription("Verifies if the specified virtual machine exists")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolbox(true)]
    [Designer(typeof(XenServerVMTemplateExistsDesigner))]
    public sealed class VMTemplateExists : RALVIDORActivityBase
    {
        //Parameters//
        #region Parameters

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> xenSession
        {
            get;
            set;
        }

        /// <summary>
        /// Takes precedence over VMTemplateName whenever it is not null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM Template UUID")]
        [Description("If this parameter is set, the VM template shall be retrieved by this instead")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMUUID { get; set; }
        
        /// <summary>
        /// Used only when VM Template UUID is empty. The first VM carrying this label is the one
        /// checked.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM Template Name")]
        [Description("Name of the template to be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMTemplateName { get; set; }

        /// <summary>
        /// Written true when the found VM is a template, and false when no VM matches.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs 'true' if the specified VM exists, otherwise 'false'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }
        #endregion

        #region Execute

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled nothing is checked and Output is not assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    
                    // The session is obtained before the inputs are validated, so a connection
                    // error surfaces first.
                    Session vSession = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    // Both identifiers null or empty is an error, routed to the catch block below.
                    if(string.IsNullOrEmpty(VMUUID.Get(context)) && string.IsNullOrEmpty(VMTemplateName.Get(context)))
                    {
                        throw new Exception("Please specify a VM Template name or a VM Template UUID");
                    }
                    // FirstOrDefault gives null when no VM has the label, which selects the false
                    // branch below.
                    XenRef<VM> vmt = string.IsNullOrEmpty(VMUUID.Get(context)) ? VM.get_by_name_label(vSession, VMTemplateName.Get(context)).FirstOrDefault() : VM.get_by_uuid(vSession, VMUUID.Get(context));

                    if(vmt != null)
                    {
                        // A found VM whose is_a_template flag is false gets no assignment in this
                        // branch, so Output is left without a value written here.
                        if (VM.get_record(vSession, vmt).is_a_template)
                        {
                            Output.Set(context, true);
                        }                        
                    }
                    else
                    {
                        // Reached only when the lookup returned null.
                        Output.Set(context, false);
                    }


                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads Output back, so the tracked message follows whatever value the
                        // context holds for it.
                        if(Output.Get(context))
                            TrackData("", "Template exists", context);
                        else
                            TrackData("", "Template does not exist", context);
                    }

                    // This line is reached only when nothing above has thrown.
                    HelperPersistance.CloseConnection(xenSession.Get(context), vSession);

                }
                catch (Exception ex)
                {
                    // The message joins the exception's Message with the inner exception's full
                    // ToString, which includes its stack trace.
                    var strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked under an empty name, whether or not TrackOutputs is on.
                    TrackData("", strError, context);

                    // With StopOnError off the error is swallowed and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }

            }


        }

        #endregion

        
    }
}
