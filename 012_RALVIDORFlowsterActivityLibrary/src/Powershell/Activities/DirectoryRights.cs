/*
 * Grants or denies one right on a directory to a named account by adding a single access rule to
 * the directory's ACL. Execute turns the Rights and Access strings chosen in the designer into
 * FileSystemRights and AccessControlType values. It then hands them, with the path and account, to
 * AddDirectorySecurity, which reads the ACL, adds the rule and writes the ACL back. Output carries
 * "0" on success and "-1" on a caught exception, and the exception is rethrown only when
 * StopOnError is "Yes".
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using RightOps = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileSystemRightsOperationsEditor.fileSystemRightsEnum;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Directory Rights")]
    [CustomDescription("Changes permissions and adds access to the specified account")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [ShowInToolbox(true)]
    [Designer(typeof(getEnvironmentUserDesigner))]

    public sealed class DirectoryRights : RALVIDORActivityBase
    {
        public DirectoryRights() : base()
        {
            // These defaults are editor enum names that Execute parses as FileSystemRights and
            // AccessControlType names, so they become FileSystemRights.FullControl and
            // AccessControlType.Allow.
            Rights = RightOps.FullControl.ToString();
            Access = AccessControlTypeEditor.AccessControlTypeEnum.Allow.ToString();
        }

        #pragma warning disable 1591
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DirectoryPath")]
        [Description("Enter the directory path to which you want to set rights")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DirectoryPath { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Account")]
        [Description("Enter the account to which you want to give permissions. e.g. MYDOMAIN\\MyAccount")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so its value is fixed at design time. Enum.Parse
        /// is case-sensitive here and also accepts a comma-separated list such as "Read, Write".
        /// The exact value "ReadWrite" is mapped to Write alone.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Rights")]
        [Description("Choose the rights for the specified account")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(FileSystemRightsOperationsEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Rights { get; set; }

        /// <summary>
        /// Must parse as an AccessControlType name, Allow or Deny. Anything else throws in Execute
        /// and is handled by the catch block.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Access Control")]
        [Description("Choose the access control for the specified account")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(AccessControlTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Access { get; set; }

        /// <summary>
        /// Stays unset when the activity is disabled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a result: 0 if the operation succeeded otherwise failure")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #pragma warning restore 1591

        #region methods
        /// <summary>
        /// Method to add the file security access
        /// </summary>
        /// <param name="FileName">Name of the directory path</param>
        /// <param name="Account">The account to add access</param>
        /// <param name="Rights">The rights to add: FullControll, Traverse, ExecuteFile, RecursiveDelete, DeleteSubdirectoriesAndFiles, ListDirectory, CreateFiles, CreatedDirectories, Read, ReadWrite</param>
        /// <param name="ControlType">The access control type to add: Allow or Deny</param>
        public void AddDirectorySecurity(string FileName, string Account, FileSystemRights Rights, AccessControlType ControlType)
        {
            // Create a new DirectoryInfo object.
            DirectoryInfo dInfo = new DirectoryInfo(FileName);

            // Get a DirectorySecurity object that represents the 
            // current security settings.
            DirectorySecurity dSecurity = dInfo.GetAccessControl();

            // Add the FileSystemAccessRule to the security settings. 
            dSecurity.AddAccessRule(new FileSystemAccessRule(Account,
                                                               Rights,
                                                               ControlType));

            // Set the new access settings.
            dInfo.SetAccessControl(dSecurity);
        }

        #endregion
        #region Execute
        /// <summary>
        ///  When overridden runs the activity's execution logic.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            //Stop unless Enable='Yes'
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                // Leaves Output unassigned.
                return;
            }
            try
            {
                // Arguments are evaluated before the call, so an unknown Rights or Access name
                // throws before the ACL is read. FileSystemRights has no ReadWrite member, so that
                // one choice is rewritten to Write, and any other value must already be a member
                // name. AddDirectorySecurity builds a rule with no inheritance flags, so it covers
                // this directory only; it adds the rule to the ACL it read and writes the ACL
                // back. A null or empty path or account, or an account name that cannot be
                // resolved, throws from inside it.
                AddDirectorySecurity(DirectoryPath.Get(context), User.Get(context),
                    (System.Security.AccessControl.FileSystemRights)Enum.Parse(typeof(System.Security.AccessControl.FileSystemRights), Rights.Equals("ReadWrite") ? Rights.Replace("ReadWrite", "Write") : Rights),
                        (System.Security.AccessControl.AccessControlType)Enum.Parse(typeof(System.Security.AccessControl.AccessControlType), Access));
                // Reached only after SetAccessControl has returned, so "0" means the ACL was
                // written.
                this.Output.Set(context, "0");
                this.TrackData("", "Permission added", context);

            }
            catch (Exception e)
            {
                // Every exception from parsing or from the ACL calls arrives here.
                this.TrackData("", "Error: " + e.Message, context);
                string ErrorToThrow = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    // Appends the inner exception's full ToString, stack trace included.
                    ErrorToThrow = ErrorToThrow + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }
                this.TrackData("", ErrorToThrow, context);
                // Set before the optional rethrow so the failure code is recorded whether or not
                // the workflow stops.
                this.Output.Set(context, "-1");
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // Only this path halts the workflow; otherwise Execute returns normally with
                    // Output "-1".
                    throw new Exception(ErrorToThrow);
                }

            }
        }

        #endregion

    }
}
