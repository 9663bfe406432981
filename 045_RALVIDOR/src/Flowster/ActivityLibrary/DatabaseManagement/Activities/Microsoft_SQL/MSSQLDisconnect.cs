/*
 * Ends a SQL Server session opened earlier in the workflow. It disposes the connection taken from
 * the session argument, stops the impersonation found in PersistanceSQLUtils.Impersonation, and
 * writes the disposed connection back to the session. On error it also tries to stop the
 * impersonation before tracking the error and, when StopOnError is Yes, rethrowing it.
 */
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.Utils;
using System;
using System.Activities;
using System.ComponentModel;
using System.Data.SqlClient;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    [CustomDescription("Disconnects from a SQL Host")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/Microsoft SQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MSSQLDisconnectDesigner))]
    [DisplayName("Disconnect from SQL")]
    public sealed class MSSQLDisconnect : RALVIDORActivityBase
    {
        private String logonType, logonTypeProvider;
        /// <summary>
        /// Holds the impersonation read during the latest Execute that got past Dispose, and it
        /// stays on the instance between runs.
        /// </summary>
        Impersonation impers;
        public MSSQLDisconnect()
        {
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Get sesion. sesion is always a Connection object
                    SqlConnection connection = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(session, context);
                    //close the connection
                    connection.Dispose();
                    impers = PersistanceSQLUtils.Impersonation;
                    impersonationStop();
                    // The same object, now disposed, is written back as the session value.
                    session.Set(context, connection);



                }
                catch (Exception ex)
                {
                    // If the failure came before impers was assigned, this stops whatever
                    // impersonation an earlier run stored. It returns false when none was stored.
                    impersonationStop();
                      string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", "Error : " + error, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
          /// <summary>
          /// Returns the result of stop() on the stored impersonation, or false when none is stored
          /// or stop throws. No exception leaves this method.
          /// </summary>
          public bool impersonationStop() {
                    try {
                        if (impers != null) return impers.stop();
                    }
                    catch { }
                    return false;
                    }
        }
}
