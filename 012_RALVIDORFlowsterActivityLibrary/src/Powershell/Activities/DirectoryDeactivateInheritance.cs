/*
 * Turns off inheritance on an existing directory and removes every access rule it reads from the
 * directory's ACL, explicit and inherited, then writes the ACL back. Execute runs only when
 * Enabled is "Yes". It reports true through Output on success and false on any caught exception.
 * The exception is rethrown only when StopOnError is "Yes".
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

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Deactivate Directory Inheritance")]
    [CustomDescription("Deactivate directory inheritance and delete all Security settings")]
    [ActivityTreePath("Flowster Solutions/File Operations")]
    [ShowInToolbox(true)]
    [Designer(typeof(getEnvironmentUserDesigner))]

    public sealed class DirectoryDeactivateInheritance : RALVIDORActivityBase
    {
        public DirectoryDeactivateInheritance() : base()
        {

        }
        #pragma warning disable 1591
        /// <summary>
        /// Not marked required. A null or missing path makes Directory.Exists return false, so
        /// nothing changes and Output is left unset.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DirectoryPath")]
        [Description("Enter the directory path to which you want to remove rights")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DirectoryPath { get; set; }

        /// <summary>
        /// True after the ACL is written and false when an exception is caught. It stays unset when
        /// the activity is disabled or the directory does not exist.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the operation result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #pragma warning restore 1591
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
                // Returning here leaves Output unassigned, so later steps see its default.
                return;
            }
            try
            {
                string directory = DirectoryPath.Get(context);
                if(Directory.Exists(directory))
                {
                    DirectoryInfo dInfo = new DirectoryInfo(directory);
                    DirectorySecurity dSecurity = dInfo.GetAccessControl();
                    // Marks the DACL as protected from parent inheritance. Passing false for
                    // preserveInheritance drops the inherited rules instead of copying them in as
                    // explicit ones.
                    dSecurity.SetAccessRuleProtection(true, false);
                    // Both flags true include explicit and inherited rules, with identities
                    // resolved to NTAccount names. The removals only change the in-memory
                    // DirectorySecurity until SetAccessControl runs.
                    foreach (FileSystemAccessRule rule in dSecurity.GetAccessRules(true, true, typeof(NTAccount)))
                    {
                        dSecurity.RemoveAccessRule(rule);
                    }
                    // Nothing reaches the directory until this call. An exception here, such as
                    // lacking permission to change the ACL, goes to the catch block and sets
                    // Output to false.
                    dInfo.SetAccessControl(dSecurity);
                    this.Output.Set(context, true);
                }
                // This message is tracked whether or not the directory existed.
                this.TrackData("", "Deactivated inheritance and removed all Security setting", context);

            }
            catch (Exception e)
            {
                this.Output.Set(context, false);
                this.TrackData("", "Error: " + e.Message, context);
                string ErrorToThrow = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                // When an inner exception is present, its full ToString, including its stack
                // trace, is appended.
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    ErrorToThrow = ErrorToThrow + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }
                this.TrackData("", ErrorToThrow, context);
                // Without StopOnError "Yes" the failure is only tracked and the workflow
                // continues.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(ErrorToThrow);
                }

            }
        }

        #endregion

    }
}
