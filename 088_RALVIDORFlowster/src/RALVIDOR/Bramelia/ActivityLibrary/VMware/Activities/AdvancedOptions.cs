/*
 * Reads and writes the advanced configuration settings of a VMware host through two workflow
 * activities. Each activity resolves a connection with Utils.PersistanceConnectionCheck. It then
 * finds the host, either directly from an ID or by IP through the search index. From the host it
 * follows configManager.advancedOption to the option manager, whose "setting" property holds every
 * current OptionValue. The Get activity turns those values into "Key:"/"Value:" string pairs and
 * can filter them by name. The Set activity builds new OptionValues, converts each one to the type
 * of the matching current value, and sends them with UpdateOptions.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management.Automation;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Management.Automation.Runspaces;
using VimApi25;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System.Linq;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Activity that returns every advanced setting of one host, and optionally a second collection
    /// holding only the named settings; it fails when any requested name is absent.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Advanced Options from Host")]
    [CustomDescriptionAttribute("Gets and returns all the advanced setting values for a specified Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ShowInToolbox(false)]
    [Designer(typeof(GetHostAdvancedOptionsDesigner))]
    public sealed class GetHostAdvancedOptions : RALVIDORActivityBase
    {
        #region Activity Parameters

        // Input and Control of the parameters
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        
        /// <summary>
        /// Host IP, used only when LocationID is null or empty.
        /// </summary>
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }
        
        /// <summary>
        /// Used as the Value of a HostSystem managed object reference with no lookup, so an unknown
        /// ID passes the null check and fails only when the host's properties are read.
        /// </summary>
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Split on commas and trimmed, so "Disk.DiskMaxIOSize, FT.FillAffinity" becomes the two
        /// names "Disk.DiskMaxIOSize" and "FT.FillAffinity"; each name must equal a setting key
        /// exactly, case included.
        /// </summary>
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Selected Attribute")]
        [Description("Specify an attribute for which you want a separate output. For more attributes, please enter each attribute followed by a comma. E.g. \"Disk.DiskMaxIOSize, FT.FillAffinity\"")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SelectedAttribute { get; set; }

        // Outputs
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Selected Attr Output")]
        [Description("Outputs the values of the specified 'Selected Attribute' parameter")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> SelectedOutput { get; set; }

        /// <summary>
        /// Every setting of the host, whether selected or not, as two-string collections such as
        /// "Key: X" and "Value: Y".
        /// </summary>
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of sub-collections containing all the advanced setting values")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        #endregion

        /// <summary>
        /// Runs only when Enabled is Yes; otherwise nothing is read and both outputs stay unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Gives the service and search index used below; the same connection argument
                    // is handed back to CloseConnection at the end.
                    VMwareSVC.Connect svc_req = VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // output collects every setting, and output2 only those whose key is in
                    // SelectedAttr.
                    Collection<Collection<string>> output = new Collection<Collection<string>>();
                    Collection<Collection<string>> output2 = new Collection<Collection<string>>();

                    // A null or empty selection gives an empty array, which turns off both the
                    // filter and the missing-name checks further down.
                    string[] SelectedAttr = string.IsNullOrEmpty(SelectedAttribute.Get(context)) ? new string[] { } : SelectedAttribute.Get(context).ToString().Split(',').Select(att => att.Trim()).ToArray();

                    ManagedObjectReference hostsFolder = new ManagedObjectReference();
                    ManagedObjectReference host = new ManagedObjectReference();

                    // The search index reference is what FindByIp searches; the object created
                    // just above is replaced.
                    hostsFolder = svc_req.sic.searchIndex;

                    // A non-empty ID wins over the IP, and an ID-built reference is never null.
                    if ((LocationID.Get(context) != null) && (LocationID.Get(context) != string.Empty))
                    {
                        host.type = "HostSystem";
                        host.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // FindByIp is called with no datacenter and vmSearch false, so it looks
                        // for a host rather than a virtual machine and returns null when nothing
                        // matches.
                        if ((Location.Get(context) != null) && (Location.Get(context) != string.Empty))
                            host = svc_req.service.FindByIp(hostsFolder, null, Location.Get(context), false);
                        else
                            throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // This check only catches an IP lookup that found no host.
                    if (host == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // The host's configManager property is cast to HostConfigManager to reach the
                    // reference of its advanced option manager.
                    ManagedObjectReference hostAdvancedOptionMor = ((HostConfigManager)VMwareSVC.getObjectProperty(svc_req, host, "configManager")).advancedOption;
                    // getProperties returns values in the order of the requested names, so index 0
                    // is the "setting" array.
                    OptionValue[] advanced_options = (OptionValue[])VMwareSVC.getProperties(svc_req, hostAdvancedOptionMor, new string[] { "setting" })[0];

                    for (int i = 0; i < advanced_options.Length; i++)
                    {
                        OptionValue item = advanced_options[i];

                        // Selected settings go into output2 as well as into output, so output
                        // always holds the full list.
                        if (SelectedAttr.Any(att => att.Equals(item.key)))
                        {
                            output2.Add(new Collection<string>() { "Key: " + item.key, "Value: " + item.value.ToString() });
                        }
                        output.Add(new Collection<string>() { "Key: " + item.key, "Value: " + item.value.ToString() });
                    }
                    // If names were requested and not one of them matched, the activity fails with
                    // a single message.
                    if (output2.Count == 0 && SelectedAttr.Count() != 0)
                        throw new Exception("None of the selected attributes were found");
                    // When only some names matched, the counts differ, and each requested name is
                    // looked up again to list the missing ones.
                    if (output2.Count != SelectedAttr.Count())
                    {
                        string msg = "The following attributes could not be found: ";
                        foreach (string att in SelectedAttr)
                        {
                            // This check is a substring test against the "Key: ..." string, so
                            // "Disk" counts as found when "Key: Disk.DiskMaxIOSize" is present.
                            if (!output2.Any(o => o[0].Contains(att)))
                            {
                                msg += att + " , ";
                            }
                        }
                        // Cuts the message at its last comma to drop the trailing " , ", e.g.
                        // "...found: a , b , " becomes "...found: a , b ".
                        msg = msg.Remove(msg.LastIndexOf(','));
                        throw new Exception(msg);
                    }

                    // The outputs are assigned only after every check has passed, so a failed
                    // lookup leaves them unset.
                    Output.Set(context, output);
                    SelectedOutput.Set(context, output2);

                    // Tracking shows the selected entries when there are any, and all entries
                    // otherwise, as lines like "Output[0][1]" separated by asterisk rows.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (output2.Count != 0)
                        {
                            for (int i = 0; i < output2.Count; i++)
                            {
                                TrackData("", "***************************************", context);
                                for (int j = 0; j < output2[i].Count; j++)
                                {
                                    TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", output2[i][j].ToString(), context);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < output.Count; i++)
                            {
                                TrackData("", "***************************************", context);
                                for (int j = 0; j < output[i].Count; j++)
                                {
                                    TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", output[i][j].ToString(), context);
                                }
                            }
                        }
                    }

                    // The connection is closed only when the run gets here without throwing.
                    VMware.Classes.Utils.CloseConnection(connection.Get(context), svc_req);
                }
                catch (Exception ex)
                {
                    // Every failure above, including the lookup and missing-name exceptions, ends
                    // up in this message.
                    string strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Appends the full text of the inner exception when there is one.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        strError = strError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", strError, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow goes
                    // on with the outputs unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(strError);
                }
            }
        }
    }

    /// <summary>
    /// Activity that changes one or more advanced settings of a host and reports "True" or "False"
    /// depending on whether UpdateOptions succeeded.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Set Advanced Options from Host")]
    [CustomDescriptionAttribute("Updates the selected advanced settings for a specified Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ShowInToolbox(false)]
    [Designer(typeof(SetHostAdvancedOptionsDesigner))]
    public sealed class SetHostAdvancedOptions : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts Attributes as an empty collection, so the designer's collection editor and
        /// OverwriteAttribute always get a non-null list.
        /// </summary>
        public SetHostAdvancedOptions()
        {
            Attributes = new ObservableCollection<NameValuePair>();
        }

        #region Activity Parameters

        // Input and Control of the parameters
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// A plain collection set in the designer, not a workflow argument; its resolved form
        /// decides between collection mode and Key/Value mode.
        /// </summary>
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Attributes")]
        [Description("Enter Attributes as a collection for the advanced settings that you want to edit. If you enter values for this parameter, the 'Key' and 'Value' parameters will be ignored")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> Attributes { get; set; }

        /// <summary>
        /// Key and Value below are used only when the resolved attribute list is empty.
        /// </summary>
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Key")]
        [Description("Specify the key of the Option Value from the advanced settings list (the name of the setting)")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OptionValueKey { get; set; }

        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Value")]
        [Description("Specify the value of the Option Value from the advanced settings list (the value which will be set)")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Option_Value { get; set; }

        // Outputs
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the result status")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        /// <summary>
        /// Runs only when Enabled is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The resolved list is used for both validation and building the update.
                    List<NameValuePair> AttributeCollection = OverwriteAttribute(context, Attributes);
                    // status stays false unless UpdateOptions returns, and debug keeps that call's
                    // error message for tracking.
                    bool status = false;
                    string debug = string.Empty;
                    VMwareSVC.Connect svc_req = VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference hostsFolder = new ManagedObjectReference();
                    ManagedObjectReference host = new ManagedObjectReference();

                    hostsFolder = svc_req.sic.searchIndex;

                    // Host resolution works the same way as in the Get activity: an ID wins,
                    // otherwise an IP lookup.
                    if ((LocationID.Get(context) != null) && (LocationID.Get(context) != string.Empty))
                    {
                        host.type = "HostSystem";
                        host.Value = LocationID.Get(context);
                    }
                    else
                    {
                        if ((Location.Get(context) != null) && (Location.Get(context) != string.Empty))
                            host = svc_req.service.FindByIp(hostsFolder, null, Location.Get(context), false);
                        else
                            throw new Exception("The specified location is invalid or it was not found.");
                    }


                    // If the list is empty, or any entry has an empty value, Key and Value must
                    // both be filled; the list is still what gets sent whenever it is non-empty.
                    if ((AttributeCollection.Any(op => string.IsNullOrEmpty(op.Value))) || AttributeCollection.Count == 0)
                    {
                        //no attributes were filled so we try with the key and value fields
                        if ((string.IsNullOrEmpty(OptionValueKey.Get(context)) || (string.IsNullOrEmpty(Option_Value.Get(context).ToString()))))
                        {
                            TrackData("", "The specified option value key or value is not correct", context);
                            throw new Exception("The specified option value key or value is not correct");
                        }
                    }

                    // Input checks come before the host check, so a bad Key/Value is reported even
                    // when the host is also missing.
                    if (host == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    ManagedObjectReference hostAdvancedOptionMor = ((HostConfigManager)VMwareSVC.getObjectProperty(svc_req, host, "configManager")).advancedOption;
                    // The current settings are read only to learn the value type of each key being
                    // updated.
                    object[] properties = VMwareSVC.getProperties(svc_req, hostAdvancedOptionMor, new string[] { "setting" });
                    List<OptionValue> optionValues = new List<OptionValue>();

                    //construct all value options to be given as parameter to update options
                    if (AttributeCollection.Count != 0)
                    {
                        for (int i = 0; i < AttributeCollection.Count; i++)
                        {
                            OptionValue value = new OptionValue();
                            value.key = AttributeCollection[i].Name;
                            value.value = AttributeCollection[i].Value;
                            optionValues.Add(value);
                        }
                    }
                    else
                    {
                        // Single-setting mode takes its key and value from the Key and Value
                        // arguments.
                        OptionValue value = new OptionValue();
                        value.key = OptionValueKey.Get(context);
                        value.value = Option_Value.Get(context);
                        optionValues.Add(value);
                    }
                    OptionValue[] advanced_options = (OptionValue[])properties[0];

                    // Supplied keys that match no current setting are sent unconverted.
                    for (int i = 0; i < advanced_options.Length; i++)
                    {
                        OptionValue option = advanced_options[i];
                        // The key match is exact and case-sensitive, the same as in the Get
                        // activity.
                        if (optionValues.Any(opVal => opVal.key.Equals(option.key)))
                        {
                            try
                            {
                                //cast to the type of the current option value and set it in the optionValues collection
                                Type type = option.value.GetType();
                                // ToList forces the lazy Select to run, and its lambda updates
                                // each matching OptionValue in place; for example, if the current
                                // value is a long, "512" becomes 512L.
                                optionValues.Where(opVal => opVal.key.Equals(option.key)).Select(o => { o.value = Convert.ChangeType(o.value, type); return o; }).ToList();
                            }
                            catch (Exception)
                            {
                                // A value that can't be converted, such as "abc" for a numeric
                                // setting, is reported with this message through the outer catch.
                                throw new Exception("The specified option value could not be casted to the required type on VMWare");
                            }
                        }

                    }

                    // Errors from UpdateOptions are caught here, not in the outer catch, so they
                    // never honour StopOnError; they only make Output "False".
                    try
                    {
                        svc_req.service.UpdateOptions(hostAdvancedOptionMor, optionValues.ToArray());
                        status = true;
                    }
                    catch (Exception ex)
                    {
                        debug = ex.Message;
                    }

                    // bool.ToString gives "True" or "False".
                    Output.Set(context, status.ToString());

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (status)
                        {
                            TrackData("Output", "The advanced settings were set successfully", context);
                        }
                        else
                        {
                            // With tracking on, a failed update shows the service's error message.
                            TrackData("Output", debug, context);
                        }
                    }

                    // The connection is closed only when no exception reached the outer catch.
                    VMware.Classes.Utils.CloseConnection(connection.Get(context), svc_req);
                }
                catch (Exception ex)
                {
                    // Collects errors from validation, host lookup and type conversion.
                    string strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                
                    // Appends the full text of the inner exception when there is one.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        strError = strError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", strError, context);

                    // Without StopOnError set to Yes, the failure is only tracked and Output is
                    // left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(strError);
                }
            }
        }
    }
}
