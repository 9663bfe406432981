/*
 * Runs a SELECT against MySQL and hands the result to the workflow as rows of strings. Execute
 * builds the statement text from the table, fields, distinct, where, orderBy, orderByDirection and
 * limit arguments. It then gets a MySqlConnection from the session object through
 * PersistanceSQLUtils.GetSQLConnection and reads every row with a data reader, turning each value
 * into a string. The rows go to Output, the value count of the last row read goes to OutputColumns
 * and the row count goes to OutputRows, each tracked when TrackOutputs is Yes. Last, the reader
 * and command are released and the connection is passed back to
 * PersistanceSQLUtils.CloseConnection.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Activities;
    using RALVIDOR.Helpers.Cryptography;
    using System.ComponentModel;
    using System.Data.Common;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
    using System.Collections.ObjectModel;
    using System.Activities.Presentation.PropertyEditing;
    using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
    using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;
    using SortDirection = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.SortDirectionEditor.SortDirection;

    [CustomDescription("Selects and returns Row(s) from a SQL Server database table")]
    [ActivityTreePath(@"Flowster Solutions/Database Management Systems/MySQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MySQLSelectDesigner))]
    [DisplayName("Select Row(s) from Table")]
    public sealed class MySQLSelect : RALVIDORActivityBase
    {
        public MySQLSelect()
        {
            // distinct is a plain string property, not an argument, so it is read directly at
            // execution time. Starting it at "Yes" means a new activity emits SELECT DISTINCT
            // unless the designer changes it.
            this.distinct = YesNo.Yes.ToString();
            // orderByDirection is an InArgument<string>, and this assignment relies on the
            // implicit conversion from a string to a literal argument, which makes "Ascending" the
            // default.
            this.orderByDirection = SortDirection.Ascending.ToString(); 
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Distinct")]
        [Description("Choose whether the returned values should be distinct ")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string distinct { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Limit")]
        [Description("Limit the number of results")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> limit { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Table")]
        [Description("Enter table name on which to run the select")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> table { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("WHERE")]
        [Description("Enter the Where statement. For example: ID>2 where ID is a column header")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> where { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Order by")]
        [Description("Enter the column header that you want to result to be ordered by")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> orderBy { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Order by direction")]
        [Description("Choose to order the resulted rows in ASC or DESC direction. It will be ignored if Order By is not set")]
        [Browsable(true)]
        [Editor(typeof(SortDirectionEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> orderByDirection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields")]
        [Description("Enter the column headers that you want to be returned with the select command. If you enter more than one you should separate them with ','")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> fields { get; set; }
        
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of collections of strings containing the selected rows.To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>>> Output { get; set; }
        
	    [Category("Read-Only Output")]
        [DisplayName("OutputColumns")]
        [Description("Outputs number of columns returned")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputColumns { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("OutputRows")]
        [Description("Outputs number of rows returned")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    #region Collect Parameters

                    Collection<Collection<string>> RowsList = new Collection<Collection<string>>();

                    //building command query
                    StringBuilder queryBuilder = new StringBuilder();
                    queryBuilder.Append("SELECT ");
                    // Only the exact text "Yes" adds DISTINCT. A null distinct throws here and is
                    // reported through the catch.
                    if (distinct.Equals(YesNo.Yes.ToString()))
                    {
                        queryBuilder.Append("DISTINCT ");
                    }
                    // A null or empty fields argument selects every column with "*". Any other
                    // text is inserted as given, so "id,name" yields "SELECT id,name FROM ...".
                    string fields_value = string.IsNullOrEmpty(fields.Get(context)) ? "*" : fields.Get(context);
                    // table is required, and a null value throws on ToString and ends up in the
                    // catch.
                    queryBuilder.Append(fields_value + " FROM " + table.Get(context).ToString());

                    // The clause is skipped only when the argument is null, and its text is
                    // appended as raw SQL. Example: distinct Yes, empty fields, table users, where
                    // ID>2, orderBy name, direction Descending and limit 10 together build "SELECT
                    // DISTINCT * FROM users WHERE ID>2  ORDER BY name DESC  LIMIT 10".
                    if (where.Get(context) != null)
                    {
                        queryBuilder.Append(" WHERE " + where.Get(context).ToString() + " ");
                    }
                    if (orderBy.Get(context) != null)
                    {
                        // Only the exact text "Ascending" gives ASC; any other value, including
                        // null, gives DESC. The direction plays no part when orderBy is null.
                        queryBuilder.Append(" ORDER BY " + orderBy.Get(context).ToString() + " " + (orderByDirection.Get(context) == SortDirection.Ascending.ToString() ? "ASC" : "DESC") + " ");
                    }

                    if (limit.Get(context) != null)
                    {
                        // limit is appended as the text supplied, without being parsed as a
                        // number.
                        queryBuilder.Append(" LIMIT " + limit.Get(context).ToString());
                    }
                    #endregion

                    // The connection the command runs on is resolved from the session object
                    // produced by the connect activity.
                    MySql.Data.MySqlClient.MySqlConnection sqlConnection = PersistanceSQLUtils.GetSQLConnection<MySql.Data.MySqlClient.MySqlConnection>(this.session, context);
                    MySql.Data.MySqlClient.MySqlCommand command = new MySql.Data.MySqlClient.MySqlCommand(queryBuilder.ToString(), sqlConnection);

                    MySql.Data.MySqlClient.MySqlDataReader reader = command.ExecuteReader();
                    
                    // read the values and add them to Output
                    int rowColCount = 0;
                    int i = 0;
                    int row = 0;
                    object[] rowValues;
                    // The buffer is sized once from VisibleFieldCount and reused for every row.
                    // GetValues fills it and returns how many values it copied.
                    rowValues = new object[reader.VisibleFieldCount];

                    while (reader.Read())
                    {
                        row++;
                        // rowColCount is overwritten on each row, so after the loop it holds the
                        // last row's count. It stays 0 when the query returns no rows, even though
                        // the result still has columns.
                        rowColCount = reader.GetValues(rowValues);

                        Collection<string> rowStringValues = new Collection<string>();
                        for (i = 0; i < rowColCount; i++)
                        {
                            // DBNull.ToString returns an empty string, so a SQL NULL and empty
                            // text look the same in Output.
                            rowStringValues.Add(rowValues[i].ToString());
                        }
                        RowsList.Add(rowStringValues);
                    }

                    //Set OutputColumns and OutputRows properties
                    OutputColumns.Set(context, rowColCount);
                    // Each of the three outputs is tracked only when TrackOutputs is exactly
                    // "Yes", and it is set on the context either way.
                    if (base.TrackOutputs == YesNo.Yes.ToString())
                    {
                        base.TrackData("OutputColumns", rowColCount.ToString(), context);
                    }

                    OutputRows.Set(context, row);
                    if (base.TrackOutputs == YesNo.Yes.ToString())
                    {
                        base.TrackData("OutputRows", row.ToString(), context);
                    }
                    
                    //Set Output property
                    Output.Set(context, RowsList);
                    if (base.TrackOutputs == YesNo.Yes.ToString())
                    {
                            // Tracking writes a separator line before each row and then one entry
                            // per cell named Output[row][column]. For example, Output[0][1] is the
                            // second value of the first row.
                            for(int j=0;j<RowsList.Count;j++)
                            {
                            base.TrackData("", "***************************************", context);
                                for (int k = 0;  k < RowsList[j].Count; k++)
                                {
                                base.TrackData("Output[" + j.ToString() + "]["+k.ToString()+"]",
                                        RowsList[j][k].ToString(), context);
                                }
                            }
                    }


                    //close the reader and command
                    reader.Close();
                    // After Close, this empty loop spins until IsClosed reports true, so disposal
                    // never starts on a reader still marked open.
                    do
                    {
                    }
                    while (!reader.IsClosed);
                    // This cleanup and the connection hand-back run only when every step above
                    // succeeded; an exception jumps straight to the catch.
                    reader.Dispose();
                    command.Dispose();

                    //close Sql Connection
                    PersistanceSQLUtils.CloseConnection<MySql.Data.MySqlClient.MySqlConnection>(this.session.Get(context), sqlConnection);
                }
                catch (Exception ex)
                {
                    // The error text is built from the exception message plus the inner
                    // exception's text when there is one, then tracked. The exception thrown under
                    // StopOnError carries only this composed text.
                    String error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", "Error : " + error, context);
                    if (base.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
