/*
 * Deletes one eDirectory entry by DN as a workflow step and reports the result as a Boolean in
 * Output. Execute resolves the LdapConnection from the connection argument through
 * Utils.PersistanceConnectionCheck, deletes the entry, and sets Output to true. Any exception sets
 * Output to false, is tracked, and is rethrown only when StopOnError is "Yes". All of this runs
 * only when the base-class Enabled string is "Yes".
 */
#region using

using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.eDirectory.Classes;
using RALVIDOR.Flowster.ActivityLibrary.eDirectory.Designers;
using Novell.Directory.Ldap;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.eDirectory.Activities
{

    [CustomDescription("Deletes an entry from Novell eDirectory")]
    [ActivityTreePath("Flowster Solutions/Directory/eDirectory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Delete Entry")]
    [Designer(typeof(DeleteEntryDesigner))]

    public sealed class DeleteEntry : RALVIDORActivityBase
    {

        public DeleteEntry()
            : base()
        {
        }

        #region Properties
        /// <summary>
        ///  Object Input Property .    
        /// </summary>   
        [DefaultValue(""),
        RequiredArgument,
        Category("Parameters"), DisplayName("Connection"),
        Description("eDirectory Connection. The output parameter from Connect To eDirectory activity should be used as Input here"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> input { get; set; }

        /// <summary>
        ///  String entryDN Property .    
        /// </summary>   
        [DefaultValue(""),
        Category("Parameters"), DisplayName("entryDN"),
        Description("Enter the entry DN which will be deleted. Ex. 'cn=jdoe,o=acme'"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> entryDN { get; set; }

        /// <summary>
        ///  Boolean Output Property .    
        /// </summary>   
        [Category("Read-Only Output"), DisplayName("Output"),
        Description("Outputs the status of the operation"),
        ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Boolean> Output { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // With Enabled other than "Yes", nothing runs and Output is never assigned, so it is
            // neither true nor false from this step.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The connection is resolved before entryDN is read, which is the opposite
                    // order from the create activities.
                    LdapConnection connection = Utils.PersistanceConnectionCheck(input.Get(context));

                    // entryDN is not a RequiredArgument, so whatever it evaluates to is passed
                    // straight to Delete.
                    string localentryDN = entryDN.Get(context);

                    connection.Delete(localentryDN);
                    // This success message is tracked even when TrackOutputs is not "Yes"; only
                    // the "Output" record below depends on that switch.
                    TrackData("", " Entry: " + localentryDN + " Deleted Successfully", context);


                    // Set only after Delete returns without throwing.
                    Output.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "True", context);
                    }

                    // This call is inside the try after Output was set to true. If it throws, the
                    // catch block sets Output to false even though the delete already happened.
                    Utils.CloseConnection(input.Get(context), connection);
                }
                catch (Exception e)
                {
                    // Every exception lands here, whether it comes from the connection lookup, the
                    // delete or the close, and each one reports false.
                    Output.Set(context, false);
                    string exceptionMessage = @"An error has occurred. The error is """ + e.Message.ToString() + @"""";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exceptionMessage, context);
                    // When StopOnError is not "Yes", the workflow continues with Output false and
                    // the error only tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
