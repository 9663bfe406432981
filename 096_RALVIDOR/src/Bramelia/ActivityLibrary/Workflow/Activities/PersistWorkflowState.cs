using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using System.Activities.Validation;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// Pauses the workflow at this point by creating a bookmark. The bookmark name tells the
    /// resumer whether the instance is to be unloaded.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Persist Workflow State")]
    [CustomDescription("Persists the workflow state with the desired action")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(true)]
    [Designer(typeof(PersistWorkflowStateDesigner))]
    public sealed class PersistWorkflowState : RALVIDORActivityBase
    {
        BookmarksExtension _extension;

        /// <summary>
        /// Adds a design-time constraint that runs PersistContraint, offers "Unload" in the
        /// drop-down, and defaults to it.
        /// </summary>
        public PersistWorkflowState()
        {
            //Setup the validation
            DelegateInArgument<PersistWorkflowState> constraintArg = new DelegateInArgument<PersistWorkflowState> { Name = "constraintArg" };
            DelegateInArgument<ValidationContext> validationContext = new DelegateInArgument<ValidationContext> { Name = "validationContext" };

            Constraints.Add(new Constraint<PersistWorkflowState>()
            {
                Body = new ActivityAction<PersistWorkflowState, ValidationContext>()
                {
                    Argument1 = constraintArg,
                    Argument2 = validationContext,
                    Handler = new PersistContraint()
                    {
                        ParentChain = new GetParentChain()
                        {
                            ValidationContext = validationContext
                        }
                    }
                }
            });

            //Setup Dynamic type drop down with values            
            DynamicValuesEditor.LoadValues(new string[] { "Unload" });

            //Setup the default values
            PersistAction = "Unload";

            // Execute creates a bookmark, and Windows Workflow only allows that when the activity
            // reports it can induce idle.
            _CanInduceIdle = true;
        }

        #region Inputs

        /// <summary>
        /// Only the exact value "Unload" selects unloading. Any other value, including an empty
        /// one, selects the name without unload.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Persist Action")]
        [Description("Specify whether to unload the workflow or not")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]
        public string PersistAction { get; set; }
        #endregion

        private Bookmark _bookmark { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            //Skip the activity adding the physical step, if disabled
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try //Execute the activity logic needed
                {
                    //Get the bookmarks extensions for RALVIDOR Middleware
                    _extension = context.GetExtension<BookmarksExtension>();

                    //Create the bookmark for the current workflow instance with a proper name
                    bookmarkName = (PersistAction == "Unload") ? "RALVIDORPersistBookmarkWithUnload" : "RALVIDORPersistBookmarkWithoutUnload";
                    // The display name is appended, e.g. "RALVIDORPersistBookmarkWithUnload_{Wait
                    // for approval}". Two such activities with the same display name and action
                    // get the same name.
                    bookmarkName = bookmarkName + "_{" + DisplayName + "}";
                    // The resumer must use this exact name. Its prefix is the only place the
                    // chosen action is kept.
                    _bookmark = context.CreateBookmark(bookmarkName, BookmarkResumed);
                }
                catch (Exception ex) //Catch the exception if occurred
                {
                    //Try to remove the bookmark if a problem occurred
                    try
                    {
                        // bookmarkName may be unset or may still hold an earlier name at this
                        // point. Any failure is swallowed so that the original error is the one
                        // reported.
                        context.RemoveBookmark(bookmarkName);
                    }
                    catch
                    { }

                    //Format the exception
                    var exceptionDetails = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Appends the full ToString of the inner exception, which includes its stack
                    // trace.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        exceptionDetails = exceptionDetails + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //Track the exception if needed
                    TrackData("", exceptionDetails, context);

                    //Check if the exception needs to be thrown to stop the workflow
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionDetails);
                }
            }
        }

        /// <summary>
        /// The resume value is ignored. The workflow simply continues after the activity.
        /// </summary>
        void BookmarkResumed(NativeActivityContext context, Bookmark bookmark, object value)
        {
            //Track the outputs if needed
            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
            {
                TrackData("", "Resuming Workflow", context);
            }

            //Remove the bookmark if needed
            context.RemoveBookmark(bookmark);
        }

        private string bookmarkName { get; set; }

        /// <summary>
        /// Uses RestrictForeachValidation unchanged, through the constraint added in the
        /// constructor.
        /// </summary>
        class PersistContraint : RestrictForeachValidation
        { }
    }
}
