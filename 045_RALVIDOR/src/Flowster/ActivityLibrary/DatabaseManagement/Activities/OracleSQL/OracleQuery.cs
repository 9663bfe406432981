/*
 * Runs an SQL statement on an Oracle connection and returns every row as a collection of strings.
 * The statement comes from the inline Script, with its $using references replaced by workflow
 * values, or else from the query argument. Rows are read through an OracleDataReader into a list
 * of string lists; the rows and the column and row counts are written to three outputs and
 * optionally tracked. The reader and command are then released and the connection passed back to
 * PersistanceSQLUtils. Enabled gates everything, and errors are tracked and rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

using Oracle.ManagedDataAccess.Client;

using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    /// <summary>
    /// Toolbox activity; it reads a connection produced by a connect activity and exposes query
    /// results as outputs.
    /// </summary>
    [CustomDescriptionAttribute("Runs a query on a OracleSQL Server database")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/OracleSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [DisplayName("Run query")]
    [Designer(typeof(MySQLQueryDesigner))]
    public sealed class OracleQuery : RALVIDORActivityBase
    {
        public OracleQuery()
        {
        }
        /// <summary>
        /// Resolved to an OracleConnection by PersistanceSQLUtils.GetSQLConnection inside Execute.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("OracleSQL Host connection. The Output from Connect to OracleSQL activity should be used as Input here")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [ShowDropDown(true)]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// One inner collection per row, each cell converted to a string.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of returned rows." +
            "To use the elements of the collection, use ForEachFactory activity")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Rows")]
        [Description("Outputs the number of rows returned")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<int> OutputRows { get; set; }

        /// <summary>
        /// Taken from the last row read, so a query returning no rows reports 0 columns.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Columns")]
        [Description("Outputs the number of columns returned")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<int> OutputColumns { get; set; }

        /// <summary>
        /// Used only when Script is empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Query")]
        [Description("Enter the SQL query string. For example: CREATE Table")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> query { get; set; }

        /// <summary>
        /// Takes precedence over query whenever it is non-empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Script")]
        [Description("Enter the run query script. Use $using:variableName for external workflow variables/arguments or " +
            "${using:varname.propertyName[index]} when using properties and/or indexes")]
        [Browsable(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public string Script { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // Filled row by row below; stays empty when the statement returns no rows.
                    Collection<Collection<string>> resultTable = new Collection<Collection<string>>();
                    string sqlStr = "";

                    // If Script is empty and query is null, sqlStr stays empty and that empty text
                    // is still sent to the database.
                    if (!string.IsNullOrEmpty(Script))
                    {
                        HashSet<string> usingVariablesOut;
                        // RemoveUsingPrefix collects the referenced variable names, and
                        // ReplaceUsingVariablesWithValues then substitutes their current values
                        // from the context.
                        string sqlStrToProcess = InlineScriptDialog.RemoveUsingPrefix(Script, out usingVariablesOut, false);
                        sqlStr = InlineScriptDialog.ReplaceUsingVariablesWithValues(context, sqlStrToProcess, usingVariablesOut, false);
                    }
                    else
                        if (query.Get(context) != null)
                    {
                        sqlStr = query.Get(context);
                    }

                    OracleConnection cnn = PersistanceSQLUtils.GetSQLConnection<OracleConnection>(session, context);

                    OracleCommand command = new OracleCommand(sqlStr, cnn);
                    OracleDataReader reader = command.ExecuteReader();

                    int values = 0; // Used to view how many columns
                    int j = 0;
                    int rowCount = 0;
                    // One reusable buffer sized by the visible column count; GetValues overwrites
                    // it on each row.
                    object[] totalValues = new object[reader.VisibleFieldCount];

                    while (reader.Read())
                    {
                        rowCount++;
                        // GetValues returns how many values it copied, which bounds the inner
                        // loop.
                        values = reader.GetValues(totalValues);
                        Collection<string> c1 = new Collection<string>();

                        for (j = 0; j < values; j++)
                        {
                            // A database null arrives as DBNull, whose ToString is the empty
                            // string, so null cells become empty strings.
                            c1.Add(totalValues[j].ToString());
                        }

                        resultTable.Add(c1);
                    }

                    Output.Set(context, resultTable);
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        // Tracking writes a separator line before each row and then one entry per
                        // cell, named like Output[0][2] for row 0, column 2.
                        for (int i = 0; i < resultTable.Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int y = 0; y < resultTable[i].Count; y++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + y.ToString() + "]", resultTable[i][y].ToString(), context);
                            }
                        }
                    }

                    // For example, three rows of four columns give values 4 and rowCount 3.
                    OutputColumns.Set(context, values);
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Output Columns", values.ToString(), context);
                    }

                    OutputRows.Set(context, rowCount);
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Output Rows", rowCount.ToString(), context);
                    }

                    // Teardown runs in this order: the reader is closed and disposed, then the
                    // command, then the connection goes back to PersistanceSQLUtils.
                    reader.Close();
                    while (!reader.IsClosed) { }
                    reader.Dispose();
                    command.Dispose();

                    PersistanceSQLUtils.CloseConnection(session.Get(context), cnn);
                }
                catch (Exception ex)
                {
                    // Same error format as the other activities: the message, plus the inner
                    // exception text when present.
                    string errMsg = "An error has occurred. The error is \"" +
                        ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) &&
                        (ex.InnerException.ToString().Length > 0))
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" +
                            ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errMsg, context);
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }
    }
}
