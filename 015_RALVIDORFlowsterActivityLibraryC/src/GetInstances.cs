/*
 * Workflow activity that writes the IDs of every instance returned by DescribeInstances on the
 * session's EC2 client into a List<string> output. Execute checks Enabled first, then gets the
 * client with HelperAmazon.CheckPersistanceConnection. It flattens the reservations into instance
 * IDs, sets Output, and optionally tracks each ID. It then passes the client to CloseConnection.
 * Any exception is tracked as a quoted message and rethrown only when StopOnError is Yes.
 */
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[DisplayName("Get Instances")]
	[CustomDescription("Gets list of instance IDs")]
	[ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
	[ShowInToolbox(true)]
	[Designer(typeof (GetOperatingSystemsDesigner))]
	public sealed class GetInstances : RALVIDORActivityBase
	{
		public GetInstances()
		{
		}

		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter.")]
		[DefaultValue("")]
		[RequiredArgument]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
		public InArgument<object> session { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output Instances")]
		[Description("Outputs list of instances")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<List<string>> Output { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled != ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
				return;
			try
			{
				var amazonEC2 = HelperAmazon.CheckPersistanceConnection(session.Get(context));
				// Starting with an empty list means a null client still sets Output to an empty
				// list instead of leaving it unset.
				var value = new List<string>();
				if (amazonEC2 != null)
				{
					var vm = amazonEC2.DescribeInstances();
					// Instances come grouped by reservation, so they are flattened first. For
					// example, reservations holding two and one instances yield three IDs, in
					// reservation order.
					value = vm.Reservations.SelectMany(a => a.Instances).Select(a => a.InstanceId).ToList();
				}
				Output.Set(context, value);
				if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
				{
					// Each ID is tracked separately with an empty label. An empty result tracks
					// nothing.
					foreach (var item in value)
						TrackData("", item, context);
				}
				// Runs only when nothing above throws; on an exception the catch runs instead.
				HelperAmazon.CloseConnection(session.Get(context), amazonEC2);
			}
			catch (Exception ex)
			{
				var errorMessage = "An error has occurred. The error is " + (object) '"' +
				                   ex.Message.ToString() + (object) '"';
				if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					errorMessage = errorMessage + "\nAdditional error info: " + (object) '"' +
					               ex.InnerException.ToString() + (object) '"';
				TrackData("", errorMessage, context);
				// The exception is rethrown as a plain Exception carrying only the composed
				// message text. Otherwise the error is only tracked and the workflow continues.
				if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
					throw new Exception(errorMessage);
			}
		}
	}
}
