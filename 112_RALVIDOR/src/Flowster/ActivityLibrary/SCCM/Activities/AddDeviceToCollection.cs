/*
 * Two workflow activities that register a machine with SCCM through the Configuration Manager WMI
 * provider and add it to a collection. Each Execute does nothing unless Enabled is Yes. Otherwise
 * it turns the connection argument into a WqlConnectionManager through
 * Utils.PersistanceConnectionCheck, calls AddNewComputer, sets Output to "true", tracks a message
 * if TrackOutputs is Yes, and then calls Utils.CloseConnection. AddNewComputer imports a machine
 * entry with SMS_Site.ImportMachineEntry, takes the ResourceID it returns, and calls
 * AddMembershipRule on the collection chosen by CollectionId with an SMS_CollectionRuleDirect for
 * that id. The first class forwards the caller's BIOS GUID and MAC; the second works from a device
 * name or a resource id, sends a random MAC, and also asks the collection to refresh.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System.Activities.Presentation.PropertyEditing;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Not offered in the toolbox because of ShowInToolbox(false); AddDeviceToCollectionV481 below
    /// is the visible entry under the same tree path and designer.
    /// </summary>
    [DisplayName("Add Computer To Collection"), CustomDescription("Adds computer to collection")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM"), ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [System.ComponentModel.Designer(typeof(AddSCCM))]
    [ShowInToolbox(false)]
    public sealed class AddDeviceToCollection : RALVIDORActivityBase
    {
        public AddDeviceToCollection()
        {
        }

        /// <summary>
        /// Typed as Object because it carries whatever the connect activity produced; Execute
        /// converts it with Utils.PersistanceConnectionCheck and hands the same value back to
        /// Utils.CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument] [Category("Parameters")]
        [DisplayName("Connection"), Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Sent as is as the SMBIOSGUID import parameter. AddNewComputer throws only when both this
        /// and MAC are null, so an empty string passes that check.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("SM BIOS Guid"), Description("Enter the SM(Stage Machine) BIOS GUID(UUID) e.g. 42 38 d4 b6 00 90 3e 75-94 06 b3 10 ea fa 2b 1e. If this parameter is left empty, NetBIOSName parameter is mandatory.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SMBIOSGuid { get; set; }

        /// <summary>
        /// Execute maps null to "" before passing it on, and AddNewComputer picks its branch by
        /// testing this value against "".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer Id"), Description("Enter the computer Id to be added to the collection e.g. 16777422")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceId { get; set; }

        /// <summary>
        /// Forwarded as the NetbiosName import parameter; AddNewComputer does not check it for
        /// null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("NetBIOSName"), Description("Enter the NetBIOSName e.g. Client1. If this parameter is provided, SM BIOS Guid parameter is not necessary. This parameter takes precedence over the SM BIOS Guid parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NetBIOSName { get; set; }

        /// <summary>
        /// Dashes are rewritten as colons before import, so 00-14-22-01-23-45 is sent as
        /// 00:14:22:01:23:45; null or empty values are forwarded unchanged.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument][Category("Parameters")]
        [DisplayName("MAC"), Description("Enter the MAC e.g. 00:14:22:01:23:45")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MAC { get; set; }

        /// <summary>
        /// Escaped and placed in the object path SMS_Collection.collectionId='…', which fetches the
        /// collection that receives the direct membership rule.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument][Category("Parameters")]
        [DisplayName("Collection Id"), Description("Enter the collection Id. This can be retrieved by using List Collections activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }

        /// <summary>
        /// Set to "true" only after AddNewComputer returns. On an exception it is left unset, and
        /// StopOnError decides whether the error is rethrown or only tracked.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result"), Description("Outputs the  result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Doubles backslashes first and then puts a backslash before each single quote, so O'B\x
        /// becomes O\'B\\x inside the quoted WQL literal. The backslash pass must run first, or the
        /// escapes just added would be doubled again. A null value is returned as null.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Runs one WQL select on SMS_R_System for the resource id and turns each returned row into
        /// three pairs keyed SMBIOSGUID, Name and MACAddresses, in that order, so n rows give 3n
        /// entries. The MAC value is the first element of the MACAddresses array, or "" when that
        /// element is null. A query that IsQueryValid rejects gives an empty list, not an
        /// exception.
        /// </summary>
        public List<KeyValuePair<string, string>> GetDataByResID(WqlConnectionManager connection,string resId)
        {
            string computerQuery = "select SMBIOSGUID, Name, MACAddresses from SMS_R_System where ResourceId='" + EscapeWql(resId) + "'";
            List<KeyValuePair<string, string>> dict = new List<KeyValuePair<string, string>>();
            if (connection.IsQueryValid(computerQuery))
            {
                foreach (IResultObject queryObj in connection.QueryProcessor.ExecuteQuery(computerQuery))
                {
                    var kvp = new KeyValuePair<string, string>("SMBIOSGUID", queryObj["SMBIOSGUID"].StringValue);
                    var kvp2 = new KeyValuePair<string, string>("Name", queryObj["SMBIOSGUID"].StringValue);
                    var kvp3 = new KeyValuePair<string, string>("MACAddresses", queryObj["MACAddresses"].StringArrayValue.FirstOrDefault()!=null? queryObj["MACAddresses"].StringArrayValue.FirstOrDefault(): "");
                    dict.Add(kvp);
                    dict.Add(kvp2);
                    dict.Add(kvp3);
                }
                return dict;
            }
            else
            {
                return dict;
            }
        }

        /// <summary>
        /// Returns the ResourceID reported by ImportMachineEntry after that id has been added to
        /// the CollectionId collection by a direct rule. CollectionId is read from the context,
        /// while the other inputs arrive as parameters. The ArgumentNullException for a missing
        /// GUID and MAC is not an SmsException, so it skips the catch below and reaches Execute
        /// unchanged.
        /// </summary>
        public int AddNewComputer(NativeActivityContext context,WqlConnectionManager connection,string netBiosName,string smBiosGuid,string macAddress, string resId = "")
        {

            try
            {


                // Execute passes "" when ResourceId is null, so the default value and an unset
                // argument both lead here.
                if (resId == "")
                {

                    // Only two nulls are rejected; empty strings for both still go on to the
                    // import.
                    if (smBiosGuid == null && macAddress == null)
                    {
                        throw new ArgumentNullException("smBiosGuid or macAddress must be defined");
                    }


                    // Normalises separators before the MAC is put into the import parameters.
                    if (!String.IsNullOrEmpty(macAddress))
                        macAddress = macAddress.Replace("-", ":");

                    // Parameter names match the inputs of the SMS_Site ImportMachineEntry method;
                    // OverwriteExistingRecord is passed as false.
                    Dictionary<string, object> inParams = new Dictionary<string, object>();

                    inParams.Add("NetbiosName", netBiosName);
                    inParams.Add("SMBIOSGUID", smBiosGuid);
                    inParams.Add("MACAddress", macAddress);
                    inParams.Add("OverwriteExistingRecord", false);
                    // The output holds the ResourceID of the imported record, which the rule and
                    // the return value both read.
                    var outParams = connection.ExecuteMethod("SMS_Site", "ImportMachineEntry", inParams);


                    // The collection is fetched only after the import has succeeded, so a failed
                    // import never touches it.
                    var newResource = connection.GetInstance("SMS_Collection.collectionId='" + EscapeWql(CollectionId.Get(context)) + "'");

                    // The direct rule names the SMS_R_System class and the newly imported id;
                    // AddMembershipRule attaches it to the collection fetched above.
                    IResultObject directRule = connection.CreateEmbeddedObjectInstance("SMS_CollectionRuleDirect");
                    directRule["ResourceClassName"].StringValue = "SMS_R_System";
                    directRule["ResourceID"].IntegerValue = outParams["ResourceID"].IntegerValue;
                    Dictionary<string, object> inParams1 = new Dictionary<string, object>();
                    inParams1.Add("collectionRule", directRule);
                    var outParams5 = newResource.ExecuteMethod("AddMembershipRule", inParams1);



                    // The same ResourceID placed in the rule is returned to the caller.
                    int ret = outParams["ResourceID"].IntegerValue;
                    return ret;

                }
                else
                {

                    // Same validation as the other branch, applied when a resource id string was
                    // supplied.
                    if (smBiosGuid == null && macAddress == null)
                    {
                        throw new ArgumentNullException("smBiosGuid or macAddress must be defined");
                    }


                    if (!String.IsNullOrEmpty(macAddress))
                        macAddress = macAddress.Replace("-", ":");
                    if (!String.IsNullOrEmpty(macAddress))
                        macAddress = macAddress.Replace("-", ":");

                    // Same import and rule sequence as the branch above, with the same parameter
                    // set.
                    Dictionary<string, object> inParams = new Dictionary<string, object>();

                    inParams.Add("NetbiosName", netBiosName);
                    inParams.Add("SMBIOSGUID", smBiosGuid);
                    inParams.Add("MACAddress", macAddress);
                    inParams.Add("OverwriteExistingRecord", false);
                    var outParams = connection.ExecuteMethod("SMS_Site", "ImportMachineEntry", inParams);


                    var newResource = connection.GetInstance("SMS_Collection.collectionId='" + EscapeWql(CollectionId.Get(context)) + "'");

                    IResultObject directRule = connection.CreateEmbeddedObjectInstance("SMS_CollectionRuleDirect");
                    directRule["ResourceClassName"].StringValue = "SMS_R_System";
                    directRule["ResourceID"].IntegerValue = outParams["ResourceID"].IntegerValue;
                    Dictionary<string, object> inParams1 = new Dictionary<string, object>();
                    inParams1.Add("collectionRule", directRule);
                    var outParams5 = newResource.ExecuteMethod("AddMembershipRule", inParams1);



                    // Returns the imported record's ResourceID, as in the first branch.
                    int ret = outParams["ResourceID"].IntegerValue;
                    return ret;
                }
            }
            catch (SmsException e)
            {
                Console.WriteLine("failed to add the computer" + e.Message);
                throw new Exception(e.Details);
            }

        }

        /// <summary>
        /// Does nothing unless Enabled is Yes. Any exception, including one from the connection
        /// check, is caught, turned into a tracked message and rethrown only when StopOnError is
        /// Yes. Utils.CloseConnection sits inside the try after the tracking step.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Converts the untyped connection argument into the WqlConnectionManager that
                    // every later query and method call uses.
                    WqlConnectionManager bal = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // A null ResourceId is turned into "" so that the empty test in AddNewComputer
                    // selects its first branch.
                    var newDevice=AddNewComputer(context, bal, NetBIOSName.Get(context), SMBIOSGuid.Get(context), MAC.Get(context), ResourceId.Get(context) == null? "" :ResourceId.Get(context));

                    Output.Set(context, "true");

                    // The tracked text is fixed and does not include the new ResourceID.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("Output", "Device added", context);

                    Classes.Utils.CloseConnection(connection.Get(context), bal);
                }
                catch (Exception ex)
                {
                    // The message combines the outer message with the full ToString of any inner
                    // exception, so provider details survive into the track log and into the
                    // rethrown exception.
                    string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", errMessage, context);
                    // When StopOnError is not Yes the failure is only tracked and the workflow
                    // continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Toolbox activity that needs only a device name or device id plus a collection; the GUID and
    /// MAC are not inputs here.
    /// </summary>
    [DisplayName("Add Device To Collection"), CustomDescription("Adds device to collection")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [System.ComponentModel.Designer(typeof(AddSCCM))]
    [ShowInToolbox(true)]

    public sealed class AddDeviceToCollectionV481 : RALVIDORActivityBase
    {
        public AddDeviceToCollectionV481()
        {
        }

        [DefaultValue("")]
        [RequiredArgument][Category("Parameters")]
        [DisplayName("Connection"), Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Used only when Device Name is null. It must parse as an int to be placed in the lookup
        /// query built in AddNewComputer.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Id"), Description("Enter the device Id to be added to the collection e.g. 16777422")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceId { get; set; }

        /// <summary>
        /// Any non-null value, even an empty string, selects the name branch in AddNewComputer
        /// ahead of Device Id.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device Name"), Description("Enter the Device Name e.g. Client1. Take precedence over Device ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NetBIOSName { get; set; }

        /// <summary>
        /// Used both for the membership rule and by CollectionName for the tracked output message.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument][Category("Parameters")]
        [DisplayName("Collection Id"), Description("Enter the collection Id. This can be retrieved by using List Collections activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result"), Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Same escaping as the first class: backslashes are doubled, then single quotes get a
        /// backslash.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the Name of the first row whose CollectionID matches, or "" when the query is
        /// invalid or finds nothing; Execute calls it only to build the tracking text.
        /// </summary>
        private string CollectionName( WqlConnectionManager connection, NativeActivityContext context)
        {
            string computerQuery = "select Name from SMS_Collection where CollectionID='" + EscapeWql(CollectionId.Get(context)) + "'";
            string collName = "";
            if (connection.IsQueryValid(computerQuery))
            {
                foreach (var queryObj in connection.QueryProcessor.ExecuteQuery(computerQuery))
                {
                    collName = ((IResultObject)queryObj)["Name"].StringValue;
                    break;   
                }       
            }
            return collName;
        }
        /// <summary>
        /// Same lookup and output shape as GetDataByResID in the first class: three pairs per
        /// matching row, and an empty list when the query is invalid.
        /// </summary>
        public List<KeyValuePair<string, string>> GetDataByResID(WqlConnectionManager connection, string resId)
        {
            string computerQuery = "select SMBIOSGUID, Name, MACAddresses from SMS_R_System where ResourceId='" + EscapeWql(resId) + "'";
            List<KeyValuePair<string, string>> dict = new List<KeyValuePair<string, string>>();
            if (connection.IsQueryValid(computerQuery))
            {
                foreach (IResultObject queryObj in connection.QueryProcessor.ExecuteQuery(computerQuery))
                {
                    var kvp = new KeyValuePair<string, string>("SMBIOSGUID", queryObj["SMBIOSGUID"].StringValue);
                    var kvp2 = new KeyValuePair<string, string>("Name", queryObj["SMBIOSGUID"].StringValue);
                    var kvp3 = new KeyValuePair<string, string>("MACAddresses", queryObj["MACAddresses"].StringArrayValue.FirstOrDefault() != null ? queryObj["MACAddresses"].StringArrayValue.FirstOrDefault() : "");
                    dict.Add(kvp);
                    dict.Add(kvp2);
                    dict.Add(kvp3);
                }
                return dict;
            }
            else
            {
                return dict;
            }
        }
        /// <summary>
        /// ORs a single-bit mask into b, e.g. setBit(0x00, 6) gives 0x40. BitNumber must be 0 to 7,
        /// otherwise it throws InvalidOperationException.
        /// </summary>
        private static byte setBit(byte b, int BitNumber)
        {
            if (BitNumber < 8 && BitNumber > -1)
            {
                return (byte)(b | (byte)(1 << BitNumber));
            }
            else
            {
                throw new System.InvalidOperationException("Der Wert für BitNumber " + BitNumber.ToString() + " war nicht im zulässigen Bereich! (BitNumber = (min)0 - (max)7)");
            }
        }
        /// <summary>
        /// ANDs b with the complement of a single-bit mask, e.g. unsetBit(0xC5, 7) gives 0x45. The
        /// same 0 to 7 range check applies.
        /// </summary>
        private static byte unsetBit(byte b, int BitNumber)
        {
            if (BitNumber < 8 && BitNumber > -1)
            {
                return (byte)(b & ~(1 << BitNumber));
            }
            else
            {
                throw new System.InvalidOperationException("Der Wert für BitNumber " + BitNumber.ToString() + " war nicht im zulässigen Bereich! (BitNumber = (min)0 - (max)7)");
            }
        }
        /// <summary>
        /// Builds six bytes, each from rand.Next(0, 255), which returns 0 to 254 because the upper
        /// bound is exclusive. In the first byte bit 6 is set and bit 7 cleared, so 0x93 becomes
        /// 0x53. The result is twelve hex digits with no separators.
        /// </summary>
        public static string GenerateMACAddress()
        {
            StringBuilder MACADDress = new StringBuilder();
            Random rand = new Random();

            for (int i = 0; i < 6; i++)
            {
                int num = rand.Next(0, 255);
                byte b8 = Convert.ToByte(num);
                if (i == 0)
                {
                    b8 = setBit(b8, 6);
                    b8 = unsetBit(b8, 7);
                }

                // X2 writes each byte as exactly two uppercase hex digits, so the string is always
                // twelve characters long.
                MACADDress.Append(b8.ToString("X2"));
            }
            return MACADDress.ToString().ToUpper();
        }
        /// <summary>
        /// Fills six random bytes and writes each one as two hex digits followed by a colon, then
        /// trims the trailing colon, e.g. 0A:1B:2C:3D:4E:5F. No bits are adjusted here, unlike
        /// GenerateMACAddress.
        /// </summary>
        public static string GetRandomMacAddress()
        {
            Random random = new Random();
            byte[] buffer = new byte[6];
            random.NextBytes(buffer);
            string result = String.Concat(buffer.Select(x => string.Format("{0}:", x.ToString("X2"))).ToArray()).TrimEnd(':');
            return result;
        }

        /// <summary>
        /// Chooses its path from the activity's own NetBIOSName and ResourceId arguments, not from
        /// the resId parameter: the name branch first, then the id branch, otherwise an exception.
        /// The MAC sent to ImportMachineEntry is always a fresh value from GetRandomMacAddress. It
        /// returns the imported ResourceID, or -1 when the id branch's query is rejected by
        /// IsQueryValid.
        /// </summary>
        public int AddNewComputer(NativeActivityContext context, WqlConnectionManager connection, string netBiosName, string smBiosGuid, string macAddress, string resId = "")
        {

            try
            {

                // One random MAC is generated per call and used by whichever branch runs.
                string macAdd = GetRandomMacAddress();

                if (NetBIOSName.Get(context) != null)
                {

                    Dictionary<string, object> inParams = new Dictionary<string, object>();
                    if(NetBIOSName.Get(context)!=null)
                    inParams.Add("NetbiosName", netBiosName);
                    else if(ResourceId.Get(context)!=null)
                        inParams.Add("ResourceID", Convert.ToInt32(resId));

                    // Execute passes "" here, so the import gets an empty GUID together with the
                    // random MAC.
                    inParams.Add("SMBIOSGUID", smBiosGuid);
                    inParams.Add("MACAddress", macAdd);
                    inParams.Add("OverwriteExistingRecord", false);
                    var outParams = connection.ExecuteMethod("SMS_Site", "ImportMachineEntry", inParams);


                    var newResource = connection.GetInstance("SMS_Collection.collectionId='" + EscapeWql(CollectionId.Get(context)) + "'");

                    IResultObject directRule = connection.CreateEmbeddedObjectInstance("SMS_CollectionRuleDirect");
                    directRule["ResourceClassName"].StringValue = "SMS_R_System";
                    directRule["ResourceID"].IntegerValue = outParams["ResourceID"].IntegerValue;
                    Dictionary<string, object> inParams1 = new Dictionary<string, object>();
                    inParams1.Add("collectionRule", directRule);
                    var outParams5 = newResource.ExecuteMethod("AddMembershipRule", inParams1);

                    // After the rule is added, RequestRefresh is called on the same collection
                    // with IncludeSubCollections false.
                    Dictionary<string, object> inParams2 = new Dictionary<string, object>();
                    inParams2.Add("IncludeSubCollections", false);
                    var outParams6 = newResource.ExecuteMethod("RequestRefresh", inParams2);

                    return outParams["ResourceID"].IntegerValue;

                }
                else if (ResourceId.Get(context) != null)
                {
                    int parsedResourceId;
                    // The id is parsed before it goes into the unquoted numeric comparison. If
                    // parsing fails, nothing follows the equals sign and IsQueryValid decides
                    // whether this branch runs at all.
                    string computerQuery = "select NetbiosName from SMS_R_System where ResourceID = " + (int.TryParse(ResourceId.Get(context), out parsedResourceId) ? parsedResourceId.ToString() : "");
                    if (connection.IsQueryValid(computerQuery))
                    {
                        var col = connection.QueryProcessor.ExecuteQuery(computerQuery);
                        string computerName = "";
                        
                            // Only the first row's NetbiosName is used; with no rows the import is
                            // sent with an empty name.
                            foreach (IResultObject queryObj in col)
                            {
                                computerName = queryObj["NetbiosName"].StringValue;                                
                                break;
                            }

                        // The name found for the resource id is imported again with the random MAC
                        // and then added to the collection, as in the name branch.
                        Dictionary<string, object> inParams = new Dictionary<string, object>();
                        
                        inParams.Add("NetbiosName", computerName);
                        inParams.Add("SMBIOSGUID", smBiosGuid);
                        inParams.Add("MACAddress", macAdd);
                        inParams.Add("OverwriteExistingRecord", false);
                        var outParams = connection.ExecuteMethod("SMS_Site", "ImportMachineEntry", inParams);


                        var newResource = connection.GetInstance("SMS_Collection.collectionId='" + EscapeWql(CollectionId.Get(context)) + "'");

                        IResultObject directRule = connection.CreateEmbeddedObjectInstance("SMS_CollectionRuleDirect");
                        directRule["ResourceClassName"].StringValue = "SMS_R_System";
                        directRule["ResourceID"].IntegerValue = outParams["ResourceID"].IntegerValue;
                        Dictionary<string, object> inParams1 = new Dictionary<string, object>();
                        inParams1.Add("collectionRule", directRule);
                        var outParams5 = newResource.ExecuteMethod("AddMembershipRule", inParams1);

                        Dictionary<string, object> inParams2 = new Dictionary<string, object>();
                        inParams2.Add("IncludeSubCollections", false);
                        var outParams6 = newResource.ExecuteMethod("RequestRefresh", inParams2);

                        return outParams["ResourceID"].IntegerValue;
                    }
                }
                else
                {
                    // Raised when both Device Name and Device Id are null; Execute catches it like
                    // any other failure.
                    throw new Exception("Please set device name or device id");
                }


                // Reached only when the id branch's query fails IsQueryValid, because every other
                // path returns or throws first.
                return -1;
                }
            catch (SmsException e)
            {
                Console.WriteLine("failed to add the computer" + e.Message);
                throw new Exception(e.Details);
            }

        }

        /// <summary>
        /// Same flow as the first class's Execute, but it passes "" for both GUID and MAC and
        /// builds a more detailed tracking message.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager bal = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));


                    // The GUID and MAC arguments are fixed to "", and a null ResourceId is passed
                    // on as "".
                    var newDevice = AddNewComputer(context, bal, NetBIOSName.Get(context), "", "", ResourceId.Get(context) == null ? "" : ResourceId.Get(context));

                    Output.Set(context, "true");

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
                       
                        // This extra collection query runs only when tracking is on, producing
                        // text such as Device added to Lab collection (XYZ00010).
                        string collName = CollectionName(bal, context);
                        this.TrackData("Output", "Device added to " + collName + " collection (" + CollectionId.Get(context) + ")", context);
                     }
                    // Runs after the optional tracking, so CollectionName can still use the open
                    // connection.
                    Classes.Utils.CloseConnection(connection.Get(context), bal);
                }
                catch (Exception ex)
                {
                    // Combines the outer message with any inner exception text, and rethrows only
                    // when StopOnError is Yes.
                    string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", errMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }
    }
}
