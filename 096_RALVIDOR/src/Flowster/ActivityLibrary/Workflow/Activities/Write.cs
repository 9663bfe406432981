/*
 * Appends text to a StringWriter that the host registers as a workflow extension, without adding a
 * line break. Errors are written to track data, and when StopOnError is Yes the original exception
 * is rethrown unchanged.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.IO;
using System.Security.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;

using RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [CustomDescription("Writes text to console without ending the line")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(WriteDesigner))]
    public sealed class Write : RALVIDORActivityBase
    {

        /// <summary>
        /// A null value writes nothing, because TextWriter.Write ignores a null string.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Text { get; set; }

        /// <summary>
        /// Executes the specified context
        /// </summary>
        /// <param name="context">The context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, nothing is written and the activity completes at once.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // GetExtension returns null when the host registered no StringWriter, and the
                    // Write call below then throws a NullReferenceException into the catch block.
                    StringWriter writer = context.GetExtension<StringWriter>();
                    writer.Write(this.Text.Get(context));
                }
                catch (Exception e)
                {
                    //Track the error writes it to the output
                    TrackData("", "Error: " +  e.Message, context);
                    
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Unlike the other activities, this rethrows the original exception with
                        // its type and stack trace instead of wrapping its message.
                        throw;
                    }
                }
            }
        }
    }
}
