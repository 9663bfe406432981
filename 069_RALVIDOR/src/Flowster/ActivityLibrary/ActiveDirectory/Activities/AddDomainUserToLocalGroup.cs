/*
 * Adds a domain account to a group on the machine that runs the workflow, using the WinNT
 * directory provider. When the activity is enabled, Execute builds a WinNT path for the user from
 * Domain and Username. It binds to the named group on Environment.MachineName, calls the group's
 * Add method with that path and commits. Any exception becomes a message string that is logged
 * through TrackData. It is rethrown as a plain Exception only when StopOnError is Yes; otherwise
 * the workflow carries on.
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

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Adds a domain user to the local group")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Add Domain User To Local Group")]
    [Designer(typeof(AddDomainUserToLocalGroupDesigner))]
    public sealed class AddDomainUserToLocalGroup : RALVIDORActivityBase
    {
        #region Constructor

        public AddDomainUserToLocalGroup(){}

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


        #region Username

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("The domain user (sAMAccountName) which will be added into the local group")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username
        { get; set; }

        #endregion

        #region Groupname

        /// <summary>
        /// Resolved against the local machine's groups, not the domain, because the group path is
        /// built from Environment.MachineName.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Group Name")]
        [Description("The local group where the domain user will be added")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Groupname
        { get; set; }

        #endregion

        #region Domain

        /// <summary>
        /// Only used as the first segment of the user's WinNT path; a wrong value makes the Add
        /// call fail, not the bind to the group.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Domain")]
        [Description("Domain from which the user will be added")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Domain
        { get; set; }

        #endregion

        #endregion

        #region Constants

        private static DirectoryEntry oComputer = new DirectoryEntry("WinNT://" + Environment.MachineName + ", computer");

        #endregion

        #region Override Methods

        protected override void Execute(NativeActivityContext context)
        {

            // Enabled is a string compared to "Yes"; for any other value Execute returns without
            // touching the directory or logging anything.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {

                    // The ",user" suffix tells the WinNT provider which object class to bind, so a
                    // group or computer with the same name is not picked up.
                    string sUsername = string.Format("WinNT://{0}/{1},user", Domain.Get(context), Username.Get(context));

                    // The using block disposes the group entry even when Invoke or CommitChanges
                    // throws.
                    using (DirectoryEntry theGroup = new System.DirectoryServices.DirectoryEntry(String.Format("WinNT://{0}/{1},group", System.Environment.MachineName, Groupname.Get(context))))
                    {
                        // Invoke calls the ADSI group's Add method by name, passing the member's
                        // ADsPath; the member path uses the same WinNT provider as the group.
                        theGroup.Invoke("Add", new Object[] { sUsername });
                        theGroup.CommitChanges();
                    }

                }
                catch (Exception ex)
                {
                    // Only the outer exception's Message goes in first; the inner exception's full
                    // ToString, stack trace included, is appended when present.
                    string sEx = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        sEx += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The empty first argument logs the error under no output name.
                    TrackData("", "Error : " + sEx, context);

                    //We need to see if we must throw the error forward
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the text, so callers see a base Exception
                        // type with this activity's stack, not the original one.
                        throw new Exception(sEx);
                    }
                }

            }
        }

        #endregion
    }
}
