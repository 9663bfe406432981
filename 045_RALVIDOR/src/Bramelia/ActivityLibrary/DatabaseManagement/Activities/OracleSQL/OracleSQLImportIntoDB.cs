/*
 * Loads rows from a CSV or XML file into Oracle by building one INSERT ALL statement as text and
 * running it over the connection from the session argument. In the CSV branch, the file's
 * extension is checked and the target table is taken from the table argument or the file name.
 * That name is checked by QualifiedSqlName, and CsvFileToDatatable parses the file into string
 * columns. In the XML branch, the file's schema and data are read into a DataSet with DTD
 * processing prohibited, and a statement is built for each table that has rows. The statement in
 * query is then executed. Output, tracking, connection closing and StopOnError handling follow the
 * same pattern as the export activity.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Xml;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using Oracle.ManagedDataAccess.Client;
using System.Globalization;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    [DisplayName("Import into Database")]
    [CustomDescription("Import data into a Database from an XML or a CSV file")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/OracleSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MySQLImportIntoDBDesigner))]
    public sealed class OracleSQLImportIntoDB : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults are enum names as strings: fileType "XML" and isFirstRowHeader "False", the
        /// latter later read with Boolean.Parse.
        /// </summary>
        public OracleSQLImportIntoDB()
        {
            fileType = ImportFileTypeEditor.ImportFileType.XML.ToString();
            isFirstRowHeader = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Handed to PersistanceSQLUtils to get the OracleConnection used for name checks and the
        /// insert, and again to close it after success.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("OracleSQL Host connection. The Output from Connect to OracleSQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }


        /// <summary>
        /// Exactly "CSV" selects the CSV branch; every other value falls to the XML branch.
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
        /// Its extension must be exactly ".csv" or ".xml" in lower case for the chosen branch;
        /// ".CSV" is rejected.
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
        /// A non-empty value overrides the derived name, including for every table of an XML file.
        /// Either way the name passes through QualifiedSqlName.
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
        /// Read with Boolean.Parse, so it must be "True" or "False" in any letter case; any other
        /// text throws FormatException, which ends in Output false.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("First Row Header")]
        [Description("Specify whether the CSV file includes the header as a first row or not")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [Browsable(true)]
        public string isFirstRowHeader { get; set; }


        #region Outputs

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was succesful or not ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion


        /// <summary>
        /// Does nothing, and leaves Output unset, when Enabled is not Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    OracleConnection conn = PersistanceSQLUtils.GetSQLConnection<OracleConnection>(session, context);

                    FileInfo fileInfo = new FileInfo(this.FilePath.Get(context));
                    // Stays empty unless a branch builds an INSERT ALL statement.
                    string query = string.Empty;
                    if (this.fileType.Equals(ImportFileTypeEditor.ImportFileType.CSV.ToString()))
                    {
                        if (!fileInfo.Extension.Equals(".csv"))
                        {
                            throw new Exception("Please select a valid '.csv' type file");
                        }
                        // For C:\data\orders.csv with an empty table argument, the name "orders"
                        // is sent to DBMS_ASSERT before being placed in the statement.
                        string tableName = QualifiedSqlName(conn, (!string.IsNullOrEmpty(table.Get(context))) ? table.Get(context) : Path.GetFileNameWithoutExtension(fileInfo.FullName));
                        DataTable dt = CsvFileToDatatable(fileInfo.FullName, Boolean.Parse(this.isFirstRowHeader));

                        try
                        {
                            // Two rows (a,b) and (c,d) into T produce: INSERT ALL  INTO T
                            // VALUES('a','b')   INTO T VALUES('c','d') SELECT 1 FROM DUAL.
                            if (dt.Rows.Count > 0)
                            {
                                query = @"INSERT ALL";
                                int rowCounter = 0;
                                foreach (DataRow myRow in dt.Rows)
                                {
                                    query += "  INTO " + tableName + " VALUES";
                                    rowCounter++;
                                    query += "(";
                                    for (int i = 0; i < myRow.ItemArray.Length; i++)
                                    {
                                        // DBNull becomes the bare literal null, unquoted.
                                        if (!DBNull.Value.Equals(myRow.ItemArray[i]))
                                        {
                                            DateTime _datetime;
                                            // Text that DateTime.TryParse accepts under the
                                            // current culture is rewritten with the fixed pattern
                                            // shown and the invariant culture. All other text is
                                            // quoted with single quotes doubled, so O'Neil becomes
                                            // 'O''Neil'.
                                            query += DateTime.TryParse(myRow.ItemArray[i].ToString(), out _datetime) ? "'" + _datetime.ToString("yyyy-dd-MM hh:mm:ss", CultureInfo.InvariantCulture) + "'" : "'" + myRow.ItemArray[i].ToString().Replace("'", "''") + "'";
                                        }
                                        else
                                        {
                                            query += "null";
                                        }

                                        //Every ',' that we put is a new column on the table.
                                        if (i < myRow.ItemArray.Length - 1)
                                        {
                                            query += ",";
                                        }
                                    }
                                    // Every row but the last ends with ") "; the last closes with
                                    // the SELECT 1 FROM DUAL subquery, which INSERT ALL requires.
                                    if (rowCounter < dt.Rows.Count)
                                    {
                                        query += ") ";
                                    }
                                    else
                                    {
                                        query += ") SELECT 1 FROM DUAL";
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        if (!fileInfo.Extension.Equals(".xml"))
                        {
                            throw new Exception("Please select a valid '.xml' type file");
                        }
                        DataSet _resDataSet = new DataSet();

                        try
                        {
                            // Prohibiting DTDs and clearing the resolver means no DTD is processed
                            // and no external resource is fetched while reading.
                            XmlReaderSettings xmlSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                            // The file is opened twice: the first reader loads the schema into the
                            // DataSet, and the second reads the data in ReadSchema mode into the
                            // tables that schema defines.
                            using (XmlReader schemaReader = XmlReader.Create(this.FilePath.Get(context), xmlSettings))
                            {
                                _resDataSet.ReadXmlSchema(schemaReader);
                            }
                            using (XmlReader dataReader = XmlReader.Create(this.FilePath.Get(context), xmlSettings))
                            {
                                _resDataSet.ReadXml(dataReader, XmlReadMode.ReadSchema);
                            }

                            // Tables without rows add nothing to query.
                            foreach (DataTable _dTable in _resDataSet.Tables)
                            {
                                //We only take into account the tables that include rows
                                if (_dTable.Rows.Count > 0)
                                {
                                    // Without a table argument, each DataTable's own name, taken
                                    // from the XML, becomes the target after validation.
                                    string targetTable = QualifiedSqlName(conn, string.IsNullOrEmpty(table.Get(context)) ? _dTable.TableName : table.Get(context));
                                    query = @"INSERT ALL";
                                    int row = 0;
                                    foreach (DataRow myRow in _dTable.Rows)
                                    {
                                        query += "  INTO " + targetTable + " VALUES";
                                        row++;
                                        query += "(";
                                        for (int i = 0; i < myRow.ItemArray.Length; i++)
                                        {
                                            if (!DBNull.Value.Equals(myRow.ItemArray[i]))
                                            {
                                                DateTime _datetime;
                                                query += DateTime.TryParse(myRow.ItemArray[i].ToString(), out _datetime) ? "'" + _datetime.ToString("yyyy-dd-MM hh:mm:ss", CultureInfo.InvariantCulture) + "'" : "'" + myRow.ItemArray[i].ToString().Replace("'", "''") + "'";
                                            }
                                            else
                                            {
                                                query += "null";
                                            }

                                            //Every ',' that we put is a new column on the table.
                                            if (i < myRow.ItemArray.Length - 1)
                                            {
                                                query += ",";
                                            }
                                        }
                                        // Same row-ending rule as the CSV branch: only the last
                                        // row of the table closes with SELECT 1 FROM DUAL.
                                        if (row < _dTable.Rows.Count)
                                        {
                                            query += ") ";
                                        }
                                        else
                                        {
                                            query += ") SELECT 1 FROM DUAL";
                                        }
                                    }
                                }

                            }
                        }
                        catch
                        {
                        }

                    }
                    // The insert runs through ExecuteReader. The reader is closed at once, and the
                    // empty loop spins until IsClosed reports true before the using blocks dispose
                    // the command.
                    using (OracleCommand command = new OracleCommand(query, conn))
                        using (OracleDataReader reader = command.ExecuteReader())
                        {
                            reader.Close();
                            while (!reader.IsClosed) ;//We wait till the reader is closed
                        }
                    // Reached only after the statement has executed without an exception.
                    this.Output.Set(context, true);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("", "File import succeeded", context);
                    }
                    // Reached only on success; the catch below does not call CloseConnection.
                    PersistanceSQLUtils.CloseConnection<OracleConnection>(session.Get(context), conn);
                }
                catch (Exception exception)
                {
                    // Same message building as the export: the outer message, plus the inner
                    // exception's full text on a new line when one exists. It is always tracked
                    // and rethrown only when StopOnError is Yes.
                    this.Output.Set(context, false);
                    string errorMessage = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        /// <summary>
        /// Sends the name as the bind variable :name to DBMS_ASSERT.QUALIFIED_SQL_NAME. That call
        /// returns the input when it is a valid, possibly dotted, SQL name and raises an Oracle
        /// error otherwise, which surfaces as an exception caught in Execute. The returned text,
        /// not the original argument, is what goes into the statement.
        /// </summary>
        private static string QualifiedSqlName(OracleConnection conn, string name)
        {
            using (OracleCommand command = new OracleCommand("SELECT DBMS_ASSERT.QUALIFIED_SQL_NAME(:name) FROM DUAL", conn))
            {
                command.Parameters.Add("name", OracleDbType.Varchar2).Value = name;
                return Convert.ToString(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Splits every line on bare commas with no quote handling, so a quoted field containing a
        /// comma becomes two fields. The first line fixes the column count: "id,name" gives two
        /// string columns, named id and name when it is a header (lower-cased), or column1 and
        /// column2 otherwise. An empty file throws on csvRows[0]. Repeated header names throw on
        /// Columns.Add.
        /// </summary>
        public DataTable CsvFileToDatatable(string path, bool isFirstRowHeader)
        {
            string[] csvRows = System.IO.File.ReadAllLines(path);
            string[] fields = null;
            fields = csvRows[0].Split(',');
            int cols = fields.GetLength(0);
            DataTable dataTable = new DataTable();
            int headerRow = 0;
            if (isFirstRowHeader)
            {
                for (int cIndex = 0; cIndex < cols; cIndex++)
                {
                    dataTable.Columns.Add(fields[cIndex].ToLower(), typeof(string));
                }
                headerRow = 1;
            }
            else
            {
                for (int cIndex = 0; cIndex < cols; cIndex++)
                {
                    dataTable.Columns.Add("column" + (cIndex + 1), typeof(string));
                }
            }
            // Starts at 1 when the first line is a header. A later line with fewer fields than the
            // first throws IndexOutOfRangeException, and extra fields are dropped.
            for (int i = headerRow; i < csvRows.GetLength(0); i++)
            {
                fields = csvRows[i].Split(',');
                DataRow dataRow = dataTable.NewRow();
                for (int j = 0; j < cols; j++)
                {
                    dataRow[j] = fields[j];
                }
                dataTable.Rows.Add(dataRow);
            }

            return dataTable;
        }


    }
}
