/*
 * Lists the AppDisks on a Citrix delivery controller as a workflow activity. Execute resolves the
 * connection and runs one PowerShell script. The script's first output is the AppDisk count and
 * the outputs after it are the AppDisk objects. Execute splits those into three outputs: the raw
 * PSObject collection, a per-disk list of string name/value pairs, and the count. TrackData
 * reports progress and errors through activity tracking, and some of that reporting happens only
 * when TrackOutputs is Yes. StopOnError decides whether a failure is rethrown or only tracked,
 * with outputs left unset.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using System.Management.Automation.Language;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Designers = RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    /// <summary>
    /// Class creation under namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization.
    /// Custom work flow activity ListAppDisks 
    /// </summary>
    /// <summary>
    /// <para>@brief This is the custom ListAppDisks activity class.</para>
    /// </summary> 
    /// <remarks>Inherits from RALVIDOR::Flowster::Common::ActivityLibrary:Classes::RALVIDORActivityBase </remarks>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List AppDisks")]
    [CustomDescription("Retrieves all the AppDisks found")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.ListAppDisksDesigner))]
    public sealed class ListAppDisks : RALVIDORActivityBase
    {
        /// <summary>
        /// A custom workflow construct that retrieves all the AppDisks found
        /// </summary>
        public ListAppDisks()
        {

        }

        #region Arguments

        /// <summary>
        /// Input arguments
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// Output arguments
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a Collection<System.Management.Automation.PSObject> that represents the AppDisk(s) retrieved. This can be used as input for other activities that expect a collection of AppDisk objects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> AppDisks { get; set; }


        /// <summary>
        /// Each inner collection holds one AppDisk's properties and lines up by index with
        /// AppDisks. Only properties whose value is a non-blank string are included.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output AppDisks Collection")]
        [Description("Outputs a collection of collections containing the AppDisk Type items with their properties. To use the elements of the collection, use the 'Get KeyValuePair' activity with the keys: " +
                     "'AppDiskUid', 'AppDiskName', 'Description', 'HostingUnitUid', 'HostingUnitName', etc")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<KeyValuePair<string, string>>>> AppDisksCollection { get; set; }


        /// <summary>
        /// Taken from the count the script reports as its first output, not from counting the
        /// returned objects.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of AppDisks retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> AppDisksCount { get; set; }


        #endregion  // end of Arguments 


        #region Methods

        /// <summary>
        /// Method to track data using activity tracking
        /// </summary>
        /// <param name="title">Information message title</param>
        /// <param name="data">Information message data to track</param>
        /// <param name="context">The execution context under which the activity executes</param>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            // Wraps the message in a custom tracking record named "*" so tracking participants
            // that subscribe to custom records receive it.
            var trackRecord = new CustomTrackingRecord("*")
            {
                Data = { { "", data } }
            };
            context.Track(trackRecord);
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Null becomes an empty string before escaping. Escaping doubles single quotes, so
            // "it's" becomes "it''s" and stays inside the quoted PowerShell literal.
            return CodeGeneration.EscapeSingleQuotedStringContent(value ?? string.Empty);
        }


        /// <summary>
        /// The workflow runtime calls this to run the activity. All outputs are set here, and only
        /// on the success path.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with "Yes". Any other value skips the whole body,
            // leaving every output unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Resolved before the inner try, so a bad connection goes straight to the
                    // outer catch without the PowerShell prefix. The returned object supplies
                    // Server, RunScript and the later CloseConnection call.
                    var svrConnection = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    try
                    {
                        //Expression writing
                        var cmd = "$appdisks =Get-AppLibAppDisk -AdminAddress '"+EscapeQuotes(Decrypt.TripleDES(svrConnection.Server,Globals.GetString(Globals.lsb)))+"' ;"; 
                        // The script stores the Get-AppLibAppDisk result in $appdisks, then emits
                        // its count, then the disks. With two disks, results is therefore [2,
                        // disk0, disk1], and the parsing below relies on that order.
                        cmd +=  "$appdisks.Count;";                    
                        cmd +=  "$appdisks;";
                        // Results are read by position: index 0 is the count and every later index
                        // is one AppDisk.
                        var results = svrConnection.RunScript(cmd, true);
                       
                       //get the output object index
                        var count = 0;                       
                        // A null first output leaves count at 0, which sends execution to the "No
                        // AppDisks found" branch.
                        if (results[0] != null)
                        {
                            // This unboxes the first output as int. Any other type throws
                            // InvalidCastException, which the inner catch reports as a PowerShell
                            // invoke error.
                            count = (int)results[0].BaseObject;
                        }

                        // Created before the branch so the outputs get empty collections rather
                        // than null when nothing is found.
                        var outputItems = new Collection<PSObject>();
                        var items = new Collection<Collection<KeyValuePair<string, string>>>();
                        
                        // Both a positive count and at least one object after the count are
                        // needed. Otherwise nothing is parsed and only the "not found" message is
                        // tracked.
                        if (count > 0 && results.Count>1)
                        {                            
                            // Starts at 1 to skip the count at index 0.
                            for (var index = 1; index < results.Count; index++)
                            {                                                              
                                // The untouched PSObject is kept so later activities can still use
                                // properties that the string filter below drops.
                                outputItems.Add(results[index]);                                
                                var item = new Collection<KeyValuePair<string, string>>();
                                // Walks every PowerShell property of the disk object, including
                                // ones PowerShell adds.
                                foreach (var prop in results[index].Properties)
                                {
                                    // "as string" yields null for values that are not strings. A
                                    // property holding an integer or a Guid is skipped, as is a
                                    // blank string.
                                    if (!string.IsNullOrWhiteSpace(prop.Value as string))
                                    {
                                        // Because of the check above, the value is already a
                                        // string, so ToString just returns it.
                                        item.Add(new KeyValuePair<string, string>(prop.Name, prop.Value.ToString()));
                                    }
                                }
                                // Added even when no property passed the filter, so index i here
                                // still matches index i in AppDisks.
                                items.Add(item);
                            }
                        }
                        else //no AppDisks found
                        {                            
                            // Tracked whether or not TrackOutputs is Yes.
                            TrackData("", "No AppDisks found", context);                            
                        }

                        // Set on both the found and not-found paths, so an empty result yields an
                        // empty collection and a count of 0.
                        AppDisks.Set(context, outputItems);
                        AppDisksCount.Set(context, count);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // The count is tracked only when TrackOutputs is Yes.
                            TrackData("Number of AppDisks", count.ToString(), context);
                        }

                        AppDisksCollection.Set(context, items);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {                          
                            // Each disk gets one separator record, then one record per kept
                            // property labelled with its index. For example, disk 0 with two
                            // properties produces three records.
                            for (var index = 0; index < items.Count; index++)
                            {
                                TrackData("", "******************************************", context);
                                foreach (var valueTuple in items[index])
                                {
                                    TrackData("AppDisk[" + index + "]", valueTuple.Key + ":" + valueTuple.Value, context);
                                }
                            }
                        }

                       
                    }
                    catch (Exception e)
                    {
                        // Tracked here and then rethrown as a new exception that carries only the
                        // prefixed message. The outer catch therefore wraps it again, and its
                        // inner-exception branch has nothing to add for these errors.
                        TrackData("", " Powershell invoke error: " + e.Message, context);                        
                        // Control leaves before CloseConnection, so the connection is closed only
                        // when the script and parsing finish without throwing.
                        throw new Exception(" Powershell invoke error: " + e.Message);
                    }
                 
                    //close connection with server
                    HelperXenapp.CloseConnection(connection.Get(context), svrConnection);
                }
                catch (Exception e)
                {
                    // For an inner failure the final text reads: An error has occurred. The error
                    // is " Powershell invoke error: <message>".
                    var errorMessage = "An error has occurred. The error is \"" + e.Message + "\"";
                    // Adds detail only for exceptions that carry an inner exception, such as one
                    // raised while resolving the connection.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException + "\"";
                    }
                    // Always tracked, regardless of TrackOutputs.
                    TrackData("",errorMessage, context);
                    // When StopOnError is not Yes, the activity completes normally: the error is
                    // only tracked and the outputs stay unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        #endregion  // end of Methods     

    } //End of ListAppDisks activity class
} //End of namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
