/*
 * Adds a variable to a Configuration Manager collection's settings over a WQL connection, as a
 * workflow activity. Execute reads the arguments, turns the connection input into a
 * WqlConnectionManager, and passes everything to CreateCollectionVariable. That method resolves
 * the collection id, using GetCollectionIdByName when no id is given. It then loads or creates the
 * SMS_CollectionSettings instance, appends a new SMS_CollectionVariable to its CollectionVariables
 * array and saves it. EscapeWql is applied to each string placed inside a quoted WQL literal.
 * Failures surface as exceptions, which Execute turns into a tracked message and then rethrows or
 * swallows depending on StopOnError.
 */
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
    using Common.ActivityLibrary.Classes;
    using Common.ActivityLibrary.ParameterEditors;
    using Microsoft.ConfigurationManagement.ManagementProvider;

    #endregion

    [DisplayName("Set Collection Variable")]
    [CustomDescription("Sets a new value for an existing variable or creates a new variable with the specified value")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(Designers.AddSCCM))]
    [ShowInToolbox(true)]
    public sealed class SetCollectionVariable : RALVIDORActivityBase
    {
        public SetCollectionVariable(){}

        /// <summary>
        /// Typed as object so that a connection value produced by another activity can be bound.
        /// Execute passes it to Utils.PersistanceConnectionCheck to get the WqlConnectionManager,
        /// and later to CloseConnection.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// When this is non-blank it is used as is and CollectionName is never read; a blank or
        /// whitespace value falls through to the name lookup.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Collection Id")]
        [Description("Enter the collection id (in order to get collection ids, use 'List Collection' activity) e.g. 'FMP00021'. This parameter takes precedence over the 'Collection Name'")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }

        /// <summary>
        /// Read only when CollectionId is blank; the lookup takes the CollectionId of the first row
        /// the query yields.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the collection name (in order to get collection names, use 'List Collection' activity) e.g. 'All Systems'. In case of multiple collections with the same name, the first will be retrieved")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionName { get; set; }

        [Category("Parameters")]
        [DisplayName("Variable Name")]
        [Description("Enter the variable name for the specified collection. e.g.'MyVariableName'")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VariableName { get; set; }

        /// <summary>
        /// Written to CollectionVariablePrecedence on the collection settings object, not on the
        /// single variable, so each run overwrites the collection's previous precedence.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Precedence")]
        [Description("Enter the precedence of the variable over other variables in the array")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Precedence { get; set; }

        [Category("Parameters")]
        [DisplayName("Variable Value")]
        [Description("Enter the variable value for the specified collection. e.g. 'MyVariableValue'")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VariableValue { get; set; }

        /// <summary>
        /// Set to true only after CreateCollectionVariable returns; when an error is caught it is
        /// left unset.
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
            // Backslashes are doubled before quotes are escaped, so the backslash added in front
            // of a quote is not doubled again. For example a\b'c becomes a\\b\'c. A null value is
            // returned unchanged.
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Gets the collection id by name.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="name">The name.</param>
        /// <returns>System.String.</returns>
        private string GetCollectionIdByName(WqlConnectionManager connection, string name){
            // Returns from inside the loop, so only the first matching collection counts. With no
            // match the loop body never runs and an empty string comes back, which the caller
            // treats as not found.
            foreach (IResultObject collection in connection.QueryProcessor.ExecuteQuery("Select * from SMS_Collection where Name='" + EscapeWql(name) + "'"))
            {
                return collection["CollectionId"].StringValue;
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates a collection variable.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <param name="mask">The mask.</param>
        /// <param name="collectionId">The collection id.</param>
        /// <param name="collectionName">Name of the collection.</param>
        /// <param name="precedence">The precedence.</param>
        /// <exception cref="System.Exception">Please set the 'Collection Id' or the 'Collection Name'
        /// or
        /// The collection could not be found</exception>
        private void CreateCollectionVariable(WqlConnectionManager connection, string name, string value, bool mask, string collectionId, string collectionName, int precedence)
        {
            try
            {
                IResultObject collectionSetting = null;
                // The {0} placeholder is filled in once the collection id is known, whether it was
                // given directly or resolved by name.
                string queryP = "Select * from SMS_CollectionSettings where CollectionID='{0}'";
                //find the collection ID using either the Name of the collection or directly the ID
                if (string.IsNullOrWhiteSpace(collectionId))
                {
                    if (string.IsNullOrWhiteSpace(collectionName))
                    {
                        // With both identifiers blank there is nothing to query, so this fails
                        // before any call reaches the server.
                        throw new Exception("Please set the 'Collection Id' or the 'Collection Name'");
                    }
                    collectionId = GetCollectionIdByName(connection, collectionName);
                    if (string.IsNullOrWhiteSpace(collectionId))
                    {
                        // An unknown name yields an empty id from GetCollectionIdByName; it is
                        // turned into an error here instead of querying settings for an empty id.
                        throw new Exception("The collection could not be found");
                    }
                }
                queryP = string.Format(queryP, EscapeWql(collectionId));
                // If several rows come back the loop keeps the last one; if none come back,
                // collectionSetting stays null.
                foreach (IResultObject currentCollectionSetting in connection.QueryProcessor.ExecuteQuery(queryP))
                {
                    collectionSetting = currentCollectionSetting;
                }
                if (collectionSetting == null)
                {
                    // A collection without a settings instance gets one keyed by its id. Put
                    // stores it on the server and Get reloads it, so the steps below work on the
                    // stored instance.
                    collectionSetting = connection.CreateInstance("SMS_CollectionSettings");
                    collectionSetting["CollectionID"].StringValue = collectionId;
                    collectionSetting.Put();
                    collectionSetting.Get();
                }
                // Reloads in both branches so that the array read next reflects the variables
                // currently held on the server.
                collectionSetting.Get();
                // The existing entries are kept, the new one is appended, and the whole list is
                // written back below, so variables already on the collection remain in the array
                // that is saved.
                List<IResultObject> collectionVariablesList = collectionSetting.GetArrayItems("CollectionVariables"); //Temporarily store the existing collection variables to this list  
                IResultObject collectionVariables = connection.CreateEmbeddedObjectInstance("SMS_CollectionVariable");
                collectionVariables["Name"].StringValue = name;
                collectionVariables["Value"].StringValue = value;
                collectionVariables["IsMasked"].BooleanValue = false; //true or false
                collectionVariablesList.Add(collectionVariables); //Add the new variable object on to the collection
                // SetArrayItems replaces the array property with the combined list; nothing
                // reaches the server until the Put below.
                collectionSetting.SetArrayItems("CollectionVariables", collectionVariablesList);
                collectionSetting["CollectionVariablePrecedence"].IntegerValue = precedence;
                // This single Put stores both the extended variable list and the precedence.
                collectionSetting.Put();
            }
            catch (SmsException e)
            {
                // Only SMS provider errors are logged to the console here, and they are rethrown
                // unchanged so Execute still reports them. The plain exceptions thrown above for
                // missing identifiers bypass this handler.
                Console.WriteLine("Failed to create/change collection variable: " + e.Message);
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
                    // The literal false is passed as the mask argument.
                    CreateCollectionVariable( 
                        mgmt , 
                        this.VariableName.Get(context), 
                        this.VariableValue.Get(context), 
                        false, 
                        this.CollectionId.Get(context), 
                        this.CollectionName.Get(context),
                        this.Precedence.Get(context)
                        );
                    this.Output.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()){
                        TrackData("Output", "Variable created or existing variable's value modified", context);
                    }
                    Classes.Utils.CloseConnection(this.connection.Get(context), mgmt);
                }
                catch (Exception ex){
                    // Builds one message from the exception text and, when present, the full text
                    // of its inner exception, e.g. An error has occurred. The error is "The
                    // collection could not be found".
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0)){
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked on every failure, whether or not it is rethrown
                    // afterwards.
                    TrackData("", msg, context);
                    // When StopOnError is anything but Yes, the error is swallowed and the
                    // workflow continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()){
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
