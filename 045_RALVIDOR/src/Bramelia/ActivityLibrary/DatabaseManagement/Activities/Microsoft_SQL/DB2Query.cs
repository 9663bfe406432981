/*
 * Runs a SQL text against the DB2 connection taken from the session argument and returns every
 * result row as a collection of string collections, along with row and column counts. Execute
 * takes the command text from the inline Script, after its $using references are replaced with
 * workflow values, or from the query argument when Script is empty. It reads the rows through a
 * DB2DataReader, sets the three outputs, optionally tracks each value, then closes the reader,
 * disposes the command and hands the connection to PersistanceSQLUtils.CloseConnection. Any
 * exception becomes one message that is tracked, and it is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Validation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using IBM.Data.DB2;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    /// <summary>
    /// DB2Query will allow a workflow to run any set of full query commands on a DB2 database
    /// </summary>

    [CustomDescriptionAttribute("Runs a query on a DB2 database")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/DB2")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(MSSQLQueryDesigner))]
    [DisplayName("Run query")]
    public sealed class DB2Query : RALVIDORActivityBase
    {
        /// <summary>
        /// Holds the connection value produced by a connect activity, which
        /// PersistanceSQLUtils.GetSQLConnection turns into a DB2Connection at run time.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DB2 Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time; when it is
        /// non-empty it takes precedence over query.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Script")]
        [Description("Enter the run query script. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string Script { get; set; }

        /// <summary>
        /// Read only when Script is null or empty; a null value leaves the command text as an empty
        /// string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Query")]
        [Description("Enter the DB2 SQL query string. For example: " + "CREATE Table")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> query { get; set; }

        // output
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of returned rows." + "To use the elements of the collection, use ForEachFactory activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// Counts the Read calls that returned true, so it is 0 for a statement that returns no
        /// rows.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows")]
        [Description("Outputs the number of rows returned")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        /// <summary>
        /// Set from the value count GetValues returned for the last row read, so it stays 0 when no
        /// rows come back.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Columns")]
        [Description("Outputs the number of columns returned")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputColumns { get; set; }

        /// <summary>
        /// Does nothing at all unless Enabled is Yes, so a disabled activity leaves every output
        /// unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //if activity is enabled then proceed
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Collection<Collection<String>> resultsCollection = new Collection<Collection<string>>();
                    string myCommand = "";
                    if (!string.IsNullOrEmpty(Script))
                    {
                        HashSet<string> variables;
                        // The names reported in variables are passed on so the next call can
                        // substitute their current values from the context into the stripped
                        // script.
                        string queryToExecute = InlineScriptDialog.RemoveUsingPrefix(Script, out variables, false);
                        myCommand = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, queryToExecute, variables, false);
                    }
                    else
                    {
                        if (query.Get(context) != null)
                        {
                            myCommand = query.Get(context);
                        }
                    }
                    DB2Connection connection = PersistanceSQLUtils.GetSQLConnection<DB2Connection>(session, context);
                    DB2Command command = new DB2Command(myCommand, connection);
                    DB2DataReader myReader = command.ExecuteReader();
                    int fields = 0;
                    int i = 0;
                    int row = 0;
                    // The buffer is sized once from FieldCount and reused, since GetValues
                    // overwrites it on each row. For example, 2 rows of 3 columns give Output as
                    // two inner collections of three strings, OutputRows 2 and OutputColumns 3.
                    object[] singleRow = new object[myReader.FieldCount];
                    while (myReader.Read())
                    {
                        row++;
                        fields = myReader.GetValues(singleRow);
                        Collection<String> singleResult = new Collection<String>();
                        for (i = 0; i < fields; i++)
                        {
                            // A database NULL arrives as DBNull, whose ToString gives an empty
                            // string, so null columns show up as "".
                            singleResult.Add(singleRow[i].ToString());
                        }
                        resultsCollection.Add(singleResult);
                    }
                    Output.Set(context, resultsCollection);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each row is preceded by a separator line and each value is tracked under
                        // a label such as Output[0][2], giving row then column.
                        for (int j = 0; j < resultsCollection.Count; j++)
                        {
                            TrackData("", "***************************************", context);
                            for (int k = 0; k < resultsCollection[j].Count; k++)
                            {
                                TrackData("Output[" + j.ToString() + "][" + k.ToString() + "]", resultsCollection[j][k].ToString(), context);
                            }
                        }
                    }
                    OutputColumns.Set(context, fields);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Columns", fields.ToString(), context);
                    }
                    OutputRows.Set(context, row);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Rows", row.ToString(), context);
                    }
                    // The reader is closed before the command is disposed and the connection is
                    // released, because the connection must not be closed while a reader still
                    // uses it.
                    myReader.Close();
                    while (!myReader.IsClosed)
                    {
                    }
                    myReader.Dispose();
                    command.Dispose();
                    PersistanceSQLUtils.CloseConnection<DB2Connection>(session.Get(context), connection);
                }
                catch (Exception e)
                {
                    // The inner exception's full ToString, including its stack trace, is appended
                    // when present, so the tracked message holds more than the outer Message.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + message, context);
                    // When StopOnError is not Yes the error is only tracked and the workflow goes
                    // on, with any output not yet set left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
