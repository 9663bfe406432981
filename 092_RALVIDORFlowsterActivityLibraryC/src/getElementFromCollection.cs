/*
 * Copies any non-generic collection into an indexable list and reads one element from it. The
 * index is either an integer or a name looked up in a comma-separated list of names. The activity
 * outputs the element count, the element as a string, the element converted to InputType, and a
 * comma-joined string of all elements. Outputs are set in that order, so a failure partway leaves
 * the later outputs unset. Errors go through the same track-then-maybe-rethrow path as the other
 * activities, governed by StopOnError.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Validation;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.ActivityLibrary.Collections.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Collections.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Get Element from Collection")]
    [CustomDescription("Returns an element from a specified index from the given Input Collection")]
    [ActivityTreePath("Flowster Solutions/Collections")]
    [Designer(typeof(getElementFromCollectionDesigner))]
    [ShowInToolbox(true)]
    public sealed class getElementFromCollection : RALVIDORActivityBase
    {
        public InArgument<Object> c; // required for injecting r-values from the current hidden variable collection

        [Category("Parameters")]
        [DisplayName("Input Collection")]
        [Description("Input Collection. Bind this parameter with a collection type Output parameter from an activity.")]
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> inputCollection { get; set; }

        [Category("Parameters")]
        [DefaultValue("0")]
        [DisplayName("Filter Index")]
        [Description("Index of the column from where you wish to extract the element (can be an integer or one of the name indexes specified in the 'Name indexes' parameter). If no value is specified, '0' is set by default.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilterIndex { get; set; }

        [Category("Parameters")]
        [DisplayName("Collection Type")]
        [Description("Select the type of the input collection")]
        [Browsable(true)]
        [Editor(typeof(TypePresenterEditor), typeof(ExtendedPropertyValueEditor))]
        public Type InputType { get; set; }

        [Category("Parameters")]
        [DisplayName("Name Indexes")]
        [Description("Name of the column indexes of the current collection, separated by comma ','")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> NameIndexes { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Collection Count")]
        [Description("Outputs an integer equal to the collection count")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> CollectionCount { get; set; }

        // Define an activity output argument of type string
        [Category("Read-Only Output")]
        [DisplayName("Element")]
        [Description("Outputs the string value of the element indicated by the 'Filter index' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputElement { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Element Object")]
        [Description("Outputs the element indicated by the 'Filter index' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Object> OutputElementObject { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("CSV String")]
        [Description("Outputs a string containing the elements of the collection separated by ','")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputCSV { get; set; }


        /// <summary>
        /// FilterIndex defaults to "0" and InputType to string, so an unconfigured activity returns
        /// the first element as a string.
        /// </summary>
        public getElementFromCollection()
        {
            // Default for Expected Index
            this.FilterIndex = "0";
            this.InputType = typeof(string);
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == ((YesNoEditor.YesNo)0).ToString())
            {
                try
                {                  
                    ICollection collection = (ICollection) Activator.CreateInstance(typeof(Collection<>).MakeGenericType(new[]{this.InputType}));
                    // The bound value must implement ICollection; otherwise the cast throws
                    // InvalidCastException. A null value makes the foreach below throw. Both cases
                    // end in the catch block.
                    ICollection inputCol = (ICollection) (this.inputCollection.Get(context));
                    // Copying into Collection<Object> gives positional indexing, which plain
                    // ICollection does not offer.
                    Collection<Object> newCol = new Collection<Object>();

                    foreach (Object obj in inputCol)
                    {
                        newCol.Add(obj);
                    }

                    Regex sendIDsplitByComma = new Regex(",");
                    string[] fieldNameIndexes = new string[] { };

                    try
                    {
                        // If NameIndexes is unset or evaluates to null, the split fails. The empty
                        // catch then leaves fieldNameIndexes as an empty array, so only numeric
                        // indexes can work. Names are not trimmed here but are trimmed at
                        // comparison.
                        fieldNameIndexes = sendIDsplitByComma.Split(this.NameIndexes.Get(context));
                    }
                    catch { }

                    // Trimming lets " 2 " parse as 2 and " name" match a name.
                    String expIdx = this.FilterIndex.Get(context).Trim();

                    // The count is set and tracked before the element lookup, so it is available
                    // even when the index turns out to be invalid.
                    this.CollectionCount.Set(context, newCol.Count);
                    if (this.TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                        TrackData("Collection Count", newCol.Count.ToString(), context);

                    int searchedIndex = 0;
                    // A string that parses as an integer is always used as a position, even if it
                    // also appears among the names. TryParse leaves searchedIndex at 0 on failure,
                    // so an unmatched name falls back to the first element.
                    if (!Int32.TryParse(expIdx, out searchedIndex))
                    {
                        for (int i = 0; i < fieldNameIndexes.Length; i++)
                        {
                            // The first matching name wins. For example, NameIndexes "id, name,
                            // age" with FilterIndex "name" gives index 1.
                            if (fieldNameIndexes[i].Trim() == expIdx)
                            {
                                searchedIndex = i;
                                break;
                            }
                        }
                    }

                    // A negative index, one at or past Count, or any index on an empty collection
                    // throws ArgumentOutOfRangeException. A null element throws on ToString.
                    this.OutputElement.Set(context, newCol[searchedIndex].ToString());
                    // Convert.ChangeType needs the element to implement IConvertible, unless it is
                    // already of InputType. With the default of string, any IConvertible element
                    // is turned into its string form.
                    var result = Convert.ChangeType(newCol[searchedIndex], this.InputType);
                    this.OutputElementObject.Set(context, result);
                    if (this.TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                        TrackData("Element", newCol[searchedIndex].ToString(), context);

                    // Every element is followed by a comma, so [a,b] gives "a,b," and an empty
                    // collection gives "". Commas inside elements are not escaped.
                    String csvString = "";
                    for (int i = 0; i < newCol.Count; i++)
                    {
                        csvString += newCol[i].ToString() + ",";
                    }

                    this.OutputCSV.Set(context, csvString);
                    if (this.TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                        TrackData("CSV String", csvString, context);
                }
                catch (Exception ex)
                {
                    String exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // If the exception reported has an inner exception then there must be more information that could be useful
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Throw the exception on in case it is important to the progression of the Workflow
                    TrackData("", "Error : " + exceptionMessage, context);

                    // With StopOnError not matching, the activity completes with only the outputs
                    // set before the failure.
                    if (this.StopOnError == ((YesNoEditor.YesNo)0).ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                }

            }
        }
    }
}
