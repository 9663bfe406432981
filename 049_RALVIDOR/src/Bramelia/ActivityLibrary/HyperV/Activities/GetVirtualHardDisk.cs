/*
 * Reads the properties of one virtual hard disk image on a Hyper-V host through WMI and returns
 * them as "Name: value" strings. Execute calls GetVirtualHardDiskInfo on
 * Msvm_ImageManagementService with the given path. On a zero return it hands the Info XML text to
 * DisplayVHDProperties, which pulls six named properties out of it through getPropertyValue. Any
 * exception raised along the way is tracked as one message and rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using System.Management;
using System.Xml;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[DisplayName("VM Get Virtual Hard Disk")]
	[CustomDescriptionAttribute("Retrieves information about a virtual hard disk")]
	[ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV")]
	[DesignerAttribute(typeof(GetVirtualHardDiskDesigner))]
	[ShowInToolboxAttribute(true)]
	public sealed class GetVirtualHardDisk : RALVIDORActivityBase
	{
		#region Public Variables

		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<Object> connection
		{
			get;
			set;
		}

		[DefaultValue("")]
		[RequiredArgument]
		[Category("Parameters")]
		[DisplayName("Path")]
		[Description("Specify A fully qualified path that specifies the location of the disk image file")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<String> path
		{
			get;
			set;
		}

		/// <summary>
		/// Set only when Execute finishes without an exception. After a zero ReturnValue it holds
		/// six entries in a fixed order; otherwise it is an empty collection.
		/// </summary>
		[DefaultValue("")]
		[Category("Output")]
		[DisplayName("Output Details")]
		[Description("Outputs all the information about the virtual hard disk")]
		[ShowDropDownAttribute(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<System.Collections.ObjectModel.Collection<String>> OutputInfo
		{
			get;
			set;
		}
		#endregion

		#region Constructor

		public GetVirtualHardDisk()
			: base()
		{
		}
		#endregion

		#region Functions

		// get property value from XML doc
		private static string getPropertyValue(string propertyName, XmlDocument doc)
		{
			// Takes the text under VALUE of the first PROPERTY element, anywhere in the document,
			// whose NAME matches. For <PROPERTY NAME="Type"><VALUE>3</VALUE></PROPERTY> the method
			// returns "Type: 3".
			string xpath = string.Format("//PROPERTY[@NAME = '{0}']/VALUE/child::text()", propertyName);
			XmlNode valueNode = doc.SelectSingleNode(xpath);
			// A missing value throws and aborts the whole list. Only ParentPath may be absent, and
			// its empty string is still added as an entry.
			if (valueNode == null)
			{
				// The parent path isn't mandatory, but caters for the common case
				if (propertyName != "ParentPath")
					throw new Exception("GetVirtualHardDiskInfo returned an invalid CIM_XML instance");
				else
					return String.Empty;
			}
			return propertyName + ": " + valueNode.Value;
		}

		private static System.Collections.ObjectModel.Collection<string> DisplayVHDProperties(string diskInfo)
		{
			var vhdInfo = new System.Collections.ObjectModel.Collection<string>();
			// Parse the results
			var xdoc = new XmlDocument();
			// LoadXml throws XmlException on malformed text, and Execute's catch block handles it
			// like any other error.
			xdoc.LoadXml(diskInfo);
			vhdInfo.Add(getPropertyValue("FileSize", xdoc));
			vhdInfo.Add(getPropertyValue("MaxInternalSize", xdoc));
			vhdInfo.Add(getPropertyValue("Type", xdoc));
			vhdInfo.Add(getPropertyValue("InUse", xdoc));
			vhdInfo.Add(getPropertyValue("InSavedState", xdoc));
			vhdInfo.Add(getPropertyValue("ParentPath", xdoc));
			return vhdInfo;
		}
		#endregion

		#region Overrides

		protected override void Execute(NativeActivityContext context)
		{
			// Flags are compared as text with "Yes". When the activity is disabled nothing runs
			// and OutputInfo stays unset.
			if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					System.Collections.ObjectModel.Collection<String> OutInfo = new System.Collections.ObjectModel.Collection<String>();

					// Converts the connection argument into the WMI scope that every call below
					// uses and that is later passed to Helper.CloseConnection.
					ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
					ManagementObject service = Utility.GetServiceObject(scope, "Msvm_ImageManagementService");
					ManagementBaseObject inParams = service.GetMethodParameters("GetVirtualHardDiskInfo");
					inParams["Path"] = path.Get(context);
					ManagementBaseObject results = service.InvokeMethod("GetVirtualHardDiskInfo", inParams, null);
					if (results != null)
					{
						// Only a zero ReturnValue is parsed. Other codes leave OutInfo empty and
						// nothing is tracked for them.
						if ((UInt32)results["ReturnValue"] == 0u)
						{
							OutInfo = DisplayVHDProperties((string)results["Info"]);
						}
						else
						{
							string.Format("GetVirtualHardDiskInfo failed. ReturnValue:{0}", (UInt32)results["ReturnValue"]);
						}
					}
					// Clean-up
					inParams.Dispose();
					results.Dispose();
					service.Dispose();

					// track output word is ON
					if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						// Each property string is tracked as its own record with an empty key.
						foreach (string s in OutInfo)
						{
							base.TrackData("", s, context);
						}
					}
					OutputInfo.Set(context, OutInfo);
					// Clean-up
					inParams.Dispose();
					results.Dispose();
					Helper.CloseConnection(connection.Get(context), scope);
				}
				catch (Exception ex)
				{
					// When an inner exception exists, its full ToString text, stack trace
					// included, is appended on a second line.
					string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
					{
						errMessage = errMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					base.TrackData("", errMessage, context);
					if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(errMessage);
					}
				}
			}
		}
		#endregion
	}
}
