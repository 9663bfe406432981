/*
 * Lists the managed disks in one resource group by calling the Azure Resource Manager REST
 * endpoint on a background thread, so the workflow can go idle while it waits. Execute runs only
 * when Enabled is Yes. It casts Session to AzureConnectionToken, reads ResourceGroup on the
 * workflow thread, creates a bookmark and passes a lambda to BookmarkThread. The lambda calls
 * ListDisks, tracks the disks, stores the list through BookmarkSetValue and, in its finally block,
 * calls ResumeBookmark. Failures inside the lambda yield an empty list; failures before the thread
 * is started go to ThrowException.
 */
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Shown in the toolbox under the Disk path, unlike the older synchronous activities above.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Disk")]
    [CustomDescription("Lists all disks of the specified subscription.")] 
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Disk")]
    [ShowInToolbox(true)]
    [Designer(typeof(ListVMDisksDesigner))]
    public sealed class ListVMDisksV5 : RALVIDORActivityBase
    {
        #region Input Parameters

        /// <summary>
        /// Must hold an AzureConnectionToken; any other value makes Execute track a token error and
        /// start no work, leaving Output unset.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument] //Has to be defined
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// Inserted verbatim into the request path, so the name must match an existing resource
        /// group exactly.
        /// </summary>
        [Category("Parameters")] 
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }
        #endregion

        #region Output Parameters

        /// <summary>
        /// Holds one inner list of key/value pairs per disk; it is an empty outer list when the
        /// lambda fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Disk List")]
        [Description("Outputs a list of all disks as a List<List<KeyValuePair<string, string>>>.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string,string>>>> Output { get; set; }
        
        #endregion

        public ListVMDisksV5()
        {
            // Set because Execute ends by waiting on a bookmark instead of finishing its work
            // synchronously.
            _CanInduceIdle = true;
        }
        /// <summary>
        /// Splits the work into two parts: a synchronous part that reads the arguments and creates
        /// the bookmark, and a background lambda that does the REST call and completes through the
        /// bookmark.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Execute this activity only if it is enabled.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureConnectionToken azureConnectionToken = null;
                    // "as" yields null instead of throwing when the session is not an
                    // AzureConnectionToken, which the following check relies on.
                    azureConnectionToken = Session.Get(context) as AzureConnectionToken;

                    if (azureConnectionToken != null)
                    {
                        // Read here because the lambda uses only captured locals and the bookmark
                        // ID, never the context.
                        string resourceGroup = ResourceGroup.Get(context);
                        
                        // Defines the bookmark info for later callback by creating new bookmark. Bookmarks are triggered after activity has finished its execution.
                        var bookmarkId = CreateBookmark(context);

                        // The lambda is tied to this workflow instance and bookmark ID; the
                        // tracking and the output value are all routed through that ID.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try 
                            {
                                // A new disk client is built on the background thread from the
                                // captured token for each execution.
                                IAzureDisk azureDisk = new AzureDisk(azureConnectionToken);

                                // For subscription "S" and group "rg1" this gives
                                // ".../subscriptions/S/resourceGroups/rg1/providers/Microsoft.Compute/disks/?api-version=2021-04-01".
                                var uri = "https://management.azure.com/subscriptions/" + azureConnectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/?api-version=2021-04-01";
                                var response = azureDisk.ListDisks(uri);

                                // .Result blocks the background thread until the task completes; a
                                // faulted task throws here, and the catch below handles it.
                                var list = response.Result;
                            
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Tracking goes through the bookmark ID rather than the
                                    // context, which the lambda does not use.
                                    BookmarkTrackData(bookmarkId, GetType().Name + " did execute successfully.");
                                    if (list.Count == 0)
                                    {
                                        BookmarkTrackData(bookmarkId, "There are no disks.");
                                    }
                                    else
                                    {
                                        // One builder is reused and cleared after each disk, so
                                        // each tracked entry holds the pairs of a single disk, one
                                        // per line.
                                        var sb = new StringBuilder();
                                        foreach (var disk in list)
                                        {
                                            foreach (var keyValuePair in disk)
                                            {
                                                sb.Append(keyValuePair.Key + ": " + keyValuePair.Value + "\n");
                                            }
                                            BookmarkTrackData(bookmarkId, sb.ToString());
                                            sb.Clear();
                                        }
                                    }
                                }
                            
                                // The list is handed over through the bookmark instead of
                                // Output.Set, because the context is not used on this thread.
                                BookmarkSetValue(bookmarkId, Output, list); 

                            }
                            catch (Exception ex)
                            {
                                // Track any possible activity error.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The message includes the full exception ToString, with its
                                    // type and stack trace.
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: disk could not be listed. Please check your input parameters! |Exception -> '{1}'",
                                        GetType().Name, ex));
                                }
                                // Sets an empty list, so later activities get an empty collection
                                // instead of no value when listing fails.
                                BookmarkSetValue(bookmarkId, Output, new List<List<KeyValuePair<string, string>>>()); 
                            }
                            finally
                            {
                                // Runs on both the success and the failure path, so the bookmark
                                // is resumed whether the call succeeds or fails.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // No bookmark is created on this path, so the activity ends without
                        // setting Output; the error is tracked only when TrackOutputs is Yes.
                        if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) TrackData("Error", GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                    }
                }
                catch (Exception ex)
                {
                    // Handles failures in the synchronous part, such as reading arguments or
                    // creating the bookmark, and passes the method name along.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
