/*
 * Copies every row of one Oracle table into a new CSV or XML file inside an existing folder, using
 * the connection held by the session argument. Execute gets the connection first, checks the
 * folder, and builds the target path. It stops if the file already exists and Overwrite is the
 * string "False". It then writes the file: for CSV, the reader's result is loaded into a DataTable
 * and written line by line; for XML, a DataSet is filled by an adapter and serialized with
 * WriteXml. On success Output becomes true and the connection is handed back to
 * PersistanceSQLUtils.CloseConnection. Any exception instead sets Output to false, is tracked as a
 * message, and is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    [DisplayName("Export From Database")]
    [CustomDescription("Export data from a Database into an XML or a CSV file")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/OracleSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MySQLExportFromDBDesigner))]
    public sealed class OracleSQLExportFromDB : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults are stored as the enum names' strings, because Execute compares these
        /// properties with ToString() of the same enum values using case-sensitive Equals.
        /// </summary>
        public OracleSQLExportFromDB()
        {
            fileType = ImportFileTypeEditor.ImportFileType.CSV.ToString();
            Overwrite = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// The same object goes to PersistanceSQLUtils twice: once to obtain the OracleConnection
        /// and once to close it after a successful export.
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
        /// Compared exactly with "XML" when choosing the file extension and with "CSV" when
        /// choosing how the file is written.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File Type")]
        [Description("Specify the type of the file that will be created. For each of them a different set of parameters will be displayed")]
        [Browsable(true)]
        [Editor(typeof(ImportFileTypeEditor), typeof(PropertyValueEditor))]
        public string fileType { get; set; }

        /// <summary>
        /// Given without extension; ".xml" or ".csv" is appended, so 'MyNewFile' becomes
        /// MyNewFile.csv in the destination folder for a CSV export.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("File Name")]
        [Description("Enter the name of the XML file or CSV file that will be created. E.g. 'MyNewFile'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> fileName { get; set; }

        /// <summary>
        /// Only the exact string "False" blocks an existing file; any other value lets the export
        /// replace it.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Overwrite")]
        [Description("Specify whether to overwrite the file if it already exists")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Overwrite { get; set; }

        /// <summary>
        /// The folder is never created here; a missing folder ends the run with Output false.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Destination Path")]
        [Description("Enter the path where the file will be created")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }


        /// <summary>
        /// Inserted as written after "SELECT * FROM", and in the XML branch also used as the name
        /// of the DataTable that Fill creates.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Table Name")]
        [Description("Enter the table name from where the export will be made")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> table { get; set; }


        /// <summary>
        /// Becomes the DataSet name and so the XML root element; null or empty falls back to
        /// "Export_XML". The CSV branch does not read it.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Root Name")]
        [Description("Specify the name of the root for the .xml file")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RootName { get; set; }

        #region Outputs

        /// <summary>
        /// Set true only after the file has been written and false whenever the outer catch runs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was succesful or not ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion


        /// <summary>
        /// When Enabled is not Yes, nothing runs and Output is left unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The connection is resolved before any file check, so an invalid session
                    // fails first.
                    OracleConnection conn = PersistanceSQLUtils.GetSQLConnection<OracleConnection>(session, context);

                    DirectoryInfo folder = new DirectoryInfo(this.FolderPath.Get(context));
                    if (!folder.Exists)
                    {
                        throw new DirectoryNotFoundException("Please specify an existing destination folder");
                    }
                    // For fileName 'Sales' and fileType "XML" this yields folder\Sales.xml; any
                    // other fileType yields folder\Sales.csv.
                    string fullPath = fileType.Equals(ImportFileTypeEditor.ImportFileType.XML.ToString()) ? System.IO.Path.Combine(folder.FullName, fileName.Get(context) + ".xml") : System.IO.Path.Combine(folder.FullName, fileName.Get(context) + ".csv");
                    FileInfo fileInfo = new FileInfo(fullPath);

                    if (fileInfo.Exists)
                    {
                        // An existing file with Overwrite "False" throws
                        // OperationCanceledException, which the outer catch turns into Output
                        // false.
                        if (this.Overwrite.Equals(TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString()))
                        {

                            throw new System.OperationCanceledException("Specified file already exists");
                        }
                    }
                    if (this.fileType.Equals(ImportFileTypeEditor.ImportFileType.CSV.ToString()))
                    {
                        // Opening the StreamWriter on the path replaces any existing content. The
                        // writer is disposed by the using(sw) block nested inside the reader's
                        // using.
                        StreamWriter sw = new StreamWriter(fullPath);
                        using (OracleCommand comm = new OracleCommand("SELECT * FROM " + table.Get(context), conn))

                        using (OracleDataReader myReader = comm.ExecuteReader())
                        {
                            using (sw)
                            {
                                //Write the headers.
                                DataSet dataSet = new DataSet();
                                DataTable dtSchema = new DataTable();

                                // Attaching the table to a DataSet with EnforceConstraints off
                                // keeps key or uniqueness information picked up during Load from
                                // rejecting rows.
                                dataSet.Tables.Add(dtSchema);
                                dataSet.EnforceConstraints = false;
                                dtSchema.Load(myReader);

                                // Header names are double-quoted with inner quotes doubled by
                                // QuoteValue, so a column named A"B is written as "A""B".
                                List<string> colList = new List<string>();
                                foreach (DataColumn col in dtSchema.Columns)
                                {
                                    colList.Add(QuoteValue(col.ColumnName));
                                }
                                sw.WriteLine(String.Join(",", colList.ToArray()));

                                //Write all the rows.
                                object[] values = null;
                                // Row values are joined with commas without quoting, using each
                                // value's ToString. DBNull and null become empty fields, so a row
                                // (1, x, null) is written as 1,x,
                                foreach (DataRow dr in dtSchema.Rows)
                                {
                                    values = dr.ItemArray.ToArray();
                                    sw.WriteLine(String.Join(",", values));
                                }
                            }
                        }
                    }
                    else
                    {

                        try
                        {
                            using (OracleCommand command = new OracleCommand("SELECT * FROM " + table.Get(context), conn))
                            {
                                DataSet ds = string.IsNullOrEmpty(RootName.Get(context)) ? new DataSet("Export_XML") : new DataSet(RootName.Get(context));
                                OracleDataAdapter adapter = new OracleDataAdapter(command);
                                adapter.Fill(ds, table.Get(context));

                                // FileMode.Create truncates an existing file; the stream is closed
                                // explicitly after WriteXml.
                                FileStream fs = new FileStream(fullPath, FileMode.Create, FileAccess.Write);
                                ds.WriteXml(fs);
                                fs.Close();
                            }

                        }
                        catch (Exception exc)
                        {
                            // Passes the failure on to the outer catch, which builds the tracked
                            // error message.
                            throw exc;
                        }

                    }
                    this.Output.Set(context, true);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The success message is tracked only when TrackOutputs is Yes, whereas
                        // errors are always tracked.
                        base.TrackData("", "Export succeeded", context);
                    }
                    PersistanceSQLUtils.CloseConnection<OracleConnection>(session.Get(context), conn);
                }
                catch (Exception exception)
                {
                    this.Output.Set(context, false);
                    // For a failure with message "X" and an inner exception, the text is: An error
                    // has occurred. The error is "X", followed by a new line with the inner
                    // exception's full ToString in quotes.
                    string errorMessage = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + errorMessage, context);

                    // With StopOnError not Yes, the activity completes normally and the workflow
                    // learns of the failure only through Output false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        /// <summary>
        /// Wraps a value in double quotes and doubles any embedded quote, e.g. say "hi" becomes
        /// "say ""hi""".
        /// </summary>
        private static string QuoteValue(string value)
        {
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
