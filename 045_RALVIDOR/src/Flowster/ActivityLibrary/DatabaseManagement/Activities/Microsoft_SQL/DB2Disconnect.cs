/*
 * Ends a DB2 session inside a workflow. When the activity is enabled, it resolves the object
 * passed in through the session argument to a DB2Connection with
 * PersistanceSQLUtils.GetSQLConnection, then closes and disposes that connection. Any failure
 * becomes a tracked error message, which is rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    using System;
    using System.Activities;
    using RALVIDOR.Helpers.Cryptography;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
    using IBM.Data.DB2;
    using System.Activities.Presentation.PropertyEditing;
    using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
    using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;
    
    [CustomDescription("Disconnects from a SQL Host")]
    [ActivityTreePath(@"Flowster Solutions/Database Management Systems/DB2")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MSSQLDisconnectDesigner))]
    [DisplayName("Disconnect from DB2")]
    public sealed class DB2Disconnect : RALVIDORActivityBase
    {
        public DB2Disconnect()
        {
        }
	    
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DB2 Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with the YesNo enum name, so any value other than "Yes"
            // makes the activity do nothing and leaves the connection as it was.
            if (base.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // The session value is whatever the connect activity produced, and
                    // GetSQLConnection turns it into a typed DB2Connection. If that step throws,
                    // control goes to the catch before anything is closed.
                    DB2Connection sqlConnection = PersistanceSQLUtils.GetSQLConnection<DB2Connection>(this.session, context);
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
                catch (Exception ex)
                {
                        // The exception's message comes first. When an inner exception is present,
                        // its full ToString text is appended, and that text includes its type and
                        // stack trace.
                        String error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                        if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        {
                            error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                        base.TrackData("", "Error : " + error, context);
                        // Unless StopOnError is exactly "Yes", the error is only tracked and the
                        // workflow carries on as if the disconnect had succeeded.
                        if (base.StopOnError == YesNo.Yes.ToString())
                        {
                            throw new Exception(error);
                        }
                }
            }
        }
    }
}
