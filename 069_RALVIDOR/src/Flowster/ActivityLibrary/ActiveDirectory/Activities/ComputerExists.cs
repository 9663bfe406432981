/*
 * Reports whether a computer object whose chosen attribute equals a given value exists in the
 * directory reachable through a connection. Execute gets the connection entry through
 * Helper.CheckPersistanceConnection and asks ADirectory.EntryExists with the class "computer", the
 * attribute name and the value. It writes the boolean as a string to Output. When TrackOutputs is
 * Yes the same check is run a second time for the log. The connection is then closed, and errors
 * are logged and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;






namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Checks in the Active Directory if specified computer has an entry in 'Computer' class")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Computer Exists")]
    [Designer(typeof(ComputerExistsDesigner))]
    public sealed class ComputerExists : RALVIDORActivityBase
    {
        #region Constructors

        /// <summary>
        /// Pre-fills the attribute with "sAMAccountName" through the implicit string-to-InArgument
        /// conversion; the workflow can overwrite it.
        /// </summary>
        public ComputerExists()
        {
           checkEntryBy = "sAMAccountName";
        }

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

        #region Check Entry Value

        /// <summary>
        /// The value is matched against whatever attribute checkEntryBy names.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Value")]
        [Description("Enter value for selected attribute in Check Entry By parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> checkEntryValue
        { get; set; }

        #endregion

        #region Check Entry By

        /// <summary>
        /// Any attribute name can be given; it is passed unchanged to EntryExists.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Check Entry By")]
        [Description("Specify Active Directory attribute; default value is set to 'sAMAccountName'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> checkEntryBy
        { get; set; }

        #endregion

        #region Outputs

        /// <summary>
        /// Holds bool.ToString output, so the value is "True" or "False", not a boolean.
        /// </summary>
        [DefaultValue(false)]
        [Category("Read-only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False to reflect if computer exists or not in the specified AD path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output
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
                    //Get the connection
                    RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory.ADConnection tempCon = Helper.CheckPersistanceConnection(input.Get(context));
                    System.DirectoryServices.DirectoryEntry theEntry = tempCon.getADConnection();
                    // The attribute and value are read from the context and passed straight
                    // through, and the boolean result is stored as text.
                    Output.Set(context, ADirectory.EntryExists(theEntry, "computer", checkEntryBy.Get(context), checkEntryValue.Get(context)).ToString());

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // This calls EntryExists again rather than reusing the stored result, so
                        // the directory is searched twice and the logged value can differ if it
                        // changes in between.
                        TrackData("Output", ADirectory.EntryExists(theEntry, "computer", checkEntryBy.Get(context), checkEntryValue.Get(context)).ToString(), context);
                    }

                    // Reached only when the check succeeded; on an exception the catch block does
                    // not close the connection.
                    Helper.CloseConnection(input.Get(context), tempCon);
                }

                catch (Exception ex)
                {
                    // Built from the exception Message plus, when present, the inner exception's
                    // full ToString.
                    string sEx = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        sEx += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + sEx, context);

                    //We need to see if we must throw the error forward
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // When StopOnError is not Yes, Output is left unset if the failure
                        // happened before the first EntryExists call finished.
                        throw new Exception(sEx);
                    }
                }
            }
        }

        #endregion
    }
}
