/*
 * Adds a group entry to eDirectory over LDAP as one workflow step. Execute reads the container and
 * CN arguments and joins them into a DN. It builds an attribute set that holds only the object
 * class, gets an LdapConnection from the connection argument through
 * Utils.PersistanceConnectionCheck, adds the entry and writes its DN to OutputEntryPath. The
 * Enabled, TrackOutputs and StopOnError switches come from RALVIDORActivityBase as strings. They
 * decide whether anything runs, whether the result is tracked, and whether a failure stops the
 * workflow.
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
    /// <summary>
    /// Designer metadata that places the activity in the toolbox tree; all behaviour is in Execute.
    /// </summary>
    [CustomDescription("Creates a new group entry")]
    [ActivityTreePath("Flowster Solutions/Directory/eDirectory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Create Group")]
    [Designer(typeof(CreateGroupDesigner))]

    public sealed class CreateGroup : RALVIDORActivityBase
    {

        public CreateGroup()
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
        ///  String ContainerName Property .    
        /// </summary>   
        [DefaultValue(""),
        RequiredArgument,
        Category("Parameters"), DisplayName("Container DN"),
        Description("Enter the container DN"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> ContainerName { get; set; }

        /// <summary>
        ///  String CNstring    Property .    
        /// </summary>   
        [DefaultValue(""),
        RequiredArgument,
        Category("Parameters"), DisplayName("CN String"),
        Description("Enter the CN string for the group.  For example 'Test' to have 'CN=Test'"),
        Browsable(true), ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.String> CNstring { get; set; }

        /// <summary>
        ///  String OutputEntryPath Property .    
        /// </summary>   
        [DefaultValue(""),
        Category("Read-Only Output"), DisplayName("Entry DN"),
        Description("Outputs the path of the new created group"),
        ShowDropDown(true),
        Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.String> OutputEntryPath { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the enum name "Yes". Any other value skips the whole body,
            // so no LDAP call is made and OutputEntryPath is not written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string localContainerName = ContainerName.Get(context);
                    string localCNstring = CNstring.Get(context);
                    // Both values are joined verbatim. CN "Test" and container "ou=sales,o=Acme"
                    // give "cn=Test,ou=sales,o=Acme", and the same string is reused in the
                    // tracking message below.
                    string dn = "cn=" + localCNstring + "," + localContainerName;

                    // Get the connection
                    LdapConnection connection = Utils.PersistanceConnectionCheck(input.Get(context));

                    LdapAttributeSet attributeSet = new LdapAttributeSet();
                    // No cn attribute is added here; only the objectclass value "Group" is sent
                    // together with the DN.
                    attributeSet.Add(new LdapAttribute("objectclass", "Group"));


                    // The entry pairs the DN built above with the one-attribute set; nothing is
                    // sent until connection.Add.
                    LdapEntry newEntry = new LdapEntry(dn, attributeSet);

                    // Add the entry.
                    connection.Add(newEntry);
                    // Set only after connection.Add returns, so a failed add leaves the output
                    // unset.
                    OutputEntryPath.Set(context, newEntry.DN);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Entry Path", "Entry:" + dn + "  Added Successfully", context);
                    }
                    // Gets the original argument as well as the resolved connection, and runs only
                    // after the add and the output assignment succeeded.
                    Utils.CloseConnection(input.Get(context), connection);
                }
                catch (Exception e)
                {
                    // Builds the text that is tracked and possibly rethrown, with e.Message
                    // wrapped in double quotes.
                    string exceptionMessage = @"An error has occurred. The error is """ + e.Message.ToString() + @"""";

                    // InnerException.ToString() includes the exception type and stack trace, so
                    // the appended text can be long.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + exceptionMessage, context);
                    // When StopOnError is not "Yes", the error is only tracked and the activity
                    // completes normally, so later steps run with OutputEntryPath unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrown as a plain Exception that carries only the text; the original
                        // exception object and its type are not attached.
                        throw new System.Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
