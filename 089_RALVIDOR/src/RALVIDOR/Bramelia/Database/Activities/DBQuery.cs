/*
 * Workflow activity that takes the session value from ConnectToSQL, resolves it to a SqlConnection
 * through PersistenceCheckSQL, sets Output to true and hands the connection back to
 * CloseConnection. That call closes the connection only when it was built from
 * PersistenceConnectionData, so a live connection passed in stays open for later activities.
 * RestartWinService is a separate helper that stops and restarts the Windows service held in the
 * service field, polling its status until it stops or a time budget runs out. Errors follow the
 * same TrackData and StopOnError handling as the other database activities.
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
using System.ServiceProcess;
using System.Threading;

namespace RALVIDOR.Flowster.Database.Activities
{
    [ActivityTreeIcon("CustomALCommon.Resources.Images.cmdline_16x16.png")]
    [DisplayName("Database Query"),
     CustomDescription("Executes an sql query"),
     ActivityTreePath("Demo/Database"),
         Designer(typeof(DemoActivityDesigner)), ShowInToolbox(true)]

    public sealed class DBQuery : CustomActivityBase
    {
        /// <summary>
        /// The Windows service that RestartWinService acts on; it must be set before that method is
        /// called.
        /// </summary>
        private ServiceController service;
        /// <summary>
        /// Ten seconds, the same span as RestartWinService's stop wait of 100 polls times 100 ms.
        /// </summary>
        private const int RestartTimeout = 10*1000; // Restart Timeout in milliseconds


        public DBQuery()
        {

        }

        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("Connection"),
        Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here"),
        RequiredArgument,
        ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [DefaultValue(""),
        Category("Parameters"),
        DisplayName("Query"),
        Description("Enter the SQL query string. For example: CREATE Table"),
        Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> query { get; set; }


        #region Output
        [Category("Read-Only Output"),
        DisplayName("Output status"),
        Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE."), ShowDropDown(true),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion
        /// <summary>
        /// Returns true once a start has been requested and false on a stop timeout or any
        /// exception, each case also logged through TrackData.
        /// </summary>
        public bool RestartWinService(NativeActivityContext context)
        {
            try
            {
                // ServiceController caches Status, so it is refreshed first to test the current
                // state.
                service.Refresh();
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    int i = 0;
                    // Each pass refreshes the status and sleeps 100 ms; after 100 passes, about 10
                    // seconds, it gives up without starting the service.
                    while (service.Status != ServiceControllerStatus.Stopped)
                    {
                        service.Refresh();
                        Thread.Sleep(100);
                        i++;
                        if (i >= 100)
                        {
                            TrackData("", "Restart Stop Timeout Exceeded", context);
                            return false;
                        }
                    }
                    // Start does not wait for the service to reach Running, so true means only
                    // that the start was issued.
                    service.Start();
                    return true;
                }
                else
                {
                    service.Start();
                    TrackData("", string.Format("{0} --> was stopped, service has been started", service.DisplayName), context);
                    return true;
                }
            }
            catch
            {
                TrackData("", "Error Restarting Service", context);
                return false;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
                    var q = query.Get(context);
                   // The InArgument itself is passed so the helper can read and branch on the
                   // value's runtime type.
                   SampleActivityLibrary.Classes.SqlConnection sql = PersistenceCheckSQL.GetSQLConnection<SampleActivityLibrary.Classes.SqlConnection>(session, context);
                    // Set only after the connection is resolved; on an exception Output is left
                    // unassigned rather than set to false.
                    Output.Set(context, true);
                   // The raw session value decides whether to close: only connections opened from
                   // PersistenceConnectionData are closed here.
                   PersistenceCheckSQL.CloseConnection<SampleActivityLibrary.Classes.SqlConnection>(session.Get(context),sql);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "true", context);
                    }
                }
                catch (Exception ex)
                {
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
