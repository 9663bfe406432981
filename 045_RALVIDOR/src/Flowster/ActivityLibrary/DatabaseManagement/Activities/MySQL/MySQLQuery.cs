/*
 * Workflow activity that runs a SQL statement on a MySQL connection taken from the session
 * argument. It returns every row as a collection of string collections, along with the row and
 * column counts. Execute takes the SQL from the inline Script when it is non-empty, otherwise from
 * the query argument, and gets the connection through PersistanceSQLUtils. It then reads the rows
 * with a data reader, sets the three outputs and optionally tracks each value, then closes the
 * reader, command and connection. Nothing runs unless Enabled is Yes, and any exception is tracked
 * as an error message and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using MySql.Data.MySqlClient;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
	/// <summary>
	/// These attributes place the activity in the designer toolbox under the MySQL tree path and
	/// bind it to MySQLQueryDesigner for editing.
	/// </summary>
	[CustomDescription("Runs a query on a SQL Server database")]
	[ActivityTreePath("Flowster Solutions/Database Management Systems/MySQL")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
	[ShowInToolbox(true)]
	[Designer(typeof(MySQLQueryDesigner))]
	[DisplayName("Run query")]
	public sealed class MySQLQuery : RALVIDORActivityBase
	{
		public MySQLQuery() : base()
		{
      // Executed when an instance of the activity is created
		}

    /// <summary>
    /// Holds the connection object produced by a connect activity. Execute passes the argument
    /// itself to GetSQLConnection, and later passes its value to CloseConnection.
    /// </summary>
    [DefaultValue("")]
    [RequiredArgument]
    [Category("Parameters")]
    [DisplayName("Connection")]
    [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
    [Browsable(true)]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public InArgument<object> session { get; set; } = null;

    /// <summary>
    /// Defines the inline query script
    /// </summary>
    /// 
    [DefaultValue("")]
    [Category("Parameters")]
    [DisplayName("Script")]
    [Description("Enter the run query script. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
    [Browsable(true)]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public string Script { get; set; }

		/// <summary>
    /// Defines the query to run
    /// </summary>
    /// 
    [DefaultValue("")]
    [Category("Parameters")]
    [DisplayName("Query")]
    [Description("Enter the SQL query string. For example: CREATE Table")]
    [Browsable(true)]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public InArgument<string> query { get; set; } = null;

    /// <summary>
    /// Defines the Output value that the activity generates
    /// </summary>
    /// 
    [Category("Read-Only Output")]
    [DisplayName("Output")]
    [Description("Outputs a collection of returned rows.To use the elements of the collection, use ForEachFactory activity")]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public OutArgument<Collection<Collection<string>>> Output { get; set; } = null;

    /// <summary>
    /// Set to the number of rows the reader returned, counted once per successful Read.
    /// </summary>
    [Category("Read-Only Output")]
    [DisplayName("Output Rows")]
    [Description("Outputs the number of rows returned")]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public OutArgument<int> OutputRows { get; set; } = null;

    /// <summary>
    /// Set from the field count of the last row read, so it stays 0 when the query returns no rows,
    /// even if the result has columns.
    /// </summary>
    [Category("Read-Only Output")]
    [DisplayName("Output Columns")]
    [Description("Outputs the number of columns returned")]
    [ShowDropDown(true)]
#pragma warning disable BC50000 // Type or member is obsolete
    [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
#pragma warning restore BC50000 // Type or member is obsolete
    public OutArgument<int> OutputColumns { get; set; } = null;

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
        // Reading the arguments, opening the connection and reading the rows all sit inside this
        // try, so every failure reaches the catch below.
        try
        {

          // Holds one inner collection per row, in reader order, with each value kept as a string.
          Collection<Collection<string>> data = new Collection<Collection<string>>();

          //Define activity parameters
          string sql = "";

          // A non-empty Script takes precedence, and the query argument is read only when Script
          // is null or empty.
          if (!string.IsNullOrEmpty(Script))
          {

            HashSet<string> colPassedVariables;
            // RemoveUsingPrefix strips the $using: markers and collects the referenced names into
            // colPassedVariables, which the next call uses to put in the variables' current values
            // from the context.
            string sNoUsingPrefix = InlineScriptDialog.RemoveUsingPrefix(Script, out colPassedVariables, false);
            sql = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, sNoUsingPrefix, colPassedVariables, false);
          }
          else
          {
            // When query evaluates to null, sql stays an empty string and is still passed to the
            // command.
            if (query.Get(context) != null)
            {
              sql = query.Get(context);
            }
          }

          //Do not change the code below. It might break session handling

          //Open connection to host database 
          MySqlConnection conn = PersistanceSQLUtils.GetSQLConnection<MySqlConnection>(this.session, context);

          //Run query
          MySqlCommand cmd = new MySqlCommand(sql, conn);
          MySqlDataReader dataReader = cmd.ExecuteReader();
          int readerFieldsCount = 0;
          int readerFieldCounter = 0;
          int rowsCount = 0;
          // The buffer is sized once from VisibleFieldCount and reused for every row. GetValues
          // copies the row into it and returns how many values it copied.
          object[] dataObject = new object[dataReader.VisibleFieldCount];

          
          // Loop reader while there is data
          while (dataReader.Read())
          {
            rowsCount = rowsCount + 1;
            readerFieldsCount = dataReader.GetValues(dataObject);

            //Collect the row values
            Collection<string> d = new Collection<string>();
            // Loop data fields
            for (readerFieldCounter = 0; readerFieldCounter < readerFieldsCount; readerFieldCounter++)
            {
              // Each value is converted with ToString, so a row (5, 'abc') yields "5" and "abc",
              // and a database NULL arrives as DBNull, whose ToString is an empty string.
              d.Add(dataObject[readerFieldCounter].ToString());
            }
            data.Add(d);
          }
          

          Output.Set(context, data);

          // Track output
          if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
          {
            // For each row this tracks a separator line, then each value labelled by its position,
            // for example Output[0][1] for the second column of the first row.
            for (int i = 0; i < data.Count; i = i + 1)
            {
              TrackData("", "***************************************", context);
              for (int j = 0; j < data[i].Count; j = j + 1)
              {
                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", data[i][j].ToString(), context);
              }
            }

          }

          //Optional Parameters

          OutputColumns.Set(context, readerFieldsCount);

          //Track output
          if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
          {
            TrackData("Output Columns", readerFieldsCount.ToString(), context);
          }

          OutputRows.Set(context, rowsCount);

          //Track output
          if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
          {
            TrackData("Output Rows", rowsCount.ToString(), context);
          }

          // Close reader
          dataReader.Close();

          // Wait until it closes
          while (dataReader.IsClosed == false)
          { }
          // Dispose reader/command
          dataReader.Dispose();
          // The reader is closed and disposed before the command is disposed, and the connection
          // is handed to CloseConnection last, together with the session value.
          cmd.Dispose();

          //Close connection to host database
          PersistanceSQLUtils.CloseConnection<MySqlConnection>(this.session.Get(context), conn);
        }
        catch (Exception ex)
        {
          // When an inner exception exists, its full ToString, including type, message and stack
          // trace, is appended to the message.
          string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
          if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
          {
            info = info + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
          }

          // The error is always tracked. When StopOnError is not Yes, the activity completes
          // normally, and any output not yet set stays unset.
          TrackData("", "Error : " + info, context);
          //Stop on error
          if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
            throw new Exception(info);
        }
      }
    }
	}
}
