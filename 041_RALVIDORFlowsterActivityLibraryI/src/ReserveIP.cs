/*
 * Creates an Infoblox fixed address tying an IPv4 address to a MAC address, after checking the
 * inputs. Execute requires the address, name, MAC and a comment made of letters and spaces, and
 * casts Session to the connection built by ConnectToInfoblox. It then posts a JSON body to
 * fixedaddress, with the extensible attributes nested under extattrs. Validation and cast errors
 * go to the outer catch, which always tracks them and rethrows when StopOnError is Yes. Errors
 * while building or posting the request go to the inner catch, which sets Output to false and lets
 * the workflow continue.
 */
using System;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq;
using System.Text.RegularExpressions;


namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    [CustomDescription("Reserves the specified IP Address")]
	[ActivityTreePath("Flowster Solutions/Network/Infoblox")]
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Reserve IP")]
    [Designer(typeof(ReserveIPDesigner))]
    public sealed class ReserveIP : RALVIDORActivityBase
    {

        #region Constructors

        public ReserveIP()
        {
            // Starts empty so the attribute editor and Execute receive a collection, not null.
            Attributes = new ObservableCollection<NameValuePair>();
        }

        #endregion

        #region Properties

        #region Input Parameters
        /// <summary>
        /// Expected to be the output of ConnectToInfoblox; a different object type fails the cast
        /// in Execute and reaches the outer catch.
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

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the name for the fixed address")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("MAC")]
        [Description("Enter the MAC address. E.g. '00:00:00:00:00:00'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MAC { get; set; }

        /// <summary>
        /// Execute rejects a blank value and any character other than ASCII letters and spaces.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Comment")]
        [Description("Enter the comment for the fixed address. Note: Maximum 256 characters and no special characters are allowed (E.g. ',-&$*.+ )")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Comment { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IPv4Address")]
        [Description("Enter the IPv4Address to be reserved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IPv4Address { get; set; }

        /// <summary>
        /// Each pair becomes an entry under extattrs, of the form name: {value: ...}.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attributes")]
        [Description("Insert the extensible attributes needed for the IP reservation")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Attributes { get; set; }
        #endregion

        #region Output Parameters
        /// <summary>
        /// True only after the fixedaddress POST returns without throwing; unset when the activity
        /// is disabled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True if the operation succeeded, otherwise False")]

        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion 
        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does nothing, so Output is not written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // validate input parameters
                    if (String.IsNullOrWhiteSpace(IPv4Address.Get(context)))
                    {
                        // The checks run in this order, so only the first missing input is
                        // reported.
                        throw new Exception("Please specify a valid IPv4Address");
                    }

                    if (String.IsNullOrWhiteSpace(Name.Get(context)))
                    {
                        throw new Exception("Please specify a valid Name");
                    }

                    if (String.IsNullOrWhiteSpace(MAC.Get(context)))
                    {
                        throw new Exception("Please specify a valid MAC");
                    }
                    if (String.IsNullOrWhiteSpace(Comment.Get(context)))
                    {
                        throw new Exception("Please enter a Comment");
                    }
                    else
                    {
                        // Only ASCII letters and spaces pass. For example, 'lab printer' is
                        // accepted, while 'lab-printer' or 'room 12' is rejected. A
                        // whitespace-only comment never gets here, because the check above rejects
                        // it.
                        var regex = new Regex("^[a-zA-Z ]*$");
                        if (!regex.Match(Comment.Get(context)).Success)
                        {
                            throw new Exception("Please specify a valid Comment that doesn't contain special characters");
                        }
                    }
                    // retrieve the infoblox connection
                    PersistableInfobloxConnection conn = (PersistableInfobloxConnection)Session.Get(context);

                    // From here on, failures only set Output to false and the workflow goes on
                    // without rethrowing.
                    try
                    {
                        // create json
                        JObject jRoot = new JObject();
                        // The four required fields go into the body as entered.
                        jRoot.Add(new JProperty("ipv4addr", IPv4Address.Get(context)));
                        jRoot.Add(new JProperty("name", Name.Get(context)));
                        jRoot.Add(new JProperty("mac", MAC.Get(context)));
                        jRoot.Add(new JProperty("comment", Comment.Get(context)));
                        // The extattrs object is attached only after the loop finishes. Any
                        // exception inside the loop is therefore discarded, and the request is
                        // posted with no extattrs at all. A repeated attribute Name makes
                        // JObject.Add throw and has this effect.
                        try
                        {
                            JObject extAttrs = new JObject();
                            foreach (var nvp in base.OverwriteAttribute(context, Attributes))
                            {
                                // E.g. a pair Site = Lab becomes "Site": {"value": "Lab"}.
                                extAttrs.Add(new JProperty(nvp.Name, new JObject(new JProperty("value", nvp.Value))));
                            }

                            jRoot.Add(new JProperty("extattrs", extAttrs));
                        }
                        catch { }

                        // convert root to json 
                        String requestJSON = JsonConvert.SerializeObject(jRoot);

                        // invoke the "fixedaddress" API method
                        Classes.Infoblox.Invoke(conn, "fixedaddress", "POST", requestJSON);

                        // Reached only if the POST returned without throwing.
                        Output.Set(context, true);

                        // Track information if enabled
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // The success message is tracked only when TrackOutputs is Yes.
                            TrackData("", "The specified IP address has been reserved", context);
                        }

                    }
                    catch (Exception gex)
                    {
                        // This is a soft failure: the message is tracked only when TrackOutputs is
                        // Yes, and nothing is rethrown.
                        Output.Set(context, false);

                        // Track information if enabled
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("The specified IP address could not be reserved", gex.Message, context);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Covers validation errors and the session cast; tracking here happens
                    // regardless of TrackOutputs.
                    Output.Set(context, false);

                    // prepare the error message
                    String errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // When present, the full inner exception text is appended, including its type
                    // and stack trace.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMsg, context);

                    // With StopOnError set to Yes the workflow faults with the formatted message;
                    // otherwise it continues with Output false.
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
