/*
 * Defines a workflow activity that, when Enabled is "Yes", turns the session argument into a PVS
 * command client and asks it to add a "DiskLocator" record described by five named string values.
 * The reply's message becomes OutputStatus and the value written to the out parameter becomes
 * OutputGUID, each tracked when TrackOutputs is "Yes". After that the session and client are
 * passed to CloseConnection. Any exception is flattened into one text message and tracked, and it
 * is raised again only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0
{
    /// <summary>
    /// Sealed workflow activity; the attributes place it in the designer toolbox and tree, and
    /// Execute does all the work.
    /// </summary>
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.setting_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.AddVdiskDesigner))]
    [ShowInToolbox(true)]
    [DisplayName("Add vDisk")]
    [CustomDescription("Imports and adds vDisk with given name")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    public sealed class AddVdisk : RALVIDORActivityBase
    {                                
        #region [-------Parameters-------]                                
        /// <summary>
        /// Sent to the server as the "diskLocatorName" entry of the parameter array.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [RequiredArgument()]
        [DisplayName("vDisk Name")]
        [DefaultValue("")]
        [Description("Enter the vDisk name (Disk Locator Name)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> diskLocatorName { get; set; }


        [CategoryAttribute("Parameters")]
        [RequiredArgument()]
        [DisplayName("Store Name")]
        [DefaultValue("")]
        [Description("Enter the Store Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> storeName { get; set; }

        /// <summary>
        /// Not marked RequiredArgument, so a workflow passes design-time validation without binding
        /// a site.
        /// </summary>
        [CategoryAttribute("Parameters")]    
        [DisplayName("Site Name")]
        [DefaultValue("")]
        [Description("Enter the site name of the vDisk")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteName { get; set; }
        
        [CategoryAttribute("Parameters")]
        [RequiredArgument()]
        [DisplayName("Server Name")]
        [DefaultValue("")]
        [Description("Enter the Server Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> serverName { get; set; }

        /// <summary>
        /// Optional free text, sent as the "description" entry.
        /// </summary>
        [CategoryAttribute("Parameters")]        
        [DisplayName("Description")]
        [DefaultValue("")]
        [Description("Enter vDisk description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> description { get; set; }
        
        /// <summary>
        /// Typed as object because it carries the connection result of another activity; it is read
        /// twice, once to get the client and once when closing.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [RequiredArgument()]
        [DisplayName("Connection")]
        [DefaultValue("")]        
        [Description("PVS Host Connection. The Output from Connect to PVS activity should be used as input for this parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }
        #endregion        
                
        #region [-------Outputs-------]        
        /// <summary>
        /// Receives whatever ExecuteAdd writes to its out parameter.
        /// </summary>
        [CategoryAttribute("Read-Only Output")]       
        [DisplayName("Output guid")]        
        [Description("Outputs vDisk guid")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputGUID { get; set; }                

        [CategoryAttribute("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }       
        #endregion
       
        /// <summary>
        /// When Enabled is not "Yes", the method returns at once, leaving both outputs unset and
        /// contacting no server.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {            
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Every server call below goes through this client, which is built from the
                    // bound session value.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.CommandSetClient oCommandSetClient = RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CheckPersistanceConnection(this.session.Get(context));
                    
                    //Output guid
                    string Output0 = "";

                    // The array has exactly five slots, one per input, each keyed by the name the
                    // server command expects.
                    KeyValuePair<string, string>[] MapiParameters = new KeyValuePair<string, string>[5];
                    MapiParameters[0] = new KeyValuePair<string, string>("diskLocatorName", this.diskLocatorName.Get(context));
                    MapiParameters[1] = new KeyValuePair<string, string>("siteName", this.siteName.Get(context));
                    MapiParameters[2] = new KeyValuePair<string, string>("storeName", this.storeName.Get(context));
                    MapiParameters[3] = new KeyValuePair<string, string>("description", this.description.Get(context));
                    MapiParameters[4] = new KeyValuePair<string, string>("serverName", this.serverName.Get(context));
                    
                    // "DiskLocator" names the record type to add; the out argument fills Output0,
                    // which then feeds OutputGUID.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.MapiReturn oMapiReturn = oCommandSetClient.ExecuteAdd(out Output0, "DiskLocator", MapiParameters);
                    
                    // The status is set before the GUID, so if tracking or reading the message
                    // throws, OutputGUID stays unset.
                    OutputStatus.Set(context, oMapiReturn.message.ToString());
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output Status", oMapiReturn.message.ToString(), context);

                    OutputGUID.Set(context, Output0);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output guid", Output0, context);

                    // CloseConnection runs only after both outputs are set; an exception thrown
                    // earlier jumps to the catch block, which does not call it.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CloseConnection(session.Get(context), oCommandSetClient);
                }
                catch (Exception ex)
                {
                    //Throw exception/Add error to the standard Error output
                    string exc = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString text, not just its message, is appended.
                    // For example, a message "Timeout" with no inner exception gives: An error has
                    // occurred. The error is "Timeout".
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        exc = exc + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                  
                    // The error is always tracked, with an empty label, whether or not it is
                    // raised again.
                    TrackData("", exc, context); 

                    // Raising a new plain Exception keeps only the text, and the original
                    // exception type is lost; otherwise the error is swallowed and the workflow
                    // continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exc);
                    
                }
            }
        }

    }


}
