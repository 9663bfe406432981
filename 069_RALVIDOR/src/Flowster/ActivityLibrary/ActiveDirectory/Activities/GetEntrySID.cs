/*
 * Reads the binary objectSid attribute of one Active Directory entry and returns it twice: as raw
 * bytes and as its SID string. Execute passes the connection argument to a helper that returns an
 * ADConnection. It then points that connection's DirectoryEntry at the requested path and reads
 * objectSid from it. Results go to two out arguments and, when tracking is on, to the tracking
 * log. Errors are logged and rethrown only when StopOnError is "Yes", and the same connection
 * argument is handed back to the helper afterwards so it can close the connection.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    #region Using Directives

    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.DirectoryServices;
    using System.Security.Principal;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
    using InArgument = System.Activities.InArgument;
    using OutArgument = System.Activities.OutArgument;

    #endregion

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("GetEntrySID")]
    [CustomDescription("Returns the SID object and string equivalent of an AD Entry")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers.GetEntrySIDDesigner))]
    public sealed class GetEntrySID : RALVIDORActivityBase
    {
        /// <summary>
        /// The workflow value bound here is passed unchanged to the helper that produces the
        /// ADConnection, and later to the helper that closes it.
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
        /// Assigned to the Path of the connection's DirectoryEntry, so the objectSid lookup is made
        /// against this entry rather than the connection's starting path.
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
        public InArgument<string> EntryPath { get; set; }

        /// <summary>
        /// Receives the objectSid bytes exactly as read; it stays unset when the entry has no
        /// objectSid.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("SID Object")]
        [Description("An array of byte representing the SID Object")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public OutArgument<byte[]> SIDObject { get; set; }

        /// <summary>
        /// Holds the SecurityIdentifier's string form, which starts with "S-"; it is unset whenever
        /// SIDObject is.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("SID")]
        [Description("SID string of the specified AD Entry")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true)]
        public OutArgument<string> SID { get; set; }

        public GetEntrySID()
        {
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum member name "Yes"; any other value makes
            // the activity do nothing and leave both outputs unset.
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ADConnection _connection = Helpers.Helper.CheckPersistanceConnection(this.input.Get(context));
                    DirectoryEntry entry = _connection.getADConnection();
                    // Setting Path re-targets the DirectoryEntry returned by the connection, so
                    // the property read below comes from EntryPath.
                    entry.Path = EntryPath.Get(context);
                    // A null Value means the entry holds no objectSid. That case is logged instead
                    // of throwing, and both outputs are left unset.
                    if (entry.Properties["objectSid"].Value != null)
                    {
                        byte[] sidbyte = (byte[])entry.Properties["objectSid"].Value;
                        // Offset 0 makes SecurityIdentifier parse the SID from the first byte of
                        // the array; bytes that do not form a valid SID throw here and end in the
                        // catch below.
                        SecurityIdentifier Identifier = new SecurityIdentifier(sidbyte, 0);
                        SIDObject.Set(context, sidbyte);
                        SID.Set(context, Identifier.ToString());

                        if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Only the string form is tracked; the byte array is set as an output
                            // but never logged.
                            base.TrackData("SID", Identifier.ToString(), context);
                        }
                    }
                    else
                    {
                        base.TrackData("", "Specified ADEntry does not have a SID property", context);
                    }
                    //End of the connection
                    Helpers.Helper.CloseConnection(this.input.Get(context), _connection);
                }
                catch (Exception ex)
                {
                    // The message wraps the exception text in quotes. When there is an inner
                    // exception, its full ToString text, stack trace included, is appended on a
                    // new line.
                    string LongError = "An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        LongError = LongError + "\nAdditional error info: " + "\"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", LongError, context);
                    // With any StopOnError value other than "Yes", the error is only logged and
                    // the workflow goes on with whatever outputs were set before the failure.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(LongError);
                    }
                }
            }
        }

    }
}
