/*
 * Three workflow activities that work with Configuration Manager over a WQL connection taken from
 * the activity's connection input. Each Execute runs only when Enabled is "Yes". It turns that
 * input into a WqlConnectionManager with Utils.PersistanceConnectionCheck, does its work, sets
 * Output, optionally tracks the result, then passes both objects to Utils.CloseConnection.
 * CreateComputerObject and AddDevice import a machine entry through SMS_Site.ImportMachineEntry;
 * the first refuses a MAC already on record, and the second can also add the new resource to a
 * collection. CreateComputer appends a machine variable to a resource's SMS_MachineSettings,
 * creating that object first if none exists. Failures become one tracked message, rethrown only
 * when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Creates a Computer Object
    /// <para>
    /// </para>
    /// </summary>
    [DisplayName("Create Computer")]
    [CustomDescription("Creates a new computer/device object")]
    [ActivityTreePath(@"Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers.AddSCCM))]
    [ShowInToolbox(true)]
    public sealed class CreateComputerObject : RALVIDORActivityBase
    {
        /// <summary>
        /// SCCM
        /// </summary>

        [DefaultValue(@"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// Not marked required, so when unbound Get returns null; AddNewComputer needs this or MAC
        /// to be non-null.
        /// </summary>
        [DefaultValue(@"")]
        [Category("Parameters")]
        [DisplayName("SM BIOS Guid")]
        [Description("Enter the SM(Stage Machine) BIOS GUID(UUID) e.g. 42 38 d4 b6 00 90 3e 75-94 06 b3 10 ea fa 2b 1e")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SMBIOSGuid { get; set; }




        /// <summary>
        /// Sent unchanged as NetbiosName to ImportMachineEntry; nothing here checks it.
        /// </summary>
        [DefaultValue(@"")]
        [Category("Parameters")]
        [DisplayName("NetBIOSName")]
        [Description("Enter the NetBIOSName e.g. Client1")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NetBIOSName { get; set; }


        /// <summary>
        /// Dashes are turned into colons before the duplicate check and the import, so
        /// 00-14-22-01-23-45 is handled as 00:14:22:01:23:45.
        /// </summary>
        [DefaultValue(@"")]
        [Category("Parameters")]
        [DisplayName("MAC")]
        [Description("Enter the MAC e.g. 00:14:22:01:23:45")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MAC { get; set; }




        /// <summary>
        /// Result of the operation.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

       
        /// <summary>
        /// Doubles backslashes first and then puts a backslash before each single quote, so the
        /// value can sit inside a single-quoted WQL literal. The order matters: escaping quotes
        /// first would let the second step double the new backslash. Example: O'Brien\x becomes
        /// O\'Brien\\x. Null stays null.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Looks up SMS_R_System by ResourceId and flattens each matching row into three pairs,
        /// SMBIOSGUID, Name and MACAddresses, in that order. Two rows give six entries with
        /// repeated keys, which is why a list is used and not a dictionary. An invalid query or no
        /// match gives an empty list.
        /// </summary>
        public List<KeyValuePair<string, string>> GetDataByResID(WqlConnectionManager connection, string resId)
        {
            string query = "select SMBIOSGUID, Name, MACAddresses from " +
                           "SMS_R_System where ResourceId='" + EscapeWql(resId) + "'";
            List<KeyValuePair<string, string>> keyValueData = new List<KeyValuePair<string, string>>();

            if (connection.IsQueryValid(query))
            {
                foreach (IResultObject
                    workstation in connection.QueryProcessor.ExecuteQuery(query))
                {
                    KeyValuePair<string, string> sccm_bios_guid = new KeyValuePair<string, string>("SMBIOSGUID", workstation["SMBIOSGUID"].StringValue);
                    KeyValuePair<string, string> sccm_device_name = new KeyValuePair<string, string>("Name", workstation["Name"].StringValue);
                    // Only the first MAC in the array is kept; an empty array makes FirstOrDefault
                    // return null, which is stored as "".
                    KeyValuePair<string, string> sccm_device_mac = new KeyValuePair<string, string>("MACAddresses", workstation["MACAddresses"].StringArrayValue.FirstOrDefault() != null ? workstation["MACAddresses"].StringArrayValue.FirstOrDefault() : "");

                    keyValueData.Add(sccm_bios_guid);
                    keyValueData.Add(sccm_device_name);
                    keyValueData.Add(sccm_device_mac);
                }
                return keyValueData;
            }
            else
            {
                return keyValueData;
            }
        }
        /// <summary>
        /// Checks the inputs, normalizes the MAC, refuses a MAC already in SMS_R_System, then
        /// imports the machine with OverwriteExistingRecord false and returns the new ResourceID.
        /// Only SmsException is converted here; any other exception reaches the caller unchanged.
        /// </summary>
        public int AddNewComputer(NativeActivityContext context, WqlConnectionManager connection, string netBiosName, string smBiosGuid, string macAddress, string resId = "")
        {
            try
            {
                // Fails only when both are null; empty strings pass, so a MAC of "" with a null
                // GUID goes on to the import.
                if (smBiosGuid == null && macAddress == null)
                {
                    throw new ArgumentNullException("smBiosGuid or macAddress must be defined");
                }

                // Guards Replace against null; an empty string needs no change.
                if (!string.IsNullOrEmpty(macAddress))
                {
                    //Just in case.
                    macAddress = macAddress.Replace("-", ":");
                }
                // Exact equality on MACAddresses using the normalized form. A null MAC escapes to
                // null and concatenates as nothing, which gives MACAddresses =''.
                string query = "select  MACAddresses  from " + "SMS_R_System where MACAddresses ='" + EscapeWql(macAddress) + "'";
                bool exists = false;
                //Check Mac existance
                if (connection.IsQueryValid(query))
                {

                    // One row is enough to prove a duplicate, so enumeration stops at the first
                    // result.
                    foreach (IResultObject workstation in connection.QueryProcessor.ExecuteQuery(query))
                    {
                        exists = true;
                        break;
                    }
                   
                    // A plain Exception, not an SmsException, so the catch below lets it through
                    // and Execute reports this message as written. If IsQueryValid fails, the
                    // whole duplicate check is skipped and the import goes ahead.
                    if (exists == true)
                    {
                        throw new Exception("MAC already exists, please choose a different one");
                    }
                }

                // Keys are the ImportMachineEntry parameter names; false keeps the provider from
                // overwriting a matching record.
                Dictionary<string, object> createArgs = new Dictionary<string, object>();
                createArgs.Add("NetbiosName", netBiosName);
                createArgs.Add("SMBIOSGUID", smBiosGuid);
                createArgs.Add("MACAddress", macAddress);
                createArgs.Add("OverwriteExistingRecord", false);
                IResultObject result = connection.ExecuteMethod("SMS_Site", "ImportMachineEntry", createArgs);
                // The ResourceID of the imported record; this class's Execute ignores it and
                // reports "true".
                return result["ResourceID"].IntegerValue;

            }
            catch (SmsException ex)
            {

                Console.WriteLine("failed to create the computer" + ex.Message);
                // Details replaces the message; the Console line reaches only the host process's
                // console, not workflow tracking.
                throw new Exception(ex.Details);
            }

        }
       

        /// <summary>
        /// Enabled, TrackOutputs and StopOnError are strings compared with YesNo.Yes.ToString(), so
        /// any other value counts as No.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // The connection input is typed object; the helper turns it into the
                    // WqlConnectionManager that every query here uses.
                    WqlConnectionManager sCmconn = RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    // The returned ResourceID is discarded; success is signalled only by reaching
                    // the next line.
                    this.AddNewComputer(context, sCmconn, NetBIOSName.Get(context), SMBIOSGuid.Get(context), MAC.Get(context), ""); 
                    Output.Set(context, "true");
                    // Writes a fixed text, not the value of Output.
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        base.TrackData("Output", "Device created", context);
                    // Reached only after the import succeeds, and it receives both the raw input
                    // and the manager built from it.
                    RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.CloseConnection(this.connection.Get(context), sCmconn);
                }

                catch (Exception ex)
                {
                    // Example: message Boom with an inner exception gives An error has occurred.
                    // The error is "Boom", then a new line with Additional error info and the
                    // inner exception's ToString, which includes its type and stack trace.
                    string errors = @"An error has occurred. The error is """ + ex.Message.ToString() + @"""";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errors = errors + "\nAdditional error info: " + @"""" + ex.InnerException.ToString() + @"""";
                    }
                    base.TrackData("", errors, context);
                    // Otherwise the error is only tracked and swallowed, and Output stays unset
                    // for this run.
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errors);
                    }
                }

            }

        }

      
    }


    /// <summary>
    /// Adds a Device
    /// <para>
    /// </para>
    /// </summary>
    [DisplayName("Add New Device")]
    [CustomDescription("Adds a new device")]
    [ActivityTreePath(@"Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers.AddSCCM))]
    [ShowInToolbox(true)]
    public sealed class AddDevice : RALVIDORActivityBase
    {


        /// <summary>
        /// SCCM
        /// </summary>

        [DefaultValue(@"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// Optional; sent with NetBIOSName and MAC in the same ImportMachineEntry call.
        /// </summary>
        [DefaultValue(@"")]
        [Category("Parameters")]
        [DisplayName("SM BIOS Guid")]
        [Description("Enter the SM(Stage Machine) BIOS GUID(UUID) e.g. 42 38 d4 b6 00 90 3e 75-94 06 b3 10 ea fa 2b 1e")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SMBIOSGuid { get; set; }

        /// <summary>
        /// Both this and SMBIOSGuid are passed together to ImportMachineEntry; no branch here
        /// chooses between them.
        /// </summary>
        [DefaultValue(@"")]
        [Category("Parameters")]
        [DisplayName("NetBIOSName")]
        [Description("Enter the NetBIOSName e.g. Client1. This parameter takes precedence over the SM BIOS GUID parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> NetBIOSName { get; set; }


        /// <summary>
        /// Dashes become colons before import, as in CreateComputerObject.
        /// </summary>
        [DefaultValue(@"")]
        [Category("Parameters")]
        [DisplayName("MAC")]
        [Description("Enter the MAC e.g. 00:14:22:01:23:45")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MAC { get; set; }


        /// <summary>
        /// Only null skips the collection step; an empty string is still used to look up a
        /// collection.
        /// </summary>
        [DefaultValue(@"")]
        [Category("Parameters")]
        [DisplayName("Collection Id")]
        [Description("Enter the collection Id. This parameter is optional. If no value is provided, the device is added to the generic Collection 'All Systems'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }

        /// <summary>
        /// Result of the operation.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output ResourceID")]
        [Description("Outputs the resource ID of the Device")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Same escaping as CreateComputerObject.EscapeWql: backslashes doubled first, then quotes
        /// escaped.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Same lookup as in CreateComputerObject: three pairs per matching row, and an empty list
        /// if the query is invalid or nothing matches.
        /// </summary>
        public List<KeyValuePair<string, string>> GetDataByResID(WqlConnectionManager connection, string resId)
        {
            string query = "select SMBIOSGUID, Name, MACAddresses from " +
                           "SMS_R_System where ResourceId='" + EscapeWql(resId) + "'";
            List<KeyValuePair<string, string>> keyValueData = new List<KeyValuePair<string, string>>();

            if (connection.IsQueryValid(query))
            {
                foreach (IResultObject
                    workstation in connection.QueryProcessor.ExecuteQuery(query))
                {
                    KeyValuePair<string, string> sccm_bios_guid = new KeyValuePair<string, string>("SMBIOSGUID", workstation["SMBIOSGUID"].StringValue);
                    KeyValuePair<string, string> sccm_device_name = new KeyValuePair<string, string>("Name", workstation["Name"].StringValue);
                    KeyValuePair<string, string> sccm_device_mac = new KeyValuePair<string, string>("MACAddresses", workstation["MACAddresses"].StringArrayValue.FirstOrDefault() != null ? workstation["MACAddresses"].StringArrayValue.FirstOrDefault() : "");

                    keyValueData.Add(sccm_bios_guid);
                    keyValueData.Add(sccm_device_name);
                    keyValueData.Add(sccm_device_mac);
                }
                return keyValueData;
            }
            else
            {
                return keyValueData;
            }
        }

        /// <summary>
        /// Unlike CreateComputerObject.AddNewComputer, there is no existing-MAC query before the
        /// import. It reads CollectionId through context, which is why the context parameter is
        /// needed.
        /// </summary>
        public int AddNewComputer(NativeActivityContext context, WqlConnectionManager connection, string netBiosName, string smBiosGuid, string macAddress, string resId = "")
        {
            try
            {
                if (smBiosGuid == null && macAddress == null)
                {
                    throw new ArgumentNullException("smBiosGuid or macAddress must be defined");
                }

                if (!string.IsNullOrEmpty(macAddress))
                {
                    //Just in case.
                    macAddress = macAddress.Replace("-", ":");
                }

                Dictionary<string, object> createArgs = new Dictionary<string, object>();
                createArgs.Add("NetbiosName", netBiosName);
                createArgs.Add("SMBIOSGUID", smBiosGuid);
                createArgs.Add("MACAddress", macAddress);
                createArgs.Add("OverwriteExistingRecord", false);
                // The import runs before any collection work, so a failure in the collection step
                // still leaves the imported record in place.
                IResultObject result = connection.ExecuteMethod("SMS_Site", "ImportMachineEntry", createArgs);

                // The argument is read again on the next line; both reads return the same value
                // within one execution.
                if (CollectionId.Get(context) != null)
                {
                    // Fetches the collection by its key path, with the ID escaped for the
                    // single-quoted literal.
                    IResultObject collection = connection.GetInstance("SMS_Collection.collectionId='" + EscapeWql(CollectionId.Get(context)) + "'");
               
                    // A direct rule ties exactly one resource, named by class and ID, to the
                    // collection.
                    IResultObject collectionRule =
                    connection.CreateEmbeddedObjectInstance("SMS_CollectionRuleDirect");
                    //Populate the collection rule with parameters for the system to add.
                    collectionRule["ResourceClassName"].StringValue = "SMS_R_System";
                    // Uses the ResourceID returned by ImportMachineEntry, so the rule points at
                    // the record just created.
                    collectionRule["ResourceID"].IntegerValue = result["ResourceID"].IntegerValue;
                    Dictionary<string, object> addMembershipArgs = new Dictionary<string, object>();
                    addMembershipArgs.Add("collectionRule", collectionRule);
                    // Add the machine to the collection.
                    collection.ExecuteMethod("AddMembershipRule", addMembershipArgs);

                    // Both branches return the same ResourceID; the collection step only adds a
                    // side effect.
                    return result["ResourceID"].IntegerValue;

                }
                else
                {
                    return result["ResourceID"].IntegerValue;
                }


            }
            catch (SmsException ex)
            {

                Console.WriteLine("failed to add the computer" + ex.Message);
                // SmsExceptions from both the import and the membership call arrive here and are
                // rethrown with Details as the message.
                throw new Exception(ex.Details);
            }

        }


        /// <summary>
        /// Flow matches CreateComputerObject.Execute, but Output carries the new ResourceID as
        /// text, so 16777220 becomes "16777220".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    WqlConnectionManager sCmconn = RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    // Passes the context so AddNewComputer can read CollectionId itself.
                    int deviceId = this.AddNewComputer(context, sCmconn, NetBIOSName.Get(context), SMBIOSGuid.Get(context), MAC.Get(context), "");
                    Output.Set(context, deviceId.ToString());
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        base.TrackData("Output", "Device added", context);
                    RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.CloseConnection(this.connection.Get(context), sCmconn);
                }

                catch (Exception ex)
                {
                    string errors = @"An error has occurred. The error is """ + ex.Message.ToString() + @"""";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errors = errors + "\nAdditional error info: " + @"""" + ex.InnerException.ToString() + @"""";
                    }
                    base.TrackData("", errors, context);
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errors);
                    }
                }

            }

        }


    }



    /// <summary>
    /// Creates a Computer
    /// <para>
    /// </para>
    /// </summary>
    [DisplayName("Create computer")]
    [CustomDescription("Creates a computer")]
    [ActivityTreePath(@"Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers.AddSCCM))]
    [ShowInToolbox(false)]
    public sealed class CreateComputer : RALVIDORActivityBase
    {
        /// <summary>
        /// SCCM
        /// </summary>

        [DefaultValue(@"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// Used only as SourceSite when a new SMS_MachineSettings object has to be created.
        /// </summary>
        [DefaultValue(@"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Site Code")]
        [Description("Enter the code of the source site. The code length can be up to three characters. The default value is empty e.g.231")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SiteCode { get; set; }


        /// <summary>
        /// Becomes the machine variable's name; Execute always gives it an empty value.
        /// </summary>
        [DefaultValue(@"")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the name")]                           
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }



        /// <summary>
        /// Result of the operation.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        /// <summary>
        /// Runs a query on SMS_ProviderLocation and keeps Machine and SiteCode from the first row
        /// only; the ContainsKey checks make later rows add nothing. An invalid query or no rows
        /// gives an empty dictionary.
        /// </summary>
        public Dictionary<string, string> GetDataResLocationID(WqlConnectionManager connection)
        {
            string query = "select Machine, SiteCode from " +
                           "SMS_ProviderLocation";
            List<KeyValuePair<string, string>> keyValueData = new List<KeyValuePair<string, string>>();
            Dictionary<string, string> myDictionary = new Dictionary<string, string>();

            if (connection.IsQueryValid(query))
            {
                foreach (IResultObject
                    workstation in connection.QueryProcessor.ExecuteQuery(query))
                {
                    if (!myDictionary.ContainsKey("Machine"))
                    {
                       myDictionary.Add("Machine", workstation["Machine"].StringValue);
                    }
                    if (!myDictionary.ContainsKey("SiteCode"))
                    {
                        myDictionary.Add("SiteCode", workstation["SiteCode"].StringValue);
                    }

                }
                
            }
            return myDictionary;
        }


        /// <summary>
        /// Finds the SMS_MachineSettings object for computerId, or creates one, then appends one
        /// SMS_MachineVariable and writes the whole object back. It does not look for an existing
        /// variable with the same name; the new one is added as well.
        /// </summary>
        public void CreateComputerVariable(WqlConnectionManager connection, string siteCode, string name, string value, bool mask, int computerId)
        {
            try
            {
                

                IResultObject machineSettingsObj = null;
                List<IResultObject> machineVariables;
                IResultObject variable;

                // The ID is quoted as a string, so -1 gives ResourceId = '-1'. If several rows
                // match, the loop keeps the last.
                foreach (IResultObject obj in connection.QueryProcessor.ExecuteQuery("Select * from SMS_MachineSettings where ResourceId = '" + computerId + "'"))
                {
                    machineSettingsObj = obj;
                }

                if (machineSettingsObj == null)
                {
                    // A new object gets the resource ID, the given site code and a fixed LocaleID
                    // of 1033 before it is first stored.
                    machineSettingsObj = connection.CreateInstance("SMS_MachineSettings");
                    machineSettingsObj["ResourceID"].IntegerValue = computerId;
                    machineSettingsObj["SourceSite"].StringValue = siteCode;
                    machineSettingsObj["LocaleID"].IntegerValue = 1033;
                    // Put stores the new object, and Get reloads it from the provider so the array
                    // read below works on the stored state.
                    machineSettingsObj.Put();
                    machineSettingsObj.Get();
                }

                // SetArrayItems replaces the whole array, so the current entries are read first
                // and the new variable is appended to them.
                machineVariables = machineSettingsObj.GetArrayItems("MachineVariables");
                variable = connection.CreateEmbeddedObjectInstance("SMS_MachineVariable");
                variable["Name"].StringValue = name;
                variable["Value"].StringValue = value;
                // The mask flag is stored with the variable; Execute always passes false.
                variable["IsMasked"].BooleanValue = mask;
                machineVariables.Add(variable);

                machineSettingsObj.SetArrayItems("MachineVariables", machineVariables);
                machineSettingsObj.Put();
            }
            catch (SmsException ex)
            {
                Console.WriteLine("Failed to create computer variable: " + ex.Message);
                throw new Exception(ex.Details);
            }
        }





        /// <summary>
        /// Runs in the same order as the other activities but calls CreateComputerVariable with an
        /// empty value, no mask and computer ID -1. It reports "true" and the text "Device added"
        /// on success.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    WqlConnectionManager sCmconn = RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    // SiteCode affects the result only if no settings object exists yet for ID -1.
                    this.CreateComputerVariable(sCmconn, SiteCode.Get(context), Name.Get(context), "", false, -1);
                    Output.Set(context, "true");
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        base.TrackData("Output", "Device added", context);
                    RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.CloseConnection(this.connection.Get(context), sCmconn);
                }

                catch (Exception ex)
                {
                    string errors = @"An error has occurred. The error is """ + ex.Message.ToString() + @"""";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errors = errors + "\nAdditional error info: " + @"""" + ex.InnerException.ToString() + @"""";
                    }
                    base.TrackData("", errors, context);
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errors);
                    }
                }

            }

        }
      
    }
}
