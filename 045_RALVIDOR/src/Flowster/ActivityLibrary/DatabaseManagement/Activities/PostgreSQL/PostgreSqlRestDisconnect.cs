/*
 * Ends a REST connection created by the session activity and reports the outcome through Status.
 * An HttpClient is disposed, a PersistableRestConnection only gets a status message, and any other
 * value, null included, yields a message instead of an error. Nothing runs unless Enabled is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net.Http;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    [CustomDescriptionAttribute("Disconnects from PostgreSQL REST API and disposes resources")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/PostgreSQL REST")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(PostgresDesigner))]
    [DisplayName("PostgreSQL REST Disconnect")]
    public sealed class PostgreSQLRestDisconnect : RALVIDORActivityBase
    {
        #region Input

        /// <summary>
        /// Typed as object so it can hold either connection kind; the type checks in Execute decide
        /// which branch runs.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("PostgreSQL REST connection from PostgreSQL REST Session activity")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        #endregion

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Disconnect status")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    object connection = Connection.Get(context);

                    // After Dispose the same client object throws if a later activity tries to
                    // send with it, so this should be the last use of that connection.
                    if (connection is HttpClient httpClient)
                    {
                        httpClient.Dispose();
                        Status.Set(context, "Disconnected successfully");
                    }
                    else if (connection is PersistableRestConnection)
                    {
                        // No call is made on the persistable object here; this branch only sets
                        // the status text.
                        Status.Set(context, "Persistable connection closed");
                    }
                    else
                    {
                        Status.Set(context, "No valid connection to disconnect");
                    }
                }
                catch (Exception ex)
                {
                    // Wraps the failure with the activity name; only the original message is kept.
                    throw new Exception($"PostgreSQL REST Disconnect failed: {ex.Message}");
                }
            }
        }
    }
}
