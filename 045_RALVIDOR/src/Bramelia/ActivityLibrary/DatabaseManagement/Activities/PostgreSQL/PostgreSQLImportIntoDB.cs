/*
 * Loads rows from a CSV or XML file into a PostgreSQL table by building the text of one multi-row
 * INSERT and running it on the connection taken from the session argument. CSV files are split by
 * CsvFileToDatatable into string columns; XML files are read with their schema into a DataSet, and
 * statement text is built from each table that has rows. Every cell is rendered the same way:
 * DBNull becomes null, text that DateTime.TryParse accepts becomes a quoted yyyy-MM-dd HH:mm:ss
 * value, and anything else is quoted with apostrophes doubled. When no table is given,
 * QuoteTableName derives a quoted identifier from the CSV file name or the XML table name. Success
 * and failure are reported through Output and tracking, as in the other activities.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Npgsql;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    /// <summary>
    /// Toolbox activity whose string-typed designer properties hold enum names compared by exact
    /// text in Execute.
    /// </summary>
    [DisplayName("Import into Database")]
    [CustomDescription("Import data into a Database from an XML or a CSV file")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PostgresDesigner))]
    public sealed class PostgreSQLImportIntoDB : RALVIDORActivityBase
    {

        /// <summary>
        /// Defaults to XML input and to treating the first CSV line as a header; both stored as
        /// enum name text.
        /// </summary>
        public PostgreSQLImportIntoDB()
        {
            this.fileType = ImportFileTypeEditor.ImportFileType.XML.ToString();
            this.isFirstRowHeader = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        /// <summary>
        /// Object produced by a connect activity; resolved to an NpgsqlConnection at the start of
        /// Execute and handed back to CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Exact text "CSV" selects the CSV path; any other value takes the XML path.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"File Type")]
        [Description(@"Specify the type of the file that will be imported from. For each of them a different set of parameters will be displayed.")]
        [Browsable(true)]
        [Editor(typeof(ImportFileTypeEditor), typeof(PropertyValueEditor))]
        public string fileType { get; set; }

        /// <summary>
        /// The extension check is ordinal and case-sensitive, so Data.CSV or Data.XML is rejected
        /// with an exception.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"Import File Path")]
        [Description("Enter the path where the file will be selected from, or choose it with the file browser")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// Non-empty text is used verbatim as the INSERT target; empty text makes Execute derive a
        /// name through QuoteTableName.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"Table")]
        [Description("Enter the table name where the file will be imported. If left empty it will take the 'Name' of the CSV File or the 'Root Name' from the XML File")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> table { get; set; }

        /// <summary>
        /// Passed to bool.Parse, so the editor's "True" and "False" work, while any other text
        /// throws FormatException.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"First Row Header")]
        [Description("Specify whether the CSV file includes the header as a first row or not")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [Browsable(true)]
        public string isFirstRowHeader { get; set; }

        /// <summary>
        /// True after the INSERT ran, false when the outer catch handles an error.
        /// </summary>
        [Category(@"Read-Only Output")]
        [DisplayName(@"Output")]
        [Description(@"Outputs True or False if the execution was succesful or not ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Skipped entirely unless Enabled is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    NpgsqlConnection sqlConnection = PersistanceSQLUtils.GetSQLConnection<NpgsqlConnection>(session, context);
                    FileInfo file = new FileInfo(this.FilePath.Get(context));
                    string insertString = String.Empty;

                    if (this.fileType.Equals(ImportFileTypeEditor.ImportFileType.CSV.ToString()))
                    {
                        if (!file.Extension.Equals(".csv"))
                        {
                            throw new Exception("Please select a valid '.csv' type file");
                        }
                        // Example: with Table empty, a file Orders.csv targets "orders", and
                        // sales.orders.csv targets "sales"."orders".
                        string tableName = !string.IsNullOrEmpty(this.table.Get(context)) ? this.table.Get(context) : QuoteTableName(System.IO.Path.GetFileNameWithoutExtension(file.FullName));
                        // Called outside the inner try, so an empty file or a short row reaches
                        // the outer catch and is reported through Output and tracking.
                        DataTable dataTable = this.CsvFileToDatatable(file.FullName, bool.Parse(this.isFirstRowHeader));


                        try
                        {
                            if (dataTable.Rows.Count > 0)
                            {
                                // Statement shape for two rows: INSERT INTO t
                                // VALUES('a','b'),('c','d'); the counter r picks "),", or ");" for
                                // the last row.
                                insertString = " INSERT INTO " + tableName + " VALUES";
                                int r = 0;
                                foreach (DataRow dr in dataTable.Rows)
                                {
                                    r++;
                                    insertString += "(";
                                    for (int k = 0; k < dr.ItemArray.Length; k++)
                                    {
                                        if (!DBNull.Value.Equals(dr.ItemArray[k]))
                                        {
                                            DateTime dt;
                                            // TryParse uses the current culture; a cell it accepts
                                            // is rewritten in invariant form, so a date-only value
                                            // gains 00:00:00.
                                            if (DateTime.TryParse(dr.ItemArray[k].ToString(), out dt))
                                            {
                                                insertString += "'" + dt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                                            }
                                            else
                                            {
                                                // Apostrophes are doubled for SQL string literals: a
                                                // cell O'Neil becomes 'O''Neil'.
                                                insertString += "'" + dr.ItemArray[k].ToString().Replace("'", "''") + "'";
                                            }
                                        }
                                        else
                                        {
                                            // DBNull is written as the keyword null, unquoted.
                                            insertString += "null";
                                        }
                                        // Commas go between cells only, never after the last one.
                                        if (k < dr.ItemArray.Length - 1)
                                        {
                                            insertString += ",";
                                        }
                                    }
                                    if (r < dataTable.Rows.Count)
                                    {
                                        insertString += "),";
                                    }
                                    else
                                    {
                                        insertString += ");";
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        if (!file.Extension.Equals(".xml"))
                        {
                            throw new Exception("Please select a valid '.xml' type file");
                        }
                        DataSet myDataSet = new DataSet();


                        try
                        {
                            // The schema is read before the data so the DataSet has its tables and
                            // columns in place; ReadSchema mode then applies any inline schema
                            // while loading rows.
                            myDataSet.ReadXmlSchema(this.FilePath.Get(context));

                            myDataSet.ReadXml(this.FilePath.Get(context), XmlReadMode.ReadSchema);

                            foreach (DataTable table in myDataSet.Tables)
                            {
                                if (table.Rows.Count > 0)
                                {
                                    // The target follows the same rule as the CSV path, using the
                                    // XML table name in place of the file name when Table is
                                    // empty.
                                    insertString = string.IsNullOrEmpty(this.table.Get(context)) ? " INSERT INTO " + QuoteTableName(table.TableName) + " VALUES" : " INSERT INTO " + this.table.Get(context) + " VALUES";
                                    int r = 0;
                                    foreach (DataRow dr in table.Rows)
                                    {
                                        r++;
                                        insertString += "(";
                                        for (int k = 0; k < dr.ItemArray.Length; k++)
                                        {
                                            if (!DBNull.Value.Equals(dr.ItemArray[k]))
                                            {
                                                DateTime dt;
                                                // Same rendering rules as the CSV path:
                                                // date-parsable text is normalized, other values
                                                // quoted with apostrophes doubled, DBNull written as
                                                // null.
                                                if (DateTime.TryParse(dr.ItemArray[k].ToString(), out dt))
                                                {
                                                    insertString += "'" + dt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                                                }
                                                else
                                                {
                                                    insertString += "'" + dr.ItemArray[k].ToString().Replace("'", "''") + "'";
                                                }
                                            }
                                            else
                                            {
                                                insertString += "null";
                                            }
                                            if (k < dr.ItemArray.Length - 1)
                                            {
                                                insertString += ",";
                                            }
                                        }
                                        // Counted per table, so each table's text ends with ");"
                                        // after its last row.
                                        if (r < table.Rows.Count)
                                        {
                                            insertString += "),";
                                        }
                                        else
                                        {
                                            insertString += ");";
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }

                    // Runs whatever statement text was built above on the session's connection.
                    using (var command = new NpgsqlCommand(insertString, sqlConnection))
                    {
                        // The INSERT returns no rows to read, so the reader is closed straight
                        // away.
                        using (NpgsqlDataReader reader = (NpgsqlDataReader)command.ExecuteReader())
                        {
                            reader.Close();
                            do
                            {

                            } while (!reader.IsClosed);
                        }
                    }

                    this.Output.Set(context, true);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "File import succeeded", context);
                    }


                    // The session object is passed back so PersistanceSQLUtils decides how to
                    // close the connection.
                    PersistanceSQLUtils.CloseConnection<NpgsqlConnection>(session.Get(context), sqlConnection);
                }
                catch (Exception exc)
                {
                    this.Output.Set(context, false);
                    // Same message format as the export activity: exception message, plus the
                    // inner exception's full text when present.
                    string errorMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errorMsg += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + errorMsg, context);
                    // Rethrows only when StopOnError is "Yes"; otherwise the workflow continues
                    // with Output false.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Turns a possibly schema-qualified name into quoted PostgreSQL identifiers. Each
        /// dot-separated part that is already quoted is unwrapped, with "" turned back into "; any
        /// other part is lowercased, matching PostgreSQL's folding of unquoted names. Every part is
        /// then rewrapped with inner quotes doubled. Examples: Sales.Orders gives "sales"."orders",
        /// and "My""T" stays "My""T". A quoted name that itself contains a dot is still split at
        /// that dot.
        /// </summary>
        private static string QuoteTableName(string name)
        {
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (part.Length >= 2 && part.StartsWith("\"") && part.EndsWith("\""))
                {
                    part = part.Substring(1, part.Length - 2).Replace("\"\"", "\"");
                }
                else
                {
                    part = part.ToLowerInvariant();
                }
                parts[i] = "\"" + part.Replace("\"", "\"\"") + "\"";
            }
            return string.Join(".", parts);
        }

        public DataTable CsvFileToDatatable(string path, bool isFirstRowHeader)
        {
            // Reads the whole file into memory, one string per line; an empty file makes
            // csvRows[0] throw IndexOutOfRangeException.
            string[] csvRows = System.IO.File.ReadAllLines(path);
            string[] fields = null;
            // Splitting is on bare commas, with no handling of quotes, so the first line alone
            // fixes the column count.
            fields = csvRows[0].Split(',');
            int cols = fields.GetLength(0);
            DataTable dt = new DataTable();

            int index = 0;
            if (isFirstRowHeader)
            {
                for (int i = 0; i < cols; i++)
                {
                    // Header names are lowercased; two names that match after lowercasing make
                    // Columns.Add throw DuplicateNameException.
                    dt.Columns.Add(fields[i].ToLower(), typeof(string));
                }
                index = 1;
            }
            else
            {
                for (int i = 0; i < cols; i++)
                {
                    // Without a header, columns are named column1, column2, … and the first line
                    // is kept as data, because index stays 0.
                    dt.Columns.Add("column" + (i + 1), typeof(string));
                }
            }
            for (int i = index; i < csvRows.GetLength(0); i++)
            {
                fields = csvRows[i].Split(',');
                DataRow dr = dt.NewRow();
                // Only the first cols fields are copied: extra fields on a line are dropped, and a
                // line with fewer fields throws IndexOutOfRangeException.
                for (int j = 0; j < cols; j++)
                {
                    dr[j] = fields[j];
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
