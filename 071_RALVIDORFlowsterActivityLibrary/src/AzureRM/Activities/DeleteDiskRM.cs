/*
 * Defines a workflow activity that deletes a managed disk through Azure Resource Manager and
 * reports the outcome as a boolean. Execute checks Enabled and the session token, copies the disk
 * and group names out of the context, then creates a bookmark and passes the delete call to a
 * delegate run through BookmarkThread. The delegate sets Output against the bookmark id and
 * resumes the bookmark in a finally block, so the result reaches the workflow only after that
 * resume.
 */
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using System.ComponentModel;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureRM.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete Disk")]
    [CustomDescription("Deletes specified disk.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Resource Manager")]
    [ShowInToolbox(false)]
    [Designer(typeof(Flowster.ActivityLibrary.Azure.Designers.DeleteBlobDesigner))]

    public sealed class DeleteDiskRM : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object; only an AzureConnectionToken is accepted, and any other value,
        /// including null, leads to the error branch.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument()]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from ConnectToAzureRM activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("Disk Name")]
        [Description("Specifies the name of the disk of the virtual machine. E.g.: MyDisk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DiskName { get; set; }

        /// <summary>
        /// True only when DeleteDisk returns true; false when it returns false or the delegate
        /// throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs 'True' if the virtual machine was created successfully, otherwise it will return 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        public DeleteDiskRM()
        {
            #region Validation properties
            // Needed because Execute creates a bookmark, which Windows Workflow only allows from
            // an activity that reports it can induce idle.
            _CanInduceIdle = true;
            #endregion
        }

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                // Compared as a string with the enum name, so a null or other value returns early
                // without setting Output.
                if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                {
                    return;
                }

                AzureConnectionToken azureConnectionToken = null;
                // Null results from both an unbound argument and a value of the wrong type.
                azureConnectionToken = Session.Get(context) as AzureConnectionToken;

                if (azureConnectionToken != null)
                {
                    //get the modified resources group values
                    string nameOfDisk = DiskName.Get(context);
                    // Read now, before the delegate, because the context cannot be used once
                    // Execute has returned.
                    string resourceGroup = ResourceGroup.Get(context);

                    //create bookmark
                    string bookmarkId = CreateBookmark(context);

                    // The delegate captures the token and both names; all its results go through
                    // the bookmark id.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                    {
                        try
                        {
                            // create the resource manager using the token
                            IAzureResourceManager armHandler = new AzureResourceManager(azureConnectionToken);

                            //Delete disk
                            string deleteDiskUrl = "https://management.azure.com/subscriptions/" + azureConnectionToken.SubscriptionId + "/resourceGroups/" + resourceGroup + "/providers/Microsoft.Compute/disks/" + nameOfDisk + "?api-version=2021-04-01";
                            // For subscription sub1, group rg1 and disk data1 the path is
                            // subscriptions/sub1/resourceGroups/rg1/providers/Microsoft.Compute/disks/data1
                            // plus the api-version query. Result blocks until the call ends and
                            // rethrows failures as AggregateException, caught below.
                            bool result = armHandler.DeleteDisk(deleteDiskUrl).Result;

                            // Tracking only happens when TrackOutputs is Yes; the result picks the
                            // success or failure message.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & result)
                            {
                                BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully. The disk was successfully deleted!");
                            }
                            else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !result)
                            {
                                BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully. The disk was not deleted!");
                            }
                            // Set after tracking so that a false result is still delivered as a
                            // value.
                            BookmarkSetValue(bookmarkId, this.Output, result);
                        }
                        catch (Exception ex)
                        {
                            // The exception text, including inner exceptions, is tracked only when
                            // TrackOutputs is Yes, but Output is set to false either way.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackData(bookmarkId, string.Format("{0}: disk could not be deleted. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex.ToString()));
                            }
                            BookmarkSetValue(bookmarkId, this.Output, false);
                        }
                        finally
                        {
                            //continue executing the workflow
                            ResumeBookmark(bookmarkId);
                        }
                    }));
                }
                else
                {
                    // With no token no bookmark is created, nothing is thrown, and Output stays
                    // unset.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors inside the delegate are handled there, so this catch only covers work
                // done directly in Execute.
                ThrowException(context, ex, "Execute");
            }
        }


    }
}
