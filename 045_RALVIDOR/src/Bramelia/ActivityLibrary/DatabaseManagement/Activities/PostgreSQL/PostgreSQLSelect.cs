/*
 * Builds a SELECT statement from the activity's inputs, runs it on a PostgreSQL connection taken
 * from the session input, and returns every row as a collection of strings. The statement is
 * assembled by string concatenation in a fixed clause order: an optional DISTINCT, the field list,
 * the table, then WHERE, ORDER BY and LIMIT, each added only when its input is non-null. A data
 * reader reads the rows one by one, every cell is converted with ToString, and the row and column
 * counts are set alongside the result. Outputs are tracked when TrackOutputs is Yes, and errors
 * are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using MySql.Data.MySqlClient;
using Npgsql;

 namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL

{
    /// <summary>
    /// Selects and returns Row(s) from a SQL Server database table
    /// </summary>
    [Designer(typeof(PostgresDesigner))]
    [CustomDescription("Selects and returns Row(s) from a SQL Server database table")]
    [DisplayName("Select Row(s) from Table")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    public sealed class PostgreSQLSelect : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PostgreSQLSelect" /> class.
        /// </summary>
        public PostgreSQLSelect()
        {
            // With these defaults a newly placed activity returns distinct rows in ascending order
            // unless they are changed.
            distinct = YesNoEditor.YesNo.Yes.ToString();
            // The string is stored through the implicit conversion from a value to
            // InArgument<string>.
            orderByDirection = SortDirectionEditor.SortDirection.Ascending.ToString();
        }
         

        /// <summary>
        /// Resolved to an NpgsqlConnection by PersistanceSQLUtils and given back to it through
        /// CloseConnection after the query.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time; only the exact
        /// value Yes adds DISTINCT.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Distinct")]
        [Description("Choose whether the returned values should be distinct ")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor),typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public  string distinct { get; set; }

        /// <summary>
        /// Appended verbatim after LIMIT, so it must be text PostgreSQL accepts there, such as
        /// "10".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Limit")]
        [Description("Limit the number of results")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> limit { get; set; }
        
        /// <summary>
        /// Required; a null table makes the ToString call in Execute throw, which is then reported
        /// as an error.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Table")]
        [Description("Enter table name on which to run the select")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> table { get; set; }

        /// <summary>
        /// Inserted after the keyword WHERE, so it holds only the condition, for example "ID&gt;2".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("WHERE")]
        [Description("Enter the Where statement. For example: ID>2 where ID is a column header")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> where { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Order by")]
        [Description("Enter the column header that you want to result to be ordered by")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> orderBy { get; set; }

        /// <summary>
        /// Any value other than the exact Ascending text, null included, produces DESC.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Order by direction")]
        [Description("Choose to order the resulted rows in ASC or DESC direction. It will be ignored if Order By is not set")]
        [Browsable(true)]
        [Editor(typeof(SortDirectionEditor),typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> orderByDirection { get; set; }

        /// <summary>
        /// Null or empty selects every column with "*"; otherwise the text is used as is, for
        /// example "id,name".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields")]
        [Description("Enter the column headers that you want to be returned with the select command. If you enter more than one you should separate them with ','")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> fields { get; set; }

        // Output arguments
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of collections of strings containing the selected rows" + "." + "To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public  OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// Equals the number of values in the last row read, or 0 when no rows come back.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputColumns")]
        [Description("Outputs number of columns returned")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputColumns { get; set; }

        /// <summary>
        /// Counts rows as they are read, so it matches the number of entries in Output.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputRows")]
        [Description("Outputs number of rows returned")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor),typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }
  
                 /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes the query is skipped and all outputs stay
            // unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // Filled row by row below and assigned to Output only after all rows have been
                    // read.
                    Collection<Collection<string>> RetVal = new Collection<Collection<string>>();

                    
                    // Worked trace: distinct Yes, fields empty, table "users", where "id>2",
                    // orderBy "name", direction Descending and limit "10" give SELECT DISTINCT *
                    // FROM users WHERE id>2  ORDER BY name DESC  LIMIT 10. The doubled spaces come
                    // from the trailing space each clause adds.
                    string selectStatement = "SELECT ";
                

                    // Equals is called on distinct, so it must be non-null; the constructor sets
                    // it to Yes.
                    if (distinct.Equals(YesNoEditor.YesNo.Yes.ToString()))
                    {
                        selectStatement += "DISTINCT ";
                    }

                    string fieldsValue = string.IsNullOrEmpty(fields.Get(context)) ? "*" : fields.Get(context).ToString();

                    selectStatement += fieldsValue + " FROM " + (table.Get(context)).ToString();

                    // Only null skips a clause; an empty string still appends the keyword, for
                    // example " WHERE  ".
                    if (where.Get(context) != null) selectStatement += " WHERE " + (where.Get(context)).ToString() + " ";

                    // The direction is written only inside this clause, so it has no effect when
                    // orderBy is null.
                    if (orderBy.Get(context) != null) selectStatement += " ORDER BY " + (orderBy.Get(context)).ToString() + " " + (orderByDirection.Get(context) == SortDirectionEditor.SortDirection.Ascending.ToString() ? "ASC" : "DESC") + " ";

                    // LIMIT always comes last, after ORDER BY, which is the order PostgreSQL's
                    // grammar requires.
                    if (limit.Get(context) != null) selectStatement += " LIMIT " + (limit.Get(context)).ToString();




                    // Execute select here 

                    // create a sql command
                    NpgsqlConnection conn = PersistanceSQLUtils.GetSQLConnection<NpgsqlConnection>(session, context);

                    // Created on the session's connection; the reader opened from it is closed and
                    // disposed before the connection is released.
                    NpgsqlCommand cmd = new NpgsqlCommand(selectStatement.ToString(), conn);

                    // execute query 
                    NpgsqlDataReader dr = cmd.ExecuteReader();

                    int numberOfColumns = 0;
                    int r;
                    int rowCount = 0;
                    // Sized once from VisibleFieldCount and reused for every row, so each read
                    // overwrites the previous values.
                    object[] values = new object[dr.VisibleFieldCount];

                    while (dr.Read())
                    {
                        rowCount++;
                        // GetValues copies at most values.Length fields and returns how many it
                        // copied, which bounds the inner loop.
                        numberOfColumns = dr.GetValues(values);
                        Collection<string> Row = new Collection<string>();
                        for (r = 0; r < numberOfColumns; r++)
                        {
                            // A database NULL arrives as DBNull, whose ToString gives an empty
                            // string, so NULL and empty text look the same in the output.
                            Row.Add(values[r].ToString());
                        }
                        RetVal.Add(Row);
                    }

                    // The counts are set and tracked before the rows themselves.
                    OutputColumns.Set(context, numberOfColumns);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("OutputColumns", numberOfColumns.ToString(), context);

                    OutputRows.Set(context, rowCount);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("OutputRows", rowCount.ToString(), context);

                    Output.Set(context, RetVal);

                    // Each row is tracked as a line of asterisks followed by one entry per cell,
                    // named like Output[0][1] for row 0, column 1.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        for (int i = 0; i < RetVal.Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < RetVal[i].Count; j++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", RetVal[i][j].ToString(), context);
                            }
                        }

                    // close the  connection
                    dr.Close();
                    // Spins until the reader reports closed, then disposes it and the command.
                    while (!dr.IsClosed)
                    {
                    }
                    dr.Dispose();
                    cmd.Dispose();

                    // Runs after the reader and command are disposed, so nothing still uses the
                    // connection when it is handed back.
                    PersistanceSQLUtils.CloseConnection(session.Get(context), conn);
                }
                catch (Exception ex)
                {
                    // No output is set on failure; the message quotes the exception text and adds
                    // the inner exception's full text on a new line when present.
                    string des = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        des = des + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + des, context);
                    // With StopOnError other than Yes the failure is only tracked, and execution
                    // continues with the outputs unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(des);

                }
            }
        }


    }
}
