/*
 * Creates a XenDesktop desktop group and sets it up with one PowerShell script run on an existing
 * connection. The script creates the group, adds machines from a catalog to it, creates broker
 * users from the supplied names, and creates an entitlement policy rule for those users that is
 * named after the group. The connection argument is resolved through
 * HelperXenapp.CheckPersistanceConnection. The server address is decrypted from it and used as the
 * -AdminAddress of every command. Error handling matches the other activities: script errors get a
 * prefix, and the outer handler tracks the error and rethrows only when StopOnError is Yes.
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
    using Common.ActivityLibrary.Attributes;
    using Common.ActivityLibrary.Classes;
    using Common.ActivityLibrary.ParameterEditors;

    #endregion


    #region Class: CreateDesktopGroup

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Desktop Group")]
    [CustomDescription("Creates a new DesktopGroup")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop 5.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateDesktopGroupDesigner))]

    public sealed class CreateDesktopGroup : RALVIDORActivityBase
    {

        #region Methods

        // Constructors
        public CreateDesktopGroup()
        {


        }



        #region Parameters

        /// <summary>
        /// Unlike the add-users activity, Connection is not marked as required here.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
      

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DesktopGroupName")]
        [Description("DesktopGroupName")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopGroupName { get; set; }

        /// <summary>
        /// The text is passed to -DesktopKind after single quotes are escaped.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Desktop Kind")]
        [Description("Valid values are Private, Shared, PrivateApp, and SharedApp.  ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopKind { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Published Name")]
        [Description("Display name of the created desktop group")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopGroupPublName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CatalogName")]
        [Description("CatalogName")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName { get; set; }

        /// <summary>
        /// Inserted into the script unchanged in two places, so it must already be a quoted,
        /// comma-separated PowerShell list such as 'user1', 'user2'.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Group Or User Name")]
        [Description("If Desktop Kind is \'Shared\' please enter a group or user name that you wish to add to the specified desktopgroup encased in ''. If you wish to add more than one user, encase each entity in '' and separate them by ,. Ex: 'user1', 'user2', 'user3'  ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupOrUserName { get; set; }

        /// <summary>
        /// Kept as a string and passed quoted to -Count. PowerShell converts text such as '5' when
        /// it binds the parameter.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("NumberOfMachines")]
        [Description("This activity will add as many machines as possible from the catalog to the desktop group, up to the specified number")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NumberOfMachines { get; set; }
        #endregion


        #endregion
        /// <summary>
        /// Only the base metadata is registered. No extra arguments or variables are declared.
        /// </summary>
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Always call the base class first.
            base.CacheMetadata(metadata);

          

        }
        /// <summary>
        /// The title argument is not used. The message is stored under an empty key in a record
        /// named "*".
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*") { Data = { { "", data } } };
            context.Track(record);
        }

        /// <summary>
        /// Doubles single quotes, so that It's becomes It''s inside a single-quoted PowerShell
        /// string. Null stays null.
        /// </summary>
        private static string EscapeSingleQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Override Execute

        protected override void Execute(NativeActivityContext context)
        {

            // When Enabled is not exactly "Yes", no script is run.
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
                    // Errors from decrypting or running the script get the " Powershell invoke
                    // error: " prefix, and the outer catch then wraps that text again.
                    try
                    {

                        // conn.Server is stored encrypted. It is decrypted with the Globals.lsb
                        // key and escaped before it is quoted.
                        string dcnode = EscapeSingleQuotes(Decrypt.TripleDES(conn.Server, Globals.GetString(Globals.lsb)));

                     

                        // Escaped once and used both as the group name and as the rule name, so
                        // the two always match.
                        string desktopGroupName = EscapeSingleQuotes(DesktopGroupName.Get(context));
                        // $DesktopGroup holds the new group object. The later commands read it, so
                        // this statement must come first.
                        string script = "$DesktopGroup = New-BrokerDesktopGroup -Name \'"+ desktopGroupName+"\' -DesktopKind \'"+ EscapeSingleQuotes(DesktopKind.Get(context)) +"\' -Enabled $True -PublishedName \'"+ EscapeSingleQuotes(DesktopGroupPublName.Get(context))+"\' -AdminAddress \'" + dcnode + "\';";
                        // Adds up to the requested count of machines from the named catalog to the
                        // group created above.
                        script += "Add-BrokerMachinesToDesktopGroup -Catalog \'" + EscapeSingleQuotes(CatalogName.Get(context)) +"\' -DesktopGroup $DesktopGroup -Count \'"+EscapeSingleQuotes(NumberOfMachines.Get(context))+"\' -AdminAddress \'" + dcnode + "\';";
                        script += "New-BrokerUser "+GroupOrUserName.Get(context)+" -AdminAddress \'" + dcnode + "\';";
                        // The rule is linked to the new group by $DesktopGroup.uid and includes
                        // the same users just created with New-BrokerUser.
                        script += "New-BrokerEntitlementPolicyRule -DesktopGroupUid $DesktopGroup.uid -Enabled $True -IncludedUsers @(" + GroupOrUserName.Get(context) + ") -Name \'"+desktopGroupName+"\' -AdminAddress \'" + dcnode + "\';";
                        // All four statements run as one semicolon-separated script, so
                        // $DesktopGroup is available to each statement that follows.
                        conn.RunScript(script, false);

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
                    // When StopOnError is anything other than "Yes", the failure is only tracked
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
    #endregion Class: CreateDesktopGroup
}
