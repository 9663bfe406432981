/*
 * Lists every host known to a XenServer connection as pairs of hostname and UUID. Execute obtains
 * a Session from the connection object and fetches all host records in one call. It maps each
 * record to a pair and sets the output. It then optionally tracks each pair under its hostname and
 * hands the session back to the helper. Failures are tracked and rethrown only when StopOnError is
 * Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{

    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Security;

    using XenAPI;

    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;

    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Pool Hosts")]
    [CustomDescription("Returns a list of Pool Hosts")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetVMStorageDesigner))]
    public sealed class ListPoolHosts : RALVIDORActivityBase
    {
        #region properties

        #region Parameters

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(
            typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        #endregion

        #region Output
        /// <summary>
        /// One entry per host in dictionary enumeration order; two hosts with the same hostname
        /// give two entries with equal keys, so a lookup by key returns only one of them.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Hosts ")]
        [Description("Outputs a list of Hosts, type is List<KeyValuePair<string,string>>. Key is Hostname and Value is UUID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> hostsList { get; set; }

        #endregion

        #endregion
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Do the work
                try
                {
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    List<KeyValuePair<string, string>> hostDetails = new List<KeyValuePair<string, string>>();
                    // All records arrive in one call instead of one get_record call per reference.
                    Dictionary<XenRef<Host>, Host> hosts = Host.get_all_records(session);
                    List<KeyValuePair<string, string>> hostsResults = new List<KeyValuePair<string, string>>();

                    // With no hosts the loop does nothing, and an empty list is still set as the
                    // output.
                    foreach (var host in hosts)
                    {
                        // Example: a host with hostname "xen01" and UUID "u1" becomes the pair
                        // ("xen01", "u1"); that value is what GetPoolHost accepts as its UUID
                        // input.
                        KeyValuePair<string, string> resultMap = new KeyValuePair<string, string>(host.Value.hostname, host.Value.uuid);
                        hostsResults.Add(resultMap);
                    }

                    hostsList.Set(context, hostsResults);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (KeyValuePair<string, string> line in hostsResults)
                        {
                            // Each host is tracked with its hostname as the label and its UUID as
                            // the value.
                            TrackData(line.Key, line.Value, context);
                        }
                    }
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception except)
                {
                    string trackException = @"An error has occurred. The error is """ + except.Message.ToString() + @"""";
                    if (except.InnerException != null && except.InnerException.ToString().Length > 0)
                    {
                        trackException += "\n" + @"Additional error info: """ + except.InnerException.ToString() + @"""";
                    }
                    TrackData("", trackException, context);

                    // If StopOnError is not Yes the failure is only tracked, and hostsList stays
                    // unset unless it was assigned before the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(trackException); }
                }
            }
        }
    }
}
