/*
 * Ends an Oracle session within a workflow. When Enabled is Yes, it resolves the connection from
 * the session argument and calls Close and then Dispose on it directly, instead of handing it to
 * PersistanceSQLUtils.CloseConnection as the other Oracle activities do. The activity has no
 * Output argument. Any exception is turned into a tracked error message and rethrown as a plain
 * Exception only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Data.Common;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Disconnects from a OracleSQL Host")]
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/OracleSQL")]
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
	[System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers.MySQLDisconnectDesigner))]
	[System.ComponentModel.DisplayName("Disconnect from OracleSQL")]
	public sealed class OracleSQLDisconnect : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
	{
		/// <summary>
		/// Holds the connection object produced by the connect activity; GetSQLConnection resolves
		/// it to the OracleConnection that is then closed.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("Parameters")]
		[System.ComponentModel.DisplayName("Connection")]
		[System.ComponentModel.Description("OracleSQL Host connection. The Output from Connect to OracleSQL activity should be used as Input here")]
		[System.Activities.RequiredArgument]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<object> session { get; set; }

		/// <summary>
		/// Parameterless constructor, so the workflow designer can create the activity.
		/// </summary>
		public OracleSQLDisconnect()
		{
		}

		protected override void Execute(System.Activities.NativeActivityContext context)
		{
			// When Enabled is not Yes, the connection is left open.
			if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					Oracle.ManagedDataAccess.Client.OracleConnection con = RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes.PersistanceSQLUtils.GetSQLConnection<Oracle.ManagedDataAccess.Client.OracleConnection>(this.session, context);

					// Close comes before Dispose, and both act on the object returned for this
					// session.
					con.Close();
					con.Dispose();
				}
				catch (Exception ex)
				{
					// Builds the message from the exception, plus the inner exception's full
					// ToString text when one exists.
					string ErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
						ErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

					TrackData("", "Error : " + ErrorMessage, context);

					// With StopOnError other than Yes, a failed disconnect is only tracked and the
					// workflow continues.
					if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						throw new Exception(ErrorMessage);
				}
			}
		}
	}
}
