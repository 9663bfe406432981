/*
 * Returns a reordered copy of a list of key/value pairs, sorted by key or by value, ascending or
 * descending. Both choices are defaulted in the constructor to member 0 of their editor enums.
 * sortAfter is a plain string property fixed in the designer, while orderByDirection is an
 * argument evaluated per run. The sorted list is written to Output. It shares the Enabled,
 * TrackOutputs and StopOnError handling used by the other activities here: errors are tracked and
 * rethrown only when StopOnError matches the name of YesNo value 0.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Validation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Collections.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Collections.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Sort KeyValuePairs")]
    [CustomDescription("Sorts a list of KeyValuePairs")]
    [ActivityTreePath("Flowster Solutions/Collections/ListOfKeyValuePair")]
    [Designer(typeof(SortKeyValuePairsDesigner))]
    [ShowInToolbox(true)]
    public sealed class SortKeyValuePairs<T, Q> : RALVIDORActivityBase
    {
        public InArgument<Object> c; // required for injecting r-values from the current hidden variable collection

        [Category("Parameters")]
        [DisplayName("Input Collection")]
        [Description("Input Collection. Specify the List of KeyValuePairs for the Add operation")]
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<List<KeyValuePair<T, Q>>> inputCollection { get; set; }

        [Category("Parameters")]
        [DisplayName("Sort After")]
        [Description("Specify whether to sort after Keys or Values")]
        [Browsable(true)]
        [Editor(typeof(KeyValuePairsSortAfterEditor), typeof(PropertyValueEditor))]
        public string sortAfter { get; set; }

        [Category("Parameters")]
        [DisplayName("Order by direction")]
        [Description("Choose to order the resulted rows in ASC or DESC direction")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(SortDirectionEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> orderByDirection { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Collection")]
        [Description("Outputs the resulting List of KeyValuePairs")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<T, Q>>> Output { get; set; }


        /// <summary>
        /// The defaults are the string names of value 0 of each enum, which are exactly the strings
        /// Execute compares against. A fresh activity therefore takes the key branch and the
        /// OrderBy branch.
        /// </summary>
        public SortKeyValuePairs()
        {
            // Default values
            this.orderByDirection = ((SortDirectionEditor.SortDirection) 0).ToString();
            // sortAfter is a plain string, not an argument, so it cannot be bound to a workflow
            // variable and is compared as stored.
            this.sortAfter = ((KeyValuePairsSortAfterEditor.SortAfter) 0).ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // With Enabled not matching, Execute does nothing and Output remains unset.
            if (this.Enabled == ((YesNoEditor.YesNo)0).ToString())
            {
                try
                {
                    List<KeyValuePair<T, Q>> collection = this.inputCollection.Get(context);
                    // A null input is treated as an empty list; the sort then returns an empty
                    // list.
                    collection = collection ?? new List<KeyValuePair<T, Q>>();
                    // Sort the list
                    if (this.sortAfter == ((KeyValuePairsSortAfterEditor.SortAfter)0).ToString())
                    {
                        // Sort after Keys
                        if (this.orderByDirection.Get(context) == ((SortDirectionEditor.SortDirection) 0).ToString())
                        {
                            // OrderBy uses the default comparer for T and is stable, so equal keys
                            // keep their input order. For example, [(b,1),(a,2),(a,0)] becomes
                            // [(a,2),(a,0),(b,1)]. If T has no default ordering, ToList throws and
                            // the catch below handles it.
                            collection = collection.OrderBy(x => x.Key).ToList();
                        }
                        else
                        {
                            // Sort DESC
                            collection = collection.OrderByDescending(x => x.Key).ToList();
                        }
                        
                    }
                    else
                    {
                        // Sort after Values
                        if (this.orderByDirection.Get(context) == ((SortDirectionEditor.SortDirection) 0).ToString())
                        {
                            // Any sortAfter string other than the name of SortAfter value 0 lands
                            // here, including null. Every such string sorts by Value with Q's
                            // default comparer.
                            collection = collection.OrderBy(x => x.Value).ToList();
                        }
                        else
                        {
                            // Sort DESC
                            collection = collection.OrderByDescending(x => x.Value).ToList();
                        }
                    }
                    
                    // OrderBy and ToList build a new list, so the input list is left in its
                    // original order and Output receives the new one.
                    this.Output.Set(context, collection);

                    // Tracking only reports that the sort happened, not the resulting order.
                    if (this.TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                        TrackData("Element", "The list has been sorted", context);
                }
                catch (Exception ex)
                {
                    String exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // If the exception reported has an inner exception then there must be more information that could be useful
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Throw the exception on in case it is important to the progression of the Workflow
                    TrackData("", "Error : " + exceptionMessage, context);

                    // When StopOnError does not match, the exception is swallowed after tracking
                    // and Output is not set.
                    if (this.StopOnError == ((YesNoEditor.YesNo)0).ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
