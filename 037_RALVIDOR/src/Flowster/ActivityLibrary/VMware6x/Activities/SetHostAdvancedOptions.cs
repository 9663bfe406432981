/*
 * Writes one or more advanced configuration options to an ESXi host through the vSphere API as a
 * workflow activity. Execute resolves the host from an ID or an IP address. It then builds option
 * key/value pairs from the Attributes collection or, when that is empty, from the single Key and
 * Value arguments. Each value is converted to the type the host currently stores for that key, and
 * all of them are sent in one UpdateOptions call. The outcome is written to Output as the text of
 * a boolean, and errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using System.Collections.Generic;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
	[ShowInToolbox(true)]
	[ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
	[ActivityTreePath(@"Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
	[DisplayName(@"Set Advanced Options from Host")]
	[CustomDescription(@"Updates the selected advanced settings for a specified Host")]
	[Designer(typeof(SetHostAdvancedOptionsDesigner))]
	public sealed class SetHostAdvancedOptions : RALVIDORActivityBase
	{
		#region Constructor
		public SetHostAdvancedOptions()
		{
			// Starts with an empty, non-null collection so the collection editor and Execute can
			// read Attributes directly, and an empty collection selects the single Key/Value path.
			Attributes = new ObservableCollection<NameValuePair>();
		}
		#endregion

		#region Properties
		[RequiredArgument]
		[DefaultValue("")]
		[DisplayName("Connection")]
		[Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
		[Category("Parameters")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<object> connection { get; set; }

		[DefaultValue("")]
		[DisplayName("HostIP")]
		[Description("Enter the Host IP")]
		[Category("Parameters")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> Location { get; set; }

		/// <summary>
		/// Any non-empty value is used directly as the host's managed object ID, without checking
		/// that such a host exists.
		/// </summary>
		[DefaultValue("")]
		[DisplayName("HostID")]
		[Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
		[Category("Parameters")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> LocationID { get; set; }

		[DefaultValue("")]
		[DisplayName("Attributes")]
		[Description("Enter Attributes as a collection for the advanced settings that you want to edit. If you enter values for this parameter, the 'Key' and 'Value' parameters will be ignored")]
		[Category("Parameters")]
		[Browsable(true)]
		[Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public ObservableCollection<NameValuePair> Attributes { get; set; }

		[DefaultValue("")]
		[DisplayName("Key")]
		[Description("Specify the key of the Option Value from the advanced settings list (the Name of the setting)")]
		[Category("Parameters")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> OptionValueKey { get; set; }

		[DefaultValue("")]
		[DisplayName("Value")]
		[Description("Specify the value of the Option Value from the advanced settings list (the value which will be set)")]
		[Category("Parameters")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> Option_Value { get; set; }

		/// <summary>
		/// Receives "True" or "False" from bool.ToString(), and is never set when an exception
		/// reaches the outer handler.
		/// </summary>
		[DisplayName("Status")]
		[Description("Outputs the result status")]
		[Category("Read-Only Output")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<string> Output { get; set; }
		#endregion

		#region Methods
		/// <summary>
		/// When overridden runs the activity execution logic
		/// </summary>
		/// 
		protected override void Execute(NativeActivityContext context)
		{
			// The whole activity is skipped unless the Enabled setting equals the string "Yes".
			if (Enabled == YesNo.Yes.ToString())
			{
				try
				{
					List<NameValuePair> attributes = OverwriteAttribute(context, Attributes);

					bool res = false;
					string msg = string.Empty;

					VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

					ManagedObjectReference host = new ManagedObjectReference();

					// An explicit ID wins, the IP lookup is used only when the ID is null or
					// empty, and with neither the activity fails before any lookup.
					if ((LocationID.Get(context) != null) && (LocationID.Get(context) != String.Empty))
					{
						// The reference is built locally from the vSphere managed object type
						// name, so a wrong ID only surfaces when GetView is called below.
						host.Type = "HostSystem";
						host.Value = LocationID.Get(context);
					}
					else if ((Location.Get(context) != null) && (Location.Get(context) != String.Empty))
					{
						//find host
						host = VMwareSVC.findByIp(conn.client, null, Location.Get(context), false);
					}
					else
					{
						throw new Exception("The specified location is invalid or it was not found.");
					}

					// When no attributes were given, or any attribute has an empty value, both the
					// single Key and Value arguments must be filled in. The list branch below is
					// still taken whenever attributes has entries.
					if (  attributes.Any(op=> String.IsNullOrEmpty(op.Value) ) || attributes.Count == 0 )
					{ 
						if (String.IsNullOrEmpty(OptionValueKey.Get(context)) || String.IsNullOrEmpty(Option_Value.Get(context).ToString()))
						{
							TrackData("", "The specified option value key or value is not correct", context);
							throw new Exception("The specified option value key or value is not correct");
						}
					}
					// findByIp can yield null when no host matches the IP, so this check guards
					// the GetView call.
					if (host == null)
					{
						TrackData("", "The specified location was not found", context);
						throw new Exception("The specified location is invalid or it was not found.");
					}

					// Goes from the host's ConfigManager to its AdvancedOption reference to reach
					// the OptionManager that holds the current settings and applies updates.
					HostConfigManager manager = ((HostSystem)conn.client.GetView(host, null)).ConfigManager;
					OptionManager optManager = (OptionManager)conn.client.GetView((ManagedObjectReference)manager.AdvancedOption, null);

					object[] setting = optManager.Setting;

					List<OptionValue> optionValues = new List<OptionValue>();
					if (attributes.Count != 0)
					{
						for (var i = 0; i < attributes.Count; i++)
						{
							OptionValue opt = new OptionValue();
							opt.Key = attributes[i].Name;
							opt.Value = attributes[i].Value;
							optionValues.Add(opt);
						}
					}
					else
					{
						OptionValue opt = new OptionValue();
						opt.Key = OptionValueKey.Get(context);
						opt.Value = Option_Value.Get(context);
						optionValues.Add(opt);
					}

					// The first element of Setting is read as the host's current options, and each
					// current option whose key was requested supplies the runtime type its new
					// value must have.
					foreach (OptionValue option in ((OptionValue[])(setting[0])))
					{
						if (optionValues.Any(opVal => opVal.Key.Equals(option.Key)))
						{
							try
							{
								// Example: if the host holds a long for a key and the request has
								// "100", Convert.ChangeType yields 100L, while "abc" throws and is
								// reported as the cast error below.
								var valueType = option.Value.GetType();
								// ToList forces the Select to run, and the lambda writes each
								// converted value back into the OptionValue objects held by
								// optionValues. Requested keys the host does not list keep their
								// original values.
								var values = optionValues.Where(opVal => opVal.Key.Equals(option.Key))
									.Select(o =>
									{
										o.Value = Convert.ChangeType(o.Value, valueType);
										return o;
									}
									).ToList();
							}
							catch (Exception)
							{
								throw new Exception("The specified option value could not be casted to the required type on VMWare");
						}
					}
					}

					try
					{
						// All options go in a single call, and a failure here is not rethrown but
						// becomes res = false with its message kept for tracking.
						optManager.UpdateOptions(optionValues.ToArray());
						res = true;
					}
					catch (Exception ex)
					{
						msg = ex.Message;
					}
					Output.Set(context, res.ToString());
					if (TrackOutputs == YesNo.Yes.ToString())
					{
						if (res)
						{
							TrackData("Output", "The advanced settings were set successfully", context);
						}
						else
						{
							TrackData("Output", msg, context);
						}
					}

					// Reached after the update attempt whether it succeeded or not, but skipped
					// when an earlier step throws.
					Classes.Utils.CloseConnection(connection.Get(context), conn);
				}
				catch (Exception ex)
				{
					//// Handle other exceptions
					// Generate exception message
					var exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					// Appends the full inner exception text when there is one.
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					{
						exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					}
					// Track the exception message
					TrackData("", exceptionMessage, context);
					// Check the stopwhenerror indicator state
					if (StopOnError == YesNo.Yes.ToString())
					{
						// Throw exception
						throw new Exception(exceptionMessage);
					}
				}
			}
		}
		#endregion
	}
}
