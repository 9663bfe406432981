/*
 * Appends one pair, built from the key and value arguments, to the supplied list of pairs and
 * publishes that list through Output. When the input is null, a new empty list is used, so the
 * result has one element. The work only runs when Enabled matches the name of YesNo value 0. Any
 * failure is tracked as an error message and rethrown as a new Exception only when StopOnError
 * matches that same name. Otherwise the failure is swallowed and the workflow goes on.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Add KeyValuePair")]
    [CustomDescription("Adds a KeyValuePair element to the specified List")]
    [ActivityTreePath("Flowster Solutions/Collections/ListOfKeyValuePair")]
    [Designer(typeof(AddKeyValuePairDesigner))]
    [ShowInToolbox(true)]
    public sealed class AddKeyValuePair<T, Q> : RALVIDORActivityBase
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
        [DisplayName("Key")]
        [Description("Specify the value for the Key item")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<T> key { get; set; }

        [Category("Parameters")]
        [DisplayName("Value")]
        [Description("Specify the value for the Value item")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Q> value { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Collection")]
        [Description("Outputs the resulting List of KeyValuePairs")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<T, Q>>> Output { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled holds any other string, Execute returns at once, so Output is never set
            // and nothing is tracked.
            if (this.Enabled == ((YesNoEditor.YesNo)0).ToString())
            {
                try
                {
                    // The list read here is itself appended to and then set as Output; no copy is
                    // made in this method.
                    List<KeyValuePair<T, Q>> collection = this.inputCollection.Get(context);
                    // A null input becomes an empty list, so adding to it yields a one-element
                    // list instead of a NullReferenceException.
                    collection = collection ?? new List<KeyValuePair<T, Q>>();
                    // List allows duplicates, so adding a key that is already present gives a
                    // second pair with that key. For example, [(a,1)] plus (a,2) becomes
                    // [(a,1),(a,2)].
                    collection.Add(new KeyValuePair<T, Q>(this.key.Get(context), this.value.Get(context)));
                    this.Output.Set(context, collection);
                   
                    // Tracking uses the same name comparison as Enabled; the tracked text is fixed
                    // and does not include the pair.
                    if (this.TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                        TrackData("", "KeyValuePair added", context);
                 }
                    catch (Exception ex)
                    {
                        // The message wraps the original exception's text, and later its inner
                        // exception, because the thrown Exception below carries no InnerException.
                        String exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                        // If the exception reported has an inner exception then there must be more information that could be useful
                        if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                            exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                        // Throw the exception on in case it is important to the progression of the Workflow
                        TrackData("", "Error : " + exceptionMessage, context);

                        // If StopOnError does not match, the error is only tracked; Output stays
                        // unset when the failure came before the Set call.
                        if (this.StopOnError == ((YesNoEditor.YesNo)0).ToString())
                        {
                            throw new Exception(exceptionMessage);
                        }
                    }
            }
        }
    }
}
