/*
 * Turns a DataCore client's multipath and ALUA settings on or off through PowerShell, and returns
 * the client's resulting properties as "Name : Value" strings. The constructor sets both flags to
 * the False text. Execute builds the script as the connection text, then Set-DcsClientProperties,
 * then the disconnect text, and runs it. It then gathers the non-null properties of every returned
 * object that has an id property. An empty gathered list counts as failure. The same list becomes
 * the Output argument and, when tracking is on, one tracked entry per string.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Set Client Properties")]
    [CustomDescription("Sets the data for a specific client from the specified DataCore account")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(DCSetClientPropertiesDesigner))]

    public sealed class DCSetClientProperties : RALVIDORActivityBase
    {
        public DCSetClientProperties()
        {
            // These defaults give both flags text that Convert.ToBoolean can parse, so Execute
            // works even if the designer never changes them.
            Multipath = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            ALUA = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Client Name")]
        [Description("Enter the  name or ID that identifies the client")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Client { get; set; }

        /// <summary>
        /// This is a plain string fixed at design time, not an InArgument. Convert.ToBoolean
        /// accepts True or False in any letter case with surrounding spaces, and treats null as
        /// false. Any other text throws a FormatException, which the catch block handles.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Multipath")]
        [Description("Select TRUE to enable the multipathing or FALSE otherwise. After this function is enabled, any virtual disk then served to a client will have one path from the client to each server")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [Browsable(true)]
        public string Multipath { get; set; }

        [Category("Parameters")]
        [DisplayName("ALUA")]
        [Description("Select TRUE to enable the ALUA support or FALSE otherwise. After this function is enabled, any virtual disk then served to a client will have support for SCSI-3 target port group commands. Multipathing must be enabled in order to enable ALUA support")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [Browsable(true)]
        public string ALUA { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of information about the client host")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }



        /// <summary>
        /// The steps are: check Enabled, build and run the script, collect properties, then set
        /// Output and track.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DataCoreConnection conn = (DataCoreConnection)session.Get(context);
                                     string script = Decrypt.TripleDES(conn.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // Each flag becomes a PowerShell literal. For example, Multipath "True" and
                    // ALUA "False" produce "-Multipath $true -ALUA $false".
                    string _multipath = Convert.ToBoolean(Multipath) ? "$true" : "$false";
                    string _alua = Convert.ToBoolean(ALUA) ? "$true" : "$false";
                    // The client name is single-quote escaped, so a'b is passed as 'a''b'. A null
                    // name becomes ''.
                    script += " Set-DcsClientProperties -Client '" + CodeGeneration.EscapeSingleQuotedStringContent(Client.Get(context) ?? string.Empty) + "' -Multipath " + _multipath + " -ALUA " + _alua + " ; ";
                    script += conn.getDisconnectString();
                    PowerShell powerShellInstance = PowerShell.Create();

                    powerShellInstance.AddScript(script);

                    var output = powerShellInstance.Invoke();
                    powerShellInstance.Runspace.Close();
                    powerShellInstance.Dispose();
                    Collection<string> ret = new Collection<string>();
                    foreach (var item in output)
                    {

                        // The id match ignores case and surrounding spaces. Only objects that pass
                        // it contribute properties.
                        if (item.Properties.Any(x => x.Name.Trim().ToLower().Equals("id")))
                        {
                            foreach (PSPropertyInfo prop in item.Properties)
                            {
                                // Properties with a null value are skipped. A property Id with
                                // value 12 becomes "Id : 12".
                                if (prop.Value != null)
                                {
                                    ret.Add(prop.Name + " : " + prop.Value.ToString());
                                }
                            }
                        }

                    }

                    // Throwing here sends the run through the catch block, so Output is never set
                    // to an empty list.
                    if (ret.Count == 0) { throw new Exception("The specified client could not be modified"); }
                    Output.Set(context, ret);


                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string retVal in ret)
                        {
                            // The key is the text before the first colon, which keeps the trailing
                            // space of the " : " separator. Substring skips that colon and keeps
                            // everything after it. For example, "Path : C:\x" gives key "Path "
                            // and value " C:\x".
                            string key = retVal.Split(':')[0];
                            TrackData(key, retVal.Substring(key.Length + 1), context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception adds its full ToString text, including its type and
                    // stack trace.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked with an empty key. It is rethrown as a new plain
                    // Exception only when StopOnError is Yes; otherwise the activity ends normally
                    // with Output unset.
                    TrackData("", errorMessage, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
