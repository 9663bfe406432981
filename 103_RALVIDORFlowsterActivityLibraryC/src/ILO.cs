/*
 * Defines a workflow activity that opens a Telnet-style connection to an Integrated Lights Out
 * server and hands the connected object to later activities through its Output argument.
 * CacheMetadata uses reflection to copy the root activity's property expressions and the parent's
 * runtime variable defaults into two name-keyed dictionaries. Execute reads the URL, port, user
 * and password, connects, publishes the connection, and optionally tracks a masked output.
 * Failures are tracked and rethrown only when the stop-on-error flag is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    /// <summary>
    /// The attributes place the activity under the Communication/ILO tree path, show it in the
    /// toolbox, and render it with the Telnet designer.
    /// </summary>
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePath("Flowster Solutions/Communication/ILO"),
     RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png"),
     RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescription("Connect to HP Integrated Lights Out server"),
     System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Communication.Designers.TelnetDesigner)),
     RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolbox(true)]
    [System.ComponentModel.DisplayName("Connect To ILO")]
    public sealed class ILO : RALVIDORActivityBase
    {
        #region Fields

        /// <summary>
        /// Maps runtime variable names to their default values as text. It is filled by
        /// CacheMetadata and keeps its entries across repeated metadata passes.
        /// </summary>
        private Dictionary<string, string> variables = new Dictionary<string, string>();
        /// <summary>
        /// Maps root property names to their expression values. The first value seen for a name is
        /// kept.
        /// </summary>
        private Dictionary<string, string> arguments = new Dictionary<string, string>();

        #endregion

        #region Constructor

        public ILO()
        {
        }

        #endregion

        #region Parameters

        [DefaultValue(""),
        DisplayName("URL"),
        Description("Enter ILO URL. e.g. www.example.com"),
        RequiredArgument,
        RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)),
        Category("Parameters"),
        Browsable(true) ]
        public InArgument<string> url 
        { get; set; }

        [DefaultValue(""),
        DisplayName("Port"),
        Description("Enter ILO port. The default port is 23"),
        RequiredArgument,
        RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)),
        Category("Parameters"),
        Browsable(true) ]
        public InArgument<int> port 
        { get; set; }

        [DefaultValue(""),
        DisplayName("User"),
        Description("Username used to connect to host with domain. e.g. DemoDomain\\Demouser"),
        RequiredArgument,
        RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)),
        Category("Parameters"),
        Browsable(true) ]
        public InArgument<string> user
        { get; set; }

        /// <summary>
        /// This is a plain string, not an InArgument, so its value is fixed in the designer.
        /// Execute uses it only when PasswordBinding is unset.
        /// </summary>
        [DisplayName("Password"),
        Description("Enter password for connection"),
        Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)),
        Category("Parameters"),
        Browsable(true) ]
        public string Password
        { get; set; }

        [DisplayName("Password Binding"),
        Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)"),
        RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)),
        Category("Parameters"),
        Browsable(true) ]
        public InArgument<string> PasswordBinding
        { get; set; }
        
        /// <summary>
        /// Carries the connected TelnetLib instance typed as Object, so that downstream ILO
        /// activities can reuse the open connection.
        /// </summary>
        [Category("Read-Only Output"),
        DisplayName("Connection"),
        Description("Outputs an ILO Connection. This parameter should be used as input for all Connection  parameters used for activities placed under ILO category"),
        RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Object> Output
        { get; set; }

        #endregion

        #region Implementation Methods

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);

            // The property lookups here and below depend on the runtime types exposing members
            // with these exact names. GetProperty returns null when no such member exists.
            System.Reflection.PropertyInfo propertyNames = metadata.Environment.Root.GetType().GetProperty("Properties", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            System.Reflection.FieldInfo f = metadata.GetType().GetField("activity", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            // Reads the non-public "activity" field of the metadata object to reach the activity
            // being processed, then its non-public Parent.
            System.Activities.Activity p = (System.Activities.Activity)f.GetValue(metadata);
            System.Reflection.PropertyInfo pa = p.GetType().GetProperty("Parent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            object p_collection = pa.GetValue(p, null);

            dynamic propCollection = propertyNames.GetValue(metadata.Environment.Root, null);

            // The collection is dynamic, so Name, Value and Expression are resolved at runtime for
            // each item.
            foreach (var prop in propCollection)
            {
                // Skips names already cached, so duplicates and repeated metadata passes never
                // overwrite an earlier value.
                if (arguments.ContainsKey(prop.Name))
                {
                    continue;
                }

                // Properties without a value, expression or expression value are left out of the
                // dictionary.
                if (prop.Value != null && prop.Value.Expression != null && prop.Value.Expression.Value != null)
                {
                    try
                    {
                        // Any exception from Add is swallowed and that property is skipped, for
                        // example a null key or a value that is not a string.
                        arguments.Add(prop.Name, prop.Value.Expression.Value);
                    }
                    catch 
                    {
                    }
                }
            }

            // Reads the parent activity's RuntimeVariables, which exposes each variable's Name and
            // Default.
            dynamic variablesCollection = p_collection.GetType().GetProperty("RuntimeVariables", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(p_collection, null);
            foreach (var prop in variablesCollection)
            {
                // Variables with no default are skipped, as are names already cached.
                if (variables.ContainsKey(prop.Name) || prop.Default == null)
                {
                    continue;
                }
                try
                {
                    variables.Add(prop.Name, prop.Default.ToString());
                }
                catch
                {
                }
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enum ToString yields the member name, so the activity does nothing unless Enabled
            // holds exactly "Yes".
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {   
                    string password = Password;
                    // A binding overrides the designer password whenever the argument object
                    // exists, even if the bound value evaluates to null.
                    if (PasswordBinding != null)
                    {
                        password = PasswordBinding.Get(context);
                    }
                    RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.ILO.TelnetLib sqlQuery = new RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.ILO.TelnetLib();
                    // Connect receives the evaluated URL, port and user together with the resolved
                    // password. If it throws, Output is never set.
                    sqlQuery.Connect(url.Get(context), port.Get(context), user.Get(context), password);
                    Output.Set(context, sqlQuery);

                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The output value is masked with asterisks in tracking, so the connection
                        // object itself is not written out.
                        TrackData("Output", "***************************************", context);
                        TrackData("Output Status", "True", context);
                    }
                }
                catch (Exception ex)
                {
                    // For example, a message of "timeout" becomes: An error has occurred. The
                    // error is "timeout".
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // Appends the inner exception's full ToString text, including its stack
                        // trace, on a new line.
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + message, context);

                    // When StopOnError is not "Yes", the activity completes normally after
                    // tracking the error, and Output stays unassigned.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        #endregion
    }
}
