/*
 * Registers a new server with the Solrovio service as a workflow activity. It takes the connection
 * string that ConnectToSolrovio outputs, in the form URL;loginId, and splits it into a service
 * address and a login id. It then opens a SOAP client on that address and sends the host details
 * together with the login id to CreateClient. The reply's status attribute becomes the Output
 * argument and, when output tracking is on, a tracked value. Any failure is tracked as one message
 * and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Solrovio.Activities
{
    using System;
    using System.Linq;
    using System.Activities;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    using LanviZa.SolrovioNamespace;
    using System.ServiceModel;

    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(Designers.AddSolrovio))]
    [ActivityTreePath("Flowster Solutions/Deployment/Solrovio")]
    [CustomDescription("Adds a new server to Solrovio account")]
    [DisplayName("Add New Server")]
    public sealed class AddNewServer : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object so it can bind to ConnectToSolrovio's Output, but Execute casts it to
        /// string, so a non-string value raises InvalidCastException, which the catch in Execute
        /// handles like any other failure.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("Solrovio connection. The Output from Connect to Solrovio activity should be used as Input here")]
        [RequiredArgument]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.Object> connection { get; set; }

        [DefaultValue("")]
        [DisplayName("Hostname")]
        [Description("Enter the hostname")]
        [RequiredArgument]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> Hostname { get; set; }


        [DefaultValue("")]
        [DisplayName("Display Name")]
        [Description("Enter the display name")]
        [RequiredArgument]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> DisplaySolrovioName { get; set; }

        [DefaultValue("")]
        [DisplayName("Domain")]
        [Description("Enter the domain name. E.g. 'DemoDomain.net' ")]
        [RequiredArgument]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> DomainName { get; set; }

        /// <summary>
        /// IP, MAC and HW Profile GUID are the only inputs without RequiredArgument, so the
        /// designer lets them stay unbound; whatever they evaluate to is still passed to
        /// CreateClient in its fixed position.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("IP")]
        [Description("Enter the IP. Not required")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> IPSolrovio { get; set; }


        [DefaultValue("")]
        [DisplayName("MAC")]
        [Description("Enter the MAC. Not required")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> MAC { get; set; }


        [DefaultValue("")]
        [DisplayName("HW Profile GUID")]
        [Description("Enter the HW Profile GUID. Not required")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> HWProfileGUID { get; set; }

        [DefaultValue("")]
        [DisplayName("Group GUID")]
        [Description("Enter the Group GUID. Use the output from Get Group Info activity to bind to Group GUID parameter")]
        [RequiredArgument]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> GroupGUID { get; set; }

        /// <summary>
        /// Holds the status attribute from the CreateClient reply, or an empty string when the
        /// reply has none; it is not set when the connection has no ';' or when an error is caught.
        /// </summary>
        [DisplayName("Output status")]
        [Description("Outputs the Solrovio status")]
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<System.String> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the text of YesNo.Yes, so any other value skips
            // the whole activity without setting Output or tracking anything.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null connection makes Contains throw, and that goes to the catch below,
                    // which tracks it and rethrows only under StopOnError.
                    string connectionParameter = (string)connection.Get(context);
                    // Without a ';' the value is not treated as a connection, and the activity
                    // ends with nothing set or tracked.
                    if (connectionParameter.Contains(";"))
                    {
                        string solrovioURL = connectionParameter.Split(';')[0];
                        string solrovioLoginId = connectionParameter.Split(';')[1];

                        // Each run builds its own endpoint and client with a default
                        // BasicHttpBinding, so only the URL and login id carry over from the
                        // connect step.
                        System.ServiceModel.EndpointAddress ep = new System.ServiceModel.EndpointAddress(solrovioURL);
                        LanviZa.SolrovioNamespace.SolrovioHttpMocSoapClient serviceRequest = new LanviZa.SolrovioNamespace.SolrovioHttpMocSoapClient(new System.ServiceModel.BasicHttpBinding(), ep);
                        serviceRequest.Open();

                        // The argument order must match the CreateClient signature, with the login
                        // id taken from the connection string going last.
                        System.Xml.XmlNode xn = serviceRequest.CreateClient(
                            Hostname.Get(context),
                            DisplaySolrovioName.Get(context),
                            DomainName.Get(context),
                            IPSolrovio.Get(context),
                            MAC.Get(context),
                            HWProfileGUID.Get(context),
                            GroupGUID.Get(context),
                            solrovioLoginId);

                        string status = "";
                        try
                        {
                            // A reply without a status attribute makes the indexer return null, so
                            // .Value throws, and the empty catch then leaves status as ""; a null
                            // reply ends the same way.
                            status = xn.Attributes["status"].Value;
                        }
                        catch
                        {

                        }
                        // Close runs after the reply has been read and before Output is set.
                        serviceRequest.Close();

                        Output.Set(context, status);

                        // TrackOutputs is compared as text like Enabled, and the tracked key
                        // "Output" matches the argument name.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", status, context);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The message joins the exception text with the inner exception's full
                    // ToString text, which includes its type and stack trace, when there is one.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Tracked under an empty key, unlike the "Output" key of the success path.
                    TrackData("", error, context);
                    // Unless StopOnError is Yes, the error is only tracked and the workflow goes
                    // on with Output unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
