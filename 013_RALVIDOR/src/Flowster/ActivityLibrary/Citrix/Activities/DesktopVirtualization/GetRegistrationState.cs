/*
 * Lists the machines in a catalog whose broker registration state is anything other than
 * Registered, returning each as a dictionary of MachineName, CatalogName and RegistrationState.
 * Execute resolves the connection, runs one PowerShell pipeline through it, copies each returned
 * object's non-null properties into a dictionary, sets the output collection and optionally tracks
 * every entry. The connection is passed to HelperXenapp.CloseConnection only after the script and
 * tracking finish without an exception. Failures follow a two-level catch that tracks the error
 * and throws only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    using System;
    using RALVIDOR.Helpers.Cryptography;
    using System.Activities;
    using System.Activities.Tracking;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.ObjectModel;
    using System.Management.Automation;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Linq;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using ActivityLibrary.Citrix.Classes;
    using ActivityLibrary.Citrix.Designers.DesktopVirtualization;

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Registration State")]
    [CustomDescription("Returns the registration state of the specified Machine Catalog")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetRegistrationStateDesigner))]
    public sealed class GetRegistrationState : RALVIDORActivityBase
    {
        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        public GetRegistrationState()
        {
        }


        /// <summary>
        /// PS connection (object)
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;

        }

        /// <summary>
        /// Catalog name (string)
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Catalog Name")]
        [Description("Specify the catalog name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName
        {
            get;
            set;

        }
        
        /// <summary>
        /// output (Collection<Dictionary<string, string>>)
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Machines")]
        [Description("Outputs a collection of dictionaries containing the machine names, catalog names and registration states. In order to use the output you can iterate through the elements and use the GeyKeyValuePair activity with the keys: 'MachineName', 'CatalogName' and 'RegistrationState'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Dictionary<string, string>>> OutputMachines
        {
            get;
            set;

        }

        void TrackData(string title, string data, NativeActivityContext context)
        {

            CustomTrackingRecord record = new CustomTrackingRecord("*");
            record.Data.Add("", data);
            context.Track(record);
        }

        /// <summary>
        /// Activity code
        /// </summary>
        /// <param name="context">NativeActivityContext</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs and OutputMachines stays unset unless Enabled equals the name of the
            // Yes member.
            if (Enabled == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    // The connection argument here has no RequiredArgument attribute, so an unset
                    // value still reaches CheckPersistanceConnection; any exception it raises is
                    // reported by the outer catch.
                    DesktopVirtualizationConnection conn = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    try
                    {
                        // The pvs* snap-in is loaded in the same script, before the broker query
                        // runs.
                        string psscript = " Add-PSSnapin pvs* ; ";
                        // The catalog name is used in a -like comparison inside single quotes with
                        // each embedded ' doubled, so wildcards such as * can match several
                        // catalogs while a name like Sales'Pool stays one literal. Machines are
                        // filtered to a non-Registered state and reduced to the three properties
                        // that become the dictionary keys.
                        psscript += " Get-BrokerMachine -AdminAddress '" +Decrypt.TripleDES(conn.Server, Globals.GetString(Globals.lsb)) + "' | where {$_.CatalogName -like '" + (CatalogName.Get(context) ?? string.Empty).Replace("'", "''") + "' } | where {$_.RegistrationState -ne 'Registered' } | select MachineName, CatalogName, RegistrationState ;";

                        Collection<PSObject> sitecmd = conn.RunScript(psscript, true);
                        Collection<Dictionary<string, string>> services = new Collection<Dictionary<string, string>>();

                        // i runs from 1 to Count and reads element i - 1, so each returned object
                        // is visited once, in order.
                        for (int i = 1; i <= sitecmd.Count(); i++)
                        {
                            Dictionary<string, string> dict = new Dictionary<string, string>();
                            foreach (PSPropertyInfo psProp in sitecmd[i - 1].Properties)
                            {
                                // Properties whose value is null are left out, so such a machine
                                // yields a dictionary without that key.
                                if (psProp.Value != null)
                                {
                                    dict.Add(psProp.Name, psProp.Value.ToString());
                                }
                            }
                        
                            services.Add(dict);
                           
                        }
                        OutputMachines.Set(context, services);

                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {

                            foreach (Dictionary<string, string> dict in services)
                            {
                                // The three keys are read by indexer, so a dictionary missing one
                                // of them raises KeyNotFoundException, which the inner catch
                                // reports as a PowerShell invoke error.
                                TrackData("MachineName", dict["MachineName"], context);
                                TrackData("CatalogName", dict["CatalogName"], context);
                                TrackData("RegistrationState", dict["RegistrationState"], context);
                            }
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        // Rethrowing here skips CloseConnection below; the new exception holds
                        // only the prefixed message and no InnerException.
                        TrackData("", " Powershell invoke error: " + ex.Message , context);
                        throw new Exception(" Powershell invoke error: " + ex.Message );
                    }

                    // Reached only when the inner block completed; the helper receives both the
                    // original argument and the resolved connection.
                    HelperXenapp.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception ex)
                {

                    // Combines the caught message with the text of its inner exception when there
                    // is one.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errorMessage, context);

                    // With StopOnError not Yes the error is only tracked and the workflow
                    // continues.
                    if (StopOnError == (RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception(errorMessage);
                }
            }
        }

    }
}
