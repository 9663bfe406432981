/*
 * Runs a SELECT on an Oracle table and returns every row as a collection of strings. Execute
 * builds the query text from the Distinct, Fields, Table, WHERE and Order by inputs. It reads all
 * rows through a data reader on the connection taken from the session argument, then sets Output,
 * OutputRows and OutputColumns and, when TrackOutputs is Yes, tracks each cell. Errors are tracked
 * and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.ObjectModel;
using Oracle.ManagedDataAccess.Client;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    public sealed partial class OracleSQLSelect : RALVIDORActivityBase
    {
        public OracleSQLSelect()
        {
            // Defaults are DISTINCT on and ascending order; the direction string becomes a
            // constant InArgument.
            this.distinct = Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString();
            this.orderByDirection = SortDirectionEditor.SortDirection.Ascending.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Collection<Collection<string>> collection = new Collection<Collection<string>>();
                    // Example: fields "Name,Status", table T, where "ID>2", orderBy "Name",
                    // Ascending give "SELECT DISTINCT Name,Status FROM T WHERE ID>2  ORDER BY Name
                    // ASC ".
                    string query = "SELECT ";
                    if (this.distinct.Equals(Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()))
                        query += "DISTINCT ";
                    // A null or empty Fields input selects all columns with *.
                    string fieldList = string.IsNullOrEmpty(this.fields.Get(context)) ? "*" : this.fields.Get(context).ToString();
                    query = query + fieldList + " FROM " + this.table.Get(context).ToString();
                    // WHERE and ORDER BY are added only when their inputs are non-null, and their
                    // text is inserted as given.
                    if (this.where.Get(context) != null)
                        query = query + " WHERE " + this.where.Get(context).ToString() + " ";
                    // Any direction other than the Ascending name gives DESC.
                    if (this.orderBy.Get(context) != null)
                        query = query + " ORDER BY " + this.orderBy.Get(context).ToString() + " " + (this.orderByDirection.Get(context) == SortDirectionEditor.SortDirection.Ascending.ToString() ? "ASC" : "DESC") + " ";
                    

                    OracleConnection oracleConnection = PersistanceSQLUtils.GetSQLConnection<OracleConnection>(this.session,context);
                    OracleCommand oracleCommand = new OracleCommand(query.ToString(), oracleConnection);
                    OracleDataReader oracleDataReader = oracleCommand.ExecuteReader();
                    int columnCount = 0;
                    int columnIndex = 0;
                    int rowCount = 0;
                    // The buffer is sized once from VisibleFieldCount and reused for each row;
                    // GetValues fills it and returns how many columns it copied.
                    object[] values = new object[oracleDataReader.VisibleFieldCount];
                    while (oracleDataReader.Read())
                    {
                        ++rowCount;
                        columnCount = oracleDataReader.GetValues(values);
                        Collection<string> row = new Collection<string>();
                        // A database NULL arrives as DBNull, whose ToString is an empty string.
                        for (columnIndex = 0; columnIndex < columnCount; ++columnIndex)
                            row.Add(values[columnIndex].ToString());
                        collection.Add(row);
                    }

                    // columnCount comes from the last row read, so a query that returns no rows
                    // reports 0 columns.
                    this.OutputColumns.Set(context, columnCount);
                    if (this.TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("OutputColumns", columnCount.ToString(), context);
                    this.OutputRows.Set(context, rowCount);
                    if (this.TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("OutputRows", rowCount.ToString(), context);

                    this.Output.Set(context, collection);

                    if (this.TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each row is tracked after a separator line, with one entry per cell
                        // keyed Output[row][column].
                        for (int index1 = 0; index1 < collection.Count; ++index1)
                        {
                            this.TrackData("", "***************************************", context);
                            for (int index2 = 0; index2 < collection[index1].Count; ++index2)
                                this.TrackData("Output[" + index1.ToString() + "][" + index2.ToString() + "]", collection[index1][index2].ToString(), context);
                        }
                    }
                    // The loop waits until the reader reports closed; then the reader, the command
                    // and the connection are released in that order.
                    oracleDataReader.Close();
                    do { } while (!oracleDataReader.IsClosed);
                    oracleDataReader.Dispose();
                    oracleCommand.Dispose();
                    PersistanceSQLUtils.CloseConnection<OracleConnection>(this.session.Get(context), oracleConnection);
                }
                catch (Exception ex)
                {
                    // On failure no output is set, and the message with any inner exception is
                    // tracked.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", "Error : " + message, context);
                    if (this.StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
