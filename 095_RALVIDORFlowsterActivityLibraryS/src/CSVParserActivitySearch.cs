/*
 * Reads a delimited text file and keeps only the rows whose value in a named column equals a given
 * string. It returns the result both as a DataTable and as a grid of strings whose first entry
 * holds the column names. Execute drives the steps in order: CreateDataTableFromCSV parses the
 * file and filters the rows, ConvertTable turns the table into string lists, and ConvertToGrid
 * puts the header in front. The grid output is set on every successful run. The Persistable
 * setting decides whether the DataTable output gets the table or null. UniqueValue limits the
 * search to the first match.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Classes;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [CustomDescription("Searches in a csv by column and unique row value")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("CSV Search")]
    [Designer(typeof(StringSearchDesigner))]
    public sealed class CSVParserActivitySearch : RALVIDORActivityBase
    {
        public CSVParserActivitySearch()
        {
            // A new activity starts with Persistable set to "False", so by default the DataTable
            // output is filled.
            this.Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Select Delimiter
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Delimiter")]
        [Description("Enter the delimiter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Delimiter { get; set; }

        /// <summary>
        /// Select Persistance
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance. If this option is enabled only collection output is available")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        /// <summary>
        /// Select Qualifier
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Qualifier")]
        [Description("Enter the Qualifier")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> Qualifier { get; set; }

        /// <summary>
        /// Select Path
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the path")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// Select Column
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Column")]
        [Description("Enter the column name")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Column { get; set; }

        /// <summary>
        /// Select Value
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Value")]
        [Description("Enter the row value")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Value { get; set; }

        /// <summary>
        /// Select Unique Value
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [CustomDescription("If set to 'Yes', the search will stop after the first occurence")]
        [Category("Parameters")]
        [DisplayName("Unique Value")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string UniqueValue { get; set; }

        /// <summary>
        /// Setup Outputs
        /// </summary>
        /// 
        /// Output Result
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the result in a Datatable")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<DataTable> Output { get; set; }

        /// <summary>
        /// Opens the file at path and lets CsvParser split it. Only the first character of
        /// delimiter and of qualifier is used, so an empty string for either one throws an
        /// IndexOutOfRangeException.
        /// </summary>
        private DataTable CreateDataTableFromCSV(string path, string delimiter, string qualifier, string col = "", string value = "")
        {
            var table = new DataTable();
            DataRow row = null;
            using (StreamReader reader = new StreamReader(path))
            {
                // Item1 supplies the header names. Item2 supplies the data lines, and each line is
                // indexed by column position.
                var desc = CsvParser.ParseHeadAndTail(reader, delimiter[0], qualifier[0]);

                System.String[] header = desc.Item1.ToArray();
                var cols = 0;
                // columnPosition starts at 0. If col matches no header name, the filter quietly
                // tests the first column.
                var columnPosition = 0;
                foreach (string column in header)
                {
                    DataColumn newColumn = new DataColumn(column);
                    // DataTable rejects duplicate column names, so a header that repeats a name
                    // makes this Add throw.
                    table.Columns.Add(newColumn);
                    if (column == col)
                    {
                        columnPosition = cols;
                    }
                    cols = cols + 1;
                }
                // Every data line is tested against the chosen column, in the order of the file.
                foreach (var line in desc.Item2)
                {
                    // The comparison is an exact, case-sensitive string equality with the Value
                    // argument.
                    if (line[columnPosition] == value)
                    {
                        row = table.NewRow();
                        // Take(cols) trims each line to the header's width, because an ItemArray
                        // longer than the column count would throw.
                        row.ItemArray = line.Take(cols).ToArray();
                        table.Rows.Add(row);
                        // UniqueValue is compared as the string "Yes". Example: if three lines
                        // hold "x" in the chosen column, "Yes" keeps only the first one, and any
                        // other value keeps all three.
                        if (this.UniqueValue == YesNoEditor.YesNo.Yes.ToString())
                        {
                            break;
                        }
                    }
                }
            }

            return table;
        }
        /// <summary>
        /// Output Result in a collection of type Collection<Collection<string>> (grid, matrix)
        /// </summary>
        /// 
        /// 
        [Category("Read-Only Output")]
        [DisplayName("Collection result")]
        [Description("Outputs the result in a collection of type Collection<Collection<string>> (grid, matrix)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> OutputCollection { get; set; }

        /// <summary>
        /// Builds one list per row, with one string per column in column order. Convert.ToString
        /// turns a DBNull cell into an empty string.
        /// </summary>
        private List<List<string>> ConvertTable(DataTable table)
        {
            return (from DataRow row in table.Rows select (from DataColumn col in table.Columns select Convert.ToString(row[col])).ToList()).ToList();
        }

        /// <summary>
        /// The grid always has one more entry than there are rows, because the header comes first.
        /// Example: two matching rows give three entries, and no matches still give one entry
        /// holding just the column names.
        /// </summary>
        private Collection<Collection<string>> ConvertToGrid(List<List<string>> listCollection, DataTable tb)
        {
            var cols = new Collection<Collection<string>>();

            var Header = new Collection<string>((from DataColumn a in tb.Columns select a.ColumnName).ToList());
            cols.Add(Header);

            foreach (var lst in listCollection)
            {
                Collection<string> row = new Collection<string>(lst);
                cols.Add(row);
            }
            return cols;
        }


        /// <summary>
        /// Main sequence
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // All five arguments are read once from the context here. A missing file or
                    // any parse failure goes straight to the catch block.
                    DataTable parser = CreateDataTableFromCSV(Path.Get(context), Delimiter.Get(context), Qualifier.Get(context), Column.Get(context), Value.Get(context));

                    List<List<string>> structure = ConvertTable(parser);

                    Collection<Collection<string>> result = ConvertToGrid(structure, parser);

                    // The grid is set before the persistence check, so it is available in both
                    // modes.
                    this.OutputCollection.Set(context, result);




                    // The column names are collected only for the tracking record below.
                    List<String> namesOfColumns = parser.Columns.Cast<DataColumn>().Select(a => a.ColumnName).ToList();

                    // A blank value or "False" publishes the DataTable. Any other value, such as
                    // "True", sets the output to null, so only the collection output carries the
                    // data.
                    if (String.IsNullOrWhiteSpace(this.Persistable) || this.Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {
                        this.Output.Set(context, parser);
                    }
                    else
                    {
                        this.Output.Set(context, null);
                    }
                    //Setup Tracking Outputs
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Columns", String.Join(",", namesOfColumns), context);

                        // Writes one tracking entry per matching row. Its fields are joined with
                        // commas, whatever the input delimiter was.
                        foreach (List<string> row in structure)
                        {
                            this.TrackData("Rows", String.Join(",", row), context);
                        }
                    }

                }
                catch (Exception exc)
                {
                    // Error handling matches the other activities: the exception text plus any
                    // inner exception is recorded, then rethrown only when StopOnError is "Yes".
                    var errorMessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errorMessage, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }

                }
            }

        }

    }
}
