/*
 * Workflow activity that inserts one row into a MySQL table and returns the generated ID as a
 * string. Execute splits fieldValues on commas, keeping a comma written as \, inside its value. It
 * builds an INSERT whose column list is the fields text and whose VALUES clause has one @pN
 * placeholder per value, binds each value to its placeholder, and runs the statement with
 * ExecuteNonQuery. The connection comes from and returns to PersistanceSQLUtils through the
 * session argument, and errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using MySql.Data.MySqlClient;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
	/// <summary>
	/// These attributes place the activity in the designer toolbox under the MySQL path and bind it
	/// to MySQLQueryInsertDesigner.
	/// </summary>
	[CustomDescription("Inserts Row(s) on a SQL Server database table")]
	[ActivityTreePath("Flowster Solutions/Database Management Systems/MySQL")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
	[ShowInToolbox(true)]
	[Designer(typeof(MySQLQueryInsertDesigner))]
	[DisplayName("Insert Row(s) into Table")]
	public sealed class MySQLQueryInsert : RALVIDORActivityBase
	{
		public MySQLQueryInsert() : base()
		{
      // Executed when an instance of the activity is created
		}

    /// <summary>
    /// Defines the connection object to use
    /// </summary>
    /// 
    [DefaultValue("")]
    [Category("Parameters")]
    [DisplayName("Connection")]
    [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
    [Browsable(true)]
    [RequiredArgument]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public InArgument<object> session { get; set; } = null;

    /// <summary>
    /// Defines the table the row(s) are inserted into
    /// </summary>
    /// 
    [DefaultValue("")]
    [Category("Parameters")]
    [DisplayName("Table")]
    [Description("Enter the table name where the row(s) will be inserted")]
    [Browsable(true)]
    [RequiredArgument]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public InArgument<string> table { get; set; } = null;

		/// <summary>
    /// Defines the columns of the SQL statement
    /// </summary>
    /// 
    [DefaultValue("")]
    [Category("Parameters")]
    [DisplayName("Fields")]
    [Description("Enter the column headers that you want to be returned with the select command. If you enter more than one you should separate them with ','. For example: Name,Status ")]
    [Browsable(true)]
    [RequiredArgument]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public InArgument<string> fields { get; set; } = null;

		/// <summary>
    /// Defines the values of the SQL statement
    /// </summary>
    /// 
    [DefaultValue("")]
    [Category("Parameters")]
    [DisplayName("Values")]
    [Description("Enter values for specified fields in Fields parameter. If you enter more than one you should separate them with ','. If you have more values each should be placed in the same order as you add the fields.For example: Test,1")]
    [Browsable(true)]
    [RequiredArgument]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public InArgument<string> fieldValues { get; set; } = null;

    //Optional Parameters

    /// <summary>
    /// Defines the query Output
    /// </summary>
    /// 
    [Category("Read-Only Output")]
    [DisplayName("Output Last ID")]
    [Description("Outputs the last row inserted ID")]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public OutArgument<string> Output { get; set; } = null;

    /// <summary>
    /// Executes when the workflow executes
    /// </summary>
    /// <param name="context"></param>
    /// 
    protected override void Execute(NativeActivityContext context)
		{

      // Run only if this activity is enabled
      if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
        // Parsing the values, building the statement, connecting and executing all fail into the
        // same catch.
        try
        {

          // Split fields by comma
          //Implementation to avoid comma splitting if is preceeded by slash
          string inputstr = fieldValues.Get(context).Replace("\\,", "_******_");
          //remove the temp character to the original one
          Regex regexToUse = new Regex(",");

          // This local collects the placeholder list and hides the fields argument, which is
          // therefore reached below as this.fields.
          string fields = null;

          // The split runs after escaped commas were swapped for the marker, and each part then
          // gets its commas back. For example, the text a\,b,c becomes the two values "a,b" and
          // "c".
          string[] fieldParts = regexToUse.Split(inputstr.ToString());
          for (int u = 0; u < fieldParts.Length; u = u + 1)
          {
            fieldParts[u] = fieldParts[u].Replace("_******_", ",");
          }

          // Split returns at least one element even for empty input, so an empty fieldValues still
          // yields one empty-string value and one placeholder.
          if (fieldParts.Length > 0)
          {
            for (int j1 = 0; j1 < fieldParts.Length; j1 = j1 + 1)
            {
              // The local starts null, which string concatenation treats as empty, so two values
              // build "@p0,@p1,". The next line removes the trailing comma, giving "@p0,@p1".
              fields = fields + "@p" + j1.ToString() + ",";
            }
            fields = fields.Remove(fields.Length - 1, 1);
          }

          //Build the SQL statement with one parameter per value
          string sql = "INSERT INTO " + table.Get(context).ToString() + " (" + this.fields.Get(context).ToString() + ") VALUES (" + fields.ToString() + ");";

          //Do not change the code below. It might break session handling

          //Open connection to host database 
          MySqlConnection conn = PersistanceSQLUtils.GetSQLConnection<MySqlConnection>(this.session, context);

          //Run query
          MySqlCommand cmd = new MySqlCommand(sql.ToString(), conn);
          // Placeholder names must match the VALUES clause. Values are bound as strings by
          // position, so the Nth value goes to the Nth column named in fields, and the server
          // rejects the statement when the counts differ.
          for (int j1 = 0; j1 < fieldParts.Length; j1 = j1 + 1)
          {
            cmd.Parameters.AddWithValue("@p" + j1.ToString(), fieldParts[j1]);
          }
          // ExecuteNonQuery is used because an INSERT returns no rows, and LastInsertedId can then
          // be read from the same command.
          cmd.ExecuteNonQuery();
          object id = cmd.LastInsertedId;

          // The ID is a number, but it is exposed as a string through ToString.
          Output.Set(context, id.ToString());

          //Track output
          if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
          {
            // The same ID string is tracked when TrackOutputs is Yes.
            TrackData("Output Last id", id.ToString(), context);
          }

          // Dispose reader/command
          cmd.Dispose();

          //Close connection to host database
          PersistanceSQLUtils.CloseConnection<MySqlConnection>(this.session.Get(context), conn);
        }
        catch (Exception ex)
        {
          // When an inner exception exists, its full ToString is appended so the tracked message
          // carries its details.
          string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
          if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
          {
            info = info + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
          }

          // The error is always tracked, but it stops the workflow only when StopOnError is Yes,
          // and Output stays unset in that case.
          TrackData("", "Error : " + info, context);
          //Stop on error
          if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
            throw new Exception(info);
        }
      }
    }
	}
}
