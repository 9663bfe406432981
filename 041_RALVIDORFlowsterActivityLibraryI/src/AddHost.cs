/*
 * Creates an Infoblox host record for a host name inside a DNS zone, and creates the zone first if
 * it does not exist. Execute validates the inputs and casts Session to the connection built by
 * ConnectToInfoblox. It lists zone_auth, posts a new zone when no fqdn matches FQDN, then posts a
 * record:host whose name joins HostName and FQDN and whose address is IPv4Address, or IPv6Address
 * when IPv4Address is blank. Validation, cast and zone-listing errors reach the outer catch, which
 * always tracks them and rethrows when StopOnError is Yes. Errors after the listing reach the
 * inner catch, which sets Output to false and never rethrows.
 */
using System;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Linq;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    [CustomDescription("Adds a new Host for the IP Address")]
	[ActivityTreePath("Flowster Solutions/Network/Infoblox")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Add Host")]
    [Designer(typeof(AddHostDesigner))]
    public sealed class AddHost : RALVIDORActivityBase
    {
        #region Constructors

        public AddHost()
        {
            // Starts with an empty collection so the attribute editor and Execute get a list
            // rather than null.
            Attributes = new ObservableCollection<NameValuePair>();
        }
        #endregion

        #region Properties

        #region Input Parameters
        /// <summary>
        /// Must hold the object from ConnectToInfoblox's output; Execute casts it to
        /// PersistableInfobloxConnection, and any other type throws into the outer catch.
        /// </summary>
        [Category("Parameters")]

        [DisplayName("Connection")]

        [Description("Infoblox Connection. The Output from Connect To Infoblox activity should be used as Input for this parameter")]

        [DefaultValue("")]

        [RequiredArgument]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Host Name")]
        [Description("Enter the new host name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HostName { get; set; }

        /// <summary>
        /// Used twice: lowercased for the zone lookup, and as entered for the zone creation and the
        /// host name suffix.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("FQDN")]
        [Description("Enter the name of the DNS zone. E.g. 'DemoDomain.intern'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FQDN { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attributes")]
        [Description("Insert the extensible attributes needed for the new host")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Attributes { get; set; }

        /// <summary>
        /// When both addresses are filled, only this one is sent; see the branch in Execute.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IPv4Address")]
        [Description("Enter the IPv4Address for the new Host. If this parameter is specified the IPv6Address will be ignored. This parameter takes precedence over the IPv6Address parameter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IPv4Address { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IPv6Address")]
        [Description("Enter the IPv6Address for the new Host. If this parameter is specified the IPv4Address will be ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IPv6Address { get; set; }

        #endregion

        #region Output Parameters
        /// <summary>
        /// Left unset when Enabled is not Yes; otherwise true only after the record:host POST
        /// returns without throwing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True if the host has been added, otherwise False")]

        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion 
        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does nothing at all, so Output is not written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // validate input parameters
                    if (String.IsNullOrWhiteSpace(IPv4Address.Get(context)) && String.IsNullOrWhiteSpace(IPv6Address.Get(context)))
                    {
                        // At least one address is required; a whitespace-only value counts as
                        // missing.
                        throw new Exception("Please specify a valid IPv4Address or IPv6Address");
                    }

                    if (String.IsNullOrWhiteSpace(HostName.Get(context)))
                    {
                        throw new Exception("Please specify a valid HostName");
                    }

                    // retrieve the infoblox connection
                    PersistableInfobloxConnection conn = (PersistableInfobloxConnection)Session.Get(context);

                    // check if ZoneAuth is actually created
                    String rs = Classes.Infoblox.Invoke(conn, "zone_auth", "GET", null);

                    // The zone listing above sits outside this try, so a failed GET goes to the
                    // outer catch and can stop the workflow; from here on, failures only set
                    // Output to false.
                    try
                    {
                        // try to parse the result into a list of ZoneAuth objects
                        JToken zoneAuthList = JToken.Parse(rs);
                        // Only the input is lowercased, e.g. 'DemoDomain.intern' is looked up as
                        // 'demodomain.intern'; a null FQDN throws here and lands in the inner
                        // catch.
                        string strFQDN = FQDN.Get(context).ToLower();
                        // Expects the response to parse to an array of objects with an fqdn field;
                        // the returned values are compared as they are, with ordinal string
                        // equality.
                        if (!zoneAuthList.Any(x => x.Value <String>("fqdn") == strFQDN))
                        {
                            // nothing was found, create a new ZoneAuth entry into the Database
                            JObject jAddZoneAuth = new JObject();
                            // The new zone is posted with the FQDN in its original casing, and
                            // fqdn is the only field sent.
                            jAddZoneAuth.Add(new JProperty("fqdn", FQDN.Get(context)));

                            // convert root to json 
                            String addZoneAuthRequestJSON = JsonConvert.SerializeObject(jAddZoneAuth);
                            // If this call throws, the host POST below is skipped and Output
                            // becomes false.
                            rs = Classes.Infoblox.Invoke(conn, "zone_auth", "POST", addZoneAuthRequestJSON);
                        }

                        // create json
                        JObject jRoot = new JObject();
                        // IPv4 wins when both are filled; IPv6 is used only when IPv4 is blank,
                        // and the validation above then guarantees IPv6 is not blank.
                        if (!String.IsNullOrWhiteSpace(IPv4Address.Get(context)))
                        {
                            // The address goes in as a one-element array holding a single object.
                            jRoot.Add(new JProperty("ipv4addrs",
                                new JArray(
                                    new JObject(new JProperty("ipv4addr", IPv4Address.Get(context))
                                )
                            )));
                        }
                        else
                        {
                            jRoot.Add(new JProperty("ipv6addrs",
                                new JArray(
                                    new JObject(new JProperty("ipv6addr", IPv6Address.Get(context))
                                )
                            )));
                        }

                        // E.g. HostName 'web01' and FQDN 'DemoDomain.intern' give the name
                        // 'web01.DemoDomain.intern'.
                        jRoot.Add(new JProperty("name", String.Format(@"{0}.{1}", HostName.Get(context), FQDN.Get(context))));


                        // Attributes become top-level properties of the request body, unlike
                        // ReserveIP, which nests them under extattrs. Any exception here is
                        // discarded, and the POST still goes out with the properties added so far.
                        // A pair whose Name repeats an existing key such as name makes JObject.Add
                        // throw, which ends the loop at that pair.
                        try
                        {
                            // add defined extensible attributes
                            foreach (var nvp in base.OverwriteAttribute(context, Attributes))
                            {
                                jRoot.Add(new JProperty(nvp.Name, nvp.Value));
                            }
                        }
                        catch { }

                        // convert root to json 
                        string requestJSON = JsonConvert.SerializeObject(jRoot);
                        Classes.Infoblox.Invoke(conn, "record:host", "POST", requestJSON);

                        // Reached only if the host POST returned without throwing.
                        Output.Set(context, true);

                        // Track information if enabled
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // The success message is tracked only when TrackOutputs is Yes.
                            TrackData("", "The specified Host has been added", context);
                        }

                    }
                    catch (Exception gex)
                    {
                        // This is a soft failure: the message is tracked only when TrackOutputs is
                        // Yes, and the workflow continues.
                        Output.Set(context, false);

                        // Track information if enabled
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("The specified Host could not be added", gex.Message, context);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Also covers validation errors, the session cast and the zone listing;
                    // tracking here happens regardless of TrackOutputs.
                    Output.Set(context, false);

                    // prepare the error message
                    String errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // When present, the full inner exception text is appended, which for an
                    // exception includes its type and stack trace.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMsg, context);

                    // With StopOnError set to Yes the workflow faults with the formatted message;
                    // otherwise it goes on with Output false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }
        #endregion
    }
}
