/*
 * Creates a global variable through a REST session that an earlier connection activity supplies.
 * The constructor sets up the type choices and the shared assigning group. At run time Execute
 * validates the inputs and builds a GlobalVariable whose Value depends on the chosen type. It then
 * serializes that model to JSON and POSTs it to AddVariable. The response body is read as the new
 * ID, which drives both Output and OutputId. Any exception inside Execute goes to one catch that
 * tracks the message and rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Classes;
using System.Web.Script.Serialization;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Global Variable")]
    [CustomDescriptionAttribute("Adds a new Global Variable")]
    [ActivityTreePath("Flowster Solutions/Global Variables Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddGlobalVariableDesigner))]
    public sealed class AddGlobalVariable : RALVIDORActivityBase
    {
        /// <summary>
        /// Tags the activity as a CVariable kind through CustomData and loads the three type names
        /// for the VariableType combo; these must be the exact strings Execute compares against.
        /// </summary>
        public AddGlobalVariable()
        {
            //set default value for GVType
            CustomData.Add("GVType", GVType.CVariable);

            //add default dynamic values items to the combo
            DynamicValuesEditor.LoadValues(new string[] { "Text", "Password", "Binary" });

            // Called on every construction; GlobalVariablesEditor.AssigningGrp, which Execute
            // reads later, is static state on that editor, not a field of this activity.
            GlobalVariablesEditor.CheckAssigningGroup();
        }

        /// <summary>
        /// Typed as object so any workflow value can be bound; Execute casts it to
        /// RALVIDORRestAPISession.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GVManager Connection. The Output from Connect To GVManager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Execute rejects negative values only, so zero passes the check and is sent to the
        /// server.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Folder ID")]
        [Description("Enter the parent folder ID for the new variable, or choose it from the Global Variables tree")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(GlobalVariablesEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> FolderID { get; set; }

        /// <summary>
        /// Optional; a null or whitespace-only value leaves GlobalVariable.Description unset
        /// instead of sending blanks.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the new variable's description")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        [Category("Parameters")]
        [DisplayName("Variable Name")]
        [Description("Enter the new variable's name")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VariableName { get; set; }

        /// <summary>
        /// How this is read depends on VariableType: as plain text, as input to Encrypt.TripleDES
        /// for Password, or as a file path for Binary.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Variable Value")]
        [Description("Enter the new variable's value")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VariableValue { get; set; }

        /// <summary>
        /// A plain string fixed at design time, not a workflow argument, so Execute reads it
        /// directly; its comparisons are case-sensitive, e.g. "Password" takes the
        /// Encrypt.TripleDES branch while "password" falls through to plain text.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Variable Type")]
        [Description("Choose the new variable's type")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(DynamicValuesEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string VariableType { get; set; }

        /// <summary>
        /// True only when the server answers OK with an ID above zero; left unset on a non-OK
        /// status or a caught exception.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the operation status. If succeeded the output value is 'True', otherwise is 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Written only for a positive ID, so a zero or negative response leaves it at its default.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output ID")]
        [Description("Outputs the new global variable Id.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputId { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes the activity does nothing and both outputs stay
            // unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null Connection casts to null and then fails at Invoke, while an object of
                    // another type throws InvalidCastException here; both cases end in the catch
                    // below.
                    RALVIDORRestAPISession ralvidorSessionConnection = (RALVIDORRestAPISession)Connection.Get(context);

                    //validate input arguments
                    if (FolderID.Get(context) < 0) { throw new Exception("Please specify a valid 'Folder ID'"); }
                    // The name must start with a letter, underscore or a character in the À to ſ
                    // range, followed by any of those or digits; e.g. "_temp1" and "Größe" pass,
                    // while "1abc" and "my-var" throw.
                    if (string.IsNullOrWhiteSpace(VariableName.Get(context)) || !Regex.IsMatch(VariableName.Get(context), @"^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase)) { throw new Exception("Please specify a valid 'Variable Name'"); }
                    // Guards against an empty type selection; the DefaultValue attribute is
                    // metadata only and assigns nothing.
                    if (string.IsNullOrWhiteSpace(VariableType)) { throw new Exception("Please choose a variable type"); }

                    //create and initialize the data model
                    var js = new JavaScriptSerializer();
                    GlobalVariable GV_Variable = new GlobalVariable();
                    if (!string.IsNullOrWhiteSpace(Description.Get(context))) { GV_Variable.Description = Description.Get(context); }
                    GV_Variable.FolderID = FolderID.Get(context);
                    GV_Variable.Name = VariableName.Get(context);
                    // The server receives the type lowercased, e.g. "Binary" becomes "binary",
                    // while the branch tests below still use the original casing.
                    GV_Variable.Type = VariableType.ToLower();
                    if (VariableType == "Password")
                    {
                        // For Password the stored value is the result of Encrypt.TripleDES on the
                        // input and a string from Globals.GetString(Globals.lsb), not the input
                        // itself.
                        GV_Variable.Value = Encrypt.TripleDES(VariableValue.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        if (VariableType == "Binary")
                        {
                            // For Binary the input is a file path and the file's full text becomes
                            // the value; a missing or unreadable file throws into the catch.
                            GV_Variable.Value = File.ReadAllText(VariableValue.Get(context));
                        }
                        else
                        {
                            GV_Variable.Value = VariableValue.Get(context);
                        }
                    }
                    // When the static AssigningGrp has a value, that single group ID is sent as
                    // AssignedAdminGroups; otherwise the property keeps its default.
                    if (GlobalVariablesEditor.AssigningGrp.HasValue) { GV_Variable.AssignedAdminGroups = new List<int> { GlobalVariablesEditor.AssigningGrp.Value }; }
                    // Serialization happens only after every field is set, so any new model field
                    // must be assigned above this line.
                    string json = js.Serialize(GV_Variable);

                    // Result is read at once, so Execute waits here for the server's status code
                    // and body.
                    KeyValuePair<HttpStatusCode, string> addVariableResult = ralvidorSessionConnection.Invoke("AddVariable", RALVIDORRestAPISession.InvokeMethod.POST, json).Result;
                    // On a non-OK status, the status and any non-blank response text are tracked
                    // only when TrackOutputs is Yes.
                    if (addVariableResult.Key != HttpStatusCode.OK)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            //trigger the tracking record event
                            TrackData("StatusCode", addVariableResult.Key.ToString(), context);
                            if (!string.IsNullOrWhiteSpace(addVariableResult.Value))
                            {
                                TrackData("ResponseMessage", addVariableResult.Value, context);
                            }
                        }
                        // Returns normally, so a non-OK status never reaches the catch or
                        // StopOnError, and both outputs stay unset.
                        return;
                    }

                    // The body is parsed as a bare JSON integer, e.g. "42" gives 42; a non-numeric
                    // body throws into the catch, and 0 or below counts as failure.
                    int variableId = js.Deserialize<int>(addVariableResult.Value);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        //trigger the tracking record event
                        if (variableId > 0)
                        {
                            TrackData("", "The specified Global Variable has been added", context);
                        }
                        else
                        {
                            TrackData("", "The Global Variable could not be added", context);
                        }
                    }

                    //set action output
                    Output.Set(context, variableId > 0);
                    if (variableId > 0) { OutputId.Set(context, variableId); }
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception; this tracking runs whether or not
                    // TrackOutputs is Yes.
                    string auxstr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // InnerException.ToString() includes the inner exception's type, message and
                    // stack trace, so the tracked text can be long.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0)) { auxstr += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    //trigger the tracking record event
                    TrackData("", auxstr, context);

                    // Without StopOnError the workflow continues after the error with the outputs
                    // unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(auxstr);
                    }
                }
            }
        }
    }
}
