/*
 * Workflow activity that ends the use of a session produced by ConnectToSQL. It resolves the
 * session through PersistenceCheckSQL and passes it to CloseConnection, which closes it only when
 * the session was a PersistenceConnectionData. Errors are tracked and rethrown only when
 * StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.CustomActivity.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using SampleActivityLibrary.Helper.Persistence;

namespace RALVIDOR.Flowster.Database.Activities
{
    [ActivityTreeIcon("CustomALCommon.Resources.Images.cmdline_16x16.png")]
    [DisplayName("Disconnect SQL"),
     CustomDescription("Disconnects from SQL"),
     ActivityTreePath("Demo/Database"),
         Designer(typeof(DemoActivityDesigner)), ShowInToolbox(true)]

    public sealed class DisconnectFromSQL : CustomActivityBase
    {

        public DisconnectFromSQL()
        {

        }

        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("Connection"),
        Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here"),
        RequiredArgument,
        ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }


        #region Output
        [Category("Read-Only Output"),
        DisplayName("Output"),
        Description("Outputs operation result"), ShowDropDown(true),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
                    // For a PersistenceConnectionData session this opens a new connection, which
                    // the next call then closes.
                    SampleActivityLibrary.Classes.SqlConnection sql = PersistenceCheckSQL.GetSQLConnection<SampleActivityLibrary.Classes.SqlConnection>(session, context);
                    // When the session is already a SqlConnection, CloseConnection does nothing,
                    // so that connection is not closed here.
                    PersistenceCheckSQL.CloseConnection<SampleActivityLibrary.Classes.SqlConnection>(session.Get(context), sql);
                }
                catch (Exception ex)
                {
                    // The message carries the exception text plus the inner exception's full
                    // ToString when one exists.
                    string traceMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        traceMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", "Error : " + traceMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(traceMessage);
                    }
                }
        }
    }
}
