/*
 * Workflow activity that writes the IDs of all images returned by DescribeImages on the session's
 * EC2 client into a List<string> output. Execute checks Enabled first, then gets the client with
 * HelperAmazon.CheckPersistanceConnection. It sets Output, optionally tracks each ID, and passes
 * the client to CloseConnection. Failures are tracked and rethrown only when StopOnError is Yes.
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
	[DisplayName("Get Images")]
	[CustomDescription("Gets list of images IDs")]
	[ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
	[ShowInToolbox(true)]
	[Designer(typeof (GetOperatingSystemsDesigner))]
	public sealed class GetImages : RALVIDORActivityBase
	{
		public GetImages()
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
		[DisplayName("Output Images")]
		[Description("Outputs list of Images")]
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
				// list rather than leaving it unset.
				var value = new List<string>();
				if (amazonEC2 != null)
				{
					var vm = amazonEC2.DescribeImages();
					// IDs keep the order of the response. A null Images collection makes Select
					// throw, and the catch below handles it.
					value = vm.Images.Select(a => a.ImageId).ToList();
				}
				Output.Set(context, value);
				if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
				{
					// Each ID is tracked separately with an empty label, so three images give
					// three TrackData calls.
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
				// message text.
				if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
					throw new Exception(errorMessage);
			}
		}
	}
}
