/*
 * Pauses a workflow until a given date and time by creating a named bookmark that keeps the
 * activity pending until it is resumed. The target comes from the nullable DateTime argument when
 * it is set, otherwise from the string argument. A target no later than the current local time
 * ends the activity at once. The bookmark name embeds the target in UTC, and resuming it runs
 * BookmarkResumed, which removes it. Failures are tracked, and they are rethrown only when
 * StopOnError is Yes.
 */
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Persist Workflow State Until")]
    [CustomDescription("Persists the workflow state with the desired action until the specified date/time")]
    [ActivityTreePath("Flowster Solutions/Workflow")]
    [ShowInToolbox(true)]
    [Designer(typeof(PersistWorkflowStateDesigner))]
    public sealed class PersistWorkflowStateUntil : RALVIDORActivityBase
    {
        BookmarksExtension _extension;

        /// <summary>
        /// Attaches a validation constraint whose handler gets a GetParentChain bound to the same
        /// validationContext argument that the constraint body receives; Workflow Foundation
        /// evaluates constraints during validation, not inside Execute.
        /// </summary>
        public PersistWorkflowStateUntil()
        {
            //Setup the validation
            DelegateInArgument<PersistWorkflowStateUntil> constraintArg = new DelegateInArgument<PersistWorkflowStateUntil> { Name = "constraintArg" };
            DelegateInArgument<ValidationContext> validationContext = new DelegateInArgument<ValidationContext> { Name = "validationContext" };

            Constraints.Add(new Constraint<PersistWorkflowStateUntil>()
            {
                Body = new ActivityAction<PersistWorkflowStateUntil, ValidationContext>()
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

           // Execute creates bookmarks, which Workflow Foundation allows only for activities that
           // can induce idle.
           _CanInduceIdle = true;
        }

        /// <summary>
        /// Checked first: a value greater than DateTime.MinValue wins even when the string argument
        /// is also filled, while null or MinValue falls through to the string path.
        /// </summary>
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Persist Until (DateTime Object)")]
        [Description("Persist the Workflow until the given Date/Time. This parameter takes precedence over the 'Persist Until (String)' parameter")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]        
        public InArgument<DateTime?> inputDateObject { get; set; }

        /// <summary>
        /// Parsed by the date utility only when the DateTime argument is null or not after
        /// MinValue.
        /// </summary>
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Persist Until (String)")]
        [Description("Persist the Workflow until the given Date/Time, the following format should be used: 'dd/MM/yyyy HH:mm:ss'")]
        [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> inputDate { get; set; }

        private string bookmarkName { get; set; }

        private Bookmark _bookmark { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            //Skip the activity adding the physical step, if disabled
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try //Execute the activity logic needed
                {
                    // At least one input must be usable: a blank string together with a null
                    // DateTime throws, and the catch below tracks it.
                    if (string.IsNullOrWhiteSpace(inputDate.Get(context)))
                    {
                        if (inputDateObject.Get(context) == null)
                            throw new Exception("Please specify a valid Date");
                    }

                        //Get the bookmarks extensions for RALVIDOR Middleware
                        _extension = context.GetExtension<BookmarksExtension>();

                    //Create the bookmark for the current workflow instance with a proper name
                    if (inputDateObject.Get(context) > DateTime.MinValue)
                    {
                        // A target at or before now creates no bookmark, so the activity completes
                        // immediately and the workflow goes on.
                        if (inputDateObject.Get(context) <= DateTime.Now)
                            return;

                        // The target is converted to UTC before formatting, so a local target one
                        // hour ahead still names the bookmark by its UTC time inside the braces.
                        bookmarkName = "RALVIDORPersistUntil{" + RALVIDOR.Utils.Date.dateToFormatedString(inputDateObject.Get(context).Value.ToUniversalTime()) + "}";
                    }
                    else
                    {
                        // Also reached when the DateTime is null or MinValue; the comparison below
                        // uses local time while the name uses UTC.
                        var persistUntilDate = RALVIDOR.Utils.Date.formatedStringToDate(inputDate.Get(context));
                        if (persistUntilDate <= DateTime.Now)
                            return;

                        bookmarkName = "RALVIDORPersistUntil{" + RALVIDOR.Utils.Date.dateToFormatedString(persistUntilDate.ToUniversalTime()) + "}";
                    }

                    // Without a bookmark the activity would end as soon as Execute returns; with
                    // it, the activity stays pending until the bookmark is resumed by this name.
                    _bookmark = context.CreateBookmark(bookmarkName, BookmarkResumed);
                }
                catch (Exception ex) //Catch the exception if occurred
                {
                    //Try to remove the bookmark if a problem occurred
                    try
                    {
                        // bookmarkName may not be set yet, or the bookmark may not exist, so any
                        // failure here is swallowed and the original error is kept.
                        context.RemoveBookmark(bookmarkName);
                    }
                    catch
                    { }

                    //Format the exception
                    var exceptionDetails = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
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

        /// <summary>
        /// Empty subclass that gives the constraint its handler type; all of its behaviour comes
        /// from the base class.
        /// </summary>
        class PersistContraint : RestrictForeachValidation
        { }
    }
}
