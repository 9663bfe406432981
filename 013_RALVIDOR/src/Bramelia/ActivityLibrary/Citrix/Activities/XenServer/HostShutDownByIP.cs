/*
 * Shuts down one XenServer host, chosen by UUID, hostname or IP address, using the session from an
 * earlier connect activity. Execute gets a XenAPI Session through HelperPersistance and looks the
 * host up among all host records, trying UUID first, then hostname, then IP. It disables the host,
 * asks it to shut down, and closes the connection through HelperPersistance. Nothing runs unless
 * Enabled is Yes, and errors go to TrackData and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Linq;

using XenAPI;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [DisplayName("ShutDown Host By IP")]
    [CustomDescription("Shuts down Citrix Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [Designer(typeof(XenServerShutDownDesigner))]
    [ShowInToolbox(true)]
    public sealed class HostShutDownByIP : RALVIDORActivityBase
    {
        public HostShutDownByIP()
        {

        }

        /// <summary>
        /// Connection object from the connect activity. It is passed to HelperPersistance twice:
        /// once to get the XenAPI Session and again at the end to close it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> input
        {
            get;
            set;
        }




        /// <summary>
        /// Compared exactly with each host record's hostname. It is used only when UUID is null or
        /// no host has that UUID.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hostname")]
        [Description("Enter Hostname of target machine - example:'Citrix.example.local' to shutdown. Takes the precedence over the IP. This parameter can be obtained using ListPoolHosts activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> hostname
        {
            get;
            set;
        }

        /// <summary>
        /// Compared exactly with each host record's uuid, and checked before hostname and IP.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UUID")]
        [Description("Enter the UUID of the host. Takes the precedence over the Hostname. This parameter can be obtained using ListPoolHosts activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UUID
        {
            get;
            set;
        }

        /// <summary>
        /// Compared exactly with each host record's address. It is used only when neither UUID nor
        /// hostname found a host.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IP Address")]
        [Description("Enter the IP address of target machine - example: '10.10.10.10'  to shutdown")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> IP
        {
            get;
            set;
        }

        /// <summary>
        /// Written as "off" before any host is looked up and again after shutdown, so it reads
        /// "off" even when the shutdown call fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output state")]
        [Description("Outputs the power state of host (on / off)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output
        {
            get;
            set;
        }


        protected override void Execute(NativeActivityContext context)
        {

            // Enabled is compared with the string form of YesNo.Yes, so any other value makes
            // Execute do nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Session Session = HelperPersistance.CheckPersistanceConnection(input.Get(context));
                    String currentHostOpaqueReference = "";
                    // Only null counts as missing, so an empty string passes this check and is
                    // used in the lookups below.
                    if (UUID.Get(context) == null && hostname.Get(context) == null && IP.Get(context) == null)
                    {
                        throw new Exception("Please specify UUID, Hostname or IP");
                    }

                    Output.Set(context, "off");

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Please wait until host will be shut down", context);
                    }

                    // These flags record which lookup matched so that later keys are skipped. For
                    // example, if UUID and IP are both given and the UUID matches, the hostname
                    // and IP lookups never run.
                    bool bUUIDStatus = false;
                    bool bHostnameStatus = false;

                    if (UUID.Get(context) != null)
                    {
                        // Each lookup fetches all host records again and takes the first whose
                        // field equals the input. When nothing matches, FirstOrDefault returns a
                        // default pair whose Value is null, and that is how a miss is detected.
                        var singleHostRec = Host.get_all_records(Session)
                                .FirstOrDefault(a => a.Value.uuid == UUID.Get(context));
                        if (singleHostRec.Value != null)
                        {
                            currentHostOpaqueReference = singleHostRec.Key.opaque_ref;
                            bUUIDStatus = true;
                        }
                    }

                    if (hostname.Get(context) != null)
                    {
                        // If a UUID was given but did not match, the flag is still false, so the
                        // hostname gets its turn.
                        if (!bUUIDStatus)
                        {
                            var singleHostRec = Host.get_all_records(Session)
                                    .FirstOrDefault(a => a.Value.hostname == hostname.Get(context));
                            if (singleHostRec.Value != null)
                            {
                                currentHostOpaqueReference = singleHostRec.Key.opaque_ref;
                                bHostnameStatus = true;
                            }
                        }
                    }


                    if (IP.Get(context) != null)
                    {
                        if (!bUUIDStatus && !bHostnameStatus)
                        {
                            // No flag is set after an IP match because no lookup follows it. If no
                            // lookup matched, currentHostOpaqueReference keeps its initial value
                            // and the calls below still run with it.
                            var singleHostRec = Host.get_all_records(Session)
                                    .FirstOrDefault(a => a.Value.address == IP.Get(context));
                            if (singleHostRec.Value != null)
                            {
                                currentHostOpaqueReference = singleHostRec.Key.opaque_ref;
                            }
                        }
                    }

                    // The host is disabled before shutdown. Any exception here is swallowed, so
                    // shutdown is attempted regardless.
                    try
                    {
                        Host.disable(Session, currentHostOpaqueReference);
                    }
                    catch
                    {

                    }

                    // Exceptions from shutdown are also swallowed, so they never reach the outer
                    // catch, and StopOnError does not apply to them.
                    try
                    {
                        Host.shutdown(Session, currentHostOpaqueReference);
                        Output.Set(context, "off");
                    }
                    catch
                    {
                    }

                    // This call sits inside the try, so it is skipped when an earlier step throws
                    // to the outer catch.
                    HelperPersistance.CloseConnection(input.Get(context), Session);


                }
                catch (Exception ee)
                {
                    // The message quotes the exception message and, when present, the inner
                    // exception's full ToString text.
                    string message = "An error has occurred. The error is " + "\"" + ee.Message.ToString() + "\"";
                    if (ee.InnerException != null && ee.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: " + "\"" + ee.InnerException.ToString() + "\"";
                    TrackData("", "Error : " + message, context);
                    // Unless StopOnError is Yes, the error is only tracked and the workflow
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
            }

        }

    }
}
