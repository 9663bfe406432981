/*
 * Adds a virtual network interface to a VM given by UUID and connects it to a network given by
 * UUID. Execute checks the shape of both UUIDs and of the optional MAC address before looking up
 * any object. On the first bad value it closes the connection and throws, and the catch block
 * tracks the message. A missing MAC is filled by GenerateRandomMacAddress, which builds its text
 * in the addedStr field. The VIF record then gets device, MAC, VM and network references and is
 * created on the server.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using XenAPI;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ShowInToolbox(true)]
    [Designer(typeof(XenCreateVIFromSessionActivityDesigner))]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [CustomDescription("Creates a Virtual Network Interface on a Citrix hosted Virtual Machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("VIF Create")]
    public sealed class VIFCreateFromSession : RALVIDORActivityBase
    {
        /// <summary>
        /// Culture built from the invariant culture's name with user overrides turned off.
        /// </summary>
        public CultureInfo cultureInfo = new CultureInfo(CultureInfo.InvariantCulture.ToString(), false);
        public VIFCreateFromSession()
        {
        }

        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Virtual Machine UUID")]
        [Description("Enter UUID of the virtual machine - (Hint: to query the Virtual Machine UUID's from a Citrix use the xe command: \"xe vm-list\")")]
        public InArgument<string> vmUuid { get; set; }


        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Device ID")]
        [Description("Enter Device ID of Virtual NIC - example: \"0\" (is the Device ID for the first Virtual Interface for a Virtual Machine)")]
        public InArgument<string> device { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        public InArgument<object> xenSession { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Network UUID")]
        [Description("Enter Network UUID of the Virtual NIC - (Hint: to query the Network UUID's from a Citrix use the xe command: \"xe network-list\")")]
        public InArgument<string> networkUuid { get; set; }

        /// <summary>
        /// Optional; when given it must pass CheckStr with ":" and length 17, e.g.
        /// "0a:1b:2c:3d:4e:5f".
        /// </summary>
        [Category("Parameters")]
        [ShowDropDown(true)] // this attribute shows parameter as data enter option
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("MAC Address")]
        [Description("(Optional) Enter MAC address of the Virtual NIC")]
        public InArgument<string> macAddress { get; set; }


        //this is the start of the main runtime workflow functionality
        public bool IsAlphaNumeric(string strToCheck)
        {
            // Matches any character outside ASCII letters and digits, so the method returns true
            // only when no such character occurs; an empty string has none and returns true.
            System.Text.RegularExpressions.Regex objAlphaNumericPattern = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9]");
            return !objAlphaNumericPattern.IsMatch(strToCheck);
        }
        public bool CheckStr(string var, string mustContain, int MinMaxLength)
        {
            // A shape check only: true when the value is non-empty, exactly MinMaxLength
            // characters long and contains mustContain somewhere. Any 36-character string with at
            // least one hyphen passes ("-", 36), not just a well-formed UUID.
            if (!String.IsNullOrEmpty(var) && var.Length == MinMaxLength && var.Contains(mustContain))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Working buffer for GenerateRandomMacAddress, cleared at the start of each call. As an
        /// instance field it is shared by all calls on this activity object.
        /// </summary>
        String addedStr;
        public string GenerateRandomMacAddress()
        {
            addedStr = string.Empty;
            Random random = new Random();
            for (int i = 0; i < 6; i++)
            {
                // Next(0, 99) yields 0 to 98, written in hex: 5 gives "5", 42 gives "2a", 98 gives
                // "62".
                String temp = Convert.ToString(random.Next(0, 99), 16);
                if (temp.Length == 1)
                {
                    // Pads a one-digit hex value to two characters so every octet has the same
                    // width.
                    temp = '0' + temp;
                }
                addedStr += (temp + ':');
            }
            // Six octets, each followed by a colon, make 18 characters. Dropping the last colon
            // leaves 17, e.g. "05:2a:62:00:1f:3c", the length CheckStr expects of a MAC.
            return addedStr.Remove(addedStr.Length - 1, 1);
        }
        protected override void Execute(NativeActivityContext context)
        {
            //execute only if not disabled
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VIF vif = new VIF();
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    // Both UUIDs are checked as 36 characters containing a hyphen before anything
                    // is sent to the server.
                    if (!CheckStr(vmUuid.Get(context), "-", 36))
                    {
                        // The connection is closed before throwing because the throw skips the
                        // close at the end of the try block.
                        HelperPersistance.CloseConnection(xenSession.Get(context), session);
                        throw new Exception("Invalid Virtual Machine UUID");
                    }
                    if (!CheckStr(networkUuid.Get(context), "-", 36))
                    {
                        HelperPersistance.CloseConnection(xenSession.Get(context), session);
                        throw new Exception("Invalid Network UUID");
                    }
                    if (macAddress.Get(context) == null || macAddress.Get(context) == string.Empty)
                    {
                        // With no MAC supplied, a random one is generated into vif.MAC.
                        vif.MAC = GenerateRandomMacAddress();
                    }
                    else if (macAddress.Get(context) != null && macAddress.Get(context) != string.Empty && !CheckStr(macAddress.Get(context), ":", 17))
                    {
                        // A supplied MAC that is not 17 characters long with a colon is rejected
                        // the same way as a bad UUID.
                        HelperPersistance.CloseConnection(xenSession.Get(context), session);
                        throw new Exception("Invalid MAC Address");
                    }
                    vif.device = device.Get(context);
                    vif.MAC = macAddress.Get(context);
                    // get_by_uuid turns the UUID strings into server object references for the VIF
                    // record.
                    vif.VM = VM.get_by_uuid(session, vmUuid.Get(context));
                    vif.network = XenAPI.Network.get_by_uuid(session, networkUuid.Get(context));

                    // Creates the interface on the server from the filled record.
                    VIF.create(session, vif);
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);

                }


                catch (Exception ex)
                {
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", "Error : " + message, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
            }
        }
    }
}
