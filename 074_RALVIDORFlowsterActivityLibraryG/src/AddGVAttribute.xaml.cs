/*
 * Validates its inputs, builds a GVAttribute payload and posts it to the "AddAttribute" operation
 * of the RALVIDORRestAPISession produced by ConnectToGVManager. Execute does work only when
 * Enabled is Yes. It checks the ID, name and type, fills the attribute, serialises it with
 * JavaScriptSerializer and sends it. A non-OK status only tracks the code and body and returns,
 * while an OK body is read as a JSON boolean and written to Output. Any exception becomes a
 * tracked message that is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Activities.Statements;
using System.Windows.Input;
using System.Net;
using System.IO;
using System.Web.Script.Serialization;
using RALVIDOR.Helpers.Cryptography;
using RestSharp;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    [CustomDescription("Adds a new Global Variable Attribute")]
    [DisplayName("Add Attribute")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddGVAttributeDesigner))]
    [ActivityTreePath("Flowster Solutions/Global Variables Manager")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    public sealed class AddGVAttribute : RALVIDORActivityBase
    {
        /// <summary>
        /// Runs whenever an instance is created, including a drop from the toolbox, so the GVType
        /// entry and the three type choices are in place before the property grid opens. The
        /// choices have to match the GVAttributeType names compared in Execute, because
        /// AttributeType stores the chosen text unchanged.
        /// </summary>
        public AddGVAttribute() : base()
        {
            // when actvity is being dropped from toolboox, set custom dialog properties from inside constructor
            CustomData.Add("GVType", GVType.VariableAttribute);

            // Add available values for attribute type
            DynamicValuesEditor.LoadValues(new String[] { "Text", "Password", "Binary" });
        }


        /// <summary>
        /// Typed as Object so it can take the Connection output of ConnectToGVManager; Execute
        /// casts it to RALVIDORRestAPISession, so any other object fails the cast and is reported
        /// through the catch block.
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("GVManager Connection. The Output from Connect To GVManager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Browsable(true)]
        public InArgument<Object> Connection { get; set; }

        [RequiredArgument]
        [Editor(typeof(GlobalVariablesEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the ID for the parent global variable, or choose it from the Global Variables tree")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Global Variable ID")]
        [Browsable(true)]
        public InArgument<int> GlobalVariableID { get; set; }

        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the new attribute's description")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Browsable(true)]
        public InArgument<string> Description { get; set; }

        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the new attribute's name")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attribute Name")]
        [Browsable(true)]
        public InArgument<string> AttributeName { get; set; }

        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the new attribute's value")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attribute Value")]
        [Browsable(true)]
        public InArgument<string> AttributeValue { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed at design time and cannot be
        /// bound to a variable; the payload gets it lowercased, e.g. "Binary" is sent as "binary".
        /// </summary>
        [RequiredArgument]
        [Editor(typeof(DynamicValuesEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Choose the new attribute's type")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attribute Type")]
        [Browsable(true)]
        public String AttributeType { get; set; }

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Outputs the operation status. If succeeded the output value is 'True', otherwise is 'False'.")]
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // The whole try/catch is the single statement of this if, so a disabled activity does
            // nothing and sets no output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
                    // Get parameters/properties
                    RALVIDORRestAPISession connection = (RALVIDORRestAPISession)Connection.Get(context);
                    // Zero passes; only negative IDs are rejected, and whether the ID exists is
                    // not checked before the request.
                    if (GlobalVariableID.Get(context) < 0) throw new Exception("Please specify a valid 'Global Variable ID'");
                    // The first character must be a letter or underscore and the rest letters or
                    // digits only, so "_a1" passes while "a_b", "1a" and "my name" are rejected.
                    if (string.IsNullOrWhiteSpace(AttributeName.Get(context)) || !Regex.IsMatch(AttributeName.Get(context), @"^([\p{L}_][\p{L}\p{N}]*)$"))
                        throw new Exception("Please specify a valid 'Attribute Name'");
                    if (string.IsNullOrWhiteSpace(AttributeType)) throw new Exception("Please choose an attribute type");

                    // Create payload
                    JavaScriptSerializer jss = new JavaScriptSerializer();
                    GVAttribute attribute = new GVAttribute();
                    if (!string.IsNullOrWhiteSpace(Description.Get(context))) attribute.Description = Description.Get(context);
                    attribute.ID_GV_Variable = GlobalVariableID.Get(context);
                    attribute.Name = AttributeName.Get(context);
                    attribute.Type = AttributeType.ToLower();
                    // Password values are Triple DES encrypted with Globals.GetString(Globals.lsb)
                    // as the second argument, the same one ConnectToGVManager passes to
                    // Decrypt.TripleDES. Binary values are the text of the file at the given path,
                    // so a missing file throws into the catch block. Text is sent as entered.
                    if (AttributeType == GVAttributeType.Password.ToString())
                        attribute.Value = Encrypt.TripleDES(AttributeValue.Get(context), Globals.GetString(Globals.lsb));
                    else if (AttributeType == GVAttributeType.Binary.ToString())
                        attribute.Value = System.IO.File.ReadAllText(AttributeValue.Get(context));
                    else attribute.Value = AttributeValue.Get(context);
                    string payload = jss.Serialize(attribute);

                    // Do the request
                    KeyValuePair <HttpStatusCode, string> content = connection.Invoke("AddAttribute", RALVIDORRestAPISession.InvokeMethod.POST, payload).Result;

                    // A non-OK status does not throw, so StopOnError has no effect and Output
                    // stays unset; the code and body are tracked only when TrackOutputs is Yes. On
                    // OK the body must be a JSON true or false, or Deserialize throws into the
                    // catch block.
                    if (content.Key != HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("StatusCode", content.Key.ToString(), context);
                            if (!string.IsNullOrWhiteSpace(content.Value))
                                TrackData("ResponseMessage", content.Value, context);
                        }
                        return;
                    }
                    // Parse received json
                    bool result = jss.Deserialize<bool>(content.Value);
                    // Process successfull response
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        if (result) TrackData("", "The specified Global Variable Attribute has been added", context);
                        else TrackData("", "The Global Variable Attribute could not be added", context);
                    // Set outputs
                    Output.Set(context, result);
                }
                catch (Exception errInfo)
                {
                    // The message includes the inner exception's full text when there is one. It
                    // is tracked even when TrackOutputs is No. With StopOnError Yes, a new
                    // exception carrying only this text is thrown; otherwise the error is
                    // swallowed and Output remains unset.
                    string message = "An error has occurred. The error is \"" + errInfo.Message.ToString() + "\"";
                    if ((errInfo.InnerException != null) && (errInfo.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + errInfo.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
        }
    }
}
