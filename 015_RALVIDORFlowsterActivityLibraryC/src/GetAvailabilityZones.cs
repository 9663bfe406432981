/*
 * Lists Amazon EC2 availability zone information as a list of strings for later workflow steps.
 * Execute resolves a client from the session argument through HelperAmazon and calls
 * DescribeAvailabilityZones. It projects each returned zone to its RegionName and writes the list
 * to Output. If TrackOutputs is Yes, it tracks each entry separately, then passes the connection
 * to HelperAmazon.CloseConnection. Exceptions become tracked text and are rethrown only when
 * StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Activities
{
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using RALVIDOR.Flowster.ActivityLibrary.Cloud.AmazonEC2.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.AmazonEC2.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using global::Amazon.EC2.Model;

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Availability Zones")]
    [CustomDescription("Gets the available Amazon EC2 zones")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/AmazonEC2")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromAmazonEC2Designer))]
    public sealed class GetAvailabilityZones : RALVIDORActivityBase
    {
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AmazonEC2 Connection. The Output from Connect To AmazonEC2 activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Each element is a zone's RegionName, not its zone name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Zones")]
        [Description("Outputs list of available zones")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var amazonConnection = HelperAmazon.CheckPersistanceConnection(this.session.Get(context));
                    // Starting with an empty list means Output is set to an empty list, not left
                    // unset, when no client is resolved.
                    var zones = new List<string>();

                    if (amazonConnection != null)
                    {
                        // Distinct runs on the zone objects before the projection, so repeated
                        // region names are not removed. For example, two zones in one region put
                        // that region's name into the list twice.
                        zones = amazonConnection.DescribeAvailabilityZones().AvailabilityZones.Distinct().Select(a => a.RegionName).ToList();
                    }

                    this.Output.Set(context, zones);

                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each name is tracked as its own entry with an empty label. An empty list
                        // tracks nothing.
                        foreach (string Instance in zones)
                        {
                            base.TrackData("", Instance, context);
                        }
                    }

                    // This is skipped when DescribeAvailabilityZones throws, because the catch
                    // path has no close call.
                    HelperAmazon.CloseConnection(this.session.Get(context), amazonConnection);
                }
                catch (Exception ex)
                {
                    // For example, message Denied becomes: An error has occurred. The error is
                    // "Denied". A non-empty inner exception adds its full ToString on a new line.
                    string Error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        Error = Error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", Error, context);

                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // This exception carries only the text. Without StopOnError set to Yes,
                        // Output may stay unset and the workflow goes on.
                        throw new Exception(Error);
                    }
                }
            }
        }
    }
}
