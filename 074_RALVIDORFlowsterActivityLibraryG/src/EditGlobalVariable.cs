/*
 * Edits one global variable over the REST session from the connect activity, following the same
 * steps as the attribute edit but against "EditVariable". Execute rejects a negative ID and a
 * badly formed name. It then builds a GlobalVariable whose value is encrypted for Password,
 * replaced by a file's text for Binary, or passed through otherwise, and posts it as JSON. A 200
 * reply is read as a JSON boolean and stored in Output. Other statuses return silently, and
 * exceptions are tracked and rethrown only when StopOnError is "Yes".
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
using System.Collections.Generic;
using System.Web.Script.Serialization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Helpers.Cryptography;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Edit Global Variable")]
    [CustomDescriptionAttribute("Edits the specified Global Variable")]
    [ActivityTreePathAttribute("Flowster Solutions/Global Variables Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(EditGlobalVariableDesigner))]
    public sealed class EditGlobalVariable : RALVIDORActivityBase
    {
        /// <summary>
        /// Both calls run at construction, before the designer shows the type editor.
        /// </summary>
        public EditGlobalVariable()
        {
            // Stores GVType.CVariable under the "GVType" key in CustomData.
            CustomData.Add("GVType", GVType.CVariable);
            // Loads the type names shown in the VariableType editor; Execute's branches match
            // these strings exactly, including their case.
            DynamicValuesEditor.LoadValues(new string[] { "Text", "Password", "Binary" });
        }

        /// <summary>
        /// Cast to RALVIDORRestAPISession in Execute; a different object makes that cast throw, and
        /// the catch handles it.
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
        /// Values below 0 are refused in Execute before anything is sent; 0 is accepted.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Global Variable ID")]
        [Description("Enter the ID for the variable to be edited, or choose it from the Global Variables tree")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(GlobalVariablesEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> GlobalVariableID { get; set; }

        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the new variable description. If left empty it will not be changed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        [Category("Parameters")]
        [DisplayName("Variable Name")]
        [Description("Enter the new variable name. If left empty it will not be changed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> VariableName { get; set; }

        [Category("Parameters")]
        [DisplayName("Variable Value")]
        [Description("Enter the new variable value. If left empty it will not be changed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<string> VariableValue { get; set; }

        /// <summary>
        /// Chosen at design time as a plain string, so every run of this instance uses the same
        /// type.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Variable Type")]
        [Description("Choose the new variable's type. If left empty it will not be changed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [RequiredArgument]
        [Editor(typeof(DynamicValuesEditor), typeof(PropertyValueEditor))]

        public string VariableType { get; set; }

        /// <summary>
        /// Receives the server's boolean only on a 200 reply; on every other path it is not
        /// written.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the operation status. If succeeded the output value is 'True', otherwise is 'False'.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output
        { get; set; }

        /// <summary>
        /// All work, including error tracking, happens only when Enabled is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    RALVIDORRestAPISession connection = (RALVIDORRestAPISession)Connection.Get(context);
                    // Guards the request, so a negative ID becomes a caught exception with this
                    // message.
                    if (GlobalVariableID.Get(context) < 0)
                    {
                        throw new Exception("Please specify a valid 'Global Variable ID'");
                    }

                    // A blank name bypasses the pattern check and goes into the request unchanged.
                    if (!String.IsNullOrWhiteSpace(VariableName.Get(context)))
                    {
                        // Requires a letter (ASCII or between À and ſ) or an underscore first,
                        // then letters, digits or underscores; "Total_2" matches, while "2total"
                        // and "total value" throw.
                        Regex reg = new Regex("^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase);
                        if (!reg.IsMatch(VariableName.Get(context)))
                        {
                            throw new Exception("Please specify a valid 'Variable Name'");
                        }
                    }

                    JavaScriptSerializer js = new JavaScriptSerializer();
                    GlobalVariable globalVariableToSend = new GlobalVariable();
                    globalVariableToSend.ID = GlobalVariableID.Get(context);
                    globalVariableToSend.Description = Description.Get(context);
                    globalVariableToSend.Name = VariableName.Get(context);
                    // Lowercased for sending, so "Binary" becomes "binary"; an empty or whitespace
                    // type becomes null.
                    globalVariableToSend.Type = String.IsNullOrWhiteSpace(VariableType) ? null : VariableType.ToLower();
                    // The original, not lowercased, string is compared, so only exact matches with
                    // the loaded names reach the Password or Binary branch.
                    if (VariableType == "Password")
                    {
                        // Encrypted with TripleDES using the key from Globals.GetString, so the
                        // JSON carries only the encrypted form of a Password value.
                        globalVariableToSend.Value = Encrypt.TripleDES(VariableValue.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else if (VariableType == "Binary")
                    {
                        // Binary treats VariableValue as a file path and sends the file's text; a
                        // bad path throws and is handled by the catch.
                        globalVariableToSend.Value = File.ReadAllText(VariableValue.Get(context));
                    }
                    else
                    {
                        globalVariableToSend.Value = VariableValue.Get(context);
                    }

                    var json = js.Serialize(globalVariableToSend);

                    // .Result blocks until the call finishes, and failures come wrapped in an
                    // AggregateException that the catch unwraps one level.
                    KeyValuePair<HttpStatusCode, string> response = connection.Invoke("EditVariable", RALVIDORRestAPISession.InvokeMethod.POST, json).Result;
                    // Any status other than 200 ends the run without throwing; the status and body
                    // are tracked only with TrackOutputs on, and Output is left unset.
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
                    // The reply must be a JSON boolean; anything else throws and is reported by
                    // the catch.
                    bool editSuccessful = js.Deserialize<bool>(response.Value);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (editSuccessful == true)
                        {
                            TrackData("", "The specified Global Variable has been edited", context);
                        }
                        else
                            TrackData("", "The Global Variable could not be edited", context);
                    }
                    Output.Set(context, editSuccessful);
                }
                catch (Exception exc)
                {
                    // add error to track
                    string errMessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    // Adds the inner exception's text, which carries the real cause when .Result
                    // wrapped it.
                    if ((exc.InnerException != null) && (exc.InnerException.ToString().Length > 0))
                        errMessage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    // The error is recorded regardless of TrackOutputs; StopOnError decides only
                    // whether the workflow also fails.
                    TrackData("", errMessage, context);

                    // handle error
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errMessage);
                }
            }
        }
    }
}
