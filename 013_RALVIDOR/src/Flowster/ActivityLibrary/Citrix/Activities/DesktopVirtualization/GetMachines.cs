/*
 * Queries Citrix broker machines over a connection from an earlier connect activity, optionally
 * filtered by delivery group name and catalog name. The machines are exposed three ways: as the
 * raw PSObjects, as a list of name/value pairs per machine, and as a count. The PowerShell script
 * writes the count first and the machines after it, so the parsing reads entry 0 as the count and
 * entries 1 onward as machines. Only non-blank string properties become pairs. When TrackOutputs
 * is Yes, the count and every pair are also written as tracking records. Errors follow the base
 * class StopOnError setting.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Machines")]
    [CustomDescriptionAttribute("Retrieves servers from the specified worker group or delivery group")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetMachinesDesigner))]

    public sealed class GetMachines : RALVIDORActivityBase
    {
        public GetMachines()
            : base()
        {
        }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Optional. A blank value adds no -DesktopGroupName argument to the query.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DeliveryGroupName")]
        [Description("Specify the delivery group name that contains the machine(s) to retrieve")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DesktopGroupName { get; set; }

        /// <summary>
        /// Optional. A blank value adds no -CatalogName argument; when both names are set, both
        /// arguments go to the same Get-BrokerMachine call.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CatalogName")]
        [Description("Specify the catalog name that contains the machine(s) to retrieve")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a Collection<System.Management.Automation.PSObject> that represents the machine(s) retrieved. This can be used as input for other activities that expect a collection of BrokerMachine objects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> Machines { get; set; }

        /// <summary>
        /// Parallel to Machines: inner collection i holds the non-blank string properties of
        /// machine i as name/value pairs.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Machines Collection")]
        [Description("Outputs a collection of collections containing the BrokerMachine Type items with their properties. To use the elements of the collection, use the 'Get KeyValuePair' activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<KeyValuePair<string, string>>>> MachinesCollection { get; set; }

        /// <summary>
        /// Always equals the number of entries placed in Machines, including the corrected
        /// single-machine case below.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of machines retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> MachinesCount { get; set; }

        /// <summary>
        /// Writes data as a custom tracking record named "*", with the data stored under an empty
        /// key.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            var myRecord = new System.Activities.Tracking.CustomTrackingRecord("*") { Data = { { "", data } } };
            context.Track(myRecord);
        }

        /// <summary>
        /// Doubles every ASCII and typographic single quote so the value stays literal inside a
        /// single-quoted PowerShell string. For example, Sales'EU becomes Sales''EU. Null gives an
        /// empty string.
        /// </summary>
        private static string EscapeScriptValue(string value)
        {
            var escaped = new StringBuilder();
            foreach (char c in value ?? "")
            {
                if ("'\u2018\u2019\u201A\u201B".IndexOf(c) >= 0)
                {
                    escaped.Append(c);
                }
                escaped.Append(c);
            }
            return escaped.ToString();
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var dvc = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    try
                    {
                        // Collects the optional filter arguments. For example, group Sales and
                        // catalog Win10 give " -DesktopGroupName 'Sales' -CatalogName 'Win10'".
                        // When both are blank the string stays empty and the query is unfiltered.
                        string deliverygroupnamevar = "";
                        if (!string.IsNullOrWhiteSpace(DesktopGroupName.Get(context)))
                        {
                            deliverygroupnamevar = string.Format(" -DesktopGroupName '{0}'", EscapeScriptValue(DesktopGroupName.Get(context)));
                        }
                        if (!string.IsNullOrWhiteSpace(CatalogName.Get(context)))
                        {
                            deliverygroupnamevar += string.Format(" -CatalogName '{0}'", EscapeScriptValue(CatalogName.Get(context)));
                        }
                        // The output order matters: $machines.Count is written before the machines
                        // themselves, and the parsing below reads results by that position.
                        string script = string.Format("$machines = Get-BrokerMachine -AdminAddress '{0}' {1} ;", Decrypt.TripleDES(dvc.Server, Globals.GetString(Globals.lsb)), deliverygroupnamevar);
                        script += "$machines.Count;";
                        script += "$machines;";
                        Collection<PSObject> result = dvc.RunScript(script,true);
                        
                        int machinesCount = 0;
                        // Entry 0 is the count written by the script. A null entry leaves
                        // machinesCount at 0, and the cast expects an int.
                        if (result[0] != null)
                        {
                            machinesCount = (int)result[0].BaseObject;
                        }

                        var machinesRetrieved = new Collection<PSObject>();
                        var collectionMachinesInfo = new Collection<Collection<KeyValuePair<string, string>>>();
                        // A count of 0 with an object in result[1] is treated as one machine, and
                        // the count is set to 1. If result[1] is null, nothing is added and only a
                        // tracking record is written.
                        if (machinesCount == 0)
                        {
                            if (result[1] != null)
                            {
                                machinesRetrieved.Add(result[1]);
                                var machinesinfo = new Collection<KeyValuePair<string, string>>();
                                foreach (var machProp in result[1].Properties)
                                {
                                    // The as-cast gives null for any non-string value, such as a
                                    // number or a date, so only non-blank string properties are
                                    // kept.
                                    if (!string.IsNullOrWhiteSpace(machProp.Value as string))
                                    {
                                        machinesinfo.Add(new KeyValuePair<string, string>(machProp.Name, machProp.Value.ToString()));
                                    }
                                }
                                collectionMachinesInfo.Add(machinesinfo);

                                machinesCount = 1;
                            }
                            else
                            {
                                TrackData("", "No machines found",context);
                            }
                        }
                        else
                        {
                            // Entries 1 through machinesCount are the machines, because entry 0 is
                            // the count. For example, a count of 3 reads result[1], result[2] and
                            // result[3].
                            for (int i = 1; i <= machinesCount; i++)
                            {
                                machinesRetrieved.Add(result[i]);
                                var machinesinfo = new Collection<KeyValuePair<string, string>>();
                                foreach (var machProp in result[i].Properties)
                                {
                                    if (!string.IsNullOrWhiteSpace(machProp.Value as string))
                                    {
                                        machinesinfo.Add(new KeyValuePair<string, string>(machProp.Name, machProp.Value.ToString()));
                                    }
                                }
                                collectionMachinesInfo.Add(machinesinfo);
                            }
                        }

                        // Outputs are set even when nothing was found, so downstream activities
                        // get empty collections and a count of 0.
                        Machines.Set(context, machinesRetrieved);
                        MachinesCount.Set(context, machinesCount);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Number of machines", machinesCount.ToString(),context);
                        }

                        MachinesCollection.Set(context, collectionMachinesInfo);

                        if (TrackOutputs==YesNoEditor.YesNo.Yes.ToString())
                        {
                            // A separator record comes before each machine's pairs so their
                            // tracking records can be told apart.
                            for (int i = 0; i < collectionMachinesInfo.Count; i++)
                            {
                                TrackData("", "******************************************",context);
                                foreach (KeyValuePair<string,string> kvp in collectionMachinesInfo[i])
                                {
                                    TrackData("Machine[" + i.ToString() + "]", kvp.Key + ":" + kvp.Value,context);
                                }
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        // Rethrows with a prefix so the outer handler can track the message and
                        // apply StopOnError.
                        throw new System.Exception(" Powershell invoke error: " + ex.Message);
                    }
                    // Reached only when the inner block succeeds, because its catch always
                    // rethrows. An exception from CloseConnection itself goes to the outer
                    // handler.
                    HelperXenapp.CloseConnection(connection.Get(context), dvc);
                }
                catch (Exception ex)
                {
                    string strErrorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Exceptions rethrown above carry no InnerException, so this detail only shows
                    // for errors raised outside the inner block.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strErrorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", strErrorMessage, context);
                    // When StopOnError is not Yes, the error is only tracked, and the outputs stay
                    // unset for this run.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new System.Exception(strErrorMessage); }
                }
            }
        }
    }
}
