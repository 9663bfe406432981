/*
 * Looks up the SCCM application whose LocalizedDisplayName exactly matches the Application Name
 * argument and returns the text of the first SoftwareVersion element in that application's
 * SDMPackageXML. Execute gets a WqlConnectionManager from the Connection argument and passes it to
 * RunQuery. It then writes the result to Output, optionally tracks it, and closes the connection.
 * Any failure goes to one catch, which tracks the message and rethrows only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using System.Xml;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Class <c>GetLocalizedNameVersion</c>
    /// Retrieves the LocalizedName Software version
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [DisplayName("Get Localized Name Version")]
    [ShowInToolbox(true)]
    [CustomDescription("Gets application software version property assigned from a content package")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    public sealed class GetLocalizedNameVersion : RALVIDORActivityBase
    {
        #region Constructors

        public GetLocalizedNameVersion() : base() { }

        #endregion
        #region Parameters

        /// <summary>
        /// Gets/sets the SCCM connection
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Gets/sets the application name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Application Name")]
        [Description("Enter the application name e.g. 'win10_install'")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApplicationName { get; set; }

        #endregion
        #region Result

        /// <summary>
        /// Scans SMS_Application rows and stops at the first whose LocalizedDisplayName equals
        /// ApplicationName by ordinal, case-sensitive string equality, so 'Win10_Install' does not
        /// match 'win10_install'. Returns "" when IsQueryValid rejects the query or no row matches,
        /// and the caller cannot tell that apart from an empty version.
        /// </summary>
        private string RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            string szQuery = "select * from SMS_Application";
            string sdmPackageXml = "";

            if (connection.IsQueryValid(szQuery))
            {
                foreach (IResultObject row in connection.QueryProcessor.ExecuteQuery(szQuery))
                {
                    // Get reloads the row from the provider before its properties are read,
                    // including the SDMPackageXML used below.
                    row.Get();
                    if (row["LocalizedDisplayName"].StringValue == ApplicationName.Get(context))
                    {

                        sdmPackageXml = row["SDMPackageXML"].StringValue;
                        XmlDocument xml = new XmlDocument();
                        // LoadXml throws XmlException on empty or malformed XML, and that
                        // exception leaves RunQuery and reaches the catch in Execute.
                        xml.LoadXml(sdmPackageXml);
                        // The first SoftwareVersion element in document order wins. If there is
                        // none, the XmlNodeList indexer returns null, reading InnerText throws
                        // NullReferenceException, and Execute's catch handles it.
                        return xml.GetElementsByTagName("SoftwareVersion")[0].InnerText;
                    }

                }
            }
            return "";
        }

        /// <summary>
        /// Receives the version string from RunQuery, or "" when nothing matched. It stays unset
        /// when the activity is disabled or fails before Output.Set runs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the Application Software Version property")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        #region Execute

        /// <summary>
        /// Overrides the Execute() method for the activity library
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            //check if activity is enabled
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // connect to SCCM
                    WqlConnectionManager sccmConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    string retVal = RunQuery(context, sccmConnection);

                    Output.Set(context, retVal);

                    //track outputs
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracked as a single entry: a version of 1.2.0 gives 'Localized Name
                        // Version:1.2.0', and an empty result still gives 'Localized Name
                        // Version:'.
                        TrackData("Output", "Localized Name Version:"+ retVal, context);
                    }

                    //Close the connection to SCCM 
                    Classes.Utils.CloseConnection(connection.Get(context), sccmConnection);

                }
                //catch error
                catch (Exception ex)
                {
                    //generic error
                    string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // InnerException.ToString() includes the inner type, message and stack trace,
                    // so the tracked text can run over many lines.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    /*
                     * Track the error for debugging purposes
                     * */
                    TrackData("", errMessage, context);

                    //if stop on error is set to yes, throw exception and stop process
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Callers see a plain Exception carrying only the built text, not the
                        // original exception type. When StopOnError is not Yes, the error is only
                        // tracked and the activity completes normally.
                        throw new Exception(errMessage);
                    }
                }
            }
        }
        #endregion
    }
}
