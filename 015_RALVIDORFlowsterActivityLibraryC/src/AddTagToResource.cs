/*
 * Attaches one key/value tag to one EC2 resource, using the connection object passed in from an
 * earlier connect activity. Execute turns that object into an EC2 client and sends a single
 * CreateTags request. It sets Output to true or false and then closes the connection. Tracking
 * messages go through the base class and depend on its TrackOutputs setting. Any exception becomes
 * a tracking message and is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using Amazon;
using Amazon.EC2;
using Amazon.EC2.Model;
using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    [DisplayName("Add Tag To Resource")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [CustomDescriptionAttribute(" Adds or overwrites tag for the specified Amazon EC2 resource.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(AddOSImageDesigner))]
    public sealed class AddTagToResource : RALVIDORActivityBase
    {
        public AddTagToResource() : base()
        {
        }

        /// <summary>
        /// The session value is passed unchanged to HelperAmazon, both to get the client and to
        /// close it, so it must be whatever the connect activity produced.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Resource ID")]
        [Description("Enter the Resource ID e.g. ami-1a2b3c4d")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> resourceId { get; set; }

        /// <summary>
        /// The length and prefix limits in the description are only shown in the designer; Execute
        /// checks neither, so a bad key reaches the service and any error it raises ends up in the
        /// catch block.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Tag Key")]
        [Description("Enter the Tag Key. Tag keys are case-sensitive and accept a maximum of 127 Unicode characters. May not begin with \'aws:\' e.g. 9856371")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> tagKey { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Tag Value")]
        [Description("Enter the Tag Value. Tag values are case-sensitive and accept a maximum of 255 Unicode characters e.g. 5637891287")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> tagValue { get; set; }

        /// <summary>
        /// Output is assigned only on the two non-throwing paths, so if CreateTags throws, Output
        /// is never written.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Execution")]
        [Description("Outputs true for Success or false for Failure")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                //start the process
                IAmazonEC2 ec2 = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                // A null client means the session could not be resolved into a connection; that
                // case is reported through tracking and Output rather than by throwing.
                if (ec2 != null)
                {
                    //create the tag request
                    CreateTagsRequest newModel = new CreateTagsRequest
                    {
                        Resources = new List<string> { resourceId.Get(context) },
                        Tags = new List<Tag> {
                            new Tag
                            {
                                Key = tagKey.Get(context),
                                Value = tagValue.Get(context)
                            }
                        }
                    };
                    // The response is not read; success is taken from the call returning without
                    // an exception, so Output becomes true only after the request has gone
                    // through.
                    ec2.CreateTags(newModel);
                    Output.Set(context, true);
                    //track the referenced data if enabled
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Tag added to Resource " + resourceId.Get(context), "Success", context);
                    }
                }
                else
                {
                    // This first entry is written whatever TrackOutputs is set to; the second
                    // entry below is added only when TrackOutputs is Yes.
                    base.TrackData("Error ", " no Amazon Connection found", context);
                    Output.Set(context, false);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Tag added to Resource " + resourceId.Get(context), "Failed", context);
                    }
                }
                //close and dispose the connection
                HelperAmazon.CloseConnection(session.Get(context), ec2);
            }
            catch (Exception ex)
            {
                //get the error data and add it as a tracking message
                string errmsg = "An error has occurred. The error is " +
                    "\"" +
                    ex.Message.ToString() +
                    "\"";
                // Inner exception details are appended only when present and non-empty, so a
                // message "X" with inner details "Y" becomes the quoted "X" line, a newline, then
                // the quoted "Y" as additional info.
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    errmsg = errmsg +
                        "\n" +
                        "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                //Add custom tracking activity
                base.TrackData("", errmsg, context);
                //rethrow the error if it required
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // When StopOnError is not Yes, the exception ends here after tracking and the
                    // workflow carries on; CloseConnection inside the try is not reached on that
                    // path.
                    throw new System.Exception(errmsg);
                }
            }
        }
    }
}
