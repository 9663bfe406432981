/*
 * Replaces the image package referenced by an SCCM task sequence, as a workflow activity working
 * through the ConfigMgr WMI provider. Execute turns the Connection input into a
 * WqlConnectionManager, counts image packages, and then calls ModifyTaskSequence.
 * ModifyTaskSequence resolves the task sequence package ID and the image package ID, with an ID
 * input taking precedence over a name input. It reads the sequence, exports it to XML, rewrites
 * the first variable whose name contains ImagePackageID, and writes the sequence back through
 * LoadFromXml and SetSequence. Results go to the Output and OutputCount arguments and, when
 * enabled, to tracking.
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
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Xml;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [CustomDescription("Modifies task sequence image")]
    [DisplayName("Modify Task Sequence Image")]
    [Designer(typeof(InfoDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ShowInToolbox(true)]
    public sealed class ModifyTaskSequenceImage : RALVIDORActivityBase
    {
        /// <summary>
        /// Held as an untyped object; Execute hands it to Utils.PersistanceConnectionCheck to
        /// obtain the WqlConnectionManager, and hands it again to Utils.CloseConnection after a
        /// successful run.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Read first in ModifyTaskSequence; only when it is null or whitespace is PackageName
        /// looked up instead.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Package Id")]
        [Description("Enter the package Id that will be modified (in order to get a list of ids, use the activity 'Get Task Sequence Packages'). e.g 'FMP1001'. This parameter takes precedence over the 'Package Name'")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        /// <summary>
        /// Matched exactly by a WQL equality query, and the PackageId of the first returned row is
        /// used.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Package Name")]
        [Description("Enter the package name that will be modified (in order to get a list of names, use the activity 'Get Task Sequence Packages'). e.g 'TestPackage'")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        /// <summary>
        /// Becomes the inner text of the ImagePackageID variable in the sequence XML; when blank,
        /// ImagePackageName is looked up in SMS_ImagePackage instead.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Image Package Id")]
        [Description("Enter the image package Id that will replace the existing image package Id (In order to get a list of image package ids, use 'Get Image Packages' activity). E.g. 'FMP00001'")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ImagePackageId { get; set; }

        [DefaultValue("")]
        [DisplayName("Image Package Name")]
        [Description("Enter the image package name that will replace the existing image package name (In order to get a list of image package names, use 'Get Image Packages' activity). E.g. 'ImageTestPackage'")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ImagePackageName { get; set; }


        /// <summary>
        /// Holds the total number of SMS_ImagePackage rows counted before the modification, not a
        /// count of changed items.
        /// </summary>
        [DisplayName("Output Count")]
        [Description("Outputs the number of image packages")]
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// Assigned only when ModifyTaskSequence returns; if an exception is caught, neither output
        /// is set.
        /// </summary>
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Prepares a value for a single-quoted WQL literal by doubling backslashes first and then
        /// prefixing each quote with a backslash. The order matters: escaping quotes first would
        /// let the second pass double the backslash it just added. Example: a\b'c becomes a\\b\'c.
        /// Null is returned as is, and concatenating null into a query yields an empty literal.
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
        /// Calls the provider's GetSequence method on SMS_TaskSequencePackage, passing the package
        /// object as TaskSequencePackage, and returns the embedded TaskSequence object from the out
        /// parameters; exceptions reach the caller unchanged.
        /// </summary>
        public IResultObject ReadTaskSequence(WqlConnectionManager connection, IResultObject taskSequencePackage)
        {
            try
            {
                IResultObject outParams = null;
                //this is how you would read in a task sequence.
                Dictionary<string, object> dicParams = new Dictionary<string, object>();
                dicParams.Add("TaskSequencePackage", taskSequencePackage);

                outParams = connection.ExecuteMethod("SMS_TaskSequencePackage", "GetSequence", dicParams);
                return outParams.GetSingleItem("TaskSequence");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the PackageId of the first SMS_TaskSequencePackage whose Name equals the given
        /// name, or an empty string when there are no rows; callers treat a blank result as not
        /// found.
        /// </summary>
        private string GetTaskSequencePackageIdByName(WqlConnectionManager connection, string name)
        {
            string query = "Select * from SMS_TaskSequencePackage where Name='" + EscapeWql(name) + "'";
            foreach (IResultObject result in connection.QueryProcessor.ExecuteQuery(query))
            {
                return result["PackageId"].StringValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup against SMS_ImagePackage, returning the first match's PackageId or an empty
        /// string.
        /// </summary>
        private string GetTaskSequenceImagePackageByName(WqlConnectionManager connection, string name)
        {
            string query = "Select * from SMS_ImagePackage where Name='" + EscapeWql(name) + "'";
            foreach (IResultObject result in connection.QueryProcessor.ExecuteQuery(query))
            {
                return result["PackageId"].StringValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// Either returns true or throws; every failure to resolve an input ends in an exception
        /// that Execute turns into a tracked message.
        /// </summary>
        public bool ModifyTaskSequence(WqlConnectionManager connection, NativeActivityContext context)
        {
            try
            {
                var packageID = PackageId.Get(context);
                var packageName = PackageName.Get(context);
                // Example: PackageId FMP1001 is used directly whatever PackageName holds, while a
                // blank PackageId with PackageName TestPackage triggers the name query.
                if (string.IsNullOrWhiteSpace(packageID))
                {
                    if (string.IsNullOrWhiteSpace(packageName))
                    {
                        throw new Exception("Please set 'Package Id' or 'Package Name'");
                    }
                    packageID = GetTaskSequencePackageIdByName(connection, packageName);
                    if (string.IsNullOrWhiteSpace(packageID))
                    {
                        throw new Exception("Cannot find the package");
                    }
                }


                var imagepackageID = ImagePackageId.Get(context);
                var imagepackageName = ImagePackageName.Get(context);
                if (string.IsNullOrWhiteSpace(imagepackageID))
                {
                    if (string.IsNullOrWhiteSpace(imagepackageName))
                    {
                        throw new Exception("Please set 'Image Package Id' or 'Image Package Name'");
                    }
                    imagepackageID = GetTaskSequenceImagePackageByName(connection, imagepackageName);
                    if (string.IsNullOrWhiteSpace(imagepackageID))
                    {
                        throw new Exception("Cannot find the package");
                    }
                }

                // Fetches the package by its WMI key path, with the ID escaped the same way as in
                // the name queries.
                IResultObject taskSequencePackage = connection.GetInstance("SMS_TaskSequencePackage.PackageId='" + EscapeWql(packageID) + "'");

                IResultObject taskSequence = ReadTaskSequence(connection, taskSequencePackage);

                Dictionary<string, object> dicInParams = new Dictionary<string, object>();
                dicInParams.Add("TaskSequence", taskSequence);

                // SaveToXml serializes the sequence so the image reference can be edited as text;
                // the XML string comes back in ReturnValue.
                IResultObject outParamsXML = connection.ExecuteMethod("SMS_TaskSequence", "SaveToXml", dicInParams);

                //get the sequence as xml
                string xmlString = outParamsXML["ReturnValue"].StringValue;

                //parse the xml
                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.LoadXml(xmlString);

                // Picks the first variable element, in document order, whose name attribute
                // contains ImagePackageID as a case-sensitive substring; if none exists, the XML
                // is written back unchanged.
                var applyOSNameVariable = xmlDoc.SelectSingleNode("//variable[contains(@name,'ImagePackageID')]");
                var applyOSName = xmlDoc.SelectSingleNode("//step[contains(@name,'Apply Operating System')]");

                if (applyOSNameVariable != null)
                {
                    applyOSNameVariable.InnerText = imagepackageID;
                }

                // The same edited XML string feeds both LoadFromXml and ImportSequence.
                string originalSequenceXML = xmlDoc.OuterXml;
                dicInParams = new Dictionary<string, object>();
                dicInParams.Add("Xml", originalSequenceXML);

                // LoadFromXml builds a new SMS_TaskSequence object from the edited XML; this
                // object, not the one read earlier, is what SetSequence attaches to the package.
                IResultObject result = connection.ExecuteMethod("SMS_TaskSequence", "LoadFromXml", dicInParams);
                IResultObject taskSequenceFromXml = result.GetSingleItem("ReturnValue");

                dicInParams = new Dictionary<string, object>();
                dicInParams.Add("SequenceXML", originalSequenceXML);

                connection.ExecuteMethod("SMS_TaskSequencePackage", "ImportSequence", dicInParams);

                Dictionary<string, object> dicParams = new Dictionary<string, object>();

                dicParams.Add("TaskSequence", taskSequenceFromXml);
                dicParams.Add("TaskSequencePackage", taskSequencePackage);

                // Attaches the rebuilt sequence to the package instance fetched by key above.
                var oResult = connection.ExecuteMethod("SMS_TaskSequencePackage", "SetSequence", dicParams);

                var savedPath = oResult["SavedTaskSequencePackagePath"].StringValue;

                return true;
            }
            catch (SmsException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts SMS_ImagePackage rows by enumerating the query result; returns 0 when
        /// IsQueryValid rejects the query or no rows exist.
        /// </summary>
        private int CountPackages(WqlConnectionManager connection)
        {
            string qryVM = "select * from SMS_ImagePackage";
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
        /// Runs only when Enabled equals the name of the YesNo member with value 0. The count is
        /// taken before the modification, so OutputCount reflects the image packages present at
        /// that moment.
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

                    // Tracking uses the same zero-member comparison as Enabled and StopOnError.
                    if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                    {
                        TrackData("Output", "Image Packages Count: " + count.ToString(), context);
                        if (result)
                        {
                            TrackData("Output", "Image Package Modified", context);
                        }
                        else
                        {
                            TrackData("Output", "Image Package failed to be modified", context);
                        }

                    }
                    Classes.Utils.CloseConnection(connection.Get(context), connMgr);
                }
                catch (Exception ex)
                {
                    // Example: an inner "Cannot find the package" exception produces: An error has
                    // occurred. The error is "Cannot find the package". Any inner exception text
                    // is appended on a new line.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // When StopOnError matches the zero member, the wrapped message is rethrown
                    // and faults the workflow; otherwise the error is only tracked, and the
                    // outputs stay unset.
                    TrackData("", message, context);
                    // Option to continue on error
                    if (StopOnError == ((YesNoEditor.YesNo)0).ToString()) { throw new Exception(message); }
                }
            }
        }
    }
}
