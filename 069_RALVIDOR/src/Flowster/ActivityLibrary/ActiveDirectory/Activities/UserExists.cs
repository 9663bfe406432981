/*
 * Reports whether Active Directory holds an entry of class "user" whose chosen attribute equals a
 * given value. Execute resolves the connection from the input argument and calls
 * ADirectory.EntryExists with that class, the attribute from checkEntryBy and the value from
 * checkEntryValue. The boolean it returns goes to Output. When TrackOutputs is Yes the result is
 * also tracked, and afterwards the connection goes back to Helper.CloseConnection.
 */
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Checks in the Active Directory if specified user has an entry in 'User' Class")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("User Exists")]
    [Designer(typeof(UserExistsDesigner))]
    public sealed class UserExists : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        #region Constructors
        public UserExists()
        {
            // Sets sAMAccountName as the default lookup attribute through the implicit conversion
            // from string to an InArgument literal; setting the property in the designer replaces
            // it.
            checkEntryBy = "sAMAccountName";
        }
        #endregion

        #region Dependency Properties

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
        /// Compared against whichever attribute checkEntryBy names; for example, with the default
        /// it is matched against sAMAccountName.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Value")]
        [Description("Enter value for selected attribute in Check Entry By parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> checkEntryValue { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Check Entry By")]
        [Description("Specify Active Directory attribute; default value is set to 'sAMAccountName'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> checkEntryBy { get; set; }

        [DefaultValue(false)]
        [Category("Read-only Output")]
        [DisplayName("Output")]
        [Description("Outputs a boolean value to reflect if user exists or not in the specified AD path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion

        #region Activity Logic
        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled equals the string form of YesNo.Yes, nothing runs and Output keeps
            // its default.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Getting the Active Directory Connection Object
                    ADirectory.ADConnection connection = Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry con = connection.getADConnection();

                    // The object class is fixed to "user"; only the attribute name and the value
                    // come from the activity's arguments.
                    Output.Set(context, ADirectory.EntryExists(con, "user", checkEntryBy.Get(context), checkEntryValue.Get(context)));
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracks the result of a second EntryExists call rather than the value
                        // already stored in Output, so the directory is queried twice when
                        // tracking is on.
                        this.TrackData("Output", (ADirectory.EntryExists(con, "user", checkEntryBy.Get(context), checkEntryValue.Get(context))).ToString(), context);
                    }

                    // Reached only when neither the connection lookup nor EntryExists has thrown.
                    Helper.CloseConnection(input.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception text plus the inner exception's full
                    // text when there is one. Output stays unset, and the error is rethrown only
                    // when StopOnError is Yes.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", "Error : " + message, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
        #endregion
    }
}
