/*
 * Reads the accountExpires attribute of an Active Directory entry and returns it two ways: as the
 * raw 64-bit FileTime count and as a date string. Execute gets an ADConnection from the connection
 * argument through the helper and re-targets its DirectoryEntry to entryPath.
 * ADirectory.ConvertLargeIntegerToLong then turns the large-integer attribute value into a long.
 * Values that are not read as a real expiry time are shown as DateTime.MaxValue and logged as
 * never expiring, while OutputFileTime carries the raw number unchanged. Failures are logged with
 * an "Error : " prefix and rethrown only when StopOnError is "Yes".
 */
namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    #region Using Directives

    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.DirectoryServices;
    using System.Security.Principal;
    using RALVIDOR.Flowster.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
    using InArgument = System.Activities.InArgument;
    using OutArgument = System.Activities.OutArgument;

    #endregion

    [CustomDescription("Returns the value of AD property 'accountExpires'")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get AccountExpires")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers.GetUserAccountExpiresDesigner))]
    public sealed class GetUserAccountExpires : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// The workflow value bound here is handed to the helper that builds the ADConnection, and
        /// again to the helper that closes it at the end.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<object> input { get; set; }

        /// <summary>
        /// Becomes the Path of the connection's DirectoryEntry, so accountExpires is read from this
        /// entry.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the output parameter of a Get Entry activity")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> entryPath { get; set; }

        /// <summary>
        /// Holds the date text, or the text of DateTime.MaxValue when the account is treated as
        /// never expiring.
        /// </summary>
        [DefaultValue(false)]
        [Category("Read-only Output")]
        [DisplayName("Output")]
        [Description("Outputs the value of the 'accountExpires' property as String")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Holds the raw attribute number even when Output shows DateTime.MaxValue, so a caller can
        /// still tell 0 from Int64.MaxValue.
        /// </summary>
        [DefaultValue(false)]
        [Category("Read-only Output")]
        [DisplayName("Output FileTime Value")]
        [Description("Outputs the value of the 'accountExpires' converted to FileTime. In order to work with this output value the activity 'ConvertFileTimeToDateTime' can be used")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<long> OutputFileTime { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string with "Yes"; any other value skips the whole
            // activity.
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ADConnection _connection = Helpers.Helper.CheckPersistanceConnection(this.input.Get(context));
                    DirectoryEntry entry = _connection.getADConnection();
                    entry.Path = this.entryPath.Get(context);
                    // The attribute arrives as a large-integer object and is narrowed to a long by
                    // the helper; how a missing value is treated is decided there.
                    long acctEx = ADirectory.ConvertLargeIntegerToLong(entry.Properties["accountExpires"].Value);
                    DateTime accountExpires;
                    // Int64.MaxValue is Active Directory's marker for an account with no expiry.
                    // It ends in the same DateTime.MaxValue result as the inner else branch,
                    // because it can never be below the FileTime of DateTime.MaxValue.
                    if (acctEx != Int64.MaxValue)
                    {
                        // Only positive counts below the FileTime of DateTime.MaxValue are
                        // converted. For example, 0, which Active Directory also uses for an
                        // account that never expires, fails acctEx > 0 and falls to the else
                        // branch.
                        if (acctEx > 0 && DateTime.MaxValue.ToFileTime() > acctEx)
                        {
                            // FromFileTime reads the count as 100-nanosecond intervals since the
                            // FileTime epoch and returns local time, so Output depends on the
                            // machine's time zone.
                            accountExpires = DateTime.FromFileTime(acctEx);
                        }
                        else
                        {
                            accountExpires = DateTime.MaxValue;
                            if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            {
                                base.TrackData("", "The specified user account never expires", context);
                            }
                        }
                    }
                    else
                    {
                        accountExpires = DateTime.MaxValue;
                        if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("", "The specified user account never expires", context);
                        }
                    }

                    // ToString uses the current culture, so the format of Output varies with the
                    // machine's settings.
                    Output.Set(context, accountExpires.ToString());
                    OutputFileTime.Set(context, acctEx);

                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Logged after any never-expires message, so for such accounts the log
                        // shows both that message and the MaxValue date.
                        base.TrackData("Output", accountExpires.ToString(), context);
                        base.TrackData("OutputFileTime", acctEx.ToString(), context);
                    }

                    //End of the connection
                    Helpers.Helper.CloseConnection(this.input.Get(context), _connection);
                }
                catch (Exception ex)
                {
                    // The exception text is quoted. The inner exception's full ToString text is
                    // appended on a new line when one exists.
                    string LongError = "An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        LongError = LongError + "\nAdditional error info: " + "\"" + ex.InnerException.ToString() + "\"";
                    }
                    // The log entry gets an "Error : " prefix; the exception thrown below carries
                    // the message without it.
                    base.TrackData("", "Error : " + LongError, context);
                    // With any value other than "Yes", the failure is only logged, and the outputs
                    // keep whatever was set before it.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(LongError);
                    }
                }
            }
        }

    }
}
