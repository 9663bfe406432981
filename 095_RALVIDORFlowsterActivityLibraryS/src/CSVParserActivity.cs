using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.Utils;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    /// <summary>
    /// This class represents the CSVParser Activity and should allow parse different types of CSV sources
    /// </summary>
    [CustomDescription("CSV Parser")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("CSV Parser")]
    [Designer(typeof(StringSearchDesigner))]
    public sealed class CSVParserActivity : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Persistable defaults to False, so the DataTable output is set unless the user changes
        /// it.
        /// </summary>
        public CSVParserActivity()
        {
            //Default value on the enum
            Persistable = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        #region Input Properties

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Delimiter")]
        [Description("Enter the delimiter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Delimiter { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance. " +
                     "If this option is enabled only collection output is available")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Qualifier")]
        [Description("Enter the Qualifier")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Qualifier { get; set; }

        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Enter the path")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Path { get; set; }

        #endregion Input Properties

        #region Output Properties

        [Category("Read-Only Output")]
        [DisplayName("Collection result")]
        [Description("Outputs the result in a collection of type Collection<Collection<string>> (grid, matrix)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> OutputCollection { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the result in a Datatable")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<DataTable> Output { get; set; }

        #endregion Output Properties

        #region Helpers

        /// <summary>
        /// Convert a <see cref="DataTable"/> to a Collection of <see cref="Collection{T}"/>
        /// from <see cref="https://stackoverflow.com/questions/7054088/convert-datatable-to-string-a-collection-of-list-or-a-collection-of-collect/7055105"/>
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private List<List<string>> ConvertTable(DataTable table)
        {
            // This gives one inner list per data row, in column order. Convert.ToString turns
            // DBNull into empty strings, so cells missing from short lines come out empty.
            return (from DataRow row in table.Rows
                    select (from DataColumn col in table.Columns
                            select Convert.ToString(row[col])).ToList()).ToList();
        }

        /// <summary>
        /// Convert a List<List<string>> to Collection<Collection<string>>
        /// </summary>
        /// <param name="listCollection"></param>
        /// <returns></returns>
        private Collection<Collection<string>> ConvertToGrid(List<List<string>> listCollection, DataTable tb)
        {
            // The first inner collection holds the column names, followed by one per data row, so
            // 3 data lines give 4 entries.
            var migrid = new Collection<Collection<string>>();
            var columnsCollection = new Collection<string>(
                    tb.Columns.Cast<DataColumn>().Select(a => a.ColumnName).ToList()
                );
            migrid.Add(columnsCollection);

            foreach(var oneRow in listCollection)
            {
                // Each Collection wraps the row's list rather than copying it.
                var levels = new Collection<string>((System.Collections.Generic.IList<string>)oneRow);
                migrid.Add(levels);
            }

            return migrid;
        }

        /// <summary>
        /// Create <see cref="DataTable"/> from CSV,
        /// Main function used for CSV Parser
        /// </summary>
        /// <param name="path"></param>
        /// <param name="delimiter"></param>
        /// <param name="qualifier"></param>
        private DataTable CreateDataTableFromCSV(String path, String delimiter, String qualifier)
        {
            DataTable myTable = new DataTable();
            DataRow myTempRow = null;

            // Rows are consumed inside the using block, so reading finishes before the reader is
            // closed even if the parser yields lines lazily.
            using(var reader = new StreamReader(path))
            {
                // Only the first character of Delimiter and Qualifier is used. An empty or null
                // argument throws here and is reported by the catch.
                var csv = CsvParser.ParseHeadAndTail(reader, delimiter[0], qualifier[0]);
                var header = csv.Item1.ToArray();

                var colCount = 0;
                // Column names come from the header line, and a repeated name makes Columns.Add
                // throw a DuplicateNameException.
                foreach(string head in header)
                {
                    myTable.Columns.Add(new DataColumn(head));
                    colCount += 1;
                }

                foreach(var line in csv.Item2)
                {
                    myTempRow = myTable.NewRow();
                    // Take drops fields beyond the header count, since a longer ItemArray throws.
                    // A shorter line leaves the remaining cells as DBNull.
                    myTempRow.ItemArray = line.Take(colCount).ToArray();
                    //Add row and continue
                    myTable.Rows.Add(myTempRow);
                }
            }
            //Return the Datatable
            return myTable;
        }

        #endregion Helpers

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            if(Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The whole file is read before any output is set, so a read failure leaves
                    // both outputs unset.
                    DataTable result = CreateDataTableFromCSV(Path.Get(context),
                                                              Delimiter.Get(context),
                                                              Qualifier.Get(context));

                    //Serialization of a DataTable is not working even when doing it thread safe, the Conversion operate in two layers
                    //In order to return a Collection there is a conversion to List first then to Collection

                    //First DataTable is converted to List<List<string>>

                    var getColumns = result.Columns.Cast<DataColumn>().Select(a => a.ColumnName).ToList();
                    var getRows = ConvertTable(result);

                    //Then List<List<string>> is converted to Collection<Collection<string>>

                    var getGrid = ConvertToGrid(getRows, result);

                    //Is transformed to Collection of Collection, then return to Activity Grid
                    OutputCollection.Set(context, getGrid);

                    //Return a Collection will avoid directly an unserialized DataTable to Flowster
                    //but will output a not debugable collection when the activity is used outside of arguments

                    if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {
                        // This branch is reached for an empty or False Persistable. Any other
                        // value sends null to Output instead, while OutputCollection above is set
                        // either way.
                        Output.Set(context, result);
                    }
                    else
                    {
                        // if persistable was set to True, workflow.Load was broken when no activities are next in flow. Output needed to be null during debug in this scenario
                        Output.Set(context, null);
                    }

                    if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracking writes one entry for the header and one per data row, with
                        // fields joined by commas and no quoting.
                        TrackData("Columns", String.Join(",", getColumns), context);

                        foreach(var row in getRows)
                        {
                            TrackData("Rows", String.Join(",", row), context);
                        }
                    }
                }
                catch(Exception ex)
                {
                    // As in the other activities, the error is swallowed unless StopOnError is
                    // Yes. It is then rethrown as a plain Exception carrying only the message
                    // text.
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if(ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    if(StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        #endregion Execute
    }
}
