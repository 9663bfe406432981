/*
 * Reads the settings of a virtual hard disk file through the Hyper-V WMI image management service
 * and returns selected values as text. Execute resolves a scope, invokes
 * GetVirtualHardDiskSettingData with the path and, when the call returns 0, passes the SettingData
 * string to DisplayVHDProperties. DisplayVHDProperties parses that CIM-XML and uses
 * getPropertyValue to pull out MaxInternalSize and Type as "Name: value" lines. The lines go to
 * OutputInfo and are tracked when TrackOutputs is "Yes". Exceptions are tracked and rethrown only
 * when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Validation;
using System.Collections.ObjectModel;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Window = System.Windows.Window;
using System.Xml;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    // Activities should have [Designer] attributes to specify a particular
    // activity designer.  It is the Xaml file with the same as the Activity.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [System.ComponentModel.DisplayName("VM Get Virtual Hard Disk")]
    [CustomDescription("Retrieves information about a virtual hard disk")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [System.ComponentModel.Designer(
        typeof(Designers.GetVirtualHardDiskDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetVirtualHardDiskV2 : RALVIDORActivityBase
    {
        /// <summary>
        /// Parameterless constructor; inputs come from the connection and path arguments.
        /// </summary>
        public GetVirtualHardDiskV2()
	    {
	    }

        /// <summary>
        /// Connect to Hyper-V.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Connection")]
        [System.ComponentModel.Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
	    /// Path to the virtual hard disk image file added to the virtual machine
	    /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Path")]
        [System.ComponentModel.Description("Specify A fully qualified path that specifies the location of the disk image file")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> path { get; set; }

        /// <summary>
        /// Receives the "Name: value" lines built by DisplayVHDProperties; it is empty when the WMI
        /// call did not return 0.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Output")]
        [System.ComponentModel.DisplayName("Output Details")]
        [System.ComponentModel.Description("Outputs all the information about the virtual hard disk")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
         typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputInfo { get; set; }

        /// <summary>
        /// The WMI call must finish and its SettingData be parsed before the service objects are
        /// disposed, since the list is built from outputs.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than "Yes" skips the activity entirely.
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {                       
                    // Starts empty so OutputInfo is still set to an empty collection when the call
                    // returns no data.
                    Collection<string> cPropsList = new Collection<string>();
                    // Converts the opaque connection object into a ManagementScope; the same
                    // object goes back to CloseConnection.
                    ManagementScope vmScope = Helper.PersistanceConnectionCheck(connection.Get(context));
                        // Retreive the service
                    ManagementObject service = Utility.GetServiceObject(vmScope, "Msvm_ImageManagementService");
                    // The parameter object comes from the service so its property names match the
                    // method signature.
                    ManagementBaseObject inputs = service.GetMethodParameters("GetVirtualHardDiskSettingData");
                    inputs["Path"] = path.Get(context);
                    ManagementBaseObject outputs = service.InvokeMethod("GetVirtualHardDiskSettingData", inputs, null);
                    if (outputs != null) 
                    {
                        // Unboxes ReturnValue as UInt32; 0 means the data came back synchronously
                        // in SettingData.
                        if ((UInt32)outputs["ReturnValue"] == 0u)
                        {
                            // SettingData is a CIM-XML string describing the disk; parsing errors
                            // from it surface as exceptions caught below.
                            cPropsList = DisplayVHDProperties((string)outputs["SettingData"]);
                        }
                        else
                        {
                            string.Format("GetVirtualHardDiskInfo failed. ReturnValue:{0}", (UInt32)outputs["ReturnValue"]);
                        }
                    } 
                    inputs.Dispose(); 
                    outputs.Dispose();
                    service.Dispose();
                    // Each collected line is tracked on its own when TrackOutputs is "Yes".
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string s in cPropsList)
                        {
                            base.TrackData("", s, context);
                        }
                    }
                    // Set whether or not any properties were found.
                    OutputInfo.Set(context, cPropsList);
                    inputs.Dispose();
                    outputs.Dispose();
                    Helper.CloseConnection(connection.Get(context), vmScope);                    
                }
                catch (Exception ex1)
                {
                    // Joins the exception message with the full text of any inner exception.
                    string ErrorText = "An error has occurred. The error is \"" + ex1.Message.ToString() + "\"";
                    if (ex1.InnerException != null && ex1.InnerException.ToString().Length > 0)
                    {
                        ErrorText = ErrorText + "\nAdditional error info: \"" + ex1.InnerException.ToString() + "\"";
                    }
                    // Errors are always tracked, regardless of TrackOutputs.
                    base.TrackData("", ErrorText, context);
                    // The error is rethrown only when StopOnError is "Yes"; otherwise the activity
                    // completes quietly.
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(ErrorText); }
                }  
            }
        }

        /// <summary>
        /// Finds the first PROPERTY element whose NAME attribute equals propertyName and returns
        /// "Name: value". For example, NAME='MaxInternalSize' with VALUE 10737418240 gives
        /// "MaxInternalSize: 10737418240". The name is placed unescaped into the XPath, so it must
        /// not contain a single quote.
        /// </summary>
        static string getPropertyValue(string propertyName, XmlDocument doc)
        {
            string xPath = string.Format("//PROPERTY[@NAME = '{0}']/VALUE/child::text()", propertyName);
            XmlNode node = doc.SelectSingleNode(xPath);
            if (node == null)
            {
                // A missing property is treated as malformed data for every name except
                // ParentPath, which yields an empty string instead.
                if (propertyName != "ParentPath")
                {
                    throw new Exception("GetVirtualHardDiskInfo returned an invalid CIM_XML instance");
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                // The text node of VALUE is used, so a VALUE element with no text does not match
                // and counts as missing.
                return propertyName + ": " + node.Value;
            }
        }
        /// <summary>
        /// Parses the CIM-XML text and returns two lines in fixed order, MaxInternalSize then Type.
        /// LoadXml throws on malformed text, and a missing property throws from getPropertyValue;
        /// both reach Execute's catch block.
        /// </summary>
        private static Collection<string> DisplayVHDProperties(string diskInfo)
        {
            Collection<string> cPropsList = new Collection<string>();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(diskInfo);

            cPropsList.Add(getPropertyValue("MaxInternalSize", doc));
            cPropsList.Add(getPropertyValue("Type", doc));

            return cPropsList;
        }
    }
}
