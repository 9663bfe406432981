/*
 * Adds an Active Directory computer object to a group as a workflow activity. Execute resolves a
 * connection object produced by an earlier connect activity and reuses its credentials. It then
 * opens entries for the computer and the group, logs their distinguished names and paths, calls
 * the group's Add method with the computer's path and commits. Any failure becomes a tracked error
 * message, which is rethrown only when StopOnError is Yes.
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
    [DisplayName("Add computer to group")]
    [CustomDescription("Adds a computer to specified group")]
    [Designer(typeof(AddComputerToGroupDesigner))]
    [ShowInToolbox(true)]

    public sealed class AddComputerToGroup : RALVIDORActivityBase
    {
        public AddComputerToGroup()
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
        [DisplayName("Computer")]
        [Description(@"Enter the entry path of the computer or bind this parameter with the output parameter of a Get Entry activity")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ComputerPath { get; set; }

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
        /// Nothing runs unless Enabled holds the string form of YesNo.Yes; the test compares
        /// strings, so any other value, null included, skips the work silently.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Lets get it done.
                try
                {
                    // The untyped connection input is turned into an ADConnection. The password
                    // comes from its pass field because DirectoryEntry.Password can only be set,
                    // never read back.
                    ADConnection adConn = Helper.CheckPersistanceConnection(this.input.Get(context));
                    DirectoryEntry ADEntry = adConn.getADConnection();
                    DirectoryEntry dec_computer = new DirectoryEntry(this.ComputerPath.Get(context), ADEntry.Username, adConn.pass, ADEntry.AuthenticationType);
                    DirectoryEntry dec_group = new DirectoryEntry(this.GroupPath.Get(context), ADEntry.Username, adConn.pass, ADEntry.AuthenticationType);

                    // DirectoryEntry binds lazily, so reading distinguishedName is where a bad
                    // path or bad credentials first fail, before any change. If the property is
                    // missing, Value is null and ToString throws.
                    TrackData("", "Computer DN: " + dec_computer.Properties["distinguishedName"].Value.ToString(), context);
                    TrackData("", "Group DN: " + dec_group.Properties["distinguishedName"].Value.ToString(), context);
                    TrackData("", "Computer path: " + ComputerPath.Get(context), context);
                    TrackData("", "Group path: " + GroupPath.Get(context), context);

                    // The group's Add method receives the member's full ADsPath, not its DN.
                    // CommitChanges then flushes the group entry.
                    dec_group.Invoke("Add", new object[] { dec_computer.Path.ToString() });
                    dec_group.CommitChanges();

                    // Reached only when every step above succeeded; the helper gets both the raw
                    // input and the resolved connection.
                    Helper.CloseConnection(input.Get(context), adConn);

                }
                catch (Exception ex)
                {
                    // The "*commit changes" prefix is used for any exception in the try block,
                    // including bind and property failures.
                    string errorMessage = "*commit changes - An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Display the Additional Info as part of the Error
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }

                    TrackData("", "Error : " + errorMessage, context);

                    // When StopOnError is anything but Yes, the error is only tracked and the
                    // activity completes normally.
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
