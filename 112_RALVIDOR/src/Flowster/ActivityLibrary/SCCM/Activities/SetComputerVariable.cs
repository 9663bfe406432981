/*
 * Adds a variable to one Configuration Manager computer's machine settings over a WQL connection,
 * as a workflow activity. Execute reads the arguments and calls CreateComputerVariable, which
 * picks a resource id: either the one given directly or one looked up in SMS_R_System by machine
 * name. It then loads that computer's SMS_MachineSettings row, or creates one from the site's
 * locale id and a source site taken from MachineSite or from GetDataByComputerId. Finally it
 * appends a new SMS_MachineVariable to MachineVariables and saves. Errors propagate to Execute,
 * which tracks a message and rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    #region Using Directives

    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Common.ActivityLibrary.Attributes;
    using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
    using Microsoft.ConfigurationManagement.ManagementProvider;
    using Common.ActivityLibrary.Classes;
    using Common.ActivityLibrary.ParameterEditors;

    #endregion

    [DisplayName("Set Computer Variable")]
    [CustomDescription("Sets a new value for an existing variable or creates a new variable with the specified value")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(Designers.AddSCCM))]
    [ShowInToolbox(true)]
    public sealed class SetComputerVariable : RALVIDORActivityBase
    {
        public SetComputerVariable(){}

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// An int argument, so an unset value reads as 0. CreateComputerVariable treats 0 or less
        /// as absent and falls back to MachineName.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Resource Id")]
        [Description("Enter the resource Id for the computer (In order to get a list of resource Ids, use 'List Computers' activity). This parameter takes precedence over the 'Machine Name' parameter")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> ResourceId { get; set; }

        /// <summary>
        /// Used only when ResourceId is 0 or negative; Execute substitutes an empty string for
        /// null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the machine name. Use this parameter together with 'Machine Site' parameter if 'Resource Id' parameter is left empty. e.g. 'MyMachine'")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName { get; set; }

        /// <summary>
        /// When blank, the source site is taken from the computer's existing SMS_MachineSettings
        /// row through GetDataByComputerId.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Machine Site")]
        [Description("Enter the machine site. e.g. 'FNP'")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineSite { get; set; }

        [Category("Parameters")]
        [DisplayName("Variable Name")]
        [Description("Enter the variable name for the specified computer. If the variable name already exists , only the value will be modified using 'Variable Value' parameter. e.g. 'MyVariableName'")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VariableName { get; set; }

        [Category("Parameters")]
        [DisplayName("Variable Value")]
        [Description("Enter the variable value for the specified computer. e.g. 'MyVariableValue'")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VariableValue { get; set; }

        /// <summary>
        /// Set to true only after CreateComputerVariable returns without an exception.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Escapes a value for use inside a quoted WQL string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The escaped value.</returns>
        private static string EscapeWql(string value){
            // Doubles backslashes first, then escapes single quotes, so D'Arcy\PC becomes
            // D\'Arcy\\PC; in the other order, the backslash added before the quote would be
            // doubled too. Null is returned as is.
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Gets the data by computer identifier.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="computerId">The computer identifier.</param>
        /// <returns>The locale id and source site of the computer.</returns>
        private Dictionary<string, object> GetDataByComputerId(WqlConnectionManager connection, int computerId) {
            //Get Locale ID and source site for "SMS_MachineSettings" while creating/modifying SMS_MachineSettings class 
            string query = "select  * from SMS_MachineSettings where ResourceId='"+ computerId .ToString()+"'";
            // Stays empty when the query is not valid or matches no row, so a caller reading a key
            // from it then gets KeyNotFoundException.
            var vrs = new Dictionary<string, object>();
            // The query runs only when the connection reports it valid; otherwise the empty
            // dictionary is returned without querying.
            if (connection.IsQueryValid(query)){
                foreach (IResultObject queryObj in connection.QueryProcessor.ExecuteQuery(query)){
                    // One row fills both keys. A second matching row would make Add throw
                    // ArgumentException, because the keys already exist.
                    vrs.Add("LocaleID", queryObj["LocaleId"].IntegerValue);
                    vrs.Add("SourceSite", queryObj["SourceSite"].StringValue);
                }
                return vrs;
            }
            else{
                return vrs;
            }
        }

        /// <summary>
        /// Creates a computer variable.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="mask">The mask.</param>
        /// <param name="computerId">The computer identifier.</param>
        /// <param name="machineName">Name of the machine.</param>
        /// <param name="machineSite">The machine site.</param>
        /// <exception cref="System.Exception">Please set resource id or machine name</exception>
        public void CreateComputerVariable(WqlConnectionManager connection, string name, string value, bool mask, int? computerId,  string machineName, string machineSite = ""){
            try{
                IResultObject machineSetting = null;
                string queryP = "Select * from SMS_MachineSettings where ";
                // Execute always passes a value, so HasValue holds there. A positive id is used
                // directly, e.g. 42 gives ResourceId='42'.
                if ((computerId.HasValue) && (computerId>0))
                    queryP = queryP + " ResourceId='" + computerId.ToString()+"'";
                else if (!string.IsNullOrWhiteSpace(machineName))
                {
                   // first we get the computer id - just in case they are trying to set a variable by computer name (and no machine id).
                    foreach (IResultObject res in connection.QueryProcessor.ExecuteQuery("select resourceId from SMS_R_System where name='" + EscapeWql(machineName) + "'"))
                    {
                        // Each match overwrites computerId, so the last returned resource id wins.
                        // With no match, computerId keeps the value passed in, which is 0 when
                        // called from Execute, and the settings query then asks for
                        // ResourceId='0'.
                        computerId = res["resourceId"].IntegerValue;
                    }
                    queryP = queryP + " ResourceId='" + computerId.ToString() + "'";
                }else{ 
                    // Without a positive id or a machine name, no settings row can be addressed,
                    // so this fails before any further query.
                    throw new Exception("Please set resource id or machine name");
                }
                // The loop below keeps only the last SMS_Identification row; its LocaleID is used
                // only when a new machine settings instance has to be created.
                IResultObject siteIdent = connection.QueryProcessor.ExecuteQuery("Select * from SMS_Identification");
                IResultObject iResourceclass1 = null;
                foreach (IResultObject iResourceclassObject1 in siteIdent){
                    iResourceclass1 = iResourceclassObject1;
                }
                // With several rows the last one is kept; with none, machineSetting stays null,
                // which triggers creation below.
                foreach (IResultObject currentMachineSetting in connection.QueryProcessor.ExecuteQuery(queryP))
                {
                    machineSetting = currentMachineSetting;
                }
                //Get Locale ID and source site for "SMS_MachineSettings" while creating/modifying SMS_MachineSettings class 
                Dictionary<string, object> localeId_And_sourceSite = this.GetDataByComputerId(connection, computerId??-1);
                // A non-blank machineSite wins. Otherwise SourceSite is read from the dictionary,
                // which throws KeyNotFoundException when the computer has no settings row yet. In
                // that case MachineSite is needed to create the first variable.
                object sourceSite = String.IsNullOrWhiteSpace(machineSite) ? localeId_And_sourceSite["SourceSite"] : machineSite;
                if (machineSetting == null){
                    // New settings are keyed by the resolved resource id, with the source site
                    // chosen above and the site identification's locale id. Put stores the
                    // instance and Get reloads it.
                    machineSetting = connection.CreateInstance("SMS_MachineSettings");
                    machineSetting["ResourceID"].IntegerValue = computerId ?? -1;
                    machineSetting["SourceSite"].StringValue = (string)sourceSite;
                    machineSetting["LocaleID"].IntegerValue = iResourceclass1["LocaleID"].IntegerValue;
                    machineSetting.Put();
                    machineSetting.Get();
                }
                // Reloaded in both branches so that the variable array read next matches the
                // server.
                machineSetting.Get();
                // Existing entries are kept, the new one is appended, and the whole list is
                // written back with SetArrayItems, so variables already on the computer stay in
                // the saved array.
                List<IResultObject> machineVariablesList = machineSetting.GetArrayItems("MachineVariables");  //Temporarily store the existing computer variables to this list  
                IResultObject machineVariables = connection.CreateEmbeddedObjectInstance("SMS_MachineVariable");
                machineVariables["Name"].StringValue = name;
                machineVariables["Value"].StringValue = value;
                // Takes the mask argument, which Execute passes as false.
                machineVariables["IsMasked"].BooleanValue = mask; //true or false
                machineVariablesList.Add(machineVariables); //Add the new variable object on to the computer
                machineSetting.SetArrayItems("MachineVariables", machineVariablesList);
                // Nothing is stored on the server until this Put.
                machineSetting.Put();
            }
            catch (SmsException e){
                // Provider errors are logged to the console and rethrown unchanged; the plain
                // exceptions thrown above for missing identifiers bypass this handler.
                Console.WriteLine("Failed to create computer variable: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context){
            // Unless Enabled is Yes the activity does nothing and Output stays unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString()){
                try{
                    WqlConnectionManager mgmt = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    // ResourceId's int converts to int?, so the direct-id branch in
                    // CreateComputerVariable is taken whenever the id is positive.
                    CreateComputerVariable(
                       mgmt,
                        this.VariableName.Get(context),
                        this.VariableValue.Get(context),
                        false,
                        this.ResourceId.Get(context),
                        this.MachineName.Get(context) ?? "",
                        this.MachineSite.Get(context)
                        );
                    this.Output.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()){
                        TrackData("Output", "Variable created or existing variable's value modified", context);
                    }
                    Classes.Utils.CloseConnection(this.connection.Get(context), mgmt);
                }
                catch (Exception ex){
                    // Combines the exception message with the full text of the inner exception
                    // when there is one.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0)){
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked on every failure, whether or not it is rethrown
                    // afterwards.
                    TrackData("", msg, context);
                    // Otherwise the error is only tracked, and the workflow continues with Output
                    // unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()){
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
