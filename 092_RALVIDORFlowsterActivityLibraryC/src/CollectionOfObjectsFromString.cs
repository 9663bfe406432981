/*
 * Splits an input string on a literal separator and hands the pieces on as a collection of
 * objects, together with the collection's count, as a workflow activity step. Execute does nothing
 * unless Enabled is Yes. It escapes the separator and splits the input on it. It leaves out any
 * piece equal to the separator, sets both outputs, and, when TrackOutputs is Yes, tracks the count
 * and each element. Any exception is turned into a tracked error message and is rethrown only when
 * StopOnError is Yes.
 */
#region Using Directives
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Collections.Designers;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.Collections.Activities
{
    [ActivityTreePath("Flowster Solutions/Collections")]
    [DisplayName("Collection of Objects From String")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.setting_16x16.png")]
    [Designer(typeof(CollectionOfObjectsFromStringDesigner))]
    [ShowInToolboxAttribute(true)]
    [CustomDescription("It splits the InputString based on the Separator parameter and builds a collection of Object items as output")]
    public sealed class CollectionOfObjectsFromString : RALVIDORActivityBase
    {
        public CollectionOfObjectsFromString()
        {
            // The string literal becomes a constant InArgument, so the separator defaults to "¥"
            // unless the designer binds another value.
            this.SeparatorStringProperty = "¥";
        }

        #region ActivityProperties

        #region SeparatorString
        [Browsable(true)]
        [Category("Parameters")]
        [DisplayName("Separator")]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        [ShowDropDown(true)]
        [Description("Enter Items separator character.\\n\\rThe default parameter value ¥ is set in order to be used with the return value of a Flowster Studio Portal parameter of type ListBox (value which is bound to an Argument defined for the current workflow). Any character can be used as Separator")]

        public InArgument<String> SeparatorStringProperty { get; set; }
        #endregion

        #region ObjectStreamProp
        [Browsable(true)]
        [Category("Parameters")]
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("InputString")]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter the Input string")]
        [ShowDropDown(true)]
        
        public InArgument<String> ObjectStreamProp { get; set; }
        #endregion

        #region OutputCollection
       
        [Category("Read-Only Output")]
        [DisplayName("Output Collection")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Outputs a collection of type 'object'." +
            "To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        public OutArgument<Collection<object>> OutputCollection { get; set; }
        #endregion

        #region CollectionCount

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Outputs an integer equal to the collection count.")]
        [ShowDropDown(true)]
        public OutArgument<Int32> CollectionCount { get; set; }
        #endregion


        #endregion

        #region Activity Execution

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Regex.Escape makes the separator match literally, so a separator such as "."
                    // or "|" is not read as a pattern; with "." the input "a.b" splits into "a"
                    // and "b". A null separator makes Regex.Escape throw, and the catch below
                    // handles it.
                    Regex filterRegEx = new Regex(Regex.Escape(this.SeparatorStringProperty.Get(context)));
                    // A null InputString throws here and goes to the same error path.
                    var reader = new StringReader(this.ObjectStreamProp.Get(context).ToString());
                    // Split keeps empty pieces. "a¥¥b" gives "a", "", "b", a trailing "¥" adds a
                    // final "", and an empty input gives one empty item, so the count is 1.
                    String[] collArray = filterRegEx.Split(reader.ReadToEnd());
                    Collection<Object> output = new Collection<object>();

                    foreach (String str in collArray)
                    {
                        // Only pieces that compare equal to the separator text are dropped; empty
                        // pieces stay in the output.
                        if (String.Compare(str, this.SeparatorStringProperty.Get(context)) != 0)
                        {
                            output.Add(str);
                        }
                    }

                    // The count is set before the collection, and the tracking line below reads it
                    // back through the context.
                    this.CollectionCount.Set(context, output.Count);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        base.TrackData("Output Count", CollectionCount.Get(context).ToString(), context);
                    this.OutputCollection.Set(context, output);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < output.Count; i++)
                        {

                            // Each element is tracked under its position, for example "Output
                            // Collection[0]", using its ToString value.
                            base.TrackData("Output Collection[" + i.ToString() + "]", output[i].ToString(), context);
                        }
                    }
                }
                catch (Exception error)
                {
                    String errMsgOut = "An error has occurred. The error is \"" + error.Message.ToString() + "\"";
                    // Inner exception details are appended only when there is an inner exception
                    // and its text is not empty.
                    if ((error.InnerException != null) && (error.InnerException.ToString().Length > 0))
                    {
                        errMsgOut = errMsgOut + "\nAdditional error info: \"" + error.InnerException.ToString() + "\"";
                    }

                    // The error is always recorded through tracking, whether or not the activity
                    // goes on to throw.
                    base.TrackData("", "Error : " + errMsgOut, context);
                    // When StopOnError is not Yes, the activity completes without throwing.
                    // Outputs are left unset if the failure happened before they were assigned.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errMsgOut);
                }
            }
        }
        #endregion
    }
}
