/*
 * Removes one right for a named account from a directory's ACL. Execute parses the Rights and
 * Access strings set in the designer into FileSystemRights and AccessControlType values. It passes
 * them, with the path and account, to the static RemoveDirectorySecurity, which reads the ACL,
 * removes a matching rule and writes the ACL back. Output is "0" when no exception occurs and "-1"
 * otherwise, and the exception is rethrown only when StopOnError is "Yes".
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

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Remove Directory Rights")]
    [CustomDescription("Remove permissions and access from a specified user")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [ShowInToolbox(true)]
    [Designer(typeof(getEnvironmentUserDesigner))]

    public sealed class RemoveDirectoryRights : RALVIDORActivityBase
    {
        public RemoveDirectoryRights() : base()
        {
            // Defaults are editor enum names that Execute parses into FileSystemRights.FullControl
            // and AccessControlType.Allow.
            Rights = FileSystemRightsOperationsEditor.fileSystemRightsEnum.FullControl.ToString();
            Access = AccessControlTypeEditor.AccessControlTypeEnum.Allow.ToString();
        }
        #pragma warning disable 1591
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DirectoryPath")]
        [Description("Enter the directory path to which you want to remove rights")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DirectoryPath { get; set; }

        /// <summary>
        /// Resolved as an account name when the rule is built. A null or empty value, or a name
        /// that cannot be mapped to an account, makes the removal throw.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Account")]
        [Description("Enter the account to which you want to delete permissions. e.g. MYDOMAIN\\MyAccount")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// Fixed at design time. It must be a FileSystemRights member name, except "ReadWrite",
        /// which Execute rewrites to Write.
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
        /// Must be Allow or Deny, and the removal only targets rules of that type.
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
        /// Method to remove the file security access
        /// </summary>
        /// <param name="FileName">Name of the directory path</param>
        /// <param name="Account">The account to remove access from</param>
        /// <param name="Rights">The rights to remove: FullControll, Traverse, ExecuteFile, RecursiveDelete, DeleteSubdirectoriesAndFiles, ListDirectory, CreateFiles, CreatedDirectories, Read, ReadWrite</param>
        /// <param name="ControlType">The access control type to remove: Allow or Deny</param>
        public static void RemoveDirectorySecurity(string FileName, string Account, FileSystemRights Rights, AccessControlType ControlType)
        {
            // Create a new DirectoryInfo object.
            DirectoryInfo dInfo = new DirectoryInfo(FileName);

            // Get a DirectorySecurity object that represents the 
            // current security settings.
            DirectorySecurity dSecurity = dInfo.GetAccessControl();

            // Remove the FileSystemAccessRule from the security settings. 
            dSecurity.RemoveAccessRule(new FileSystemAccessRule(Account,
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
                // Parsing happens before the call, so a bad Rights or Access name fails without
                // reading the ACL. RemoveDirectorySecurity is static and works on the path alone:
                // it reads the ACL, asks it to remove a rule for the given account, rights and
                // type, and writes the whole ACL back. The bool that RemoveAccessRule returns is
                // not checked, so a directory with no matching rule still counts as success.
                RemoveDirectorySecurity(DirectoryPath.Get(context), User.Get(context),
                    (System.Security.AccessControl.FileSystemRights)Enum.Parse(typeof(System.Security.AccessControl.FileSystemRights), Rights.Equals("ReadWrite") ? Rights.Replace("ReadWrite", "Write") : Rights),
                        (System.Security.AccessControl.AccessControlType)Enum.Parse(typeof(System.Security.AccessControl.AccessControlType), Access));
                // Means only that the ACL was written without an exception, not that a matching
                // rule was found.
                this.Output.Set(context, "0");
                this.TrackData("", "Permission removed", context);

            }
            catch (Exception e)
            {
                // Parse errors, unresolved accounts, missing directories and refused ACL changes
                // all arrive here.
                this.TrackData("", "Error: " + e.Message, context);
                string ErrorToThrow = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    // Appends the inner exception's full ToString, including its stack trace.
                    ErrorToThrow = ErrorToThrow + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }
                this.TrackData("", ErrorToThrow, context);
                // Set before the optional rethrow so the failure code is recorded either way.
                this.Output.Set(context, "-1");
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // Only this path halts the workflow; otherwise Execute returns with Output
                    // "-1".
                    throw new Exception(ErrorToThrow);
                }

            }
        }

        #endregion

    }
}
