/*
 * Clears one attribute on a directory entry as a workflow activity, and first reports all of that
 * entry's attributes. Execute turns the Connection argument into an ADConnection with
 * Helper.CheckPersistanceConnection. It reads the attribute table with
 * ADirectory.GetUsedAttributes and writes it to Output, then calls ADirectory.ClearAttributeByName
 * and writes the boolean result to OutputStatus. Nothing runs unless the inherited Enabled setting
 * is Yes. TrackOutputs decides which records are tracked, and StopOnError decides whether an error
 * is rethrown to the workflow or only tracked.
 */
using System;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.DirectoryServices;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    /// <summary>
    /// The attributes place the activity in the designer toolbox under the given tree path and bind
    /// it to EditEntryDesigner; the class declares no fields of its own beyond its argument
    /// properties.
    /// </summary>
    [CustomDescription("Clear the value of a specified attribute")]
    [ActivityTreePathAttribute("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("ClearADAttributeValue")]
    [Designer(typeof(EditEntryDesigner))]
    public sealed class ClearEntryValue : RALVIDORActivityBase
    {
        public ClearEntryValue()
            : base()
        {
        }

        /// <summary>
        /// Typed as Object so it can be bound to whatever the connect activity outputs; Execute
        /// passes the value to Helper.CheckPersistanceConnection and passes it again, together with
        /// the resulting ADConnection, to Helper.CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> input { get; set; }

        /// <summary>
        /// Evaluated twice in Execute, once for the attribute lookup and once for the clear, and
        /// both calls use the same DirectoryEntry from the connection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the 'Output entry path' parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EntryPath { get; set; }

        /// <summary>
        /// Not marked required: when it is null or empty, Execute still fills Output but skips the
        /// clear, so OutputStatus is never set in that run.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Clear Attribute")]
        [Description("Specify an attribute for which you want to clear value")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SelectedAttribute { get; set; }

        /// <summary>
        /// Each inner collection is one row of strings as returned by GetUsedAttributes; it is set
        /// before the clear runs, so it holds the entry's values as they were before clearing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of entry attributes including selected attribute")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Output Changed(cleared) Status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ADConnection ac = RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers.Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry de = ac.getADConnection();
                    Collection<Collection<string>> attributesCollection = new Collection<Collection<string>>();
                    try
                    {
                        // A failure here is tracked and rethrown with a prefix, and the outer
                        // catch then tracks and wraps it again; for example a message X reaches
                        // the workflow as An error has occurred. The error is "Error getting
                        // attributes: X" when StopOnError is Yes.
                        attributesCollection = Classes.ADirectory.GetUsedAttributes(de, EntryPath.Get(context));                       
                    }
                    catch (Exception err)
                    {
                        base.TrackData("", "Error getting attributes: " + err.Message, context); 
                        throw new Exception("Error getting attributes: " + err.Message); 
                    }
                    Output.Set(context, attributesCollection);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracks every cell under a name built from both indices; for example, the
                        // second string of the first row is recorded as Output[0][1].
                        for (int i = 0; i < attributesCollection.Count; i++)
                            for(int j=0; j<attributesCollection[i].Count; j++)
                                base.TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", attributesCollection[i][j].ToString(), context);
                    }
                    int k = 0;
                    try
                    {
                        //Search
                        if (!string.IsNullOrEmpty(SelectedAttribute.Get(context)))
                        {
                            foreach (Collection<string> output in attributesCollection)
                            {
                                if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    try
                                    {
                                        base.TrackData("", " Output[" + k.ToString() + "]: " + output[k].ToString(), context);
                                        k++;
                                    }
                                    catch { }
                                }
                            }
                            // The clear uses the same entry and path as the lookup; its boolean
                            // goes to OutputStatus, and the success message is tracked only when
                            // it is true.
                            bool clearStatus = Classes.ADirectory.ClearAttributeByName(de, EntryPath.Get(context), SelectedAttribute.Get(context));
                            OutputStatus.Set(context, clearStatus);
                            if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                if(clearStatus)
                                    base.TrackData("", "The attribute has been cleared", context);
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // An error in the search or clear step is tracked with this prefix. If
                        // StopOnError is Yes, it is rethrown with only the original message, so
                        // the outer catch tracks it a second time and rethrows the wrapped text.
                        // Otherwise execution continues to CloseConnection.
                        base.TrackData("", "Error building Output: " + err.Message, context);
                        if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // re-throw so calling workflow can fail graciously (any other activities after this one in the workflow should still work ...)
                            throw new Exception(err.Message);
                        }
                    }                   
                    // Reached only when no exception leaves the inner blocks; an exception thrown
                    // above goes straight to the outer catch, which does not call CloseConnection.
                    RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers.Helper.CloseConnection(input.Get(context), ac);

                }
                catch (Exception err)
                {
                    // Builds the message from the exception and, when present, the full ToString
                    // of its inner exception, which includes that exception's type and stack
                    // trace.
                    string errorString = "An error has occurred. The error is \"" + err.Message.ToString() + "\"";

                    // trap for an inner exception as well ...
                    if (err.InnerException != null && err.InnerException.ToString().Length > 0)
                    {
                        errorString = errorString + "\nAdditional error info: \"" + err.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + errorString, context);
                    // With StopOnError set to anything other than Yes, the error is only tracked
                    // and the activity completes normally, with Output and OutputStatus left as
                    // far as they had been set.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // re-throw so calling workflow can fail graciously (any other activities after this one in the workflow should still work ...)
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
