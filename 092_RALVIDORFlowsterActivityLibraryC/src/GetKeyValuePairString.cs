/*
 * Workflow activity that picks one key/value entry from an enumerable input and writes its Key and
 * Value to two string outputs. The entry is found by key when one is given, otherwise by position.
 * Elements are handled as dynamic objects, so any element with Key and Value members works, such
 * as list pairs or dictionary entries. Execute does nothing unless Enabled is "Yes". Lookup
 * failures are replaced with a generic message, always recorded through TrackData, and rethrown
 * only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Collections;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Collections.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [CustomDescription("Gets a KeyValuePair element from the specified Source")]
    [DisplayName("Get KeyValuePair as String")]
    [Designer(typeof(Designers.GetKeyValuePairDesigner))]
    [ActivityTreePathAttribute("Flowster Solutions/Collections/ListOfKeyValuePair")]
    [ShowInToolboxAttribute(true)]
    public sealed class GetKeyValuePairString : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("Specify the KeyValuePair elements. Examples: 'List<KeyValuePair<string,string>>', 'Collection<KeyValuePair<int,object>>' or 'Dictionary<string,string>' ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<IEnumerable> inputCollection { get; set; }

        /// <summary>
        /// Takes priority: when this evaluates to a non-null value, Index is ignored entirely.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Key")]
        [Description("Specify the Key for which to retrieve the Value. If this parameter is specified the 'Index' parameter will be skipped")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> key { get; set; }

        /// <summary>
        /// Zero-based position, used only when Key is null; a value at or past the element count
        /// simply finds nothing.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Index")]
        [Description("Specify the index value for which the Key and the Value to be retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> index { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Key")]
        [Description("Outputs the Key for the KeyValuePair found")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputKey { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Value")]
        [Description("Outputs the Value for the matching Key")]
        [ShowDropDown(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputValue { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try{
                    // OfType drops null elements before lookup, so indexes count only non-null
                    // items; the sequence may be enumerated again by Count, ElementAt or
                    // FirstOrDefault.
                    var col = inputCollection.Get(context).OfType<dynamic>();
                    dynamic keyvalue = null;

                    try
                    {
                        if (key.Get(context) != null)
                        {
                            // Uses static object.Equals semantics: a boxed int 5 matches a key of
                            // 5, but the string "5" does not match the int 5. The Key argument is
                            // re-read for every element compared.
                            keyvalue = col.FirstOrDefault(x => Comparer.Equals(x.Key, key.Get(context)));
                        }
                        else if (col.Count() > index.Get(context))
                        {
                            keyvalue = col.ElementAt(index.Get(context));
                        }

                        // A pair whose Key or Value is null counts as not found, so both outputs
                        // stay unset.
                        if (!Comparer.Equals(keyvalue, null) && !Comparer.Equals(keyvalue.Key, null) && !Comparer.Equals(keyvalue.Value, null))
                        {
                            OutputKey.Set(context, keyvalue.Key);
                            OutputValue.Set(context, keyvalue.Value);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData(String.Empty, "Key: " + keyvalue.Key, context);
                                TrackData(String.Empty, "Value: " + keyvalue.Value, context);
                            }
                        }
                        else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // A missing entry is not an error; without output tracking nothing at
                            // all is reported.
                            TrackData(String.Empty, "The KeyValuePair could not be found", context);
                        }
                    }
                    catch
                    {
                        // Any failure here, including elements lacking Key or Value members, is
                        // replaced by this fixed message and the original exception is not
                        // attached.
                        throw new Exception("Please specify a valid input source containing KeyValuePair elements or a Dictionary");
                    }
                }
                catch (Exception e)
                {
                    string errmsg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    // For the rewrapped lookup error above there is no inner exception, so only
                    // the fixed message appears.
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        errmsg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    // Errors are tracked whether or not TrackOutputs is enabled.
                    TrackData(string.Empty, "Error : " + errmsg, context);

                    // When StopOnError is not "Yes", the activity completes normally with its
                    // outputs unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errmsg);
                    }
                } //try - catch
            }
        }
    }

} //end namespace
