using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Classes.FlowsterRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.Workflow.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities
{
    /// <summary>
    /// Signs in to the REST API and outputs the FlowsterRestAPISession the V5 workflow activities
    /// take as their Connection (Disconnect From Flowster RestAPI closes it).
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Flowster RestAPI")]
    [CustomDescription("Connects and returns a Flowster RestAPI connection")]
    [ActivityTreePath("Flowster Solutions/Flowster Activities")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToFlowsterDesigner))]
    public sealed class ConnectToFlowsterRestAPI : RALVIDORActivityBase
    {
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the Rest API Address")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Rest API Address")]
        [Browsable(true)]
        public InArgument<string> RestAPIAddress { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the tenant (database id) the user belongs to")]
        [Category("Parameters")]
        [DisplayName("Tenant ID")]
        [Browsable(true)]
        public InArgument<string> TenantId { get; set; }

        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the username")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Browsable(true)]
        public InArgument<string> Username { get; set; }

        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Description("Enter the user password")]
        [Category("Parameters")]
        [DisplayName("Password")]
        [Browsable(true)]
        public string Password { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Bind to a variable containing the encrypted password for connection")]
        [Category("Parameters")]
        [DisplayName("Password Binding")]
        [Browsable(true)]
        public InArgument<string> PasswordBinding { get; set; }

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Outputs the Flowster RestAPI connection, the input Connection of the Flowster activities")]
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        public OutArgument<object> Connection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
                    string password = Decrypt.TripleDES(PasswordBinding.Get(context) ?? Password, Globals.GetString(Globals.lsb));
                    FlowsterRestAPISession con = new FlowsterRestAPISession(RestAPIAddress.Get(context), Username.Get(context), password, TenantId.Get(context));
                    if (!con.IsConnected) throw new Exception("Could not connect to the Flowster RestAPI");
                    Connection.Set(context, con);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Connection to the Flowster RestAPI has been completed successfully", "Done", context);
                }
                catch (Exception errInfo)
                {
                    string message = "An error has occurred. The error is \"" + errInfo.Message + "\"";
                    if (errInfo.InnerException != null && errInfo.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + errInfo.InnerException + "\"";
                    TrackData("", message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
        }
    }
}
