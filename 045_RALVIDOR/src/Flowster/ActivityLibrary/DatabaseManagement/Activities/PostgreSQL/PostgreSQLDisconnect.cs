/*
 * Closes and disposes the connection taken from the session, as the activity that ends a
 * PostgreSQL sequence. The connection comes from PersistanceSQLUtils.GetSQLConnection. When the
 * session is a PersistanceSQLConnection, that call opens a new connection from the stored
 * connection string, so only that new connection is closed here. When the session holds the
 * connection object itself, directly or inside a SQLConnectionImpers, the shared instance is
 * closed. Errors are tracked and rethrown only when StopOnError is "Yes", and the activity has no
 * output.
 */
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Npgsql;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data.SqlClient;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    [CustomDescription("Disconnects from a SQL Host")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PostgresDesigner))]
    [DisplayName("Disconnect from SQL")]
    public sealed class PostgreSQLDisconnect : RALVIDORActivityBase
    {

        public PostgreSQLDisconnect()
        { }

        #region Parameterss

        /// <summary>
        /// A string containing the session
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            get;
            set;
        }
        #endregion


        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Try to extract some information back from the session, it it exists
                    NpgsqlConnection sqlConnection = PersistanceSQLUtils.GetSQLConnection<NpgsqlConnection>(this.session, context);

                    //We are at the end of the task. Close the SQL connection
                    sqlConnection.Close();
                    // After Dispose the shared connection object can no longer be reopened, so any
                    // later activity given the same session receives a disposed connection.
                    sqlConnection.Dispose();

                }
                catch (Exception e)
                {
                    string strError = @"An error has occurred. The error is """ + e.Message.ToString() + @"""";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        strError = strError + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    this.TrackData("", "Error : " + strError, context);
                    // With any other setting the error is only tracked and the workflow continues.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }
            }
        }
    }
}
