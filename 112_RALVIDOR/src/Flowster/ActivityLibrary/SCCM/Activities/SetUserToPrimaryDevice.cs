/*
 * Creates a user-device affinity in SCCM by calling SMS_UserMachineRelationship.CreateRelationship
 * and exposes the return code to the workflow. Execute resolves the connection through
 * Utils.PersistanceConnectionCheck and reads the server name and site code from it. It then
 * converts the affinity type text to an integer and calls CallMethod with a fixed type ID of 1.
 * The return code goes to OutputCode, and zero versus nonzero picks "True" or "False" for Output
 * and for the tracked value. Errors become one tracked message, rethrown only when StopOnError is
 * Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Activity for the SCCM toolbox branch; it runs only when Enabled is Yes, and constructing it
    /// presets the affinity type.
    /// </summary>
    [DisplayName("Set User To Primary Device")]
    [CustomDescription("Sets a primary device(Device Affinity)")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(AddSCCM))]

    [ShowInToolbox(true)]

    public sealed class SetUserToPrimaryDevice : RALVIDORActivityBase
    {
        /// <summary>
        /// The implicit string-to-InArgument conversion presets AffinityType to the literal "2", so
        /// a new instance sends SourceId 2 unless it is changed.
        /// </summary>
        public SetUserToPrimaryDevice()
        {
            AffinityType = "2";
        } 
        

        /// <summary>
        /// Passed to CreateRelationship as text under MachineResourceId, with no numeric
        /// conversion.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Computer Id")]
        [Description("Enter the Computer Id e.g. 16777219")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
         typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineResId { get; set; }

        /// <summary>
        /// Sent as UserAccountName exactly as entered, with no escaping or trimming.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Enter the unique username (an existing username) e.g. Domain\\DemoUser. If the user does not exist the activity will not throw an exception")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
         typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Converted with Convert.ToInt32 in Execute: "2" gives 2, a null value gives 0, and
        /// non-numeric text throws FormatException into the catch.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Source Id")]
        [Description("Enter the affinity type(source id) e.g. 1 - Software Catalog(The end user enabled the relationship by selecting the option in the AppCatalog Web page), 2 - Administrator(An administrator created the relationship manually in the UI), 3 - User(Unused/deprecated), 4 - Usage Agent(The threshold of activity triggered a relationship to be created), 5 - Device Management(The user/device were tied together during enrollment), 6 - OSD(The user/device were tied together as part of OSD imaging), 7 - Fast Install(The user/device were tied together temporarily to enable an on-demand install from the catalog if no UDA relationship installed before the Install was triggered), 8 - Exchange Server Connector(The device was provisioned through EAS). Default value is 2")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> AffinityType { get; set; }

      #region Output
        /// <summary>
        /// "True" only when the return code is 0, otherwise "False"; left unset when an exception
        /// is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
           typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Raw ReturnValue from CreateRelationship, set before Output.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output result code")]
        [Description("Outputs the result code - 0 if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCode { get; set; }
        #endregion



        #region connection

        /// <summary>
        /// Cast to WqlConnectionManager after PersistanceConnectionCheck, and passed to
        /// Utils.CloseConnection only on the success path.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        #endregion
        /// <summary>
        /// Reads ServerName and ConnectedSiteCode from the connection's named values and returns
        /// them under the keys Machine and SiteCode; no server query is made.
        /// </summary>
        public Dictionary<string, string> GetDataResLocationID(WqlConnectionManager connection)
        {
            var machine = connection.NamedValueDictionary["ServerName"].ToString();
            var siteCode = connection.NamedValueDictionary["ConnectedSiteCode"].ToString();
            Dictionary<string, string> sccmPaths = new Dictionary<string, string>()
            {
                { "Machine", machine}, {"SiteCode", siteCode }
            };
            
            return sccmPaths;

        }
        /// <summary>
        /// Calls the class-level CreateRelationship method with four named parameters and returns
        /// its ReturnValue as an int. An SmsException becomes a plain Exception whose message is
        /// its Details text; other exceptions pass through.
        /// </summary>
        public int CallMethod(WqlConnectionManager connectionManager, string resourceId, int sourceId, int typeId, string accountName)
        {
           
            try
            {
                Dictionary<string, object> iDictionary = new Dictionary<string, object>();

                iDictionary["MachineResourceId"] = resourceId;
                iDictionary["SourceId"] = sourceId;
                iDictionary["TypeId"] = typeId;
                iDictionary["UserAccountName"] = accountName;



                var connMethodResult = connectionManager.ExecuteMethod("SMS_UserMachineRelationship",
                    "CreateRelationship", iDictionary);
                var returnValue = connMethodResult["ReturnValue"];
                int localResult = returnValue.IntegerValue;
                return localResult;
            }
            catch (Microsoft.ConfigurationManagement.ManagementProvider.SmsException sccmEx)
            {
                throw new Exception(sccmEx.Details);
            }

        }
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var connTemp = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    var serverDetails = GetDataResLocationID((WqlConnectionManager)connTemp);
                    // Example: AffinityType "4" becomes source 4 and is sent as SourceId alongside
                    // TypeId 1.
                    var source = Convert.ToInt32(AffinityType.Get(context));

                    // TypeId is always 1 from this activity; only SourceId varies.
                    int retVal = CallMethod((WqlConnectionManager)connTemp,
                        MachineResId.Get(context),
                        source,
                        1,
                        Username.Get(context)
                        );

                    // A nonzero code does not throw; it is stored here and only shapes Output and
                    // the tracked value.
                    OutputCode.Set(context, retVal);
                    if (retVal == 0)
                    {
                        Output.Set(context, "True");
                    }
                    else
                    {
                        Output.Set(context, "False");
                    }

                    if(TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if(retVal ==0)
                        {
                            this.TrackData("Output", "True", context);
                        }
                        else
                        {
                            this.TrackData("Output", "False", context);
                        }

                    }
                    // Reached only when nothing above threw; an exception skips this call.
                    Classes.Utils.CloseConnection(connection.Get(context), (WqlConnectionManager)connTemp);
                }

                catch (Exception ex)
                {
                    // The exception message in quotes, plus the full inner exception text on a
                    // second line when one exists.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errMsg, context);

                    // When StopOnError is anything but Yes, the error is only tracked and the
                    // workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }

                }
            }
        }



    }

}
