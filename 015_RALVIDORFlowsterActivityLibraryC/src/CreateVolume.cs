/*
 * Creates an EBS volume as a workflow activity. The region chosen at design time is translated
 * through a local name-to-region table. The client's availability zone list is then searched for
 * the first zone in that region. A CreateVolume request is sent there with the size, the volume
 * type and, for io1 only, the IOPS value. The new volume id goes to Output. Text flags from the
 * base class gate execution, tracking and error rethrowing, and the session is closed after a run
 * that did not throw.
 */
using Amazon.EC2.Model;
using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    [DisplayName("Create Volume")]
    [CustomDescriptionAttribute("Creates an Amazon EBS volume that can be attached to an instance in the same Availability Zone. The volume is created in the specified region")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddOSImageDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    public sealed class CreateVolume : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults to the APNortheast1 enum name, which is one of the keys of the region table in
        /// Execute, so an untouched activity still resolves to a region.
        /// </summary>
        public CreateVolume() : base()
        {

            AvailabilityZone = AmazonRegionEndpoint.AmazonRegionEndpointEnum.APNortheast1.ToString();

        }
        
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// A plain string fixed at design time rather than bound at run time. Its value must be one
        /// of the enum-style names keyed in the region table, not a zone name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Availability Zone")]
        [Description("Enter the Availability Zone in which to create the volume. Use the activity Get Availability Zones to list the Availability Zones that are currently available for your account")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(AmazonRegionEndpoint), typeof(PropertyValueEditor))]
        public string AvailabilityZone { get; set; }

        /// <summary>
        /// Also a design-time string; it is converted into the SDK's VolumeType when the request is
        /// built, and only an io1 match enables the IOPS value.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Volume Type")]
        [Description("gp2, io1, sc1, st1, standard")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(AmazonEBSVolumeType), typeof(PropertyValueEditor))]
        public string VolumeType { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Size")]
        [Description("Enter the size of the volume, in GBs. Constraints: 1-16384 for gp2, 4-16384 for io1, 500-16384 for st1, 500-16384 for sc1, and 1-104 for standard. If you specify a snapshot, the volume size must be equal to or larger than the snapsht size. Default: If you're creating the volume from a snapshot and don't specify a volume size, the default is the snapshot size.")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Size { get; set; }

        /// <summary>
        /// Read only when the volume type is io1; for any other type this input is ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IOPS")]
        [Description("Requested for Volume Type io1. The requested number of I/O operations per second that the volume can support. Constraints: 100-32000")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Iops { get; set; }        

        [Category("Read-Only Output")]
        [DisplayName("Output Volume Id")]
        [Description("Outputs the id of the new volume created")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var client = HelperAmazon.CheckPersistanceConnection(session.Get(context));

                    // Rebuilt on every run, this table maps the enum-style names offered in the
                    // designer to SDK region system names such as ap-northeast-1. It is filled
                    // even when the client is null.
                    var zoneMapper = new Dictionary<string, string>();

                    zoneMapper.Add("APNortheast1", Amazon.RegionEndpoint.APNortheast1.SystemName);
                    zoneMapper.Add("APNortheast2", Amazon.RegionEndpoint.APNortheast2.SystemName);
                    zoneMapper.Add("APSoutheast1", Amazon.RegionEndpoint.APSoutheast1.SystemName);
                    zoneMapper.Add("APSoutheast2", Amazon.RegionEndpoint.APSoutheast2.SystemName);
                    zoneMapper.Add("APSouth1", Amazon.RegionEndpoint.APSouth1.SystemName);
                    zoneMapper.Add("CaCentral1", Amazon.RegionEndpoint.CACentral1.SystemName);
                    zoneMapper.Add("EUCentral1", Amazon.RegionEndpoint.EUCentral1.SystemName);
                    zoneMapper.Add("EUWest1", Amazon.RegionEndpoint.EUWest1.SystemName);
                    zoneMapper.Add("EUWest2", Amazon.RegionEndpoint.EUWest2.SystemName);
                    zoneMapper.Add("EUWest3", Amazon.RegionEndpoint.EUWest3.SystemName);
                    zoneMapper.Add("SAEast1", Amazon.RegionEndpoint.SAEast1.SystemName);
                    zoneMapper.Add("USEast1", Amazon.RegionEndpoint.USEast1.SystemName);
                    zoneMapper.Add("USEast2", Amazon.RegionEndpoint.USEast2.SystemName);
                    zoneMapper.Add("USWest1", Amazon.RegionEndpoint.USWest1.SystemName);
                    zoneMapper.Add("USWest2", Amazon.RegionEndpoint.USWest2.SystemName);

                    if (client != null)
                    {
                        // Picks the first returned zone whose region matches; for example,
                        // APNortheast1 maps to ap-northeast-1 and the first listed zone there is
                        // used. The table lookup sits inside the lambda, so an unknown name throws
                        // KeyNotFoundException into the catch block. The exception is when the
                        // zone list is empty: the lambda never runs and the result is simply null.
                        var availabilityZone = client.DescribeAvailabilityZones().AvailabilityZones.FirstOrDefault(a => a.RegionName == zoneMapper[AvailabilityZone]);

                        // No matching zone means no request is sent. The message about it is
                        // tracked only when TrackOutputs is Yes, and StopOnError is not consulted.
                        if (availabilityZone != null)
                        {
                            CreateVolumeRequest request = new CreateVolumeRequest() { AvailabilityZone = availabilityZone.ZoneName, Size = Size.Get(context), VolumeType=VolumeType };

                            // Example: VolumeType "io1" with Iops 3000 sends Iops 3000, while
                            // "gp2" sends no Iops at all.
                            if (request.VolumeType == Amazon.EC2.VolumeType.Io1)
                                request.Iops = Iops.Get(context);


                            CreateVolumeResponse response = client.CreateVolume(request);
                            // Setting Output here lets the tracking step below read the new id.
                            Output.Set(context, response.Volume.VolumeId);
                        }
                        else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("", "The selected zone is not available", context);
                    }               
                    
                    // Runs after a zone miss too, tracking an Output that holds no new volume id.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output ID", Output.Get(context), context);

                    // Skipped if any step above threw, including the region lookup.
                    HelperAmazon.CloseConnection(session.Get(context), client);
                }
                catch (Exception ex)
                {
                    string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        info += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Errors are tracked with an empty label, matching the zone-miss message
                    // above.
                    TrackData("", info, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(info);
                }
            }
        }
    }
}
