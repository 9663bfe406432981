/*
 * Fetches the user table of the connected device as an int-to-string dictionary and hands it to
 * the workflow. The connection argument is cast to ManagementScope and wrapped in an
 * IpmiWmiClient. GetUsers() is then called with no further input. Errors follow the pattern shared
 * across these activities: they are tracked, then rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Designers;
using System.Collections.Generic;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Activities
{
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [DisplayName("Get Users")]
    [CustomDescription("Gets users associated with the device")]
    [Designer(typeof(GetContactsDesigner))]
    public sealed class GetUsers : RALVIDORActivityBase
    {
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IPMI Host connection. The Output from Connect to IPMI activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<object> IPMIConnection { get; set; }

        /// <summary>
        /// The output type is the exact Dictionary&lt;int, string&gt; the client returns, so a
        /// downstream step must bind to a variable of that type.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Users")]
        [Description("Outputs the associated device users. In order to obtain the user id and name use GetKeyValuePair activity where Key is ID and Value is name ")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Dictionary<int, string>> Users { get; set; }

        public GetUsers() : base() { }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    // The client's dictionary is stored as returned, without a copy or filter. An
                    // empty result therefore produces an empty output, not an error.
                    Dictionary<int, string> users = new IpmiWmiClient((ManagementScope)this.IPMIConnection.Get(context)).GetUsers();
                    Users.Set(context, users);
                }
                catch (Exception exp)
                {
                    string err = "An error has occurred. The error is \"" + exp.Message.ToString() + "\"";
                    if (exp.InnerException != null && exp.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + exp.InnerException.ToString() + "\"";
                    TrackData("", err, context);
                    // When StopOnError is not Yes, Users is left unset after a failure, so later
                    // steps cannot tell a failed query apart from one that never ran.
                    if (this.StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception(err);
                }
            }
        }
    }
}
