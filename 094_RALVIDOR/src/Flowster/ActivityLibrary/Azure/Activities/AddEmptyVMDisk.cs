/*
 * Creates an empty Azure managed disk as a workflow activity. Execute reads the connection token
 * and arguments, uses CreateContent to build the JSON request body, then creates a bookmark and
 * hands a callback to BookmarkThread. The callback sends the request through AzureDisk.CreateDisk,
 * writes the result to Output and resumes the bookmark so the workflow can continue. Nothing runs
 * unless Enabled is "Yes", and a missing or wrongly typed connection is only tracked, not thrown.
 */
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Presentation.Metadata;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Reflection;
using System.Text;
using PropertyEditing = System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox under the Azure Disk path and
    /// show it with AddVMDiskDesigner.
    /// </summary>
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Empty VM Disk")]
    [CustomDescription("Create an empty disk and adds it to the disks repository.")]
    [ActivityTreePath(@"Flowster Solutions/Cloud/Infrastructure/Azure/Disk")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddVMDiskDesigner))]
    public sealed class AddEmptyVMDisk : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// The value is typed as object. Execute casts it with "as" to AzureConnectionToken, so any
        /// other type takes the "Token is not valid" branch.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// This value is copied unchanged into the "location" field of the request body.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Location")]
        [Description("Specifies the location of the disk that you want to create.")]

        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// This value is put verbatim into the management URI path, between the subscription id and
        /// the provider segment.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Resource Group")]
        [Description("Specifies the name of the existing resource group. E.g.: MyResourceGroupName")]

        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroup { get; set; }

        /// <summary>
        /// This value becomes the last path segment of the disk URI, so it names the disk resource
        /// to create.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Disk Name")]
        [Description("The name of the disk you want to create.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]

        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> DiskName { get; set; }

        /// <summary>
        /// This is a string rather than a number. Execute parses it with int.Parse, so text such as
        /// "abc" throws a FormatException, which reaches the outer catch and ThrowException.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Disk Size")]
        [Description("Enter the size of the disk you want to create in gb. Default: 200 gb")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]

        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> DiskSize { get; set; }

        #region Output / Bookmark Parameters

        /// <summary>
        /// This is set only inside the bookmark callback: to CreateDisk's result, or to false after
        /// an exception. It stays unset when Enabled is not "Yes" or when the token is missing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'True' if the disk was created successfully, otherwise it will return 'False'.")]

        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(PropertyEditing.DialogPropertyValueEditor))]

        public OutArgument<bool> Output { get; set; }

        #endregion Output / Bookmark Parameters

        #endregion Parameters

        public AddEmptyVMDisk() : base()
        {
            // Marks the activity as able to go idle. Workflow Foundation requires this of
            // activities that create bookmarks, as Execute does.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string against "Yes". Any other value skips the whole
            // activity.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //1. Get arguments

                    AzureConnectionToken azConnToken = null;
                    azConnToken = Session.Get(context) as AzureConnectionToken;

                    //2. Create the empty disk.

                    if (azConnToken != null)
                    {
                        string theDiskName = DiskName.Get(context);
                        string theLocation = Location.Get(context);
                        string theResourceGroupName = ResourceGroup.Get(context);
                        string theDiskSize = DiskSize.Get(context);
                        // Falls back to 200 GB when DiskSize is null, empty or whitespace. For
                        // example, "50" becomes 50, while "" keeps 200.
                        int diskSize = 200;
                        if (!String.IsNullOrWhiteSpace(theDiskSize))
                        {
                            diskSize = int.Parse(theDiskSize);
                        }

                        // The body is built on the workflow thread before the bookmark exists, so
                        // the callback only has to serialize it.
                        var contentDictionary = CreateContent(theLocation, diskSize);

                        //create Bookmark
                        string bookmarkId = CreateBookmark(context);
                        // The lambda captures the arguments read above because the callback cannot
                        // read them from the context.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                IAzureDisk azureDisk = new AzureDisk(azConnToken);

                                // Serializes to a shape like
                                // {"location":"westeurope","properties":{"creationData":{"createOption":"Empty"},"diskSizeGB":200}}.
                                var content = new StringContent(JsonConvert.SerializeObject(contentDictionary), Encoding.UTF8, "application/json");

                                string theUri = @"https://management.azure.com/subscriptions/" + azConnToken.SubscriptionId + @"/resourceGroups/" + theResourceGroupName + @"/providers/Microsoft.Compute/disks/" + theDiskName + @"?api-version=2021-04-01";
                                // .Result blocks the callback until the request finishes. Any
                                // failure surfaces as an exception and is handled by the catch
                                // below.
                                bool success = azureDisk.CreateDisk(theUri, content).Result;

                                // Tracking messages are written only when TrackOutputs is "Yes".
                                // Output is set whether or not tracking is on.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success) { BookmarkTrackData(bookmarkId, this.GetType().Name + @" did execute successfully. The disk was successfully created!"); }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !success) { BookmarkTrackData(bookmarkId, this.GetType().Name + @" did NOT execute successfully. The disk was not created!"); }
                                BookmarkSetValue(bookmarkId, Output, success);
                            }
                            catch (Exception exc)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The full exception text, including its stack trace, goes
                                    // into the tracking record.
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: disk could not be created. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, exc));
                                }
                                BookmarkSetValue(bookmarkId, Output, false);
                            }
                            finally
                            {
                                // Resuming in finally means the bookmark is released after both
                                // success and failure, so the workflow is not left waiting.
                                ResumeBookmark(bookmarkId);
                            }

                        });
                    }
                    else
                    {
                        // With no valid token, no bookmark is created and nothing is thrown. The
                        // activity ends with at most one tracking record.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData(@"Error", this.GetType().Name + @" did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // MethodBase.GetCurrentMethod().Name yields "Execute", which is passed along
                    // with the exception.
                    ThrowException(context, exc, MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        #region Methods

        /// <summary>
        /// Returns nested dictionaries rather than typed classes. The caller serializes them to the
        /// JSON body that asks for an empty disk of diskSize GB at theLocation.
        /// </summary>
        public Dictionary<string, object> CreateContent(string theLocation, int diskSize)
        {
            Dictionary<string, string> myCreationData = new Dictionary<string, string>();
            myCreationData.Add(@"createOption", @"Empty");

            Dictionary<string, object> myProperties = new Dictionary<string, object>();
            myProperties.Add(@"creationData", myCreationData);
            myProperties.Add(@"diskSizeGB", diskSize);

            Dictionary<string, object> myContentDictionary = new Dictionary<string, object>();
            myContentDictionary.Add(@"location", theLocation);
            myContentDictionary.Add(@"properties", myProperties);
            return myContentDictionary;
        }

        #endregion Methods
    }
}
