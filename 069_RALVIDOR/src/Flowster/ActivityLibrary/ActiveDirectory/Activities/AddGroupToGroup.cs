/*
 * Nests one Active Directory group inside another as a workflow activity. Execute turns the
 * connection input into an ADConnection and opens entries for the member group and the target
 * group with the connection's username, password and authentication type. It logs both DNs and
 * paths, then adds the member's path to the target group and commits. Errors are collected into a
 * single message that is always tracked and rethrown only under StopOnError.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.DirectoryServices;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [DisplayName("Add group to group")]
    [CustomDescription("Adds a group to another group")]
    [Designer(typeof(AddGroupToGroupDesigner))]
    [ShowInToolbox(true)]

    public sealed class AddGroupToGroup : RALVIDORActivityBase
    {
        public AddGroupToGroup()
        {

        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description(@"Active Directory Connection. " +
            @"The output parameter from Connect To Active Directory activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<Object> input { get; set; }

        [Category("Parameters")]
        [DisplayName("GroupToBeAdded")]
        [Description(@"Enter the entry path of the group to be added or bind this parameter with the output parameter of a Get Entry activity")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> GroupToBeAddedPath { get; set; }

        [Category("Parameters")]
        [DisplayName("Group")]
        [Description(@"Enter the LDAP path for the group bind this parameter with the output parameter of a Get Entry activity")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> GroupPath { get; set; }

        /// <summary>
        /// The whole body depends on Enabled equalling the text "Yes"; any other string leaves the
        /// activity as a no-op.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Lets get it done.
                try
                {
                    // The helper accepts the Object produced by the connect activity. Username and
                    // authentication type are read from its entry, but the password is taken from
                    // adConn.pass, since the entry cannot hand its password back.
                    ADConnection adConn = Helper.CheckPersistanceConnection(this.input.Get(context));
                    DirectoryEntry ADEntry = adConn.getADConnection();
                    DirectoryEntry dec_memberToBeAdded = new DirectoryEntry(this.GroupToBeAddedPath.Get(context), ADEntry.Username, adConn.pass, ADEntry.AuthenticationType);
                    DirectoryEntry dec_group = new DirectoryEntry(this.GroupPath.Get(context), ADEntry.Username, adConn.pass, ADEntry.AuthenticationType);

                    // These property reads force both entries to bind. A wrong path or missing
                    // rights therefore throws here, before the membership change, and lands in the
                    // catch below.
                    TrackData("", "GroupToBeAdded DN: " + dec_memberToBeAdded.Properties["distinguishedName"].Value.ToString(), context);
                    TrackData("", "Group DN: " + dec_group.Properties["distinguishedName"].Value.ToString(), context);
                    TrackData("", "GroupToBeAdded path: " + GroupToBeAddedPath.Get(context), context);
                    TrackData("", "Group path: " + GroupPath.Get(context), context);

                    // Add expects an ADsPath such as the one the entry was opened with, so Path
                    // rather than the DN is passed. CommitChanges on the target group follows.
                    dec_group.Invoke("Add", new object[] { dec_memberToBeAdded.Path.ToString() });
                    dec_group.CommitChanges();

                    // Only successful runs get here; a failure anywhere above skips this call.
                    Helper.CloseConnection(input.Get(context), adConn);

                }
                catch (Exception ex)
                {
                    string errorMessage = "*commit changes - An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Display the Additional Info as part of the Error
                    if (ex.InnerException != null)
                    {
                        // The appended text is the inner exception's full ToString, stack trace
                        // included, not just its message.
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }

                    TrackData("", "Error : " + errorMessage, context);

                    // Without StopOnError set to Yes, the workflow carries on as if the activity
                    // had succeeded, and only the tracking record shows the failure.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Be sure to throw an exception to communicate to WF that the activity did not complete the work
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }

}
