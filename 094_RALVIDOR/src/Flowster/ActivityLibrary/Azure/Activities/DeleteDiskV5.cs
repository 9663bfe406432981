/*
 * Deletes a managed disk in Azure as a workflow activity. Execute reads the connection token,
 * resource group and disk name, creates a bookmark, and hands BookmarkThread a delegate. The
 * delegate builds the Azure Resource Manager disk URI, calls AzureDisk.DeleteDisk and waits for
 * its result. It reports through the bookmark: it records tracking text when TrackOutputs is Yes,
 * stores the success flag in Output, and resumes the bookmark whatever the outcome.
 */
using Microsoft.WindowsAzure;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// This Activity will delete a VM disk from a service.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete Disk")]
    [CustomDescriptionAttribute("Deletes a specified disk.")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure/Disk")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(DeleteVMDiskDesigner))]
    public sealed class DeleteDiskV5 : RALVIDORActivityBase
    {
        /// <summary>
        /// Marks the activity as able to go idle, which Execute relies on because it creates a
        /// bookmark and leaves the work to finish later.
        /// </summary>
        public DeleteDiskV5()
        {
            _CanInduceIdle = true;
        }

        /// <summary>
        /// Typed as object so any workflow value can be bound here; Execute only proceeds when the
        /// value is an AzureConnectionToken, and anything else is treated as an invalid token.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Disk Name")]
        [Description("The name of the disk you want to delete.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> DiskName { get; set; }

        /// <summary>
        /// Left unset when the activity is disabled or the token is invalid, since neither of those
        /// paths reaches BookmarkSetValue.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the disk was deleted successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Contains the code for the Activity
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes the activity does nothing at all, so Output keeps
            // whatever value it already had.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureConnectionToken Token = null;

                    // The as cast yields null both for a missing session and for an object of
                    // another type, and both cases go to the invalid-token branch.
                    Token = Session.Get(context) as AzureConnectionToken;

                    if (Token != null)
                    {
                        // Arguments are read here, while the context is available, and captured by
                        // the delegate; the delegate itself never touches the context.
                        string diskName = DiskName.Get(context);
                        string resourceGroup = ResourceGroup.Get(context);
                        string bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                Cloud.Azure.Interfaces.IAzureDisk azureDisk = new AzureDisk(Token);
                                string uri = $"https://management.azure.com/subscriptions/{Token.SubscriptionId}/resourceGroups/{resourceGroup}/providers/Microsoft.Compute/disks/{diskName}?api-version=2021-04-01";

                                // Result blocks until the delete task completes; a faulted task
                                // throws here and lands in the catch below, which sets Output to
                                // false.
                                var success = azureDisk.DeleteDisk(uri).Result;

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success)
                                {
                                    BookmarkTrackData(bookmarkId, $"{this.GetType().Name} did execute successfully. The disk was successfully deleted!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !success)
                                {
                                    BookmarkTrackData(bookmarkId, $"{this.GetType().Name} did NOT execute successfully. The disk was not deleted!");
                                }

                                // Output is set whether or not tracking is on; TrackOutputs only
                                // controls the messages above.
                                BookmarkSetValue(bookmarkId, Output, success);
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, $"{this.GetType().Name}: disk could not be deleted. Please check your input parameters! |Exception -> '{ex}'");
                                }

                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Resuming in finally means the bookmark is resumed on success and
                                // on failure alike, so the workflow is not left waiting on it.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // No bookmark is created on this path, so the activity completes without
                        // setting Output.
                        TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures that happen before the delegate is handed off, such as
                    // argument reads or bookmark creation; errors inside the delegate are handled
                    // by its own catch instead.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
