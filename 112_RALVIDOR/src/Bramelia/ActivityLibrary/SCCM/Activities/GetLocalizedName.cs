/*
 * Finds the application whose LocalizedDisplayName equals the given name, and returns the text of
 * the first Title element in that application's SDMPackageXML. RunQuery fetches every application,
 * reloads each one and compares names until it finds the first match. It returns an empty string
 * when no application matches. Execute runs only when the activity is enabled, resolves the
 * connection, calls RunQuery, sets and optionally tracks the result, and then closes the
 * connection. Failures become one tracked message, which is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Windows;
    using Flowster.Common.ActivityLibrary.Attributes;
    using Flowster.Common.ActivityLibrary.Classes;
    using Microsoft.ConfigurationManagement.ManagementProvider;
    using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

    /// <summary>Localized Name activity</summary>
    [DisplayName("Get Localized Name")]
    [CustomDescription("Gets application localized name property assigned from a content package")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [System.ComponentModel.Designer(typeof(Flowster.ActivityLibrary.CISCOUCS.Designers.InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetLocalizedName : RALVIDORActivityBase
    {
        /// <summary>Initializes a new instance of the GetLocalizedName class</summary>
        public GetLocalizedName()
            : base()
        {
        }

        /// <summary>Gets or sets connection</summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>Gets or sets application name</summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Application Name")]
        [Description("Enter the application name e.g. 'win10_install'")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ApplicationName { get; set; }

        /// <summary>Runs the query for the application</summary>
        /// <param name="context">context</param>
        /// <param name="connection">connection</param>
        /// <returns>Localized name of the application, or an empty string if not found</returns>
        private string RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            // Selects every application without a filter, because the name comparison is done in
            // code below rather than in WQL.
            string query = "select * from SMS_Application";
            string xmlValue = "";

            if (connection.IsQueryValid(query))
            {
                // Stops at the first matching application; later applications with the same name
                // are never examined.
                foreach (IResultObject cmObject in connection.QueryProcessor.ExecuteQuery(query))
                {
                    // Reloads each object from the provider before its properties are read, and
                    // this happens for every application until a match is found.
                    cmObject.Get();

                    // Exact, case-sensitive string comparison. The ApplicationName input is read
                    // again on every iteration.
                    if (cmObject["LocalizedDisplayName"].StringValue == this.ApplicationName.Get(context))
                    {
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        // With no resolver, LoadXml does not fetch external resources that the
                        // document references.
                        doc.XmlResolver = null;
                        xmlValue = cmObject["SDMPackageXML"].StringValue;
                        doc.LoadXml(xmlValue);

                        // Searches the whole document and takes the first Title element found. If
                        // there is none, the indexer yields null and reading InnerText throws,
                        // which Execute then reports as an error.
                        return doc.GetElementsByTagName("Title")[0].InnerText;
                    }
                }
            }

            // Returned when the query is rejected or no application matches, so "not found" is an
            // empty output rather than an exception.
            return "";
        }

        /// <summary>Gets or sets a string containing the result of the action</summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the Application Localized Name property")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <inheritdoc />
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with the Yes value; otherwise the output is left unset.
            if (this.Enabled == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The raw Connection input is resolved here and given back to CloseConnection
                    // after the output is set.
                    WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    string value = RunQuery(context, connection);
                    // An empty string here means that no application matched.
                    Output.Set(context, value);

                    if (this.TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Localized Name:" + value, context);
                    }

                    // Skipped when anything above throws, because control passes directly to the
                    // catch block.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception's full text when one is present.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Always tracked with an empty category, before the stop decision.
                    TrackData("", errMsg, context);

                    if (this.StopOnError == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only a StopOnError value of Yes stops the workflow; otherwise the error
                        // is tracked and execution continues.
                        throw new System.Exception(errMsg);
                    }
                }
            }
        }
    }
}
