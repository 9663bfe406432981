/*
 * Sets one named property of an SCCM task sequence package, as a workflow activity working through
 * the ConfigMgr WMI provider. Execute obtains a WqlConnectionManager from the Connection input,
 * counts all task sequence packages, and then calls ModifyTaskSequence. ModifyTaskSequence
 * resolves the package ID, with the ID input taking precedence over the name input, and loads the
 * package instance. It checks that PropertyName is among the instance's properties, assigns
 * PropertyValue, saves with Put and reloads with Get. The count and the boolean result are written
 * to the output arguments and optionally tracked.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using clr = System.Reflection.BindingFlags;
using System.Management;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Windows.Interop;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [CustomDescription("Modifies task sequence package")]
    [DisplayName("Modify Task Sequence Package")]
    [Designer(typeof(InfoDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ShowInToolbox(true)]
    public sealed class ModifyTaskSequencePackage : RALVIDORActivityBase
    {
        /// <summary>
        /// Held as an untyped object; Execute resolves it through Utils.PersistanceConnectionCheck
        /// and later passes it to Utils.CloseConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [DisplayName("Package Id")]
        [Description("Enter the package Id (In order to get a list of all package ids, please use 'Get Task Sequence Packages' activity) e.g 'FMP1001'. This parameter takes precedence over the 'Package Name'")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        /// <summary>
        /// Consulted only when PackageId is null or whitespace; GetPackageIdByName takes whichever
        /// matching row the provider returns first.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Package Name")]
        [Description("Enter the package name (in order to get package names, use 'Get Task Sequence Packages' activity) e.g. 'SCCMPackage'. In case of multiple packages with the same name, the first will be retrieved")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        /// <summary>
        /// Must be a key in the loaded instance's PropertyList; the list in the description is not
        /// enforced, and any other name raises an error naming it.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("Property Name")]
        [Description("Enter the property name of the task sequence package, from the following list (if they are available): ActionInProgress, BaseBoardProductID, BootIMageID, Category, Description, DriveManufacturer, DriverModel, DriverOSVersion, DriverPkgVersion, Duration, Language, ObjectPath, PackageType, PkgSourceFlag, Priority, ProgramFlags, ShareName, ShareType, SourceVersion, Type, Version")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PropertyName { get; set; }

        /// <summary>
        /// Assigned as a string through ObjectValue, whatever the property's type.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("Property Value")]
        [Description("Enter the property value of the task sequence package")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PropertyValue { get; set; }

        /// <summary>
        /// Counts every task sequence package on the server, not only the one modified.
        /// </summary>
        [DisplayName("Output Count")]
        [Description("Outputs the packages count")]
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Doubles backslashes before escaping quotes, so the added escape is not doubled again;
        /// for example, it's becomes it\'s. Null passes through, and concatenation turns it into an
        /// empty literal.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the PackageID of the first row named exactly as given, or an empty string when
        /// nothing matches.
        /// </summary>
        private string GetPackageIdByName(WqlConnectionManager connection, string name)
        {
            string query = "Select * from SMS_TaskSequencePackage where Name='" + EscapeWql(name) + "'";
            foreach (IResultObject result in connection.QueryProcessor.ExecuteQuery(query))
            {
                return result["PackageID"].StringValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns true or throws; Execute catches every exception and decides whether to rethrow.
        /// </summary>
        public bool ModifyTaskSequence(WqlConnectionManager connection, NativeActivityContext context)
        {
            try
            {
                var taskID = PackageId.Get(context);
                var taskName = PackageName.Get(context);

                if (string.IsNullOrWhiteSpace(taskID))
                {
                    if (string.IsNullOrWhiteSpace(taskName))
                    {
                        throw new Exception("Please set the 'Package Id' or the 'Package Name'");
                    }
                    else
                    {
                        taskID = GetPackageIdByName(connection, taskName);
                        if (string.IsNullOrWhiteSpace(taskID))
                        {
                            throw new Exception("The task sequence could not be found");
                        }
                    }
                }

                // Loads the package by key path; an ID resolved from a name is escaped again here.
                IResultObject taskSequencePackage = connection.GetInstance("SMS_TaskSequencePackage.PackageId='" + EscapeWql(taskID) + "'");
                Dictionary<string, string> propList = taskSequencePackage.PropertyList;

                string name = PropertyName.Get(context);
                string value = PropertyValue.Get(context);

                // A name absent from PropertyList is rejected before anything is written; a null
                // PropertyName makes ContainsKey throw, which Execute reports like any other
                // error.
                if (propList.ContainsKey(name))
                {
                    taskSequencePackage[name].ObjectValue = value;
                    // Put writes the changed instance back through the provider, and Get then
                    // refreshes the local object.
                    taskSequencePackage.Put();
                    taskSequencePackage.Get();
                    return true;
                }
                else
                {
                    throw new Exception("The property " + name + " does not exist");
                }
            }
            catch(SmsException exSMS)
            {
                // Provider errors are echoed to the console and rethrown so Execute can build and
                // track its message.
                Console.WriteLine("Failed to create package. Error: " + exSMS.Message);
                throw exSMS;
            }
        }


        /// <summary>
        /// Enumerates all SMS_TaskSequencePackage rows to count them; returns 0 if the query is
        /// rejected by IsQueryValid or returns nothing.
        /// </summary>
        private int CountPackages(WqlConnectionManager connection)
        {
            string qryVM = "select * from sms_tasksequencepackage";
            int count = 0;

            if (connection.IsQueryValid(qryVM))
            {
                foreach (IResultObject oType in connection.QueryProcessor.ExecuteQuery(qryVM))
                {
                    count++;
                }
            }
            return count;
        }


        /// <summary>
        /// Does nothing unless Enabled equals the name of the YesNo member with value 0. Counting
        /// precedes the modification, so a failed lookup still performs the count query first.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Run if able
            if (Enabled == ((YesNoEditor.YesNo)0).ToString())
            {
                try
                {
                    WqlConnectionManager connMgr = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    int count = CountPackages(connMgr);

                    var result = ModifyTaskSequence(connMgr, context);

                    Output.Set(context, result);
                    OutputCount.Set(context, count);

                    if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                    {
                        TrackData("Output", "Task Sequence Packages Count: " + count.ToString(), context);
                        if (result)
                        {
                            TrackData("Output", "Task Sequence Packages Modified", context);
                        }
                        else
                        {
                            TrackData("Output", "Task Sequence Packages failed to be modified", context);
                        }

                    }
                    Classes.Utils.CloseConnection(connection.Get(context), connMgr);
                }
                catch (Exception ex)
                {
                    // Example: a missing property yields: An error has occurred. The error is "The
                    // property X does not exist". Any inner exception text is appended on a new
                    // line.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The message is always tracked; it is rethrown only when StopOnError matches
                    // the zero member, so otherwise the activity completes without setting
                    // outputs.
                    TrackData("", message, context);
                    // Option to continue on error
                    if (StopOnError == ((YesNoEditor.YesNo)0).ToString()) { throw new Exception(message); }
                }
            }
        }
    }
}
