/*
 * Runs a SELECT against a DB2 database and returns every row as a collection of string
 * collections, along with row and column counts. Execute builds the SQL text from the fields,
 * table, WHERE, ORDER BY and direction parameters. It gets a DB2Connection from the session
 * argument through PersistanceSQLUtils, reads all rows, sets the three outputs, tracks them when
 * asked, and then passes the connection back to PersistanceSQLUtils.CloseConnection. Any failure
 * becomes a tracked error message, and it is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using IBM.Data.DB2;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    [CustomDescription("Selects and returns Row(s) from a DB2 SQL database table")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/DB2")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MSSQLSelectDesigner))]
    [DisplayName("Select Row(s) from Table")]
    public sealed class DB2Select : RALVIDORActivityBase
    {
        #region Constructors

        /// <summary>
        /// By default a new activity selects distinct rows in ascending order. The direction
        /// default is a literal InArgument built from the enum name string, and Execute compares
        /// against that same string.
        /// </summary>
        public DB2Select()
            : base()
        {
            this.distinct = YesNoEditor.YesNo.Yes.ToString();
            this.orderByDirection = SortDirectionEditor.SortDirection.Ascending.ToString();
        }

        #endregion

        #region Parameters

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DB2 SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Distinct")]
        [Description("Choose whether the returned values should be distinct ")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String distinct { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Table")]
        [Description("Enter table name on which to run the select")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> table { get; set; }

        /// <summary>
        /// Only a null value skips the WHERE clause. The text is inserted exactly as written after
        /// the keyword, so it must be a complete condition.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("WHERE")]
        [Description("Enter the Where statement. For example: ID>2 where ID is a column header")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> where { get; set; }

        /// <summary>
        /// When this is null, no ORDER BY is appended and orderByDirection is never read.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Order by")]
        [Description("Enter the column header that you want to result to be ordered by")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> orderBy { get; set; }

        /// <summary>
        /// Only the exact string Ascending produces ASC. Any other value, including null, produces
        /// DESC.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Order by direction")]
        [Description("Choose to order the resulted rows in ASC or DESC direction. It will be ignored if Order By is not set")]
        [Browsable(true)]
        [Editor(typeof(SortDirectionEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<String> orderByDirection { get; set; }

        /// <summary>
        /// The text is placed verbatim between SELECT [DISTINCT] and FROM, for example ID,Name, so
        /// a value is expected here.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields")]
        [Description("Enter the column headers that you want to be returned with the select command. If you enter more than one you should separate them with ','")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> fields { get; set; }

        /// <summary>
        /// Each inner collection is one row, with its cells in the reader's column order.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of collections of strings containing the selected rows." +
            "To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Output { get; set; }

        /// <summary>
        /// The value is the count of values copied from the last row read. It is 0 when the query
        /// returns no rows, even if the selected table has columns.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputColumns")]
        [Description("Outputs number of columns returned")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputColumns { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("OutputRows")]
        [Description("Outputs number of rows returned")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// Outputs are set only after every row has been read, so a failure during the query or the
        /// read leaves all three outputs unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, the method returns at once without touching any output.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                Collection<Collection<String>> OutputValue = new Collection<Collection<String>>();

                StringBuilder query = new StringBuilder();
                query.Append(@"SELECT ");
                // distinct is a plain string property, not an argument, so it is compared directly
                // instead of being read from the context.
                if (distinct.Equals(YesNoEditor.YesNo.Yes.ToString()))
                {
                    query.Append(@"DISTINCT ");
                }
                // Example: fields ID,Name, table T, where ID>2, orderBy ID, Ascending and distinct
                // Yes give SELECT DISTINCT ID,Name FROM T WHERE ID>2  ORDER BY ID ASC, with a
                // double space because the WHERE part ends in a space and ORDER BY starts with
                // one.
                query.Append(fields.Get(context).ToString() + " FROM " + table.Get(context).ToString());
                if (this.where.Get(context) != null)
                {
                    query.Append(" WHERE " + this.where.Get(context).ToString() + @" ");
                }
                if (this.orderBy.Get(context) != null)
                {
                    query.Append(" ORDER BY " + this.orderBy.Get(context).ToString() + @" " +
                        (this.orderByDirection.Get(context) == SortDirectionEditor.SortDirection.Ascending.ToString() ? "ASC" : "DESC"));
                }

                // The session argument is resolved into a DB2Connection. The same session value is
                // passed again to CloseConnection at the end.
                DB2Connection conn = PersistanceSQLUtils.GetSQLConnection<DB2Connection>(session, context);

                DB2Command sqlCommand = new DB2Command(query.ToString(), conn);

                DB2DataReader reader = sqlCommand.ExecuteReader();
                Int32 Values = 0;
                Int32 count_lines = 0;
                Int32 j = 0;
                // The buffer is sized once from the result's column count and reused for every
                // row. GetValues copies up to that many values and returns how many it copied.
                object[] result_arr = new object[reader.FieldCount];
                while (reader.Read())
                {
                    count_lines++;
                    Values = reader.GetValues(result_arr);
                    Collection<String> oneRow = new Collection<string>();
                    for (j = 0; j < Values; j++)
                    {
                        // A database null is a DBNull, whose ToString gives an empty string, so
                        // null cells appear as empty strings.
                        oneRow.Add(result_arr[j].ToString());
                    }
                    OutputValue.Add(oneRow);
                }
                // Outputs are set in the order columns, rows, data, and each is followed by its
                // own tracking entry when TrackOutputs is Yes.
                OutputColumns.Set(context, Values);
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    base.TrackData("OutputColumns", Values.ToString(), context);
                }
                OutputRows.Set(context, count_lines);
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    base.TrackData("OutputRows", count_lines.ToString(), context);
                }
                Output.Set(context, OutputValue);
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    // Each row is tracked as a line of asterisks, then one entry per cell named
                    // Output[i][k]. For example, Output[0][1] is the second column of the first
                    // row.
                    for (int i = 0; i < OutputValue.Count; i++)
                    {
                        base.TrackData("", "***************************************", context);
                        for (int k = 0; k < OutputValue[i].Count; k++)
                        {
                            base.TrackData("Output[" + i.ToString() + "][" + k.ToString() + "]", OutputValue[i][k].ToString(), context);
                        }
                    }
                }
                // The reader is closed and disposed, then the command, before the connection is
                // passed to CloseConnection.
                reader.Close();
                while (!reader.IsClosed)
                    ;
                reader.Dispose();
                sqlCommand.Dispose();

                PersistanceSQLUtils.CloseConnection<DB2Connection>(session.Get(context), conn);
            }
            catch (Exception ex)
            {
                // The message quotes the exception text. When an inner exception is present, its
                // full text is added on a new line.
                string sExceptioneReturnString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.ToString().Length > 0)
                    {
                        sExceptioneReturnString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                }
                base.TrackData(String.Empty, @"Error : " + sExceptioneReturnString, context);
                // When StopOnError is not Yes, the error is only tracked and the activity
                // completes normally with its outputs unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(sExceptioneReturnString);
                }
            }
        }

        #endregion
    }

}
