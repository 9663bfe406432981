/*
 * Grants ALL privileges on a table to a user by running an anonymous PL/SQL block on the session's
 * Oracle connection. Both names are passed as bind variables and checked by DBMS_ASSERT before
 * EXECUTE IMMEDIATE builds the GRANT text inside the database. On success Output is true, an
 * optional tracking message is written, and the connection is returned through CloseConnection. On
 * any exception Output is false and the error is tracked, but it is never rethrown, whatever
 * StopOnError holds.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
	[DisplayName("Add User Access To Table")]
	[CustomDescriptionAttribute("Adds privileges for an user to a specified table")]
	[ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/OracleSQL")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
	[System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers.MySQLAddUserAccessToDBDesigner))]
	public sealed class OracleSQLAddUserAccessToTable : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
	{
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("OracleSQL Host connection. The Output from Connect to OracleSQL activity should be used as Input here")]
		[Browsable(true)]
		[System.Activities.RequiredArgument]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<object> session { get; set; }

		/// <summary>
		/// Must pass DBMS_ASSERT.SIMPLE_SQL_NAME, so a dotted value such as a.b raises an error
		/// instead of being granted.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("UserNameForAccess")]
		[Description("Enter the name of the user that will receive permissions")]
		[Browsable(true)]
		[System.Activities.RequiredArgument]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> UserNameForAccess { get; set; }

		/// <summary>
		/// Holds the table name despite its identifier. QUALIFIED_SQL_NAME accepts dotted names, so
		/// a schema-qualified value such as HR.EMP is allowed.
		/// </summary>
		[DefaultValue("")]
		[Category("Parameters")]
		[DisplayName("Table Name")]
		[Description("Enter the table name for privileges")]
		[Browsable(true)]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> DB { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs True or False if the execution was successful or not ")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<bool> Output { get; set; }

		/// <summary>
		/// Parameterless constructor, so the workflow designer can create the activity.
		/// </summary>
		public OracleSQLAddUserAccessToTable()
		{
		}

		protected override void Execute(System.Activities.NativeActivityContext context)
		{
			if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					Oracle.ManagedDataAccess.Client.OracleConnection con = RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes.PersistanceSQLUtils.GetSQLConnection<Oracle.ManagedDataAccess.Client.OracleConnection>(this.session, context);
					string qryString = "";
					// The concatenation happens inside PL/SQL. tableName HR.EMP and userName APP
					// produce GRANT ALL ON HR.EMP TO APP.
					qryString += "BEGIN EXECUTE IMMEDIATE 'GRANT ALL ON ' || DBMS_ASSERT.QUALIFIED_SQL_NAME(:tableName) || ' TO ' || DBMS_ASSERT.SIMPLE_SQL_NAME(:userName); END;";

					using (Oracle.ManagedDataAccess.Client.OracleCommand com = new Oracle.ManagedDataAccess.Client.OracleCommand(qryString.ToString(), con))
					{
						// Parameters are matched by their names, tableName and userName, rather
						// than by the order in which they are added.
						com.BindByName = true;
						com.Parameters.Add("tableName", DB.Get(context));
						// If the argument is null, ToString throws before the command runs, and
						// the catch sets Output false.
						com.Parameters.Add("userName", UserNameForAccess.Get(context).ToString());
						com.ExecuteNonQuery();
					}

					Output.Set(context, true);

					if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
						TrackData("", "User access has been granted", context);

					// Returns the connection using the session's current value together with the
					// resolved connection object.
					RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes.PersistanceSQLUtils.CloseConnection<Oracle.ManagedDataAccess.Client.OracleConnection>(this.session.Get(context), con);
				}
				catch (Exception ex)
				{
					// Output is set false first, so it is assigned before the error is tracked.
					Output.Set(context, false);

					string ErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
						ErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

					// Tracking is the only error reaction here, so the workflow continues after a
					// failed grant.
					TrackData("", "Error : " + ErrorMessage, context);
				}
			}
		}
	}
}
