/*
 * Removes one directory group from another by calling the ADSI Remove method on the containing
 * group with the member group's path. Execute resolves the connection through Helper and takes two
 * DirectoryEntry objects from getADConnection. It retargets one to GroupToBeRemovedPath and the
 * other to GroupPath, tracks their distinguished names and paths, then invokes Remove and commits
 * the containing group. Failures are tracked and rethrown only when StopOnError is Yes, and
 * nothing runs unless Enabled is Yes. No output argument is set.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Removes group from specified group")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Remove group from group")]
    [Designer(typeof(RemoveGroupFromGroupDesigner))]
    public sealed class RemoveGroupFromGroup : RALVIDORActivityBase
    {
        public RemoveGroupFromGroup()
            : base()
        {

        }

        /// <summary>
        /// Untyped connection value that Helper.CheckPersistanceConnection converts into an
        /// ADConnection at run time.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input { get; set; }

        /// <summary>
        /// Path of the member group. It is assigned to the entry held in objADUser, and that
        /// entry's Path is then passed to Remove.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Group to be removed")]
        [Description("Enter the entry path of the group you want to be removed or bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupToBeRemovedPath { get; set; }

        /// <summary>
        /// Path of the containing group; this is the entry on which Remove and CommitChanges are
        /// called.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Group")]
        [Description("Enter the LDAP path for the group")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupPath { get; set; }

        /// <summary>
        /// Runs synchronously in one try block, so a failure at any step skips the remaining steps,
        /// including the commit and the connection close.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    ADConnection adconn = Helper.CheckPersistanceConnection(input.Get(context));
                    adconn.getADConnection();
                    // Despite its name, objADUser holds the group named by GroupToBeRemovedPath.
                    // Each entry comes from its own getADConnection call.
                    System.DirectoryServices.DirectoryEntry objADUser = adconn.getADConnection();
                    System.DirectoryServices.DirectoryEntry objADGroup = adconn.getADConnection();
                    objADGroup.Path = GroupPath.Get(context);
                    objADUser.Path = GroupToBeRemovedPath.Get(context);
                    // Reading distinguishedName binds each entry, so a path that does not resolve
                    // throws before Remove is attempted. These lines are tracked regardless of
                    // TrackOutputs, under the labels shown.
                    base.TrackData("", "Group to be added DN: " + objADUser.Properties["distinguishedName"].Value.ToString(), context);
                    base.TrackData("", "Group DN: " + objADGroup.Properties["distinguishedName"].Value.ToString(), context);
                    base.TrackData("", "Group to be added path: " + GroupToBeRemovedPath.Get(context), context);
                    base.TrackData("", "Group path: " + GroupPath.Get(context), context);
                    // ADSI's IADsGroup.Remove takes the member's ADsPath, so the entry's Path
                    // string is passed rather than its distinguished name.
                    objADGroup.Invoke("Remove", new object[] { objADUser.Path.ToString() });
                    // Persists the membership change on the containing group.
                    objADGroup.CommitChanges();
                    // Reached only when no exception occurred; the catch block does not close the
                    // connection.
                    Helper.CloseConnection(input.Get(context), adconn);
                }
                catch (Exception e)
                {
                    // Combines the exception message with the inner exception's full ToString text
                    // and always tracks it. It is rethrown as a plain Exception only when
                    // StopOnError is Yes; otherwise the workflow continues.
                    var message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", "Error : " + message, context);
                    if (base.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
