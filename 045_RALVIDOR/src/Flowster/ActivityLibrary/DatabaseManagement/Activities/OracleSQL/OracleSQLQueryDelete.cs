/*
 * Deletes rows from an Oracle table by building the DELETE text from the table and where arguments
 * and running it on the session's connection. It has no Output argument, so success shows only as
 * the absence of a tracked error. The reader returned by execution is closed, waited on until
 * IsClosed is true, and disposed before the connection is returned through CloseConnection. Any
 * exception is tracked, and rethrown as a plain Exception only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Data.Common;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Deletes Row(s) from a OracleSQL database table")]
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/OracleSQL")]
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
	[System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers.MySQLQueryDeleteDesigner))]
	[System.ComponentModel.DisplayName("Delete Row(s) from Table")]
	public sealed class OracleSQLQueryDelete : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
	{
		/// <summary>
		/// Inserted verbatim after FROM; a null value makes ToString throw, and the catch reports
		/// it.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.Activities.RequiredArgument]
		[System.ComponentModel.Category("Parameters")]
		[System.ComponentModel.DisplayName("Table")]
		[System.ComponentModel.Description("Enter the table name where the row(s) will be deleted")]
		[System.ComponentModel.Browsable(true)]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> table { get; set; }

		/// <summary>
		/// Inserted verbatim after WHERE. When null, no WHERE clause is added and the statement
		/// targets every row. An empty string still adds the WHERE keyword with nothing after it.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("Parameters")]
		[System.ComponentModel.DisplayName("Where Statement")]
		[System.ComponentModel.Description("Enter the Where statement to filter the row(s) that will be deleted.  For example: Column_name='Test'")]
		[System.ComponentModel.Browsable(true)]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> where { get; set; }

		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("Parameters")]
		[System.ComponentModel.DisplayName("Connection")]
		[System.ComponentModel.Description("OracleSQL Host connection. The Output from Connect to OracleSQL activity should be used as Input here")]
		[System.ComponentModel.Browsable(true)]
		[System.Activities.RequiredArgument]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<object> session { get; set; }

		/// <summary>
		/// Parameterless constructor, so the workflow designer can create the activity.
		/// </summary>
		public OracleSQLQueryDelete()
		{
		}

		protected override void Execute(System.Activities.NativeActivityContext context)
		{
			if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// With table ORDERS and where status='X', the finished text is "DELETE  FROM
					// ORDERS WHERE status='X' ".
					string qry = "DELETE ";
					qry += " " + "FROM " + table.Get(context).ToString();
					if (where.Get(context) != null)
						qry += " " + "WHERE " + where.Get(context) + " ";

					// The connection is resolved only after the statement text is built, so a null
					// table fails before the session is touched.
					Oracle.ManagedDataAccess.Client.OracleConnection con = RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes.PersistanceSQLUtils.GetSQLConnection<Oracle.ManagedDataAccess.Client.OracleConnection>(this.session, context);
					Oracle.ManagedDataAccess.Client.OracleCommand com = new Oracle.ManagedDataAccess.Client.OracleCommand(qry.ToString(), con);
					// The DELETE runs through ExecuteReader, and the number of affected rows is
					// never read.
					Oracle.ManagedDataAccess.Client.OracleDataReader rdr = com.ExecuteReader();

					// Close comes first; the loop then waits until IsClosed reports true before
					// the reader is disposed.
					rdr.Close();
					while (!rdr.IsClosed)
					{
					}

					rdr.Dispose();
					com.Dispose();
					// Returns the connection using the session's current value together with the
					// resolved connection object.
					RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes.PersistanceSQLUtils.CloseConnection<Oracle.ManagedDataAccess.Client.OracleConnection>(session.Get(context), con);
				}
				catch (Exception ex)
				{
					// Builds the message from the exception, plus the inner exception's full
					// ToString text when one exists.
					string ErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
						ErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

					TrackData("", "Error : " + ErrorMessage, context);

					// With StopOnError other than Yes, a failed delete is only tracked and the
					// workflow continues.
					if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						throw new Exception(ErrorMessage);
				}
			}
		}
	}
}
