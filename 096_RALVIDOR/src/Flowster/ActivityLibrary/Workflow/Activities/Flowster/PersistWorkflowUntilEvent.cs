/*
 * Suspends a workflow until an outside caller resumes a bookmark whose name is built from a
 * keyword. On resume, it can copy an "Event" entry from the payload into Output. The constructor
 * attaches a validation constraint that checks the activity's parent chain and sets
 * _CanInduceIdle, so the workflow may go idle and be persisted while it waits. Execute creates the
 * bookmark and keeps its name in bookmarkName, which lets the catch block remove it again.
 * BookmarkResumed reads the payload and tracks it only when TrackOutputs is Yes, and always
 * removes the bookmark.
 */
using System;
using System.Activities;
using System.Activities.Persistence;
using System.Activities.Validation;
using System.Activities.XamlIntegration;
using System.ComponentModel;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;

using System.Collections.Generic;
using RALVIDOR.Helpers;

using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using System.Activities.Statements;
using RALVIDOR.Flowster.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities.Flowster
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.pause_16x16.png")]
    [DisplayName("Persist Workflow Until Event")]
    [CustomDescription("Saves the workflow and waits for an event to trigger it again")]
    [ActivityTreePath("Flowster Solutions/Flowster Activities")]
    [ShowInToolbox(true)]
    [Designer(typeof(PersistWorkflowUntilEventDesigner))]
    public sealed class PersistWorkflowUntilEvent : RALVIDORActivityBase
    {
        /// <summary>
        /// Adds no members, so the constraint runs the inherited validation under a type of its
        /// own.
        /// </summary>
        private class PersistContraint : RestrictForeachValidation {}

        /// <summary>
        /// Initializes a new instance of the PersistWorkflowUntilEvent class
        /// </summary>
        public PersistWorkflowUntilEvent()
        {
  
            // When the constraint runs, these receive the activity being validated and the
            // validation context; the context feeds GetParentChain so the handler sees this
            // activity's ancestors.
            DelegateInArgument<PersistWorkflowUntilEvent> constraintArg = new DelegateInArgument<PersistWorkflowUntilEvent> { Name = "constraintArg" };
            DelegateInArgument<ValidationContext> validationContext = new DelegateInArgument<ValidationContext> { Name = "validationContext" };

            // Added in the constructor, so every instance carries the constraint and it is
            // evaluated whenever the workflow is validated.
            base.Constraints.Add(new Constraint<PersistWorkflowUntilEvent>
            {
                Body = new ActivityAction<PersistWorkflowUntilEvent, ValidationContext>
                {
                    Argument1 = constraintArg,
                    Argument2 = validationContext,

                    Handler = new PersistContraint
                    {
                        ParentChain = new GetParentChain
                        {
                            ValidationContext = validationContext
                        }
                    }
                }
            });

            //Set CanInduceIdle = true, so workflow is unloaded after call to this activity

            _CanInduceIdle = true;
        }

        /// <summary>
        /// The keyword for waiting for the persisted ID 
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Keyword")]
        [Description("Specify the Keyword so that you can continue multiple workflow with the same keyword")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Keyword { get; set; }

        /// <summary>
        /// Written only when TrackOutputs is Yes and the resume payload holds an "Event" key;
        /// otherwise it keeps whatever value it had.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Event comment output")]
        [Description("Event comment output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        private Bookmark _bookmark { get; set; }

        BookmarksExtension _extension;
        
        /// <summary>
        /// Executes the specified context
        /// </summary>
        /// <param name="context">The context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, no bookmark is created and the workflow continues without
            // waiting.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    _extension = context.GetExtension<BookmarksExtension>();
                    // Keyword "Order42" gives "RALVIDORWaitingForEvent{Order42}", and the resuming
                    // side must build the identical string. A null keyword gives
                    // "RALVIDORWaitingForEvent{}".
                    bookmarkName = "RALVIDORWaitingForEvent{" + Keyword.Get(context) + "}";
                    // Bookmark names must be unique within a workflow instance, so a second
                    // pending wait on the same keyword makes this call throw into the catch below.
                    _bookmark = context.CreateBookmark(bookmarkName, this.BookmarkResumed);
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Removal is attempted in its own try, and its failure is swallowed, so a
                        // bookmark that was never created cannot hide the original error.
                        context.RemoveBookmark(bookmarkName);
                    }
                    catch
                    {
                    }

                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked with an empty key, the same way the other activities
                    // report failures.
                    TrackData("", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // When StopOnError is not Yes, the error is only tracked, and the activity
                        // completes without waiting for the event.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// The resume value is expected as a byte array holding a serialized string-to-object
        /// dictionary; any other type becomes null through the "as" cast.
        /// </summary>
        private void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            // When TrackOutputs is not Yes, the payload is ignored and Output is left unset, but
            // the bookmark is still removed below.
            if (this.TrackOutputs  == YesNoEditor.YesNo.Yes.ToString())
            {
                Dictionary<string, object> eventData = null;
                if (value != null)
                {
                    eventData = Serialization.DeserializeObject<Dictionary<string, object>>(value as byte[], true, false, false);
                }

                TrackData("", "Resuming Workflow From Event", context);
                // Logs the value Output held before this resume, before it may be overwritten from
                // the payload.
                if (Output.Get(context) != null)
                {
                    TrackData(" Output:", Output.Get(context), context);
                }

                // Example: a payload dictionary {"Event": "approved"} sets Output to "approved"
                // and tracks it under " Comment:"; a payload without "Event" leaves Output
                // unchanged.
                if (eventData != null && eventData.ContainsKey("Event"))
                {
                    Output.Set(context, eventData["Event"]);
                    TrackData(" Comment:", Output.Get(context), context);
                }
            }

            //Remove the bookmark
            context.RemoveBookmark(bookmark);
        }

        /// <summary>
        /// Kept on the instance so the catch in Execute can remove the bookmark by the same name it
        /// was created with.
        /// </summary>
        private string bookmarkName { get; set; }
    }
}
