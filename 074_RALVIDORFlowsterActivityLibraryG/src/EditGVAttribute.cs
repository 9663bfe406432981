/*
 * Edits one global-variable attribute through the REST session that a connect activity produced,
 * and reports whether the server accepted the change. At design time the constructor tags the
 * activity and loads the three type choices offered by the Attribute Type editor. At run time
 * Execute checks the ID and name, turns the chosen type and value into the form to send, posts
 * them as JSON to "EditAttribute", and reads back a JSON boolean. That boolean becomes Output.
 * Errors are tracked, and they are rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Net;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Edit Attribute")]
    [CustomDescriptionAttribute("Edits the specified Global Variable Attribute")]
    [ActivityTreePathAttribute("Flowster Solutions/Global Variables Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(EditGVAttributeDesigner))]
    public sealed class EditGVAttribute : RALVIDORActivityBase
    {
        /// <summary>
        /// Runs when the activity is created, so both setup calls happen before any property editor
        /// or Execute sees the instance.
        /// </summary>
        public EditGVAttribute()
        {
            // Tags this activity with GVType.VariableAttribute under the key "GVType" in
            // CustomData; the other edit activities store their own GVType under the same key.
            CustomData.Add("GVType", GVType.VariableAttribute);
            // Supplies the choices for the AttributeType editor; Execute compares against these
            // exact spellings, so renaming one here changes which branch runs.
            DynamicValuesEditor.LoadValues(new string[] { "Text", "Password", "Binary" });
        }

        /// <summary>
        /// Execute casts this value to RALVIDORRestAPISession, so any other object makes the cast
        /// throw, and the catch block handles it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GVManager Connection. The Output from Connect To GVManager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection
        { get; set; }

        /// <summary>
        /// Only negative IDs are rejected before sending; 0 and larger pass on to the server.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Attribute ID")]
        [Description("Enter the ID for the attribute to be edited, or choose it from the Global Variables tree")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(GlobalVariablesEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> AttributeID { get; set; }

        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the new attribute description. If left empty it will not be changed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        [Category("Parameters")]
        [DisplayName("Attribute Name")]
        [Description("Enter the new attribute name. If left empty it will not be changed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> AttributeName { get; set; }

        [Category("Parameters")]
        [DisplayName("Attribute Value")]
        [Description("Enter the new attribute value. If left empty it will not be changed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> AttributeValue { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed in the designer and is the same
        /// on every run of this activity.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Attribute Type")]
        [Description("Choose the new attribute type. If left empty it will not be changed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]

        public string AttributeType { get; set; }

        /// <summary>
        /// Written only on the HTTP 200 path; a non-OK reply or a caught error leaves it unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the operation status. If succeeded the output value is 'True', otherwise is 'False'.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output
        { get; set; }

        /// <summary>
        /// Does nothing at all unless Enabled is "Yes"; in that case nothing is tracked and Output
        /// stays unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    RALVIDORRestAPISession connection = (RALVIDORRestAPISession)Connection.Get(context);
                    // The check runs before any request is built, so a bad ID never reaches the
                    // server.
                    if (AttributeID.Get(context) < 0)
                    {
                        throw new Exception("Please specify a valid 'Attribute ID'");
                    }

                    // An empty or whitespace name skips validation and is sent exactly as given.
                    if (!String.IsNullOrWhiteSpace(AttributeName.Get(context)))
                    {
                        // The first character must be a letter (ASCII or in the range À to ſ) or
                        // an underscore, and the rest may also be digits; "my_attr1" passes, while
                        // "1attr" and "my-attr" throw.
                        Regex reg = new Regex("^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase);
                        if (!reg.IsMatch(AttributeName.Get(context)))
                        {
                            throw new Exception("Please specify a valid 'Attribute Name'");
                        }
                    }
                    
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    GVAttribute attributeToSend = new GVAttribute();
                    attributeToSend.ID = AttributeID.Get(context);
                    attributeToSend.Description = Description.Get(context);
                    attributeToSend.Name = AttributeName.Get(context);
                    // Sent lowercased, so "Password" goes out as "password"; a whitespace-only or
                    // empty choice is sent as null.
                    attributeToSend.Type = String.IsNullOrWhiteSpace(AttributeType) ? null : AttributeType.ToLower();
                    // Compares against the case-sensitive original, not the lowercased copy, so
                    // only the exact editor spellings pick the special branches.
                    if (AttributeType == "Password")
                    {
                        // Password values are TripleDES-encrypted with the key returned by
                        // Globals.GetString, so only the ciphertext goes into the JSON.
                        attributeToSend.Value = Encrypt.TripleDES(AttributeValue.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else if (AttributeType == "Binary")
                    {
                        // For Binary, the value is treated as a file path, and the file's contents
                        // are read as text and sent in its place; a missing file throws into the
                        // catch.
                        attributeToSend.Value = File.ReadAllText(AttributeValue.Get(context));
                    }
                    else
                    {
                        attributeToSend.Value = AttributeValue.Get(context);
                    }

                    var json = js.Serialize(attributeToSend);

                    // Blocks on the task; a failure surfaces as an AggregateException, whose inner
                    // exception the catch appends to the tracked message.
                    KeyValuePair<HttpStatusCode, string> response = connection.Invoke("EditAttribute", RALVIDORRestAPISession.InvokeMethod.POST, json).Result;
                    // A non-200 reply ends the run quietly: the status and body are tracked only
                    // if TrackOutputs is "Yes", Output is not set and StopOnError is not
                    // consulted.
                    if (response.Key != HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("StatusCode", response.Key.ToString(), context);
                            if (!String.IsNullOrWhiteSpace(response.Value))
                                TrackData("ResponseMessage", response.Value, context);
                        }
                        return;
                    }
                    // Expects the body to be a JSON boolean such as "true"; any other body throws
                    // and goes to the catch.
                    bool editSuccessful = js.Deserialize<bool>(response.Value);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if(editSuccessful==true)
                        {
                            TrackData("", "The specified Global Variable Attribute has been edited", context);
                        }
                        else
                            TrackData("", "The Global Variable Attribute could not be edited", context);
                    }
                    Output.Set(context, editSuccessful);
                }
                catch (Exception exc)
                {
                    // add error to track
                    string errMessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    // For the AggregateException from .Result, this adds the real cause, for
                    // example the network error, after the generic message.
                    if ((exc.InnerException != null) && (exc.InnerException.ToString().Length > 0))
                        errMessage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    // Errors are tracked whether or not TrackOutputs is "Yes"; only the rethrow
                    // below depends on a setting.
                    TrackData("", errMessage, context);

                    // handle error
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errMessage);
                }
            }
        }
    }
}
