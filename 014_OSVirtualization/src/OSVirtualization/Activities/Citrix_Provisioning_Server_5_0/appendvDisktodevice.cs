/*
 * Defines a workflow activity that, when Enabled is "Yes", gets a PVS command client from the
 * session argument and runs "AssignDiskLocator" to attach a named vDisk to a target device in a
 * collection and site. The design-time Yes/No choice removeExisting becomes a "1" or "0" flag sent
 * along with the other five values. Only the reply message comes back, and it becomes
 * OutputStatus, which is tracked when TrackOutputs is "Yes". Error handling matches the other
 * activities: the exception is flattened into a message and tracked, and it is raised again only
 * when StopOnError is "Yes".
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
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.add_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.appendvDisktodeviceDesigner))]
    [ShowInToolbox(true)]
    [DisplayName("Append vDisk to Device")]
    [CustomDescription("Appends vDisk to specified device")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server")]
    public sealed class appendvDisktodevice : RALVIDORActivityBase
    {
        
        #region [-------Parameters-------]              
        /// <summary>
        /// A plain string set in the designer rather than an InArgument, so it cannot change from
        /// one run to the next.
        /// </summary>
        [DisplayName("Remove existing vDisk")]
        [CategoryAttribute("Parameters")]
        [DefaultValue("No")]
        [Description("Choose 'Yes' to remove the existing Disk Locators before assigning the new ones. The Default value is 'No'")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string removeExisting { get; set; }
        public string[] removeExistingYN;
        /// <summary>
        /// Seeds removeExisting with "No", the text of YesNo.No, so an activity that is never
        /// edited sends the flag "0".
        /// </summary>
        public appendvDisktodevice()
        {
            this.removeExisting = YesNoEditor.YesNo.No.ToString();
        }

        [CategoryAttribute("Parameters")]
        [RequiredArgument()]
        [DisplayName("Target Device Name")]
        [DefaultValue("")]
        [Description("Enter the target device name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> tdName { get; set; }

        /// <summary>
        /// Read once for the client and once more when closing.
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

        [CategoryAttribute("Parameters")]
        [RequiredArgument()]
        [DisplayName("vDisk Name")]
        [DefaultValue("")]
        [Description("Enter the vDisk name that will be appended to the Device")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vdName { get; set; }

        [CategoryAttribute("Parameters")]
        [RequiredArgument()]
        [DisplayName("Collection Name")]
        [DefaultValue("")]
        [Description("Enter the Collection Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> colName { get; set; }

        [CategoryAttribute("Parameters")]
        [RequiredArgument()]
        [DisplayName("Site Name")]
        [DefaultValue("")]
        [Description("Enter the site name of the existing device")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> siteName { get; set; }
               
        /// <summary>
        /// The only optional input; unlike the others, it is passed through without ToString.
        /// </summary>
        [CategoryAttribute("Parameters")]
        [DisplayName("Store Name")]
        [DefaultValue("")]
        [Description("Enter the name of the store where the vDisk is stored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> storeName { get; set; }

         #endregion

        #region [-------Outputs-------]         
        [CategoryAttribute("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }
        #endregion

                  
        /// <summary>
        /// Does nothing when Enabled is not "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {                    
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.CommandSetClient oCommandSetClient = RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CheckPersistanceConnection(this.session.Get(context));
                    // Only the exact text "Yes" gives "1"; any other value, such as "yes" or an
                    // empty string, sends "0".
                    string val = "0";
                    if (removeExisting == "Yes")
                        val = "1";

                    // Six entries are added in order; the server reads them by key name.
                    List<KeyValuePair<string, string>> MapiParameters = new List<KeyValuePair<string, string>>();
                    // Calling ToString on a null value throws NullReferenceException, which the
                    // catch block reports as a normal error.
                    MapiParameters.Add(new KeyValuePair<string, string>("deviceName", this.tdName.Get(context).ToString()));
                    MapiParameters.Add(new KeyValuePair<string, string>("collectionName", this.colName.Get(context).ToString()));
                    MapiParameters.Add(new KeyValuePair<string, string>("siteName", this.siteName.Get(context).ToString()));
                    MapiParameters.Add(new KeyValuePair<string, string>("diskLocatorName", this.vdName.Get(context).ToString()));
                    // Passed without ToString, so an unset store name goes to the server as null
                    // and does not throw here.
                    MapiParameters.Add(new KeyValuePair<string, string>("storeName", this.storeName.Get(context)));
                    MapiParameters.Add(new KeyValuePair<string, string>("removeExisting", val.ToString()));
                    
                    // ExecuteRun returns no GUID, so OutputStatus is the only output.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.MapiReturn oMapiReturn = oCommandSetClient.ExecuteRun( "AssignDiskLocator", MapiParameters.ToArray());

                    OutputStatus.Set(context, oMapiReturn.message.ToString());
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output status", oMapiReturn.message.ToString(), context);

                    // Reached only when the call and the setting of the output succeed; the catch
                    // path does not close the connection.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CloseConnection(session.Get(context), oCommandSetClient);
                }
                catch (Exception ex)
                {
                    //Throw exception/Add error to the standard Error output
                    string exc = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Appends the inner exception's complete ToString text, including its stack
                    // trace, when it is non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        exc = exc + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                   // The error is tracked under an empty label even when it is later raised again.
                   TrackData("", exc, context); 

                    // When StopOnError is not "Yes", the failure is swallowed, OutputStatus stays
                    // unset and the workflow goes on.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exc);
                }
            }
        }

      
    }


}
