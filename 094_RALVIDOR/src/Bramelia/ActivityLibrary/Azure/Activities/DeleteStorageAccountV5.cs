/*
 * Deletes one Azure storage account through the management REST API without holding the workflow
 * thread. Execute reads the resource group and account name, creates a bookmark and hands a worker
 * delegate to BookmarkThread. The delegate builds the request URL from the token's subscription ID
 * and waits on AzureStorage.DeleteStorageAccount. It then tracks the outcome, stores it in Output
 * through BookmarkSetValue and finally resumes the bookmark. Output is True only when the delete
 * call returns true, and False when it returns false or throws. A missing or wrongly typed
 * connection skips the call and leaves Output unassigned.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Threading;
using Newtonsoft.Json;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    //Icon that shows up in activity tree. 16x16 icon if at all possible : Activity Displayed in Tree/Menu
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    //Name that appears in the toolbox/activity tree (this will override the name of the Class)
    [DisplayName("Delete Storage Account")]
    //Custom Header Header that is shown when you hover your mouse over the activity in the tree
    [CustomDescription("Delete a storage account.")]
    //Where in the tree the activity shows up. Use "/" for subfolders
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")] 
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteStorageAccountDesigner))]
    public sealed class DeleteStorageAccountV5 : RALVIDORActivityBase
    {
        #region Connection

		/// <summary>
		/// Must hold an AzureConnectionToken; the as cast in Execute turns any other object into
		/// null, which sends Execute to the token error branch.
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

        #region Parameters

        //Set up category for all required and optional input variables. It makes it easy for
		//the end user to find the inputs
		[Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the included resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        /// <summary>
        /// Inserted into the request URL path exactly as typed, with no escaping, next to
        /// ResourceGroup.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Storage Account Name")]
        [Description("The name of the storage account you want to delete.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> StorageAccountName { get; set; }
        #endregion Parameters

        #region Read-Only Outputs
            
	    //Set up category for all read-only output variables. It makes it easy for the end
		//user to find output if the optional End-of-Runtime Displays are turned off
		[Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the storage account was deleted successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }
        #endregion

        //If marked Async/Idle-capable then this must also be true
        public DeleteStorageAccountV5() : base()
        {
            // Lets the workflow go idle while the bookmark created in Execute waits for the worker
            // to resume it.
            _CanInduceIdle = true;
        }
        //This activity is meant for long running tasks and has
        //been made Async/Idle capable.
        protected override void Execute(NativeActivityContext context)
        {
           
            // When Enabled is not Yes, nothing runs, no bookmark is created and Output stays
            // unassigned.
            if (Enabled == YesNo.Yes.ToString())
            {
                // This catch sees only failures while reading arguments or setting up the
                // bookmark; errors raised inside the worker are handled within the delegate.
                try
                {
                    AzureConnectionToken azureConnectionToken = null;
                    azureConnectionToken = Session.Get(context) as AzureConnectionToken;
                    if (azureConnectionToken != null)
                    {
                        #region Get Required Variables
                        // Both arguments are read here, while the context is valid, and the worker
                        // lambda captures these local strings rather than the context.
                        string storageAccountName = StorageAccountName.Get(context);
                        string resourceGroup = ResourceGroup.Get(context);
                         
                         #endregion Get Required Variables
                        #region Execute Activity

                        // The bookmark ID ties the worker's tracking, output and resume calls back
                        // to this activity instance.
                        string bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId,
                                new ThreadStart(() =>
                                {
                                    try
                                    {
                                        IAzureStorage mgr = new AzureStorage(azureConnectionToken);

                                        // Example: subscription S, group G and account A give the
                                        // resource path
                                        // subscriptions/S/resourceGroups/G/providers/Microsoft.Storage/storageAccounts/A
                                        // on the management host, with the API version as the
                                        // query string.
                                        string apiCall = "https://management.azure.com/subscriptions/"
                                        + azureConnectionToken.SubscriptionId + "/resourceGroups/"+resourceGroup+"/providers/Microsoft.Storage/storageAccounts/" + storageAccountName + "?api-version=2021-02-01";

                                        // Result blocks the worker until the task completes; a
                                        // faulted task surfaces as an AggregateException, which
                                        // the catch below turns into a False Output.
                                        bool deletionResult = mgr.DeleteStorageAccount(apiCall).Result;

                                        //Track Output
                                        if (TrackOutputs == YesNo.Yes.ToString() && deletionResult == true)
                                        {
                                            BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The storage account was successfully deleted!");
                                        }
                                        else if (TrackOutputs == YesNo.Yes.ToString() && deletionResult == false)
                                        {
                                            BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The storage account was not deleted!");
                                        }

                                        //Set Output
                                        BookmarkSetValue(bookmarkId, Output, deletionResult);
                                    }
                                    catch (Exception ex)
                                    {
                                        if (TrackOutputs == YesNo.Yes.ToString())
                                        {
                                            // Formatting ex into {1} writes its full ToString
                                            // text, including inner exceptions and the stack
                                            // trace, into the tracked message.
                                            BookmarkTrackData(bookmarkId, String.Format("{0}: storage account could not be deleted. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                        }
                                        BookmarkSetValue(bookmarkId, Output, false);
                                    }
                                    finally
                                    {
                                        // Resuming in finally releases the bookmark after both
                                        // success and failure, so the waiting workflow moves on
                                        // past this activity.
                                        ResumeBookmark(bookmarkId);
                                    }
                                }));
                        #endregion Execute Activity

                    }
                    else
                    {
                        //Track Error
                        if (TrackOutputs == YesNo.Yes.ToString())
                        {
                            // base.GetType() still returns the runtime type, so the name matches
                            // the worker messages; this path has no bookmark, so TrackData is
                            // called directly with the context.
                            TrackData("Error", base.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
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
