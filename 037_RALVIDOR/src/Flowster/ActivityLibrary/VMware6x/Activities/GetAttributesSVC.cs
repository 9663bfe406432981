/*
 * Reads a comma-separated list of named properties of one VMware managed object and returns them
 * as name/value rows, along with the row count and the value of one chosen property. Execute
 * parses and trims the names, then calls getProperties. That method makes a single
 * PropertyCollector RetrieveProperties request through the connection's client and lines up each
 * returned value with the position of its requested name. While getProperties runs, its progress
 * records go into an instance queue rather than being tracked directly, and Execute flushes that
 * queue once the call returns. Output is assigned only after all tracking is done. Errors are
 * caught, tracked, and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Diagnostics;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMware.Vim;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Reflection.Emit;
using System.Activities.Tracking;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
	/// <summary>
	/// Retrieves the attributes of an object ..
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
	[DisplayName("Get Attributes")]
	[CustomDescription("Retrieves a list of all the Attributes of the specified object (Virtual machine, Folder, ..)")]
	[ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
	[Designer(typeof(GetAttributesSVCDesigner))]
	[ShowInToolbox(true)]
	public sealed class GetAttributesSVC : RALVIDORActivityBase
	{
		#region Activity properties (if any ..)

		/// <summary>
		/// Filled by AddTrackingToQueue and emptied by FlushQueue; if getProperties throws, the
		/// flush is skipped and the queued records stay until the next flush on this instance.
		/// </summary>
		private List<System.Activities.Tracking.CustomTrackingRecord> _trackingQueue = new List<CustomTrackingRecord>();

		// connection object to the VMware server
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Connection")]
		[Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[RequiredArgument]
		public InArgument<object> connection { get; set; }

		//attribute name
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Attributes to be retrieved")]
		[Description("Enter a list of comma separated attributes you want to retrieve (example: \"Name,config\")")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[RequiredArgument]
		public InArgument<string> attributes { get; set; }

		// selected attribute
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Selected Attribute")]
		[Description("Specify an Attribute to be retrieved (example: \"config\")")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> selectedAttribute { get; set; }

		// object-id
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Object ID")]
		[Description("Specify the ID of the Object for which you want to retrieve the Attributes")]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		[RequiredArgument]
		public InArgument<string> ObjectID { get; set; }
		
		// VMware type
		[Category("Parameters")]
		[DefaultValue("")]
		[DisplayName("Object type")]
		[Description("Specify the type of the Object (Folder, VirtualMachine, ..)")]
		[Browsable(true)]
		[Editor(typeof(VMwareTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> VMwareType { get; set; }
		
		// Activity Output
		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs a collection of Attributes (Name and value).To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bound to this parameter")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<Collection<Collection<string>>> Output { get; set; }

		/// <summary>
		/// One row per parsed property name, so this equals the number of comma-separated entries
		/// in attributes.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output Rows Count")]
		[Description("Output Rows Count")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<int> OutputRows { get; set; }
		
		/// <summary>
		/// No reset happens at the start of a run, so when no row matches, this output is simply
		/// not set.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output Attribute")]
		[Description("Outputs the selected attribute value")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<string> outputSingleAttribute { get; set; }
		#endregion

		#region Constructors
		/// <summary>
		/// Defaults to the VirtualMachine enum name, whose text equals the "VirtualMachine" literal
		/// that Execute tests against.
		/// </summary>
		public GetAttributesSVC()
		{
			this.VMwareType = VMwareTypeEditor.VMwareType.VirtualMachine.ToString();
		}
		#endregion

		#region Interface implementation ..
		/// <summary>
		/// Send custom tracking data to the workflow tracking system
		/// </summary>
		/// <param name="title"></param>
		/// <param name="data"></param>
		/// <param name="context"></param>
		private void TrackData(string title, string data, NativeActivityContext context)
		{
			// Each record is named "*" and holds the text under an empty key; it is sent to the
			// tracking system immediately.
			CustomTrackingRecord tr = new CustomTrackingRecord("*");
			tr.Data.Add("", data);
			context.Track(tr);
		}
		/// <summary>
		/// Builds the same kind of record as TrackData, but holds it in the queue until FlushQueue
		/// is called.
		/// </summary>
		private void AddTrackingToQueue(string title, string data)
		{
			CustomTrackingRecord tr = new CustomTrackingRecord("*");
			tr.Data.Add("", data);
			_trackingQueue.Add(tr);
		}
		/// <summary>
		/// Sends the queued records in the order they were added, then clears the queue so each one
		/// is tracked only once.
		/// </summary>
		private void FlushQueue(NativeActivityContext context)
		{
			foreach (var tr in _trackingQueue)
			{
				context.Track(tr);
			}
			_trackingQueue.Clear();
		}

		/// <summary>
		/// Returns an array aligned with properties, so output[k] is the server value for
		/// properties[k]; for example, {"name","config"} yields the name value at 0 and the config
		/// value at 1, and any name with no returned value stays null.
		/// </summary>
		public Object[] getProperties(Classes.VMwareSVC.Connect connObj, ManagedObjectReference moRef, String[] properties)
		{
			// The spec's type comes from the reference, and its paths are the requested names
			// exactly as passed in.
			PropertySpec pSpec = new PropertySpec();
			pSpec.Type = moRef.Type;
			pSpec.PathSet = properties;

			ObjectSpec oSpec = new ObjectSpec();
			oSpec.Obj = moRef;

			PropertyFilterSpec pfSpec = new PropertyFilterSpec();
			pfSpec.PropSet = new PropertySpec[] { pSpec };
			pfSpec.ObjectSet = new ObjectSpec[] { oSpec };

			// A ServiceInstance reference is built directly, and its ServiceContent supplies the
			// PropertyCollector reference used below.
			ManagedObjectReference svcRef = new ManagedObjectReference();
			svcRef.Type = "ServiceInstance";
			svcRef.Value = "ServiceInstance";
				
			AddTrackingToQueue("", " VMwareSVC getProperties - init complete");

			var client = connObj.client;
			ServiceContent sContent = ((ServiceInstance)client.GetView(svcRef, null)).RetrieveServiceContent();
			
			AddTrackingToQueue("", " VMwareSVC getProperties - service content retrieved: "+sContent.About.FullName);
				
			/* Get the properties with a single API call */
			ObjectContent[] objcs = new ObjectContent[0];

			// All requested properties of the single object are fetched with one
			// RetrieveProperties call using one filter spec.
			objcs = ((PropertyCollector)client.GetView(sContent.PropertyCollector, null)).RetrieveProperties(new PropertyFilterSpec[] { pfSpec });
			
			AddTrackingToQueue("", " VMwareSVC getProperties - properties retrieved with API call");

			/* Set the output array */
			Object[] output = new Object[properties.Length];
			AddTrackingToQueue("", " VMwareSVC getProperties - building return - "+properties.Length+" objects");

			// A null result leaves every entry of output null.
			if (objcs != null)
			{
				for (int i = 0; i < objcs.Length; ++i)
				{
					DynamicProperty[] dps = objcs[i].PropSet;

					if (dps != null)
					{
						for (int j = 0; j < dps.Length; ++j)
						{
							DynamicProperty dp = dps[j];
							// Every returned property is compared against every requested name by
							// exact equality, so a name listed twice receives the same value at
							// both positions.
							for (int k = 0; k < output.Length; k++)
							{
								if (properties[k].Equals(dp.Name))
								{
									output[k] = dp.Val;
								}
							}
						}
					}
				}
			}
			
			AddTrackingToQueue("", " VMwareSVC getProperties - done.");

			return output;
		}

		/// <summary>
		/// Execution part for the server side operations
		/// </summary>
		/// <param name="context"></param>
		protected override void Execute(NativeActivityContext context)
		{
			// Any Enabled value other than the Yes enum name skips the run without setting
			// outputs.
			if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
				return;
			try
			{
				DateTime start = DateTime.Now;

				// The converted connection is used for the query and handed to CloseConnection at
				// the end, together with the raw input.
				Classes.VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

				Collection<Collection<string>> output = new Collection<Collection<string>>();

				ManagedObjectReference mORef = new ManagedObjectReference();
				mORef.Type = VMwareType.Get(context);

				// Only VirtualMachine IDs go through getVMidFromCustomString; other types use the
				// ID text as given.
				if(mORef.Type == "VirtualMachine")
				{
					mORef.Value = Classes.VMwareSVC.getVMidFromCustomString(this.ObjectID.Get(context));
				}
				else
				{
					mORef.Value = this.ObjectID.Get(context);
				}
				// Validates the reference after either branch, including a null or empty result
				// from getVMidFromCustomString.
				if (mORef.Value == null || mORef.Value == string.Empty ||
					mORef.Type == null || mORef.Type == string.Empty)
					throw new Exception("The specified Object is invalid.");

				// do the job here
				TrackData("", "Retrieving attributes for VM '" + mORef.Value.ToString() + "'", context);

				// Splits on commas and trims each piece; for example, "Name, config" gives
				// {"Name","config"}, while "a,,b" keeps an empty middle entry, and a null input
				// throws inside the try block.
				string[] properties = attributes.Get(context).Split(new char[] { ',' });
				for (int i = 0; i < properties.Length; i++)
				{
					properties[i] = properties[i].TrimStart().TrimEnd();
				}

				// Flushing right after the call places the queued getProperties records after the
				// "Retrieving attributes" record in tracking order.
				Object[] result = this.getProperties(conn, mORef, properties);
				FlushQueue(context);
				TrackData("", "Properties retrieved, building Output..", context);
				for (int i = 0; i < properties.Length; i++)
				{
					// Each requested name needs a non-null value; a null entry makes ToString
					// throw, which sends control to the catch block before any output is set.
					output.Add(new Collection<string>() { properties[i], result[i].ToString() });
				}

				// Counts the local collection, because Output has not been assigned yet at this
				// point.
				OutputRows.Set(context, output.Count);

				foreach (Collection<string> coll in output)
				{
					// The first row whose name equals selectedAttribute exactly supplies the
					// single output value.
					if (coll[0] == this.selectedAttribute.Get(context))
					{
						outputSingleAttribute.Set(context, coll[1]);
						break;
					}
				}

				// All three tracking blocks depend on the same TrackOutputs flag and run in this
				// order.
				if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					TrackData("Selected Attribute", this.outputSingleAttribute.Get(context), context);
				}
				if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					TrackData("Output Rows Count", OutputRows.Get(context).ToString(), context);
				}

				if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{
					// A separator precedes each row, then each element is tracked with its
					// Output[i][j] index title.
					for (int i = 0; i < output.Count; i++)
					{
						TrackData("", "***************************************", context);
						for (int j = 0; j < output[i].Count; j++)
						{
							TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", output[i][j], context);
						}
					}
				}

				// Elapsed wall-clock seconds since start, tracked on every successful run.
				DateTime end = DateTime.Now;
				double diffSeconds = (end - start).TotalSeconds;
				TrackData("", "benchmark: " + diffSeconds + " seconds", context);

				// Output is assigned only here, so a failure anywhere earlier leaves it unset.
				this.Output.Set(context, output);
				// Skipped when an exception occurs, because the catch block does not close the
				// connection.
				Classes.Utils.CloseConnection(this.connection.Get(context), conn);
			}
			catch (Exception exc)
			{
				// Combines the exception message with the inner exception's full text when one
				// exists.
				string errMesage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
				if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
					errMesage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
				TrackData("", errMesage, context);
				// Without Yes, the error is only tracked and the workflow continues as if the
				// activity had succeeded.
				if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
				{
					throw new Exception(errMesage);
				}
			}
		}
		#endregion

		#region Inner workings of the activity (if any ..)
		#endregion
	}
}
