/*
 * A workflow activity that adds users or groups to every entitlement policy rule of one XenDesktop
 * desktop group, by running a three-command PowerShell script on a connection made earlier. The
 * connection argument is passed through HelperXenapp.CheckPersistanceConnection to get a
 * DesktopVirtualizationConnection. The script then finds the desktop group by name, gets the
 * policy rules linked to that group's uid, and adds the users to those rules. Script failures are
 * tracked and rethrown with a prefix. The outer handler wraps the message again, tracks it, and
 * rethrows only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    #region Imports

    using System;

    using RALVIDOR.Helpers.Cryptography;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Activities.Tracking;
    using System.ComponentModel;
    using Designers.DesktopVirtualization;
    using Citrix.Classes;
    using Common.ActivityLibrary.Classes;
    using Common.ActivityLibrary.Attributes;
    using Common.ActivityLibrary.ParameterEditors;


    #endregion


    #region Class: AddUsersorGroupstoDesktopGroup

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Users or Groups to DesktopGroup")]
    [CustomDescription("Adds users or groups to all Broker Entitlement Policy Rules attached to a specified desktop group")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop 5.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddUsersorGroupstoDesktopGroupDesigner))]

    public sealed class AddUsersorGroupstoDesktopGroup : RALVIDORActivityBase
    {

        #region Methods

        // Constructors
        public AddUsersorGroupstoDesktopGroup()
        {


        }



        #region Parameters

        //DesktopVirtualization
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// The value goes into the script unchanged inside @( ), so it must already be quoted
        /// PowerShell text, as the description shows. For example, 'user1', 'user2' becomes
        /// @('user1', 'user2').
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("GroupOrUserName")]
        [Description("Please enter a group or user name that you wish to add to the specified desktopgroup encased in ''. If you wish to add more than one user, encase each entity in '' and separate them by ,. Ex: 'user1', 'user2', 'user3'  ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupOrUserName { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DesktopGroupName")]
        [Description("The group name to which you wish to add the users or groups")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopGroupName { get; set; }


        #endregion



        #endregion


        /// <summary>
        /// The title argument is not used. The message is stored under an empty key in a tracking
        /// record named "*".
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*") { Data = { { "", data } } };
            context.Track(record);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted PowerShell string.
        /// For example, O'Brien becomes O''Brien, and PowerShell reads that back as O'Brien. A null
        /// value stays null and becomes empty text when concatenated.
        /// </summary>
        private static string EscapeSingleQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Override Execute

        protected override void Execute(NativeActivityContext context)
        {

            // When Enabled is not exactly "Yes", the activity does nothing.
            if (Enabled.Equals(YesNoEditor.YesNo.Yes.ToString()))
            {
                #region Errorhandling
                try
                {
                    #region Settingvariables
                 
                    #endregion
                    //Check if this is a persisted connection
                    DesktopVirtualizationConnection conn = HelperXenapp.CheckPersistanceConnection(connection.Get(context));

                    #region Localhost
                    #region AD Authentication
                    // This inner handler adds the " Powershell invoke error: " prefix. The outer
                    // catch then wraps that text again inside its own "An error has occurred"
                    // message.
                    try
                    {

                        // conn.Server holds the server address in encrypted form. It is decrypted
                        // with the same Globals.lsb key used for passwords, then escaped for use
                        // in every -AdminAddress.
                        string dcnode = EscapeSingleQuotes(Decrypt.TripleDES(conn.Server, Globals.GetString(Globals.lsb)));


                        // $desktopgroup must be set first, because the next command reads its uid.
                        string script = "$desktopgroup = get-BrokerDesktopGroup \'" + EscapeSingleQuotes(DesktopGroupName.Get(context)) + "\' -AdminAddress \'" + dcnode + "\';";
                        // $rulelist may hold several rules, and all of them are passed to
                        // Set-BrokerEntitlementPolicyRule in the next command.
                        script += "$rulelist = get-brokerentitlementpolicyrule -desktopgroupuid $desktopgroup.uid -AdminAddress \'" + dcnode + "\';";
                        script += "Set-BrokerEntitlementPolicyRule $rulelist -AddIncludedUsers @(" + GroupOrUserName.Get(context) + ") -AdminAddress \'" + dcnode + "\';";
                        // The three statements are joined with semicolons and run as a single
                        // script, so the variables carry over from one statement to the next.
                        conn.RunScript(script,false);

                    }
                    catch (Exception ex)
                    {
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }
                    #endregion AD Authentication
                    #endregion
                }
                #endregion Errorhandling

                catch (Exception ex)
                {

                    string errormessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Inner-exception details are appended only when an inner exception exists and
                    // its text is not empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errormessage = errormessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errormessage, context);
                    // With StopOnError set to anything other than "Yes", the error is only tracked
                    // and the workflow continues.
                    if (StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString()))
                    {
                        throw new Exception(errormessage);
                    }
                }
            }
        }
        #endregion Override Execute
    }
    #endregion Class: AddUsersorGroupstoDesktopGroup
}
