/*
 * Lists every storage account in the connection's subscription as a list of key/value pair lists,
 * one inner list per account, and runs the REST call off the workflow thread. Execute checks the
 * connection, creates a bookmark and hands a delegate to BookmarkThread. The delegate builds the
 * subscription-level URL, waits for AzureStorage.ListStorageAccount and optionally tracks each
 * account as text. It then stores the list in Output through BookmarkSetValue and finally resumes
 * the bookmark. A failed call yields an empty list, the same value a subscription with no accounts
 * produces, so only the tracked messages tell the two apart.
 */
using System;
using System.Text;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using Newtonsoft.Json;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    //Icon that shows up in activity tree. 16x16 icon if at all possible : Activity Displayed in Tree/Menu
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    //Name that appears in the toolbox/activity tree (this will override the name of the Class)
    [DisplayName("List Storage Accounts")]
    //Custom Header Header that is shown when you hover your mouse over the activity in the tree
    [CustomDescription("Lists all storage accounts under the specified subscription.")]
    //Where in the tree the activity shows up. Use "/" for subfolders
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")] 
    [ShowInToolbox(true)]
    [Designer(typeof(ListStorageAccountsDesigner))]
    public sealed class ListStorageAccountsV5 : RALVIDORActivityBase
    {
        #region Connection

		/// <summary>
		/// Must hold an AzureConnectionToken; any other object becomes null through the as cast in
		/// Execute and leads to the error branch.
		/// </summary>
		[Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Session { get; set; }

        #endregion Connection

        #region Read-Only Outputs

        //Set up category for all read-only output variables. It makes it easy for the end
		//user to find output if the optional End-of-Runtime Displays are turned off
		[Category("Read-Only Output")]
        [DisplayName("Storage Account List")]
        [Description("Outputs a list of all storage accounts as a List<List<KeyValuePair<string, string>>>.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> Output { get; set; }
        #endregion

        //If marked Async/Idle-capable then this must also be true
        public ListStorageAccountsV5() : base()
        {
            // Lets the workflow go idle while the bookmark from Execute waits for the worker
            // delegate to resume it.
            _CanInduceIdle = true;
        }
        //This activity is meant for long running tasks and has
        //been made Async/Idle capable.
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes, no bookmark is created, no call is made and
            // Output gets no value.
            if (Enabled == YesNo.Yes.ToString())
            {
                // This outer catch covers only bookmark creation and the hand-off of the delegate;
                // failures inside the worker are caught within the delegate.
                try
                {
                    AzureConnectionToken azureConnectionToken = null;
                    azureConnectionToken = Session.Get(context) as AzureConnectionToken;
                    if (azureConnectionToken != null)
                    {
                            //Create Bookmark
                            string bookmarkId = CreateBookmark(context);

                            // The lambda captures only the token and the bookmark ID, since the
                            // request needs no other input from the context.
                            BookmarkThread(context.WorkflowInstanceId, bookmarkId,
                                    new ThreadStart(() =>
                                    {
                                        try
                                        {

                                            IAzureStorage mgr = new AzureStorage(azureConnectionToken);

                                            // The URL names no resource group, so the listing
                                            // spans the whole subscription of the token.
                                            string apiCall = "https://management.azure.com/subscriptions/"
                                            + azureConnectionToken.SubscriptionId + "/providers/Microsoft.Storage/storageAccounts?api-version=2021-02-01";

                                            // Result blocks the worker until the call completes; a
                                            // faulted task raises an AggregateException, which the
                                            // catch below handles.
                                            List<List<KeyValuePair<string, string>>> storageAccountListing = mgr.ListStorageAccount(apiCall).Result;
                                            //Track Output
                                            if (TrackOutputs == YesNo.Yes.ToString())
                                            {
                                                BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully.");
                                                
                                                // An empty list produces a single tracked note
                                                // instead of per-account entries.
                                                if (storageAccountListing.Count == 0)
                                                {
                                                    BookmarkTrackData(bookmarkId, "There are no storage accounts.");
                                                }
                                                else
                                                {
                                                    // The builder is reused across accounts and cleared
                                                    // after each one, so each tracked entry holds
                                                    // exactly one account; for example, pairs name=a and
                                                    // location=b yield "name: a\nlocation: b\n".
                                                    StringBuilder sbAccount = new StringBuilder();
                                                    foreach (var sbAcc in storageAccountListing)
                                                    {
                                                        foreach (var value in sbAcc)
                                                        {
                                                            sbAccount.Append(value.Key + ": " + value.Value + "\n");
                                                        }
                                                        BookmarkTrackData(bookmarkId, sbAccount.ToString());
                                                        sbAccount.Clear();
                                                    }
                                                }

                                                
                                            }

                                            //Set Output
                                            BookmarkSetValue(bookmarkId, Output, storageAccountListing);
                                        }
                                        catch (Exception ex)
                                        {
                                            if (TrackOutputs == YesNo.Yes.ToString())
                                            {
                                                BookmarkTrackData(bookmarkId, String.Format("{0}: storage accounts could not be listed. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                            }
                                            // The catch assigns a fresh empty list, so Output is
                                            // still set after a worker failure.
                                            BookmarkSetValue(bookmarkId, Output, new List<List<KeyValuePair<string, string>>>());
                                        }
                                        finally
                                        {
                                            // Resuming in finally lets the workflow continue
                                            // whether the listing succeeded or threw.
                                            ResumeBookmark(bookmarkId);
                                        }
                                    }));
                    }
                    else
                    {
                        //Track Error
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            // base.GetType() gives the runtime type name; this path has no
                            // bookmark, so the error is tracked directly through the context.
                            TrackData("Error", base.GetType().Name + " did NOT execute successfully. Key is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    //Pass Exception
                    ThrowException(context, ex, "Execute");
                    return;
                }
            }
        }
    }
}
