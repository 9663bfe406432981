/*
 * Runs one SQL statement on a SQL Server connection as a workflow activity and publishes the
 * results through the Output, OutputRows and OutputColumns arguments. Execute takes the statement
 * text from the first source that is set: the design-time Script, the query argument, or a file at
 * ScriptPath. Script text is first run through RemoveUsingPrefix, which uses
 * GetUsingExpressionAsts, and then through GetValuedScript; both substitute workflow variable
 * values for $using placeholders. The leading keyword of the text picks the branch: SELECT and
 * unrecognized text are read row by row into string collections, INSERT reports the new identity,
 * and UPDATE and DELETE report affected rows. Each branch gets its connection from
 * PersistanceSQLUtils using the session argument and hands it back to CloseConnection afterwards.
 * Failures are logged with TrackData and rethrown only when StopOnError is Yes.
 */
using System;
using System.Security;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Net.Http.Headers;
using System.Text;
using System.Collections.ObjectModel;
using RALVIDOR.Helpers;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Language;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    /// <summary>
    /// Toolbox activity that executes an arbitrary statement; it runs only when the inherited
    /// Enabled setting is Yes.
    /// </summary>
    [CustomDescription("Runs a query on a SQL Server database")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/Microsoft SQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MSSQLQueryDesigner))]
    [DisplayName("Run query")]
    public sealed class MSSQLQuery : RALVIDORActivityBase
    {
        public MSSQLQuery()
            : base()
        {
        }

        /// <summary>
        /// Connection object from a previous connect activity; it is resolved to a SqlConnection
        /// through PersistanceSQLUtils.GetSQLConnection, and its value is passed again to
        /// CloseConnection at the end of each branch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed at design time; when it is
        /// non-empty it wins over query and ScriptPath, and it is the only source that gets $using
        /// substitution.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Script")]
        [Description("Enter the run query script. Use $using:variableName for external workflow variables/arguments or ${using:varname.propertyName[index]} when using properties and/or indexes")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string Script { get; set; }

        /// <summary>
        /// Used only when Script is empty and this argument evaluates to non-null; its text is sent
        /// unchanged.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Query")]
        [Description("Enter the SQL query string. For example: CREATE Table")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> query { get; set; }

        /// <summary>
        /// Read with File.ReadAllText only when Script is empty and query is null; a missing file
        /// throws into the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Script Path")]
        [Description("Enter the SQL script file path. For example: C:\\\\MyScripts\\\\TestScript.sql")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ScriptPath { get; set; }

        /// <summary>
        /// One inner collection per row, holding that row's column values as strings; INSERT
        /// instead sets a single row with one cell, the last identity or -1, and UPDATE and DELETE
        /// leave it unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of returned rows.To use the elements of the collection, use ForEachFactory activity")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// Number of rows read in the reader branches, or the affected-row count returned by
        /// ExecuteNonQuery for INSERT, UPDATE and DELETE.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows")]
        [Description("Outputs the number of rows returned")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> OutputRows { get; set; }

        /// <summary>
        /// Set only in the reader branches, to the value count of the last row read, so it is 0
        /// when no rows come back.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Columns")]
        [Description("Outputs the number of columns returned")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> OutputColumns { get; set; }

        /// <summary>
        /// Parses the script as PowerShell and rebuilds it, copying the text between using
        /// expressions and putting each variable's workflow value in place of its extent. For
        /// example, in "A $using:x B" with a variable extent of offsets 2 to 10, it appends "A ",
        /// then the value, then sets previousEndOffset to 10 and finally appends " B". The lookup
        /// uses the variable path's UserPath as the data context property name.
        /// </summary>
        static string RemoveUsingPrefix(NativeActivityContext context, string script)
        {
            IEnumerable<Ast> usingNodes = GetUsingExpressionAsts(script);
            // With no using expressions the input string is returned as it is, with no copy.
            if (usingNodes == null || !usingNodes.Any())
            {
                return script;
            }

            StringBuilder sb = null;
            int previousEndOffset = 0;
            foreach (Ast ast in usingNodes)
            {
                var usingAst = ast as UsingExpressionAst;
                if (usingAst == null)
                {
                    continue;
                }

                var varExpAst = UsingExpressionAst.ExtractUsingVariable(usingAst);
                if (varExpAst != null)
                {
                    // The builder is created lazily, so a script whose using nodes yield no
                    // variable returns the original string.
                    if (sb == null)
                    {
                        sb = new StringBuilder();
                    }

                    var varName = varExpAst.VariablePath.UserPath;

                    // This works only because the nodes arrive sorted by StartOffset; out-of-order
                    // extents would give a negative Substring length.
                    sb.Append(script.Substring(previousEndOffset,
                        varExpAst.Extent.StartOffset - previousEndOffset));
                    try
                    {
                        // PropertyDescriptorCollection returns null for an unknown name, so an
                        // unknown variable throws here and is swallowed. Nothing is appended, but
                        // previousEndOffset still advances, so the placeholder text is dropped
                        // from the result.
                        object propValue = context.DataContext.GetProperties()[varName].GetValue(context.DataContext);
                        // Append(object) writes the value's ToString; a null value adds nothing.
                        sb.Append(propValue);
                    }
                    catch
                    {
                    }

                    previousEndOffset = varExpAst.Extent.EndOffset;
                }
            }

            if (sb != null)
            {
                // Copies whatever follows the last substituted extent.
                sb.Append(script.Substring(previousEndOffset));
                return sb.ToString();
            }
            return script;
            
        }

        /// <summary>
        /// Returns null for null or empty input; otherwise returns every UsingExpressionAst in the
        /// parsed script, including those inside nested script blocks, because the search flag is
        /// true.
        /// </summary>
        static IEnumerable<Ast> GetUsingExpressionAsts(string script)
        {
            if (string.IsNullOrEmpty(script))
            {
                return null;
            }

            Token[] tokens;
            ParseError[] errors;
            // The token and parse error outputs are not examined; only the AST is searched, so SQL
            // that is not valid PowerShell still yields whatever using nodes the parser recovered.
            var scriptAsts = Parser.ParseInput(script, out tokens, out errors).FindAll((Ast ast) => ast is UsingExpressionAst, true).ToList<Ast>();

            // Sorting by start offset gives RemoveUsingPrefix the ascending, non-overlapping order
            // its offset arithmetic depends on.
            if (scriptAsts.Count > 1)
            {
                return scriptAsts.OrderBy(a => a.Extent.StartOffset);
            }
            else
            {
                return scriptAsts;
            }
        }

        /// <summary>
        /// Does a second, plain-text substitution. Every data context property whose value is a
        /// string, bool or int is mapped under both "$using:Name" and "${using:Name}". Properties
        /// of other types or with null values are not added, so their placeholders stay in the
        /// text. The result depends on this method being called after RemoveUsingPrefix.
        /// </summary>
        private string GetValuedScript(NativeActivityContext context, string script)
        {
            WorkflowDataContext WorkflowDataContext = context.DataContext;
            PropertyDescriptorCollection PropertyDescriptorCollection = WorkflowDataContext.GetProperties();
            SortedDictionary<string, string> variables = new SortedDictionary<string, string>();
            foreach (PropertyDescriptor PropertyDescriptor in PropertyDescriptorCollection)
            {
                string PropertyName = PropertyDescriptor.Name;
                var PropertyValue = PropertyDescriptor.GetValue(WorkflowDataContext);

                if (PropertyValue != null && PropertyValue.GetType().Equals(typeof(System.String)))
                {
                    var Value = (string)PropertyValue;
                    string aFormat = "$using:" + PropertyName;
                    // SortedDictionary.Add throws on a duplicate key, which would abort the whole
                    // activity through the catch in Execute.
                    variables.Add(aFormat, Value);

                    aFormat = "${using:" + PropertyName + "}";
                    variables.Add(aFormat, Value);
                }

                if (PropertyValue != null && PropertyValue.GetType().Equals(typeof(System.Boolean)))
                {
                    var Value = Convert.ToBoolean(PropertyValue);
                    string aFormat = "$using:" + PropertyName;
                    // bool.ToString yields "True" or "False", and that exact text is inserted into
                    // the SQL.
                    variables.Add(aFormat, Value.ToString());

                    aFormat = "${using:" + PropertyName + "}";
                    variables.Add(aFormat, Value.ToString());
                }

                if (PropertyValue != null && PropertyValue.GetType().Equals(typeof(System.Int32)))
                {
                    var Value = Convert.ToInt32(PropertyValue);
                    string aFormat = "$using:" + PropertyName;
                    variables.Add(aFormat, Value.ToString());

                    aFormat = "${using:" + PropertyName + "}";
                    variables.Add(aFormat, Value.ToString());
                }

            }

            // Keys are replaced longest first so that a short name cannot consume the prefix of a
            // longer one. With id="1" and idx="2", "$using:idx" (10 characters) is replaced before
            // "$using:id" (9 characters), giving "2" rather than "1x". String.Replace is ordinal
            // and case-sensitive.
            foreach (KeyValuePair<string, string> item in variables.OrderByDescending(a => a.Key.Length))
            {
                script = script.Replace(item.Key, item.Value);
            }
            return script;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and the other switches are compared as strings against "Yes"; any other
            // value skips the activity and leaves all outputs untouched.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Collection<Collection<string>> outPut = new Collection<Collection<String>>();
                    string query = "";
                    // If Script is empty and both arguments are null, query stays "" and falls
                    // through to the final branch, where executing an empty command text throws
                    // and is caught below.
                    if (!string.IsNullOrEmpty(Script))
                    {
                        query = Script;
                        // delete $using: prefix if any
                        query = RemoveUsingPrefix(context, query);
                        query = GetValuedScript(context, query);
                    }
                    else if (this.query.Get(context) != null)
                    {
                        query = this.query.Get(context);
                    }
                    else if (this.ScriptPath.Get(context) != null)
                    {
                        query = File.ReadAllText(this.ScriptPath.Get(context));
                    }
                    // The keyword test trims only spaces, lowercases the text and requires the
                    // keyword at index 0. Text that begins with a tab, a newline or a comment
                    // therefore takes the final branch instead.
                    if (query.TrimStart(' ').ToLower().IndexOf("select") == 0)
                    {
                        SqlConnection SQLConnection = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(this.session, context);
                        // The connection is closed before Open because SqlConnection.Open only
                        // succeeds from the Closed state, for example when it is Broken.
                        if (SQLConnection.State != ConnectionState.Open)
                        {
                            SQLConnection.Close();
                            SQLConnection.Open();
                        }

                        SqlCommand sqlCommand = new SqlCommand(query, SQLConnection);

                        // executes the query
                        SqlDataReader reader = sqlCommand.ExecuteReader();

                        int iReadedColumns = 0;
                        int iColumn = 0;
                        int iRows = 0;
                        // The buffer is sized once from VisibleFieldCount; GetValues fills it and
                        // returns how many values it copied.
                        object[] iReadedValues = new object[reader.VisibleFieldCount];


                        while (reader.Read())
                        {

                            iRows++;

                            iReadedColumns = reader.GetValues(iReadedValues);

                            Collection<string> aRows = new Collection<String>();
                            for (iColumn = 0; iColumn < iReadedColumns; iColumn++)
                            {
                                // DateTime cells are formatted with
                                // Constants.DefaultFullDateFormat and the invariant culture. Other
                                // cells use ToString, so DBNull becomes an empty string.
                                if (iReadedValues[iColumn].GetType() == typeof(DateTime))
                                {
                                    aRows.Add(((DateTime)iReadedValues[iColumn]).ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture));
                                }
                                else
                                {
                                    aRows.Add((iReadedValues[iColumn].ToString()));
                                }

                            }
                            outPut.Add(aRows);
                        }

                        this.Output.Set(context, outPut);

                        // When tracking is on, each row is logged as a separator line followed by
                        // one entry per cell, labelled Output[row][column].
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            for (int i = 0; i < outPut.Count; i++)
                            {
                                TrackData("", "***************************************", context);
                                for (int j = 0; j < outPut[i].Count; j++)
                                {
                                    TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", outPut[i][j].ToString(), context);
                                }
                            }
                        }

                        this.OutputColumns.Set(context, iReadedColumns);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output Columns", iReadedColumns.ToString(), context);
                        }

                        this.OutputRows.Set(context, iRows);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output Rows", iRows.ToString(), context);
                        }

                        /*
                         Se cierra el lector
                         */
                        reader.Close();

                        do
                        {

                        } while (reader.IsClosed == false);


                        /*
                         Se librean recursos
                         */
                        reader.Dispose();
                        sqlCommand.Dispose();


                        // Both the raw session value and the resolved connection are passed so the
                        // helper can decide how to release the connection.
                        PersistanceSQLUtils.CloseConnection<SqlConnection>((Object)session.Get(context), SQLConnection);

                    }
                    /*
                     INSERT
                     */
                    else if ((query.TrimStart(' ').ToLower().IndexOf("insert") == 0))
                    {
                        // INSERT branch: the row count comes from ExecuteNonQuery, then the same
                        // command object is reused for a second batch on the same connection to
                        // read the identity.
                        SqlCommand sqlCommand = null;

                        /*
                         Se crea la conexion a SQL
                         */
                        SqlConnection SQLConnection = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(this.session, context);
                        if (SQLConnection.State != ConnectionState.Open)
                        {
                            SQLConnection.Close();
                            SQLConnection.Open();
                        }


                        sqlCommand = new SqlCommand(query, SQLConnection);

                        // executes the insert statement
                        int iRows = sqlCommand.ExecuteNonQuery();

                        // "-1" remains if ExecuteScalar or ToString throws.
                        string lID = "-1";
                        try
                        {
                            sqlCommand.CommandText = "select scope_identity()";
                            lID = sqlCommand.ExecuteScalar().ToString();
                        }
                        catch { }

                        int rowsAffected = iRows;
                        int iLastId;
                        try
                        {
                            // A DBNull scalar becomes "" through ToString, and Convert.ToInt32("")
                            // throws, so iLastId falls back to -1; a numeric identity such as "12"
                            // converts to 12.
                            iLastId = Convert.ToInt32(lID);
                        }
                        catch
                        {
                            iLastId = -1;

                        }

                        // Output is a single row with one cell holding the identity; OutputColumns
                        // is not set in this branch.
                        Collection<String> aRows = new Collection<String>();
                        aRows.Add(iLastId.ToString());
                        outPut.Add(aRows);

                        this.Output.Set(context, outPut);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output Last Id Inserted", iLastId.ToString(), context);
                        }

                        /*
                     Se cierra la conexion a SQL
                     */
                        PersistanceSQLUtils.CloseConnection<SqlConnection>((Object)session.Get(context), SQLConnection);


                        this.OutputRows.Set(context, rowsAffected);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output Affected Rows", rowsAffected.ToString(), context);
                        }


                    }
                    /*
                     Update
                     */
                    else if ((query.TrimStart(' ').ToLower().IndexOf("update") == 0))
                    {
                        /*
                         Se crea la conexion a SQL
                         */
                        SqlConnection SQLConnection = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(this.session, context);
                        if (SQLConnection.State != ConnectionState.Open)
                        {
                            SQLConnection.Close();
                            SQLConnection.Open();
                        }


                        SqlCommand sqlCommand = new SqlCommand(query, SQLConnection);
                        // UPDATE reports only the affected-row count; Output and OutputColumns are
                        // not set.
                        int iRows = sqlCommand.ExecuteNonQuery();


                        /*
                         Se cierra la conexion a SQL
                         */
                        PersistanceSQLUtils.CloseConnection<SqlConnection>((Object)session.Get(context), SQLConnection);

                        this.OutputRows.Set(context, iRows);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output Affected Rows", iRows.ToString(), context);
                        }

                    }
                    /*
                     Delete
                     */
                    else if ((query.TrimStart(' ').ToLower().IndexOf("delete") == 0))
                    {
                        /*
                         Se crea la conexion a SQL
                         */
                        SqlConnection SQLConnection = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(this.session, context);
                        if (SQLConnection.State != ConnectionState.Open)
                        {
                            SQLConnection.Close();
                            SQLConnection.Open();
                        }


                        SqlCommand sqlCommand = new SqlCommand(query, SQLConnection);
                        // DELETE reports only the affected-row count; Output and OutputColumns are
                        // not set.
                        int iRows = sqlCommand.ExecuteNonQuery();

                        /*
                         Se cierra la conexion a SQL
                         */
                        PersistanceSQLUtils.CloseConnection<SqlConnection>((Object)session.Get(context), SQLConnection);

                        this.OutputRows.Set(context, iRows);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output Affected Rows", iRows.ToString(), context);
                        }

                    }

                    /*
                    Cualquier otro query
                    */
                    else
                    {
                        /*
                          Se crea la conexion a SQL
                          */
                        SqlConnection SQLConnection = PersistanceSQLUtils.GetSQLConnection<SqlConnection>(this.session, context);
                        // Any text not recognized above is run through a reader like SELECT. For a
                        // statement with no result set, VisibleFieldCount is 0 and Read returns
                        // false, so Output is an empty collection and both counts are 0.
                        if (SQLConnection.State != ConnectionState.Open)
                        {
                            SQLConnection.Close();
                            SQLConnection.Open();
                        }

                        SqlCommand sqlCommand = new SqlCommand(query, SQLConnection);

                        // executes the query
                        SqlDataReader reader = sqlCommand.ExecuteReader();

                        int iReadedColumns = 0;
                        int iColumn = 0;
                        int iRows = 0;
                        object[] iReadedValues = new object[reader.VisibleFieldCount];

                        while (reader.Read())
                        {

                            iRows++;

                            iReadedColumns = reader.GetValues(iReadedValues);


                            Collection<string> aRows = new Collection<String>();
                            for (iColumn = 0; iColumn < iReadedColumns; iColumn++)
                            {
                                if (iReadedValues[iColumn].GetType() == typeof(DateTime))
                                {
                                    aRows.Add(((DateTime)iReadedValues[iColumn]).ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture));
                                }
                                else
                                {
                                    aRows.Add((iReadedValues[iColumn].ToString()));
                                }
                            }
                            outPut.Add(aRows);
                        }

                        this.Output.Set(context, outPut);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            for (int i = 0; i < outPut.Count; i++)
                            {
                                TrackData("", "***************************************", context);
                                for (int j = 0; j < outPut[i].Count; j++)
                                {
                                    TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", outPut[i][j].ToString(), context);
                                }
                            }
                        }

                        this.OutputColumns.Set(context, iReadedColumns);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output Columns", iReadedColumns.ToString(), context);
                        }

                        this.OutputRows.Set(context, iRows);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output Rows", iRows.ToString(), context);
                        }

                        /*
                         Se cierra el lector
                         */
                        reader.Close();

                        do
                        {

                        } while (reader.IsClosed == false);

                        /*
                         Se librean recursos
                         */
                        reader.Dispose();
                        sqlCommand.Dispose();


                        PersistanceSQLUtils.CloseConnection<SqlConnection>((Object)session.Get(context), SQLConnection);
                    }
                }
                catch (Exception exc)
                {

                    // The message combines the exception's Message with the full ToString of any
                    // inner exception, which includes its stack trace.
                    string strError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        strError = strError + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + strError, context);

                    // The rethrown exception carries only the message text, not the original
                    // exception. When StopOnError is not Yes the activity completes, and outputs
                    // not yet set keep their previous values.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }

            }
        }
    }
}
