/*
 * Opens a file of PostgreSQL rows as a workflow activity, writing the result of a SELECT over the
 * given table text to a CSV or XML file in an existing folder. Execute resolves an Npgsql
 * connection from the session argument and builds the target path from folder, file name and file
 * type. It refuses to continue when the file exists and Overwrite is False. The CSV branch loads
 * the reader into a DataTable and writes a quoted header plus one comma-joined line per row; the
 * XML branch fills a named DataSet and serializes it. Output reports success or failure, and
 * errors are tracked and rethrown only when StopOnError is Yes.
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
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    /// <summary>
    /// Activity shown in the toolbox under the PostgreSQL tree path; its designer properties are
    /// plain strings or workflow arguments read once per Execute.
    /// </summary>
    [DisplayName("Export From Database")]
    [CustomDescription("Export data from a Database into an XML or a CSV file")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PostgresDesigner))]
    public sealed class PostgreSQLExportFromDB : RALVIDORActivityBase
    {

        /// <summary>
        /// File type and Overwrite are strings holding enum names, because Execute compares them by
        /// exact text; a new instance therefore starts as CSV with overwriting allowed.
        /// </summary>
        public PostgreSQLExportFromDB()
        {
            this.fileType = ImportFileTypeEditor.ImportFileType.CSV.ToString();
            this.Overwrite = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }


        /// <summary>
        /// Holds whatever object the connect activity produced; GetSQLConnection turns it into an
        /// NpgsqlConnection, and the same object is passed back to CloseConnection after the
        /// export.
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
        /// Compared with string.Equals against the ImportFileType names, so only exact text such as
        /// "XML" or "CSV" selects a branch.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"File Type")]
        [Description(@"Specify the type of the file that will be created. For each of them a different set of parameters will be displayed")]
        [Browsable(true)]
        [Editor(typeof(ImportFileTypeEditor), typeof(PropertyValueEditor))]
        public string fileType { get; set; }

        /// <summary>
        /// Base name only: Execute appends the extension, so "MyNewFile" with type CSV becomes
        /// MyNewFile.csv in the destination folder.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"File Name")]
        [Description(@"Enter the name of the XML file or CSV file that will be created. E.g. 'MyNewFile'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> fileName { get; set; }

        /// <summary>
        /// Only the exact text "False" blocks an existing file; any other value lets the writer
        /// replace it.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"Overwrite")]
        [Description("Specify whether to overwrite the file if it already exists")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Overwrite { get; set; }

        /// <summary>
        /// Must name a directory that already exists; Execute throws DirectoryNotFoundException
        /// rather than creating it.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"Destination Path")]
        [Description("Enter the path where the file will be created")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// Placed as-is after "SELECT * FROM"; in XML mode the same text also names the DataTable,
        /// and so the element of each exported row.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"Table")]
        [Description("Enter the table(s) from where the export will be made (accepts multiple values separated by comma)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> table { get; set; }

        /// <summary>
        /// Used only by the XML branch as the DataSet name, which becomes the root element; null or
        /// empty falls back to "Export_XML".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"Root Name")]
        [Description("Specify the name of the root for the .xml file")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RootName { get; set; }


        /// <summary>
        /// Set true after the file is written and false in the outer catch, so callers can branch
        /// on it when StopOnError is No.
        /// </summary>
        [Category(@"Read-Only Output")]
        [DisplayName(@"Output")]
        [Description(@"Outputs True or False if the execution was succesful or not ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Does nothing at all unless Enabled is exactly "Yes"; then Output is never set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Resolving the connection first means a bad session fails before any folder
                    // or file checks.
                    NpgsqlConnection sqlConnection = PersistanceSQLUtils.GetSQLConnection<NpgsqlConnection>(session, context);
                    DirectoryInfo dir = new DirectoryInfo(this.FolderPath.Get(context));
                    if (!dir.Exists)
                    {
                        throw new DirectoryNotFoundException("Please specify an existing destination folder");
                    }
                    // Example: folder C:\out, name Orders and type XML give C:\out\Orders.xml; any
                    // other type gives Orders.csv.
                    string filePath = this.fileType.Equals(ImportFileTypeEditor.ImportFileType.XML.ToString()) ? System.IO.Path.Combine(dir.FullName, this.fileName.Get(context) + ".xml") : System.IO.Path.Combine(dir.FullName, this.fileName.Get(context) + ".csv");
                    FileInfo file = new FileInfo(filePath);
                    if (file.Exists)
                    {
                        // An existing file with Overwrite True falls through; the writers below
                        // truncate it.
                        if (this.Overwrite.Equals(TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString()))
                        {
                            throw new OperationCanceledException("Specified file already exists");
                        }
                    }
                    if (this.fileType.Equals(ImportFileTypeEditor.ImportFileType.CSV.ToString()))
                    {
                        // Opening a StreamWriter on a path creates the file or truncates an
                        // existing one.
                        StreamWriter sw = new StreamWriter(filePath);
                        using (var command = new NpgsqlCommand("SELECT * FROM " + table.Get(context) + ";", sqlConnection))
                        {
                            using (NpgsqlDataReader reader = command.ExecuteReader())
                            {
                                using (sw)
                                {
                                    DataSet ds = new DataSet();
                                    DataTable dt = new DataTable();
                                    ds.Tables.Add(dt);
                                    // Turning off constraint enforcement keeps key or uniqueness
                                    // information taken from the reader's schema from rejecting
                                    // rows during Load.
                                    ds.EnforceConstraints = false;
                                    dt.Load(reader);
                                    List<string> valuesOfHeader = new List<string>();
                                    foreach (DataColumn column in dt.Columns)
                                    {
                                        // Header names go through QuoteValue, so a column named
                                        // a"b is written as "a""b".
                                        valuesOfHeader.Add(QuoteValue(column.ColumnName));
                                    }
                                    sw.WriteLine(string.Join(",", valuesOfHeader.ToArray()));
                                    object[] values = null;
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        // Cells are joined with their default text: a row of 7,
                                        // abc and a null cell becomes 7,abc, because DBNull prints
                                        // as an empty string.
                                        values = dr.ItemArray.ToArray();
                                        sw.WriteLine(string.Join(",", values));
                                    }
                                }
                            }
                        };
                    }
                    else
                    {
                        try
                        {
                            using (var command = new NpgsqlCommand("SELECT * FROM " + table.Get(context) + ";", sqlConnection))
                            {
                                // The DataSet name becomes the root element of the written XML.
                                System.Data.DataSet myDataSet = string.IsNullOrEmpty(this.RootName.Get(context))
                                    ? new DataSet("Export_XML")
                                    : new DataSet(this.RootName.Get(context));

                                NpgsqlDataAdapter dataAdapter = new NpgsqlDataAdapter(command);
                                // Fill creates a DataTable named after the table text and loads
                                // every returned row into it.
                                dataAdapter.Fill(myDataSet, table.Get(context));
                                // FileMode.Create truncates an existing file, matching the CSV
                                // branch's overwrite behaviour.
                                System.IO.FileStream myFileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                // WriteXml without a mode writes the data only, with no inline
                                // schema.
                                myDataSet.WriteXml(myFileStream);
                                myFileStream.Close();
                            }
                        }
                        catch (Exception ex)
                        {

                            throw ex;
                        }
                    }

                    // Reached only when the chosen branch finished writing without an exception.
                    this.Output.Set(context, true);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Export succeeded", context);
                    }

                    // The session object goes back with the connection so PersistanceSQLUtils
                    // decides how the connection is closed.
                    PersistanceSQLUtils.CloseConnection<NpgsqlConnection>(session.Get(context), sqlConnection);
                }
                catch (Exception exc)
                {
                    this.Output.Set(context, false);
                    // Example: a missing relation yields: An error has occurred. The error is "…",
                    // with the inner exception's full text appended on a new line when present.
                    string errorMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errorMsg += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + errorMsg, context);
                    // With StopOnError Yes the composed message is rethrown as a new Exception and
                    // the workflow faults; otherwise execution continues with Output false.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the text in double quotes and doubles any inner quote, CSV style: Name "A" becomes
        /// "Name ""A""".
        /// </summary>
        private static string QuoteValue(string value)
        {
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

    }
}
