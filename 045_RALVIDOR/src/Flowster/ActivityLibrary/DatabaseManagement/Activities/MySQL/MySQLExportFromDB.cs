/*
 * Exports every row of one or more tables on an existing MySQL session into a CSV or XML file. The
 * constructor defaults the type to CSV and allows overwriting. Execute gets the connection and
 * checks that the folder exists, then builds the file path with an extension chosen by the type.
 * It refuses an existing file only when Overwrite is "False" and then runs a SELECT * over the
 * quoted table list. The CSV branch loads a DataTable and writes a quoted header plus one
 * comma-joined line per row. The XML branch fills a DataSet and writes it with WriteXml. Output is
 * true on success; on failure it is false, the error is tracked, and it is rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Management.Automation; //Add reference to S.M.A.dll
using System.Activities;
using System.IO;
using System.Collections.Generic;
using System.Data;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using Npgsql;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
       #region Export Activity 

        [DisplayName("Export From Database")]
        [CustomDescription("Export data from a Database into an XML or a CSV file")]
        [ActivityTreePath("Flowster Solutions/Database Management Systems/MySQL")]
        [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
        [ShowInToolbox(true)]
        [Designer(typeof(MySQLExportFromDBDesigner))]

        public sealed class MySQLExportFromDB : RALVIDORActivityBase
        {
            public MySQLExportFromDB() : base()
            {
                // These defaults apply to a newly created activity; both properties are compared
                // later as plain strings.
                fileType = ImportFileTypeEditor.ImportFileType.CSV.ToString();

                Overwrite = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString(); //Default
            }

        #region Input:
               #region Connection
                    [DefaultValue("")]
                    [Category("Parameters")]
                    [DisplayName("Connection")]
                    [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
                    [Browsable(true)]
                    [RequiredArgument]
                    [ShowDropDown(true)]
                    [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
                    public InArgument<Object> session { get; set; }
                #endregion

            #region File Type
                /// <summary>
                /// Compared against ImportFileTypeEditor's CSV and XML names: XML selects the .xml
                /// extension, and only CSV selects the CSV writer.
                /// </summary>
                [DefaultValue("")]
                [RequiredArgument]
                [Category("Parameters")]
                [DisplayName("File Type")]
                [Description("Specify the type of the file that will be created. For each of them a different set of parameters will be displayed")]
                [Browsable(true)]
                [Editor(typeof(ImportFileTypeEditor), typeof(PropertyValueEditor))]
                public string fileType { get; set; }
            #endregion

            #region File Name
                /// <summary>
                /// The extension is appended, so MyNewFile becomes MyNewFile.csv or MyNewFile.xml.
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
            #endregion           
            
            #region Overwrite File
                /// <summary>
                /// Only the exact string "False" stops an existing file being replaced; any other
                /// value lets it be rewritten.
                /// </summary>
                [RequiredArgument]
                [DefaultValue("")]
                [Category("Parameters")]
                [DisplayName("Overwrite")]
                [Description("Specify whether to overwrite the file if it already exists")]
                [Browsable(true)]
                [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
                public string Overwrite { get; set; }
            #endregion

            #region Destination Folder Path
                [RequiredArgument]
                [DefaultValue("")]
                [Category("Parameters")]
                [DisplayName("Destination Path")]
                [Description("Enter the path where the file will be created")]
                [Browsable(true)]
                [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyValueEditor))]
                [ShowDropDown(true)]
                public InArgument<string> FolderPath { get; set; }
            #endregion

            #region Table Name
                /// <summary>
                /// Split on commas and backtick-quoted by QuoteIdentifierList; the XML branch also
                /// uses the raw text as the DataTable name.
                /// </summary>
                [RequiredArgument]
                [DefaultValue("")]
                [Category("Parameters")]
                [DisplayName("Table")]
                [Description("Enter the table(s) from where the export will be made (accepts multiple values separated by comma)")]
                [Browsable(true)]
                [ShowDropDown(true)]
                [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
                public InArgument<string> table { get; set; }
            #endregion

            #region RootName
                /// <summary>
                /// Becomes the DataSet name and so the XML root element; when empty, Export_XML is
                /// used.
                /// </summary>
                [DefaultValue("")]
                [Category("Parameters")]
                [DisplayName("Root Name")]
                [Description("Specify the name of the root for the .xml file")]
                [Browsable(true)]
                [ShowDropDown(true)]
                [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
                public InArgument<string> RootName { get; set; }
            #endregion
        #endregion

        #region Output
                #region Output
                    /// <summary>
                    /// Set to true after the file is written and to false in the outer catch.
                    /// </summary>
                    [Category("Read-Only Output")]
                    [DisplayName("Output")]
                    [Description("Outputs True or False if the execution was succesful or not ")]
                    [ShowDropDown(true)]
                    [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
                    public OutArgument<Boolean> Output { get; set; }
                #endregion
            #endregion

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {

            // Unless Enabled equals "Yes", nothing runs and Output stays unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    //Create connection
                    MySqlConnection Connection = PersistanceSQLUtils.GetSQLConnection<MySqlConnection>(session, context);
                        
                    //Check the destination Folder
                    DirectoryInfo directory = new DirectoryInfo(FolderPath.Get(context));

                    if (!directory.Exists)
                    {
                        throw new DirectoryNotFoundException("Please specify an existing destination folder");
                    }

                    //Create the file path
                    string filePath = fileType.Equals(ImportFileTypeEditor.ImportFileType.XML.ToString()) ? Path.Combine(directory.FullName, fileName.Get(context) + ".xml") : Path.Combine(directory.FullName, fileName.Get(context) + ".csv");

                    //If file exists Check the overwriting flag
                    FileInfo file = new FileInfo(filePath);
                    // The overwrite check runs only when the file is already there.
                    if (file.Exists)
                        if (Overwrite.Equals(TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString()))
                            throw new OperationCanceledException("Specified file already exists");
                    if (fileType.Equals(ImportFileTypeEditor.ImportFileType.CSV.ToString()))
                    {

                        // StreamWriter(string) creates or truncates the file; the using block
                        // below disposes it.
                        StreamWriter sw = new StreamWriter(filePath);
                        // With several tables, the comma list in FROM is a cross join, so each
                        // output line holds the columns of every listed table.
                        using (MySqlCommand cmd = new MySqlCommand("SELECT * FROM " + QuoteIdentifierList(table.Get(context)) + ";", Connection))
                        {
                            using (MySqlDataReader dr = cmd.ExecuteReader())
                            {
                                using (sw)
                                {

                                    // Constraints are switched off on the DataSet before Load, so
                                    // key or uniqueness information from the reader's schema is
                                    // not enforced on the loaded rows.
                                    DataSet dataSet = new DataSet();
                                    DataTable dt = new DataTable();
                                    dataSet.Tables.Add(dt);
                                    dataSet.EnforceConstraints = false;
                                    dt.Load(dr);

                                    

                                    List<string> lineItems = new List<string>();
                                    // Only the header cells go through QuoteValue.
                                    foreach (DataColumn dataColumn in dt.Columns)
                                    {
                                        lineItems.Add(QuoteValue(dataColumn.ColumnName));
                                    }
                                    sw.WriteLine(string.Join(",", lineItems.ToArray()));

                                    object[] values = null;
                                    foreach (DataRow dataRow in dt.Rows)
                                    {
                                        values = dataRow.ItemArray.ToArray();
                                        // string.Join uses each value's ToString with no quoting,
                                        // so a NULL (DBNull) becomes an empty field.
                                        sw.WriteLine(string.Join(",", values));
                                    }
                                    
                                }
                            }
                        }

                    }
                    else
                    {
                        try
                        {

                            using (MySqlCommand cmd = new MySqlCommand("SELECT * FROM " + QuoteIdentifierList(table.Get(context)) + ";", Connection))
                            {

                                // The DataSet name is the element that wraps all rows in the XML
                                // file.
                                DataSet ds = string.IsNullOrEmpty(RootName.Get(context)) ? new DataSet("Export_XML") : new DataSet(RootName.Get(context));

                                MySqlDataAdapter da = new MySqlDataAdapter(cmd);

                                // Fill creates a table named after the raw input, and that name
                                // becomes the element for each row.
                                da.Fill(ds, table.Get(context));

                                // FileMode.Create replaces any existing file.
                                FileStream file1 = new FileStream(filePath, FileMode.Create, FileAccess.Write);

                                ds.WriteXml(file1);

                                file1.Close();
                            }

                        }
                        catch (Exception e)
                        {
                            // Passes the exception on to the outer catch, which sets Output to
                            // false and tracks it.
                            throw e;
                        }

                    }

                    Output.Set(context, true);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Export succeeded", context);
                    }

                    // Reached only after both branches finish without an exception.
                    PersistanceSQLUtils.CloseConnection<MySqlConnection>(session.Get(context), Connection);



                }
                catch (Exception ex)
                {
                    // Output is set to false before the message is built, so it holds false even
                    // when the exception is rethrown.
                    Output.Set(context, false);
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + errorMessage, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }

                }
            }


        } //Execute


            #endregion

            #region Methods
                /// <summary>
                /// Wraps a value in double quotes and doubles any inner quote, so He said "hi"
                /// becomes "He said ""hi""".
                /// </summary>
                static string QuoteValue(string value)
                {
                    return "\"" + value.Replace("\"", "\"\"") + "\"";
                }

                /// <summary>
                /// Splits on commas, then on dots, trims spaces and outer backticks, doubles inner
                /// backticks, and backtick-quotes each part. For example, shop.orders, users
                /// becomes `shop`.`orders`, `users`, and `my`tbl` becomes `my``tbl`.
                /// </summary>
                static string QuoteIdentifierList(string value)
                {
                    return string.Join(", ", value.Split(',').Select(name =>
                        string.Join(".", name.Trim().Split('.').Select(part =>
                            "`" + part.Trim().Trim('`').Replace("`", "``") + "`"))));
                }
            #endregion

        } 
        #endregion
}
