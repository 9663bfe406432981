/*
 * Loads rows from a CSV or XML file into MySQL by building one multi-row INSERT statement as text
 * and running it on the session's connection. fileType picks the branch. For CSV, the extension is
 * checked, CsvFileToDatatable parses the file into string columns, and the target table comes from
 * the table argument or the file name. Any other fileType reads an XML file with its inline schema
 * into a DataSet. In both branches each value becomes null, a formatted date, or an escaped quoted
 * string. Output, tracking and error handling follow the same pattern as the other MySQL
 * activities.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using MySql.Data.MySqlClient;
using System.Linq;
using System.Windows.Markup;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
    [DisplayName("Import into Database")]
    [CustomDescription("Import data into a Database from an XML or a CSV file")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/MySQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(MySQLImportIntoDBDesigner))]
    public sealed class MySQLImportIntoDB : RALVIDORActivityBase
    {

        /// <summary>
        /// Designer defaults: the XML branch, and a CSV first row treated as a header.
        /// </summary>
        public MySQLImportIntoDB() : base()
        {
            fileType = ImportFileTypeEditor.ImportFileType.XML.ToString();
            isFirstRowHeader = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        #region Parameters
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// Compared by its exact text with ImportFileType.CSV; any other value, including empty,
        /// takes the XML branch.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File Type")]
        [Description("Specify the type of the file that will be imported from. For each of them a different set of parameters will be displayed.")]
        [Browsable(true)]
        [Editor(typeof(ImportFileTypeEditor), typeof(PropertyValueEditor))]
        public string fileType { get; set; }

        /// <summary>
        /// The extension check below is case-sensitive, so "data.CSV" or "data.XML" is rejected.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Import File Path")]
        [Description("Enter the path where the file will be selected from, or choose it with the file browser")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        /// <summary>
        /// When given, the name is placed in the SQL as typed, without backtick quoting. When
        /// empty, the CSV file name or the XML table name is used, quoted through QuoteIdentifier.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Table")]
        [Description("Enter the table name where the file will be imported. If left empty it will take the 'Name' of the CSV File or the 'Root Name' from the XML File")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> table { get; set; }

        /// <summary>
        /// Stored as text and read with bool.Parse at run time. Anything other than "true" or
        /// "false" (any letter case) throws FormatException, which ends in the outer catch with
        /// Output false.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("First Row Header")]
        [Description("Specify whether the CSV file includes the header as a first row or not")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [Browsable(true)]
        public string isFirstRowHeader { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was succesful or not ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }


        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    MySqlConnection conn = PersistanceSQLUtils.GetSQLConnection<MySqlConnection>(session, context);
                    FileInfo FilePathInfo = new FileInfo(FilePath.Get(context));
                    // Stays empty when no table has rows, or when the inner try fails before any
                    // text is built.
                    string insertSQL = string.Empty;
                    if (fileType.Equals(ImportFileTypeEditor.ImportFileType.CSV.ToString()))
                    {
                        // Ordinal string comparison, so only the lower-case ".csv" passes.
                        if (!FilePathInfo.Extension.Equals(".csv"))
                        {
                            throw new Exception("Please select a valid '.csv' type file");
                        }
                        // Example: table empty and path "C:\in\people.csv" gives table name
                        // "people".
                        string tableName = (!string.IsNullOrEmpty(table.Get(context))) ? table.Get(context) : Path.GetFileNameWithoutExtension(FilePathInfo.FullName);
                        // Parsing happens outside the inner try, so a missing file or a short row
                        // fails the whole activity.
                        DataTable dt = CsvFileToDatatable(FilePathInfo.FullName, bool.Parse(isFirstRowHeader));
                        // Exceptions while building the statement are caught here and not passed
                        // on; insertSQL keeps whatever text it held at that point.
                        try
                        {
                            if (dt.Rows.Count > 0)
                            {
                                insertSQL = string.IsNullOrEmpty(table.Get(context)) ? " INSERT INTO " + QuoteIdentifier(tableName) + " VALUES" : " INSERT INTO " + table.Get(context) + " VALUES";
                                // Counts rows so the last one can be closed with ");" instead of
                                // "),".
                                int i = 0;
                                foreach (DataRow row in dt.Rows)
                                {
                                    i++;
                                    insertSQL = insertSQL + "(";
                                    for (int x = 0; x < row.ItemArray.Length; x++)
                                    {
                                        // CSV values are always strings, so this null branch is
                                        // reached only for XML data.
                                        if (!DBNull.Value.Equals(row.ItemArray[x]))
                                        {
                                            DateTime dateOut;
                                            // TryParse uses the current culture. A value such as
                                            // "2021-03-04" becomes '2021-03-04 00:00:00', so
                                            // date-like text in any column is rewritten in MySQL
                                            // DATETIME form.
                                            if (DateTime.TryParse(row.ItemArray[x].ToString(), out dateOut))
                                            {
                                                insertSQL = insertSQL + "'" + dateOut.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                                            }
                                            else
                                            {
                                                // Every other value, numbers included, is escaped
                                                // and sent as a quoted string literal.
                                                insertSQL = insertSQL + "'" + MySqlHelper.EscapeString(row.ItemArray[x].ToString()) + "'";
                                            }
                                        }
                                        else
                                        {
                                            insertSQL = insertSQL + "null";
                                        }
                                        if (x < row.ItemArray.Length - 1)
                                        {
                                            insertSQL = insertSQL + ",";
                                        }
                                    }
                                    // Example: two rows of two columns into people give " INSERT
                                    // INTO `people` VALUES('a','1'),('b','2');".
                                    if (i < dt.Rows.Count)
                                    {
                                        insertSQL = insertSQL + "),";
                                    }
                                    else
                                    {
                                        insertSQL = insertSQL + ");";
                                    }
                                }
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        if (!FilePathInfo.Extension.Equals(".xml"))
                        {
                            throw new Exception("Please select a valid '.xml' type file");
                        }
                        var xmlDataSet = new DataSet();
                        try
                        {
                            // The schema is read from the same file first, so
                            // XmlReadMode.ReadSchema builds tables and column types from the
                            // inline schema before loading data.
                            xmlDataSet.ReadXmlSchema(FilePath.Get(context));
                            xmlDataSet.ReadXml(FilePath.Get(context), XmlReadMode.ReadSchema);
                            int i = 0;
                            // The loop variable is also named table, so the table argument is
                            // reached as this.table inside the loop.
                            foreach (DataTable table in xmlDataSet.Tables)
                            {
                                i++;
                                if (table.Rows.Count > 0)
                                {
                                    // insertSQL is reassigned for each table that has rows, so the
                                    // executed statement holds the rows of the last such table
                                    // only.
                                    insertSQL = string.IsNullOrEmpty(this.table.Get(context)) ? " INSERT INTO " + QuoteIdentifier(table.TableName) + " VALUES" : " INSERT INTO " + this.table.Get(context) + " VALUES";
                                    int j = 0;
                                    foreach (DataRow row in table.Rows)
                                    {
                                        j++;
                                        insertSQL = insertSQL + "(";
                                        for (int x = 0; x < row.ItemArray.Length; x++)
                                        {
                                            if (!DBNull.Value.Equals(row.ItemArray[x]))
                                            {
                                                DateTime dateOut;
                                                // Same date handling as the CSV branch; typed XML
                                                // columns are converted with ToString before
                                                // parsing.
                                                if (DateTime.TryParse(row.ItemArray[x].ToString(), out dateOut))
                                                {
                                                    insertSQL = insertSQL + "'" + dateOut.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                                                }
                                                else
                                                {
                                                    insertSQL = insertSQL + "'" + MySqlHelper.EscapeString(row.ItemArray[x].ToString()) + "'";
                                                }
                                            }
                                            else
                                            {
                                                insertSQL = insertSQL + "null";
                                            }
                                            if (x < row.ItemArray.Length - 1)
                                            {
                                                insertSQL = insertSQL + ",";
                                            }
                                        }
                                        // j plays the same part as i in the CSV branch, marking
                                        // the last row of the current table.
                                        if (j < table.Rows.Count)
                                        {
                                            insertSQL = insertSQL + "),";
                                        }
                                        else
                                        {
                                            insertSQL = insertSQL + ");";
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }

                    // One round trip sends the whole INSERT, however many rows it holds.
                    using (MySqlCommand cmd = new MySqlCommand(insertSQL, conn))
                    {
                        using (MySqlDataReader dr = cmd.ExecuteReader())
                        {
                            dr.Close();
                            while (!dr.IsClosed) ;
                        }
                    }
                    Output.Set(context, true);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "File import succeeded", context);
                    }
                    // Reached only after the insert succeeds; on failure the catch block below
                    // does not close the connection.
                    PersistanceSQLUtils.CloseConnection<MySqlConnection>(session.Get(context), conn);
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);
                    String errMsg2 =
                        "An error has occurred. The error is \"" +
                        ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg2 += "\nAdditional error info: \"" +
                            ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errMsg2, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg2);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the whole file and splits each line on commas, with no handling of quoted fields.
        /// The column count is fixed by the first line. An empty file throws at csvRows[0], and a
        /// later line with fewer fields throws IndexOutOfRangeException; extra fields are ignored.
        /// All columns are string-typed.
        /// </summary>
        public DataTable CsvFileToDatatable(string path, bool isFirstRowHeader)
        {
            string[] csvRows = System.IO.File.ReadAllLines(path);
            string[] headerFields = csvRows[0].Split(',');
            int cnt = headerFields.GetLength(0);
            DataTable dt = new DataTable();
            int i = 0;
            if (isFirstRowHeader)
            {
                for (int x = 0; x < cnt; x++)
                {
                    // Header names are lower-cased; a repeated name makes Columns.Add throw
                    // DuplicateNameException.
                    dt.Columns.Add(headerFields[x].ToLower(), typeof(string));
                }
                // Starting the data loop at 1 skips the header line.
                i = 1;
            }
            else
            {
                for (int x = 0; x < cnt; x++)
                {
                    // Without a header, DataTable assigns default column names; only column order
                    // matters for the INSERT.
                    dt.Columns.Add();
                }
            }
            // Blank lines, including a trailing one, still become rows, with an empty first field
            // and missing later fields.
            for (int x = i; x < csvRows.GetLength(0); x++)
            {
                string[] fields = csvRows[x].Split(',');
                DataRow row = dt.NewRow();
                for (int y = 0; y < cnt; y++)
                {
                    row[y] = fields[y];
                }
                dt.Rows.Add(row);

            }
            return dt;
        }

        /// <summary>
        /// Wraps a name in backticks and doubles any backtick inside it, e.g. my`tab becomes
        /// `my``tab`.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }
    }
}
