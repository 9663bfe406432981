/*
 * Iterates a typed collection one element at a time and schedules the next body only after the
 * previous one completes. It also gives the activities inside the body break and continue
 * bookmarks. Execute creates both bookmarks and publishes them as execution properties named
 * BreakBookmark and ContinueBookmark. It then gets an enumerator over Values and starts the first
 * iteration. Each body completion runs CheckStateAndExecute, which advances the shared enumerator
 * through ExecuteIteration. This continues until the enumerator is exhausted, a break is signalled
 * or cancellation is requested, and then the enumerator is disposed. Break and continue both
 * cancel the running body, so that body's completion callback drives the next step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Activities;
using System.Activities.Validation;
using System.Runtime;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.VisualBasic.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Statements;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Custom ForEach")]
    [CustomDescription("Cycles through elements of a collection")]
    [ActivityTreePath("PelnoDor/Workflow")]
    [ShowInToolbox(true)]
    [System.Windows.Markup.ContentProperty("Body")]
    [Designer(typeof(CustomForEachTryDesigner))]
    public class ForEachCustom<T> : RALVIDORActivityBase
    {
        public ForEachCustom()
        {
            Values = new InArgument<IEnumerable<T>>();
            Body = new ActivityAction<T>
            {
                Argument = new DelegateInArgument<T>("Iterator"),
                Handler = new Sequence()
            };
        }

        /// <summary>
        /// The <c>ActivityAction</c> generated as the iteration body. 
        /// </summary>
        [DefaultValue(null)]
        public ActivityAction<T> Body { get; set; }
        #region Properties

        /// <summary>
        /// Gets the collection of values to iterate.
        /// </summary>
        [DefaultValue(null)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ValuesQuickBindingEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<IEnumerable<T>> Values { get; set; }
        #endregion
        /// <summary>
        /// Set by OnBreak or by a cancellation request and reset at the start of Execute. It is
        /// checked before the enumerator is advanced.
        /// </summary>
        private bool _break = false;
        /// <summary>
        /// Kept in a field so that CheckStateAndExecute can keep advancing the same enumerator
        /// across completion callbacks.
        /// </summary>
        protected IEnumerator<T> valueEnumerator;
        /// <summary>
        /// The completion delegate, created lazily by OnChildComplete and reused for every
        /// iteration.
        /// </summary>
        private CompletionCallback _onChildComplete;
        /// <summary>
        /// This must be true because Execute creates bookmarks.
        /// </summary>
        protected override bool CanInduceIdle
        {
            get { return true; }
        }
        /// <summary>
        /// Resumed by a descendant that found BreakBookmark in the execution properties. If that
        /// descendant passes its own bookmark as the value, the bookmark is resumed so it can carry
        /// on once the loop has been told to stop.
        /// </summary>
        private void OnBreak(NativeActivityContext context, Bookmark bookmark, object value)
        {
            // Abandon all children - it includes the CheckStateAndExecute, also,
            // calling this bookmark multiple times will abandon all current iterations, 
            // along with the CheckStateAndExecute
            context.CancelChildren();
            // Set so that the cancelled body's completion callback ends the loop instead of moving
            // to the next element.
            _break = true;

            var activityBookmark = value as Bookmark;
            if (activityBookmark != null)
            {
                context.ResumeBookmark(activityBookmark, null);
            }
        }

        /// <summary>
        /// Cancelling the running body makes its completion callback fire early, which moves on to
        /// the next element. _break stays false, so iteration continues.
        /// </summary>
        private void OnContinue(NativeActivityContext context, Bookmark bookmark, object value)
        {
            // Abandon all children - it includes the CheckStateAndExecute, also,
            // Breaking from a child will abandon all current iterations, 
            // along with the CheckStateAndExecute
            context.CancelChildren();

            // A bookmark passed as the value belongs to the caller and is resumed so that caller
            // can proceed.
            var activityBookmark = value as Bookmark;
            if (activityBookmark != null)
            {
                context.ResumeBookmark(activityBookmark, null);
            }
        }

        protected override void OnCreateDynamicUpdateMap(System.Activities.DynamicUpdate.NativeActivityUpdateMapMetadata metadata,
            System.Activities.Activity originalActivity)
        {
            // Dynamic updates may change activities inside the body.
            metadata.AllowUpdateInsideThisActivity();
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // Body is registered as a delegate so each element can be passed to it through
            // ScheduleAction.
            metadata.AddDelegate(Body);

            var values = new RuntimeArgument("Values", typeof(IEnumerable<T>), ArgumentDirection.In, true);
            metadata.Bind(Values, values);

            metadata.SetArgumentsCollection(new Collection<RuntimeArgument> { values });
            // base.CacheMetadata runs last, after the argument collection has been replaced.
            base.CacheMetadata(metadata);
        }

        /// <summary>
        /// Called once when the activity is starting.
        /// </summary>
        /// <param name="context">The NativeActivityContext</param>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Reset so that a break from an earlier run does not end this one before its
                    // first element.
                    _break = false;

                    // NonBlocking means the pending bookmark does not stop the activity from
                    // completing once the enumerator is exhausted. Without MultipleResume, break
                    // can be resumed only once.
                    var breakBookmark = context.CreateBookmark(OnBreak, BookmarkOptions.NonBlocking);
                    // Execution properties are visible to every activity scheduled beneath this
                    // one. Body activities use this to find the bookmarks by name.
                    context.Properties.Add("BreakBookmark", breakBookmark);

                    // MultipleResume lets continue be signalled from any number of iterations.
                    var continueBookmark = context.CreateBookmark(OnContinue, BookmarkOptions.NonBlocking | BookmarkOptions.MultipleResume);
                    context.Properties.Add("ContinueBookmark", continueBookmark);

                    var values = Values.Get(context);

                    if (values == null)
                    {
                        throw new InvalidOperationException("Values cannot be null!");
                    }

                    // OfType skips null elements and any element that is not a T. For example,
                    // with values [1, 2] the body runs for 1, its completion schedules 2, and the
                    // next completion finds MoveNext false and disposes the enumerator.
                    valueEnumerator = values.OfType<T>().GetEnumerator();

                    // Only the first element is scheduled here, and each later element waits for
                    // the previous body to complete.
                    ExecuteIteration(context, valueEnumerator);
                }
                catch (Exception ex)
                {
                    string ExceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ExceptionMessage = ExceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", ExceptionMessage, context);


                    // Otherwise the error is only logged, and the loop ends without iterating.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(ExceptionMessage);
                    }
                }
            }
        }

        private void ExecuteIteration(NativeActivityContext context, IEnumerator valueEnumerator)
        {
            // A cancelled loop is marked cancelled and then finishes through the same dispose path
            // as a normal end.
            if (context.IsCancellationRequested)
            {
                context.MarkCanceled();
                _break = true;
            }

            // _break is checked before MoveNext, so after a break the enumerator is not advanced
            // again.
            if (_break || !valueEnumerator.MoveNext())
            {
                OnForEachComplete(valueEnumerator);
            }
            else
            {
                // The body receives the element through its Iterator argument. OnChildComplete
                // runs when the body closes or is cancelled.
                context.ScheduleAction(Body, (T)valueEnumerator.Current, this.OnChildComplete);
            }
        }

        private void OnForEachComplete(IEnumerator valueEnumerator)
        {
            // Generic enumerators implement IDisposable, so this releases whatever the enumeration
            // holds.
            var disposableValueEnumerator = valueEnumerator as IDisposable;
            if (disposableValueEnumerator != null)
            {
                disposableValueEnumerator.Dispose();
            }
        }

        private CompletionCallback OnChildComplete
        {
            get
            {
                // Created on first use so that iterations do not allocate a new delegate each
                // time.
                if (_onChildComplete == null)
                {
                    _onChildComplete = CheckStateAndExecute;
                }
                return _onChildComplete;
            }
        }
        private void CheckStateAndExecute(NativeActivityContext context, ActivityInstance completedInstance)
        {
            // Reads the enumerator field as it is when the body completes, which is the one set by
            // the latest Execute.
            var capturedEnumerator = valueEnumerator;
            ExecuteIteration(context, capturedEnumerator);
        }


    }


}
