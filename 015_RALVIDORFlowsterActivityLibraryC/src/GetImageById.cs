/*
 * Workflow activity that looks up one EC2 machine image by its ID and copies that image's fields
 * into separate string outputs. Execute runs only when Enabled equals the text of YesNo.Yes. It
 * turns the session input into a client, lists the images with DescribeImages, and picks the first
 * one whose ImageId matches the input. Each output is set in its own try block, so a missing field
 * leaves only that output unset. When TrackOutputs is Yes, the same fields are also tracked.
 * Finally the client is passed to HelperAmazon.CloseConnection.
 */
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
	/// <summary>
	/// The designer type is the same one the image and instance list activities use.
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[DisplayName("Get Image By Id")]
	[CustomDescription("Gets image by id")]
	[ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
	[ShowInToolbox(true)]
	[Designer(typeof (GetOperatingSystemsDesigner))]
	public sealed class GetImageById : RALVIDORActivityBase
	{
		public GetImageById()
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

		[Category("Parameters")]
		[DisplayName("Image Id")]
		[Description("Enter the image id")]
		[DefaultValue("")]
		[RequiredArgument]
		[Browsable(true)]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
		public InArgument<string> ImageId { get; set; }

		/// <summary>
		/// Every output here is a string produced by ToString on the matching Image property, or by
		/// ToString on that property's Value.
		/// </summary>
		[Category("Read-Only Output")]
		[DisplayName("Output Creation Date")]
		[Description("Outputs the image creation date")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<string> CreationDate { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output Description")]
		[Description("Outputs the description")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<string> Description { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output Hypervisor")]
		[Description("Outputs the image hypervisor type")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<string> Hypervisor { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output Image Location")]
		[Description("Outputs the location of the AMI")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<string> ImageLocation { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output Image Owner Alias")]
		[Description("Outputs the AWS account alias (e.g., amazon) or AWS account ID that owns the AMI")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<string> ImageOwnerAlias { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output Image Type")]
		[Description("Outputs the image type")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<string> ImageType { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output Kernel Id")]
		[Description("Outputs the kernel associated with the image, if any. Only applicable for machine images")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<string> KernelId { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output Name")]
		[Description("Outputs the image name")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<string> Name { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output State")]
		[Description("Outputs the current image state")]
		[ShowDropDown(true)]
		[Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
		public OutArgument<string> State { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Architecture")]
        [Description("Outputs the architecture image")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Architecture { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			// Enabled is compared as a string, so any value other than the exact text of YesNo.Yes
			// skips the activity and leaves all outputs untouched.
			if (Enabled != ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
				return;
			try
			{
				// If this is null, response stays null, nothing is set or tracked, and
				// CloseConnection still receives the null client.
				var ec2 = HelperAmazon.CheckPersistanceConnection(session.Get(context));
				Amazon.EC2.Model.Image response = null;
				if (ec2 != null)
				{
					// The whole image list is fetched and filtered locally. ImageId.Get runs once
					// per image inside the lambda until a match is found.
					var images = ec2.DescribeImages().Images;
					// If Images is null, response stays null and the activity finishes without
					// setting outputs.
					if (images != null)
						response =
							images.FirstOrDefault(a => a.ImageId == ImageId.Get(context));
					if (response != null)
					{
                        // Architecture and State are read through .Value. If one of them is null,
                        // the exception is swallowed inside its own try, so that single output
                        // stays unset while the others are still filled.
                        try { Architecture.Set(context, response.Architecture.Value.ToString()); }
                        catch { }

                        try { CreationDate.Set(context, response.CreationDate.ToString()); }
                        catch { }

                        try { Description.Set(context, response.Description.ToString()); }
                        catch { }

                        try { Hypervisor.Set(context, response.Hypervisor.ToString().ToString()); }
                        catch { }

						try { ImageLocation.Set(context, response.ImageLocation.ToString()); }
						catch { }

						try { ImageOwnerAlias.Set(context, response.ImageOwnerAlias.ToString()); }
						catch { }

						try { ImageType.Set(context, response.ImageType.ToString()); }
						catch { }

						// The description marks the kernel as optional. A null KernelId throws on
						// ToString, and the empty catch leaves that output unset.
						try { KernelId.Set(context, response.KernelId.ToString()); }
						catch { }

						try { Name.Set(context, response.Name.ToString()); }
						catch { }

						try { State.Set(context, response.State.Value.ToString()); }
						catch { }
					}
				}
				// Tracking repeats the same field reads with labelled TrackData calls. It only
				// does anything when a match was found, even though this check sits outside the
				// client null test.
				if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
				{
					if (response != null)
					{
                        try { TrackData("Architecture", response.Architecture.Value, context); }
                        catch { }

                        try { TrackData("Creation Date", response.CreationDate.ToString(), context); }
                        catch { }

                        try { TrackData("Description", response.Description.ToString(), context); }
                        catch { }

                        try { TrackData("Hypervisor", response.Hypervisor.ToString(), context); }
                        catch { }

                        // The string fields from here on are passed directly without ToString, so
                        // a null value reaches TrackData instead of throwing.
                        try { TrackData("Image location", response.ImageLocation, context); }
						catch { }

						try { TrackData("Image Owner Alias", response.ImageOwnerAlias, context); }
						catch { }

						try { TrackData("Image Type", response.ImageType.ToString(), context); }
						catch { }

						try { TrackData("Kernel Id", response.KernelId, context); }
						catch { }

						try { TrackData("Name", response.Name, context); }
						catch { }

						try { TrackData("State", response.State.Value, context); }
						catch { }
					}
				}
				// Reached only when nothing above throws. If an exception occurs, control jumps to
				// the catch and this call does not run.
				HelperAmazon.CloseConnection(session.Get(context), ec2);
			}
			catch (Exception ex)
			{
				// For a message of Timeout this gives: An error has occurred. The error is
				// "Timeout", with the message wrapped in quote characters.
				var errorMessage = "An error has occurred. The error is " + (object) '"' +
				                   ex.Message.ToString() + (object) '"';
				// The inner exception's full ToString text, which includes its type and stack
				// trace, is appended on a new line.
				if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
					errorMessage = errorMessage + "\nAdditional error info: " + (object) '"' +
					               ex.InnerException.ToString() + (object) '"';
				// The error is always tracked, with an empty label, before StopOnError decides
				// whether it also propagates.
				TrackData("", errorMessage, context);
				// The exception is rethrown as a plain Exception holding only the message text, so
				// the original exception is not attached as InnerException. When StopOnError is
				// not Yes, the workflow continues with whatever outputs were set before the
				// failure.
				if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
					throw new Exception(errorMessage);
			}
		}
	}
}
