/*
 * Workflow activities that each make one call to a Solrovio SOAP service through
 * SolrovioHttpMocSoapClient and publish the reply as an out argument. Each Execute does work only
 * when Enabled is "Yes". It reads its in-arguments, opens a client, makes a single service call,
 * closes the client, sets the output and, when TrackOutputs is "Yes", records the result with
 * TrackData. GetJobInfo, RemoveServerFromJob and GetClientsList expect a connection string of the
 * form "endpoint;loginId" and split it on ';'. GetJobs and GetMachinePatchState use the whole
 * connection value as the endpoint and take the login id from their own argument. Failures that
 * reach the outer catch are logged, and when StopOnError is "Yes" they are rethrown as a new
 * Exception.
 */
using System;
using System.Activities;
using System.Xml;
using System.Windows;
using System.Collections.Generic;
using System.ServiceModel;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using LanviZa.SolrovioNamespace;
using LanviZa;
using RALVIDOR.Flowster.ActivityLibrary.Solrovio.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Solrovio.Activities
{
    [DisplayName("Get Job Info")]
    [CustomDescription("Retrieves information about a job")]
    [ActivityTreePath("Flowster Solutions/Deployment/Solrovio")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(false)]
    public sealed class GetJobInfo : RALVIDORActivityBase
    {
        /// <summary>
        /// The constructor is empty; the arguments are bound by the workflow designer rather than
        /// set here.
        /// </summary>
        public GetJobInfo()
        {
        }

        //  Define the properties of the activity 
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Solrovio connection. The Output from Connect to Solrovio activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        { get; set; }

        /// <summary>
        /// Sent to GetGroupInfo as the first argument, together with the login id taken from the
        /// connection string.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Job Name")]
        [Description("Enter the Solrovio Job Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> JobName
        { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Group Guid")]
        [Description("Enter the Group GUID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupGuid
        { get; set; }


        /// <summary>
        /// Assigned only on the success path; when the connection lacks ';' or any step of the call
        /// throws, no value is written.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output GUID")]
        [Description("Outputs the JOB GUID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> GUID
        { get; set; }

        //  other definitions
        protected override void Execute(NativeActivityContext context)
        {
            // Compares against the enum member's name, so only the exact string "Yes" runs the
            // body; any other value leaves every output unassigned and tracks nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The cast throws if the bound value is not a string, and Contains throws on
                    // null; the outer catch handles both. A value without ';' skips the body
                    // without tracking anything.
                    if (((string)connection.Get(context)).Contains(";"))
                    {
                        try
                        {

                            // The connection is read and split again at each use. Because the ';'
                            // check passed, index 1 always exists; for "A;B;C" the endpoint is
                            // "A", the login id is "B", and "C" is ignored.
                            EndpointAddress address = new EndpointAddress(((string)connection.Get(context)).Split(';')[0]);
                            // A new client with a default BasicHttpBinding is built on every
                            // execution; nothing is cached between runs.
                            SolrovioHttpMocSoapClient baramClient = new SolrovioHttpMocSoapClient(new BasicHttpBinding(), address);

                            baramClient.Open();

                            XmlNode tempNotes = baramClient.GetGroupInfo(JobName.Get(context), ((string)connection.Get(context)).Split(';')[1]);
                            // Reads the GUID attribute of the reply's second child node; a reply
                            // with fewer children or without that attribute throws and falls into
                            // the inner catch below.
                            string strg = tempNotes.ChildNodes[1].Attributes["GUID"].Value;
                            GUID.Set(context, strg);
                            baramClient.Close();

                            // The value is tracked under "Output GUID" only after GUID has been
                            // set and the client closed.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                TrackData("Output GUID", strg, context);

                        }
                        catch
                        {
                            // Any exception from building the endpoint through Close ends here
                            // instead of in the outer handler, so StopOnError is not consulted;
                            // the failure is recorded only when TrackOutputs is "Yes".
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                TrackData("Output Error", "Incorrect Parameters", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Builds one readable message from the exception; the inner exception's
                    // ToString adds its type and stack trace when present.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Logged with an empty label whether or not TrackOutputs is set.
                    TrackData("", msg, context);
                    // The rethrown exception carries only the message text; the original exception
                    // is not attached as its inner exception.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }

    [DisplayName("Remove Server From Job")]
    [CustomDescription("Removes Server from Job")]
    [ActivityTreePath("Flowster Solutions/Deployment/Solrovio")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteSolrovio))]
    [ShowInToolbox(true)]
    public sealed class RemoveServerFromJob : RALVIDORActivityBase
    {
        public RemoveServerFromJob()
        {
        }

        //  Define the properties of the activity 
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Solrovio connection. The Output from Connect to Solrovio activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Job Name")]
        [Description("Enter the Job Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> JOBName
        { get; set; }

        /// <summary>
        /// Passed with the job name and login id to DeleteJobTarget to name the machine to remove.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Machine Guid")]
        [Description("Enter the Machine GUID. Use the output from Get Clients List activity to bind to Machine GUID parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineGuid
        { get; set; }


        /// <summary>
        /// Receives the reply's status attribute, or an empty string when the service call fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output
        { get; set; }

        //  other definitions
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Same guard as in GetJobInfo: without ';' nothing runs and Output stays
                    // unassigned.
                    if (((string)connection.Get(context)).Contains(";"))
                    {
                        // Both parts are taken up front; the ';' check guarantees that index 1
                        // exists.
                        string serviceUrl = ((string)connection.Get(context)).Split(';')[0];
                        string loginId = ((string)connection.Get(context)).Split(';')[1];

                        EndpointAddress address = new EndpointAddress(serviceUrl);
                        SolrovioHttpMocSoapClient baramClient = new SolrovioHttpMocSoapClient(new BasicHttpBinding(), address);
                        // Open is outside the inner try, so a failure to open reaches the outer
                        // catch and honors StopOnError.
                        baramClient.Open();
                        string sstt = "";
                        // Only the delete call and the read of its status attribute are guarded; a
                        // fault, a null reply or a missing "status" attribute leaves sstt empty.
                        try
                        {
                            sstt = baramClient.DeleteJobTarget(JOBName.Get(context), MachineGuid.Get(context), loginId).Attributes["status"].Value;
                        }
                        catch { };
                        // Runs whether or not the guarded call succeeded, because the inner catch
                        // swallows its exception.
                        baramClient.Close();

                        // Set even after a failed call, so callers see an empty string rather than
                        // an unassigned output.
                        Output.Set(context, sstt);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Output", sstt, context);


                    }
                }
                catch (Exception ex)
                {
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", msg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }

    }

    [DisplayName("Get Jobs")]
    [CustomDescription("Retrieves a list if jobs from Solrovio account")]
    [ActivityTreePath("Flowster Solutions/Deployment/Solrovio")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(false)]
    public sealed class GetJobs : RALVIDORActivityBase
    {
        public GetJobs()
        {
        }

        //  Define the properties of the activity 
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Solrovio connection. The Output from Connect to Solrovio activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        { get; set; }

        /// <summary>
        /// First argument to the GetJobInfo service call.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("JobName")]
        [Description("Enter the Solrovio Job Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> JobName
        { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Group Guid")]
        [Description("Enter the Solrovio Group GUID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupGuid
        { get; set; }

        /// <summary>
        /// Supplies the login id here because this activity does not split it out of the connection
        /// string.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Login Id")]
        [Description("Enter the Solrovio Login Id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LoginId
        { get; set; }


        /// <summary>
        /// Holds the InnerText of the reply, so any XML markup is stripped and only the
        /// concatenated text remains.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output result")]
        [Description("Outputs the Solrovio results")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output
        { get; set; }

        //  other definitions
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The whole connection value is used as the endpoint address; no ';' split is
                    // done here.
                    var conne = (string)connection.Get(context);
                    // Built with the parameterless constructor, so only the endpoint address is
                    // replaced; the binding is whatever that constructor sets up.
                    SolrovioHttpMocSoapClient baramClient = new SolrovioHttpMocSoapClient();
                    // The address must be assigned before Open, because a WCF client's endpoint
                    // cannot be changed once the client is opened.
                    baramClient.Endpoint.Address = new EndpointAddress(conne);

                    baramClient.Open();
                    // Sends the job name, group GUID and login id in that order; a null reply
                    // throws on InnerText and goes to the catch below.
                    string str = baramClient.GetJobInfo(JobName.Get(context), GroupGuid.Get(context), LoginId.Get(context)).InnerText;
                    baramClient.Close();

                    Output.Set(context, str);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output", str, context);

                }
                catch (Exception ex)
                {
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", msg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }

    }

    [DisplayName("Get Clients List")]
    [CustomDescription("Retrieves a list of Solrovio clients")]
    [ActivityTreePath("Flowster Solutions/Deployment/Solrovio")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetClientsList : RALVIDORActivityBase
    {
        public GetClientsList()
        {
        }

        //  Define the properties of the activity 
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Solrovio connection. The Output from Connect to Solrovio activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        { get; set; }

        /// <summary>
        /// Sent as the first argument to GetClientList; the next three fixed string arguments are
        /// passed as they stand.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Group GUID")]
        [Description("Enter the Group GUID. Use the output from Get Group Info activity to bind to Group GUID parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupGUID
        { get; set; }


        /// <summary>
        /// One pair per reply child that has both attributes, in document order, with the GUID as
        /// key and the display name as value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the list of clients (devices). The output format is keyvaluepair where key-> GUID and value -> DisplayName")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Output
        { get; set; }

        //  other definitions
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Without ';' the body is skipped and Output stays unassigned.
                    if (((string)connection.Get(context)).Contains(";"))
                    {
                        try
                        {
                            EndpointAddress address = new EndpointAddress(((string)connection.Get(context)).Split(';')[0]);
                            // Both limits are raised to Int32.MaxValue so that a large client list
                            // is not rejected by the binding's default 64 KB size limit; in
                            // buffered mode WCF requires the two values to match.
                            SolrovioHttpMocSoapClient baramClient = new SolrovioHttpMocSoapClient(new BasicHttpBinding() { MaxReceivedMessageSize=Int32.MaxValue, MaxBufferSize=Int32.MaxValue}, address);

                            baramClient.Open();

                            List<KeyValuePair<string, string>> tempNotes = new List<KeyValuePair<string, string>>();
                            // The login id is the part after the first ';', as in the other
                            // split-style activities.
                            foreach (XmlNode xnd in baramClient.GetClientList(GroupGUID.Get(context), "0", "1", "0", ((string)connection.Get(context)).Split(';')[1]).ChildNodes) //key->GUID, val->DisplayName
                            {
                                // Each node is guarded on its own, so a child with no attributes
                                // or without GUID or DisplayName is skipped while the rest of the
                                // list is still collected.
                                try
                                {
                                    KeyValuePair<string, string> ky = new KeyValuePair<string, string>(xnd.Attributes["GUID"].Value, xnd.Attributes["DisplayName"].Value);
                                    tempNotes.Add(ky);
                                }
                                catch { }
                            }
                            baramClient.Close();

                            // An empty reply, or one whose children all lack the attributes, still
                            // produces an empty list rather than no output.
                            Output.Set(context, tempNotes);

                            // Tracks one entry per pair as "key:value"; for GUID "g1" and name
                            // "Web01" the tracked text is "g1:Web01".
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                foreach (KeyValuePair<string, string> kvp in tempNotes)
                                    TrackData("Output", kvp.Key + ":" + kvp.Value, context);

                        }
                        catch
                        {
                            // Failures in building the client, in the call or in Close end here
                            // and are not rethrown, whatever the value of StopOnError.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                TrackData("Output Error", "Incorrect parameters", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", msg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }

    }

    [DisplayName("Get Machine Patch State")]
    [CustomDescription("Gets Machine Patch state")]
    [ActivityTreePath("Flowster Solutions/Deployment/Solrovio")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(false)]
    public sealed class GetMachinePatchState : RALVIDORActivityBase
    {
        public GetMachinePatchState()
        {
        }

        //  Define the properties of the activity 
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Solrovio connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        { get; set; }

        /// <summary>
        /// Forwarded unchanged as the second argument of the service call.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("WithinInstalled")]
        [Description("Enter the Solrovio WithinInstalled parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> WithinInstalled
        { get; set; }

        /// <summary>
        /// Forwarded as the first argument of the service call.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("MachineGuid")]
        [Description("Enter the Solrovio WithinInstalled parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineGuid
        { get; set; }

        /// <summary>
        /// Provides the login id here because this activity uses the whole connection value as the
        /// endpoint.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("LoginId")]
        [Description("Enter the Solrovio LoginId parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LoginId
        { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output result")]
        [Description("Outputs the UCS results")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output
        { get; set; }

        //  other definitions
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // No ';' split here; a null value becomes a null address string, and the
                    // resulting exception is handled by the catch below.
                    var conne = (string)connection.Get(context);
                    SolrovioHttpMocSoapClient baramClient = new SolrovioHttpMocSoapClient();
                    // Set before Open, as in GetJobs.
                    baramClient.Endpoint.Address = new EndpointAddress(conne);

                    baramClient.Open();
                    // The argument order is machine GUID, WithinInstalled, login id, which differs
                    // from the order of the property declarations.
                    string str = baramClient.GetMachinePatchState(MachineGuid.Get(context), WithinInstalled.Get(context), LoginId.Get(context)).InnerText;
                    baramClient.Close();

                    // Receives the reply's flattened InnerText, as in GetJobs.
                    Output.Set(context, str);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output", str, context);

                }
                catch (Exception ex)
                {
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Logged with an empty label before the StopOnError check, so the message is
                    // recorded even when execution continues.
                    TrackData("", msg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }

    }

}
