/*
 * Launches one EC2 instance from a chosen image, using the connection object passed in by an
 * earlier connect activity, and writes the new instance id to Output. When the base class Enabled
 * setting is Yes, Execute turns the session into an EC2 client and builds one network interface in
 * the given subnet with a public address. It adds one EBS block device mapping of the requested
 * size, sets a key pair if one was given, and calls RunInstances with both counts fixed at one.
 * The connection is closed at the end of the try block. Errors become tracking messages and are
 * rethrown only when StopOnError is Yes.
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
    [DisplayName("Create Instance")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [CustomDescriptionAttribute("Creates an Instance that represents a computing resource, such as an Amazon EC2 instance, which handles the work of serving applications, balancing traffic, and so on.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(AddOSImageDesigner))]
    public sealed class CreateInstance : RALVIDORActivityBase
    {
        public CreateInstance() : base()
        {
        }

        /// <summary>
        /// The session object is handed to HelperAmazon both to get the client and to close it at
        /// the end, so it must come from the connect activity.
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
        [DisplayName("AMI ID")]
        [Description("Enter the Amazon Machine Image ID. An AMI is required to launch an instance and must be specified here or in a launch template e.g. 3645276524")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AMImage { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Instance Type")]
        [Description("Enter an instance type that is compatible with the specified AMI. e.g. m1.small")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> instanceType { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Default VPC")]
        [Description("Enter the default Amazon Virtual Private Cloud e.g. 172.31.0.0/16")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> instanceVPC { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Subnet ID")]
        [Description("Enter the ID of the subnet to launch the instance into. e.g. 10.0.0.0/24")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> subnetId { get; set; }

        /// <summary>
        /// Used as the DeviceName of the only block device mapping, so it must be a device name
        /// that the AMI's kernel accepts.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Device Name for Volume")]
        [Description("Enter the Device Name for the Volume. The available device names depending on the block device driver of the selected AMI's kernel.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> volumeName { get; set; }

        /// <summary>
        /// Becomes the EBS VolumeSize (in GiB) of that mapping; a value of 0 only produces a
        /// tracking message, and the request is still sent.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Default Volume Size")]
        [Description("Enter the Volume Size for the Instance as INT32")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> volumeSize { get; set; }

        /// <summary>
        /// Despite its display name, this value is sent as the launch request's KeyName; it is
        /// optional and is left out of the request when null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Tags (Key-Name)")]
        [Description("Enter the name of the EC2 key pair. e.g. my-sample-key")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> keyValue { get; set; }

        /// <summary>
        /// Put in as the single entry of the interface's Groups list, so only one security group
        /// can be given through this activity.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Security Group")]
        [Description("The identifiers of one or more security groups. For a nondefault VPC, you must use security group IDs instead e.g. MySecurityGroup")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> securityGroupId { get; set; }

        /// <summary>
        /// Holds the instance id returned by RunInstances; it is not written when the client is
        /// null or an exception is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Instance Id")]
        [Description("Outputs the id of the new created instance")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }



        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes, the activity does nothing at all: no call,
            // no tracking and no output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //start the process
                    IAmazonEC2 ec2 = HelperAmazon.CheckPersistanceConnection(session.Get(context));
                    // A null client means the session could not be resolved into a connection; the
                    // else branch tracks that and leaves Output unset.
                    if (ec2 != null)
                    {
                        //no SecurityGroup? -> set an empty one.
                        if (securityGroupId == null)
                        {
                            // This tests whether the argument itself is unbound; the string
                            // converts implicitly to an InArgument<string> holding that literal.
                            securityGroupId = "";
                        }
                        if (volumeSize.Get(context) == 0)
                        {
                            // Only a tracking entry is written here; the launch still goes ahead
                            // and any rejection from the service ends up in the catch block.
                            base.TrackData("Error ", "volume Size has to be greater then 0", context);
                        }
                        //create the instance
                        //create the instance network interface
                        InstanceNetworkInterfaceSpecification instanceNetworkInterface = new InstanceNetworkInterfaceSpecification
                        {
                            DeviceIndex = 0,
                            SubnetId = subnetId.Get(context).ToString(),
                            Groups = new List<string>() { securityGroupId.Get(context) },
                            AssociatePublicIpAddress = true
                        };
                        // Because the interface list goes into NetworkInterfaces, the subnet and
                        // security group are given per interface and not on the request itself;
                        // DeviceIndex 0 makes this the primary interface.
                        List<InstanceNetworkInterfaceSpecification> nic = new List<InstanceNetworkInterfaceSpecification>()
                        {
                            instanceNetworkInterface
                        };

                        //create the launch request
                        RunInstancesRequest launchRequest = new RunInstancesRequest
                        {
                            ImageId = AMImage.Get(context).ToString(),
                            InstanceType = instanceType.Get(context),
                            MinCount = 1,
                            MaxCount = 1,
                            BlockDeviceMappings = new List<BlockDeviceMapping>
                            {
                                new BlockDeviceMapping
                                {
                                    DeviceName = volumeName.Get(context),
                                    Ebs = new EbsBlockDevice
                                    {
                                        VolumeSize = volumeSize.Get(context)
                                    }
                                }
                            },
                            NetworkInterfaces = nic
                        };
                        //no KeyPair? -> dont use one.
                        if (keyValue.Get(context) != null)
                        {
                            launchRequest.KeyName = keyValue.Get(context);
                        }
                        // Reservation.Instances lists the instances started by this call; with
                        // both counts at 1 it holds a single entry.
                        List<Amazon.EC2.Model.Instance> response = ec2.RunInstances(launchRequest).Reservation.Instances;
                        //get the output
                        foreach (var item in response)
                        {
                            // Each loop pass overwrites Output, so if there were several instances
                            // only the last id would remain; here there is exactly one.
                            Output.Set(context, item.InstanceId);
                        }
                        //track the referenced data if enabled
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            foreach (var item in response)
                            {
                                // One tracking entry is written for each launched instance, with
                                // the instance id as the value.
                                base.TrackData("Instance created with ID ", item.InstanceId, context);
                            }

                        }
                    }
                    else
                    {
                        // Nothing is thrown for a missing connection, so the workflow continues
                        // with Output unassigned.
                        base.TrackData("Error ", " no Amazon Connection found", context);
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
                    // Inner exception details are appended only when present and non-empty, on a
                    // new line after the quoted main message.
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
                        // Without StopOnError set to Yes, the failure is only tracked;
                        // CloseConnection inside the try is skipped on this path.
                        throw new System.Exception(errmsg);
                    }
                }
            }
        }
    }
}
