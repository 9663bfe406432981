/*
 * Adds a directory object to a group by ADSI path, using credentials from an existing Active
 * Directory connection. Execute resolves the connection with Helper.CheckPersistanceConnection and
 * opens the user and group entries with that connection's username, stored password and
 * authentication type. It logs both distinguished names and paths, invokes Add on the group with
 * the user's path and commits. It then passes the connection to Helper.CloseConnection. Errors are
 * logged and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Adds specified user to specified group")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Add user to group")]
    [Designer(typeof(AddUserToGroupDesigner))]
    public sealed class AddUserToGroup : RALVIDORActivityBase
    {
        #region Constructor

        public AddUserToGroup(){}

        #endregion

        #region Properties

        #region Input

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input
        { get; set; }

        #endregion

        #region User Property

        /// <summary>
        /// A full ADSI path such as an LDAP path; the entry's Path built from it is what gets
        /// handed to the group's Add call.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Enter the entry path of the user or bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPath
        { get; set; }

        #endregion

        #region Group Property

        /// <summary>
        /// Must point at a group object, because Execute invokes the group Add method on the entry
        /// bound here.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Group")]
        [Description("Enter the LDAP path for the group bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupPath
        { get; set; }

        #endregion
        #endregion

        #region Override Methods

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Get the login used inthe Connect to Active Directory
                    RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory.ADConnection tempCon = Helper.CheckPersistanceConnection(input.Get(context));

                    // The connection entry supplies the username and authentication type, but the
                    // password comes from tempCon.pass because DirectoryEntry exposes Password
                    // only as a setter.
                    DirectoryEntry theConnection = tempCon.getADConnection();
                    // Constructing a DirectoryEntry does not contact the server; the bind happens
                    // on first property access.
                    DirectoryEntry theUser = new System.DirectoryServices.DirectoryEntry(UserPath.Get(context), (theConnection.Username), tempCon.pass, theConnection.AuthenticationType);
                    DirectoryEntry theGroup = new System.DirectoryServices.DirectoryEntry(GroupPath.Get(context), (theConnection.Username), tempCon.pass, theConnection.AuthenticationType);

                    // Reading distinguishedName forces both binds, so a bad path or bad
                    // credentials fail here, before any change is attempted.
                    TrackData("", "User DN: " + theUser.Properties["distinguishedName"].Value.ToString(), context);
                    TrackData("", "Group DN: " + theGroup.Properties["distinguishedName"].Value.ToString(), context);
                    TrackData("", "User path: " + UserPath.Get(context), context);
                    TrackData("", "Group path: " + GroupPath.Get(context), context);

                    // The user is passed by path, not by object, as the ADSI Add method expects an
                    // ADsPath string.
                    theGroup.Invoke("Add", new Object[] { theUser.Path.ToString() });
                    theGroup.CommitChanges();

                    // Reached only after a successful commit; the connection is handed back
                    // together with the original input object.
                    Helper.CloseConnection(input.Get(context), tempCon);

                }
                catch (Exception ex)
                {
                    // The same "*commit changes" prefix is used whichever step threw, including
                    // the binds and the logging reads.
                    string sEx = "*commit changes - An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        sEx += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + sEx, context);

                    //We need to see if we must throw the error forward
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sEx);
                    }
                }
            }
        }

        #endregion
    }
}
