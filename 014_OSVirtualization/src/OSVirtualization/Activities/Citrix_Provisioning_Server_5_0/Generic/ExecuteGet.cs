/*
 * Workflow activity that runs a get command against the PVS SOAP command set and exposes the reply
 * as a flat list of name-value rows, a row count, one chosen property value and a status message.
 * Execute gets a client from the Connection argument through HelperPVS, copies the Record pairs
 * into a parameter array, splits the Fields text into a field list, and calls ExecuteGet with no
 * sort field and ascending order. Each returned pair becomes one two-item row, so Output does not
 * keep the boundaries between records. Outputs can be tracked, the connection is closed through
 * HelperPVS, and failures are tracked and rethrown only when StopOnError is Yes.
 */
namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic
{
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.ObjectModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
    using System.Activities.Presentation.PropertyEditing;

    [DisplayName("Execute Get")]
    [CustomDescriptionAttribute("Citrix PVS - SOAP executeGet")]
    [ShowInToolbox(true)]
    [Designer(typeof(ExecuteGetDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    public sealed class ExecuteGet : RALVIDORActivityBase
	{
        public ExecuteGet()
        {
            this.record = new ObservableCollection<NameValuePair>();
            // The default command is the AuthGroup name taken from the editor's operations enum.
            this.command = ProvisioningGetOperationsEditor.ProvisioningGetOperations.AuthGroup.ToString();
            // Output starts as an unbound OutArgument instance rather than null.
            this.Output = new System.Activities.OutArgument<Collection<Collection<string>>>();
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Property Name")]
        [Description("Enter the name of the property for which you want to output the value")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> propertyName { get; set; }

        /// <summary>
        /// The text is split on commas without trimming, so "name, description" is sent as "name"
        /// and " description".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Fields")]
        [Description("Enter the fields (comma separated) to be extracted by the ExecuteGet command")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> field { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output guid")]
        [Description("Outputs resulting GUID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputGUID { get; set; }

        /// <summary>
        /// Each inner collection holds exactly two strings, the key first and then the value.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output collection")]
        [Description("Output collection with items made of 2 columns subcollection (name, value)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// This counts pairs rather than records: two records of three fields each give 6.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Row Count")]
        [Description("Outputs row count of the returned values")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        /// <summary>
        /// If several pairs have a key that matches, this holds the value of the last one seen.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Property Value")]
        [Description("Outputs the value of the property specified in the 'Property Name' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputElementValue { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("ExecuteGet command")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ProvisioningGetOperationsEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> command { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Record")]
        [Description("Enter parameters for ExecuteGet command")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> record { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host connection.The Output from Connect to PVS activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes name skips everything, and no output is
            // written.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    List<NameValuePair> propInfo = base.OverwriteAttribute(context, record);

                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.CommandSetClient pvsClient = RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CheckPersistanceConnection(session.Get(context));

                    System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>> retColl = new System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>>();
                    KeyValuePair<string, string>[][] records = new KeyValuePair<string, string>[10][]; 
                    // The array is filled by the loop below, from slot 0 up to slot propInfo.Count
                    // - 1, in list order.
                    KeyValuePair<string, string>[] parameters=new KeyValuePair<string,string>[propInfo.Count];
                    // fields starts as an empty array, so a blank Fields value still passes a
                    // non-null list to the call.
                    string[] fields = new string[0];
                    int index=-1;

                    foreach (NameValuePair inParam in propInfo)
                    {                        
                        index = index + 1;
                        parameters[index] = new KeyValuePair<string, string>(inParam.Name, inParam.Value);
                    }
                    index = -1;
                    // Null and the empty string both leave fields as the empty array.
                    if (field.Get(context) != null && field.Get(context) != string.Empty)
                    {
                        fields=field.Get(context).Split(',');
                    }

                    // The sort field is null and ascending is true; the reply rows come back
                    // through the records out argument, one inner array of key-value pairs per
                    // record.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.MapiReturn mapiRetInfo = pvsClient.ExecuteGet(out records, command.Get(context), parameters, null, true, fields);

                    foreach (var i in records)
                    {
                        foreach (KeyValuePair<string, string> pair in i)
                        {                            
                            // Records are flattened here: two records of three pairs each produce
                            // six rows, each holding [key, value].
                            retColl.Add(new System.Collections.ObjectModel.Collection<string>(){pair.Key, pair.Value});

                            // Reading or trimming Property Name can throw, for example when it is
                            // not set; the empty catch ignores that, so row collection carries on.
                            try
                            {
                                // Only the property name is trimmed, and the comparison with the
                                // key is case-sensitive.
                                if (propertyName.Get(context).Trim() == pair.Key)
                                {
                                    // Each later match overwrites the earlier one, so when the
                                    // same key appears in several records, the value from the last
                                    // record wins.
                                    OutputElementValue.Set(context, pair.Value);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // The count is that of the flattened rows, so it equals the total number of
                    // pairs returned.
                    OutputRows.Set(context, retColl.Count);

                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("OutputRows", retColl.Count.ToString(), context);
                    }
                    
                    Output.Set(context, retColl);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {                        
                        // Each row is tracked after a separator line, with one entry per cell
                        // labelled by row and column; for example, "Output collection[0][1]" is
                        // the first row's value.
                        for (int i = 0; i < retColl.Count; i++)
                        {
                            this.TrackData(string.Empty, "***************************************", context);
                            for (int k = 0; k < retColl[i].Count; k++)
                            {
                                this.TrackData("Output collection[" + i.ToString() + "][" + k.ToString() + "]", retColl[i][k].ToString(), context);                                
                            }
                        }
                    }
                    // The status comes from the reply's message field and is set after Output and
                    // OutputRows.
                    string retVal= mapiRetInfo.message.ToString();
                    OutputStatus.Set(context, retVal);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The status is read back from the context just after it was set, so the
                        // tracked value equals retVal.
                        this.TrackData("Output status", OutputStatus.Get(context), context);
                    }

                    // This is reached only when every step above succeeded; an exception skips it
                    // and goes to the catch block.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CloseConnection(session.Get(context), pvsClient);
                }
                catch (System.Exception exc)
                {
                    // The exception message is wrapped in quotes, and the full inner exception
                    // text is added when one exists.
                    string message = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    // The error is tracked with an empty label before deciding whether to stop.
                    this.TrackData("", message, context);

                    // If StopOnError is not Yes the error is swallowed, and any outputs not yet
                    // set stay unset.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new System.Exception(message);
                }
            }
        }
    }
}
