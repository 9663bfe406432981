/*
 * Closes and disposes the MySqlConnection resolved from the session argument, but only when
 * Enabled is Yes. Errors are written to tracking as a message and rethrown only when StopOnError
 * is Yes. Unlike the other MySQL activities, this one has no Output argument.
 */
using System;
using System.Activities;
using System.ComponentModel;
using MySql.Data.MySqlClient;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
    [CustomDescription("Disconnects from a SQL Host")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/MySQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(MySQLDisconnectDesigner))]
    [DisplayName("Disconnect from SQL")]
    public sealed class MySQLDisconnect : RALVIDORActivityBase
    {

        public MySQLDisconnect() : base()
        {

        }

        #region Parametes
        /// <summary>
        /// Must hold the value produced by the connect activity; GetSQLConnection resolves it to
        /// the connection that is closed below.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Close and Dispose are called directly instead of going through
                    // PersistanceSQLUtils.CloseConnection as the other activities do, so the
                    // connection held by this session ends here.
                    MySqlConnection conn = PersistanceSQLUtils.GetSQLConnection<MySqlConnection>(session, context);
                    conn.Close();
                    conn.Dispose();
                }
                catch (Exception ex)
                {
                    // With no Output argument, a failure shows only in the tracked message and,
                    // when StopOnError is Yes, in the rethrown exception.
                    String errMsg2 =
                        "An error has occurred. The error is \"" +
                        ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg2 += "\nAdditional error info: \"" +
                            ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errMsg2, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg2);
                    }
                }
            }
        }
    }
}
