/*
 * Looks up one key/value element in the input collection, by matching key or by position, and
 * writes its key and value to the two output arguments. Elements are handled as dynamic, so any
 * element with Key and Value members works, such as KeyValuePair items or a Dictionary's entries.
 * Failures are reported through TrackData and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

using RALVIDOR.Flowster.ActivityLibrary.Collections.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Collections.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get KeyValuePair")]
    [CustomDescriptionAttribute("Gets a KeyValuePair element from the specified Source")]
    [ActivityTreePathAttribute("Flowster Solutions/Collections/ListOfKeyValuePair")]
    [Designer(typeof(GetKeyValuePairDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class GetKeyValuePair : RALVIDORActivityBase
    {
        public GetKeyValuePair()
            : base()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("Specify the KeyValuePair elements. Examples: 'List<KeyValuePair<string,string>>', 'Collection<KeyValuePair<int,object>>' or 'Dictionary<string,string>' ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<IEnumerable> inputCollection { get; set; }

        [Category("Parameters")]
        [DisplayName("Key")]
        [Description("Specify the Key for which to retrieve the Value. If this parameter is specified the 'Index' parameter will be skipped")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> key { get; set; }

        [Category("Parameters")]
        [DisplayName("Index")]
        [Description("Specify the index value for which the Key and the Value to be retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> index { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Key")]
        [Description("Outputs the Key for the KeyValuePair found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> OutputKey { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Value")]
        [Description("Outputs the Value for the matching Key")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> OutputValue { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Settings are stored as strings, so they are compared with the enum member's name
            // rather than the enum value.
            if (base.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                // OfType<object> turns the non-generic input into a LINQ sequence and drops null
                // elements. Typing the elements as dynamic lets x.Key and result.Value be bound at
                // run time.
                IEnumerable<dynamic> source = this.inputCollection.Get(context).OfType<object>();

                dynamic result = null;

                try
                {
                    // A non-null key takes priority and the index is ignored. The match uses
                    // object.Equals, so the key's type must match too; for example, a boxed int 1
                    // does not match a long key 1.
                    if (this.key.Get(context) != null)
                        result = source.FirstOrDefault(
                                    x => Comparer.Equals(x.Key, this.key.Get(context)));
                    else if (source.Count() > this.index.Get(context))
                        result = source.ElementAt(this.index.Get(context));

                    // A found element whose Key or Value is null is treated the same as not found,
                    // and the outputs are left unset.
                    if (!Comparer.Equals(result, null) && !Comparer.Equals(result.Key, null) && !Comparer.Equals(result.Value, null))
                    {
                        this.OutputKey.Set(context, result.Key);
                        this.OutputValue.Set(context, result.Value);

                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Key: " + result.Key.ToString(), context);
                            TrackData("", "Value: " + result.Value.ToString(), context);
                        }
                    }
                    else
                    {
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            base.TrackData("", "The KeyValuePair could not be found", context);
                    }
                }
                catch
                {
                    // Any failure in the lookup is replaced by this message, and the original
                    // exception is dropped. This covers elements without Key or Value members and
                    // an index that ElementAt rejects.
                    throw new Exception("Please specify a valid input source containing KeyValuePair elements or a Dictionary");
                }
            }
            catch (Exception ex)
            {
                // The inner exception's text is appended only when one exists. The message thrown
                // in the inner catch has none, so only that message is reported.
                string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                base.TrackData("", "Error : " + errorMessage, context);

                // When StopOnError is not "Yes", the error is only tracked and the activity
                // completes with its outputs unset.
                if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(errorMessage);
            }
        }
    }
}
