/*
 * Deletes an Infoblox fixed-address reservation with two WAPI calls on the connection taken from
 * Session. A GET on fixedaddress, filtered by ipv4addr, returns the reservation's _ref, and a
 * DELETE is then sent on the object id cut out of that _ref. The DELETE is sent only after the GET
 * succeeds. Output reports the result as a boolean, and the inherited Enabled, TrackOutputs and
 * StopOnError flags decide whether the activity runs, what it tracks and whether an error stops
 * the workflow.
 */
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    [DisplayName("Delete IP Reservation")]
    [CustomDescription("Deletes the specified IP address reservation")]
    [ActivityTreePath("Flowster Solutions/Network/Infoblox")]
    [Designer(typeof(DeleteIPReservationDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class DeleteIPReservation : RALVIDORActivityBase
    {
        public DeleteIPReservation()
        {
            
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Infoblox Connection. The Output from Connect To Infoblox activity should be used as Input for this parameter")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IPv4Address")]
        [Description("Enter the IPv4Address for the reservation to be deleted")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IPv4Address { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True if the operation succeeded, otherwise False")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // The flags are strings compared with the text of YesNo.Yes, so any other value skips
            // the whole activity and leaves Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Checked before the connection is read, so a blank or whitespace-only address
                    // never reaches the WAPI query.
                    if (string.IsNullOrWhiteSpace(IPv4Address.Get(context)))
                    {
                        throw new Exception("Please specify a valid IPv4Address");
                    }

                    PersistableInfobloxConnection connection = (PersistableInfobloxConnection)Session.Get(context);

                    // Failures from here on, in the request, the parsing or the id extraction,
                    // become a false Output and optional tracking but are never rethrown, so
                    // StopOnError does not apply to them.
                    try
                    {
                        string str = Classes.Infoblox.Invoke(connection, "fixedaddress?ipv4addr=" + IPv4Address.Get(context), "GET");

                        // The reply is a JSON array of matches; only the first is used, and an
                        // empty array gives null.
                        JToken jToken = JToken.Parse(str).FirstOrDefault();

                        if (jToken != null)
                        {
                            JToken jToken2;
                            if (jToken.Value<JObject>().TryGetValue("_ref", out jToken2))
                            {
                                string reservationid = jToken2.Value<string>().Split('/')[1].Split(':')[0];

                                Classes.Infoblox.Invoke(connection, "fixedaddress/" + reservationid, "DELETE");

                                Output.Set(context, true);
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    this.TrackData("", "The IP address reservation has been deleted", context);
                                }

                            }
                        }
                        else
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                Output.Set(context, false);
                                this.TrackData("", "No reservation could be found for the specified IP Address", context);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Output.Set(context, false);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("Reservation could not be deleted", ex.Message, context);
                        }
                    }


                }
                catch (Exception ex)
                {
                    Output.Set(context, false);

                    string trackMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended only when present, so the tracked and
                    // rethrown message carries both levels.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        trackMessage += "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", trackMessage, context);

                    // Rethrowing with the tracked text stops the workflow; otherwise the activity
                    // ends normally with Output false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(trackMessage);
                    }
                }
            }
        }
    }
}
