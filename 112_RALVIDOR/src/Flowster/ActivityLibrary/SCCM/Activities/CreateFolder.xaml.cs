/*
 * Creates an SCCM console folder, an SMS_ObjectContainerNode, of a chosen object type under a
 * parent folder given by id or by name. Execute reads the arguments and calls CreateNewFolder,
 * which resolves the parent, saves the node and stores its id. CountFolders then counts every
 * container node on the same connection. The folder type name becomes the numeric ObjectType
 * through a table filled in the constructor, so only names listed there are accepted. Errors are
 * always tracked and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Editors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using System.Security.Permissions;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Folder")]
    [CustomDescription("Creates a new folder")]
    [Designer(typeof(AddSCCM))]
    [ShowInToolbox(true)]
    public sealed class CreateFolder : RALVIDORActivityBase
    {
        /// <summary>
        /// Maps each accepted Folder Type name to the ObjectType number stored on the new node.
        /// CreateNewFolder indexes this table directly, so an unlisted name throws
        /// KeyNotFoundException, which Execute's catch block handles. That includes the empty
        /// string Execute uses for a null type.
        /// </summary>
        Dictionary<string, int> _folderTypes = new Dictionary<string, int>();

        public CreateFolder()
        {
            //refer to https://msdn.microsoft.com/en-us/library/ms979105.aspx for Folder Type values
            _folderTypes.Add("SMS_Package", 2);
            _folderTypes.Add("SMS_Advertisement", 3);
            _folderTypes.Add("SMS_Query", 7);
            _folderTypes.Add("SMS_Report", 8);
            _folderTypes.Add("SMS_MeteredProductRule", 9);
            _folderTypes.Add("SMS_ConfigurationItem", 11);
            _folderTypes.Add("SMS_OperatingSystemInstallPackage", 14);
            _folderTypes.Add("SMS_StateMigration", 17);
            _folderTypes.Add("SMS_ImagePackage", 18);
            _folderTypes.Add("SMS_BootImagePackage", 19);
            _folderTypes.Add("SMS_TaskSequencePackage", 20);
            _folderTypes.Add("SMS_DeviceSettingPackage", 21);
            _folderTypes.Add("SMS_DriverPackage", 23);
            _folderTypes.Add("SMS_Driver", 25);
            _folderTypes.Add("SMS_SoftwareUpdate", 1011);

            // Default type for the designer; it must be one of the keys added above or the lookup
            // in CreateNewFolder fails.
            FolderType = "SMS_Package";
        }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Folder Type")]
        [Description("Specify whether to use SMS_Package, SMS_Advertisement, SMS_Query, SMS_Report, SMS_MeteredProductRule, SMS_ConfigurationItem, SMS_OperatingSystemInstallPackage, SMS_StateMigration, SMS_ImagePackage, SMS_BootImagePackage, SMS_TaskSequencePackage, SMS_DeviceSettingPackage, SMS_DriverPackage, SMS_Driver, SMS_SoftwareUpdate for the folder")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(FolderTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> FolderType { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Name")]
        [Description("Enter the folder name e.g. 'MyFolder'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> FolderName { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Parent Folder Id")]
        [Description("Input the parent folder's id (In order to get a list of folders, use 'Get Folder' activity). E.g. 'FMP00015'. This parameter takes precedence over the 'Parent Folder Name' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ParentContainerId { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Parent Folder Name")]
        [Description("Input the parent folder's name (In order to get a list of folders, use 'Get Folder' activity). E.g. 'FolderTest'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ParentFolderName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Folder Id")]
        [Description("Outputs the new folder Id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputFolderId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of folders")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Doubles every backslash, then backslash-escapes every single quote, so names can sit
        /// inside the single-quoted WQL literals below; null is treated as empty, e.g. A'B\C
        /// becomes A\'B\\C.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the ContainerNodeId, as a string, of the first container node with the exact
        /// name, whatever its type or parent, or an empty string when none matches.
        /// </summary>
        private string GetFolderIdByName(WqlConnectionManager connection, string name)
        {
            foreach (IResultObject containerNode in connection.QueryProcessor.ExecuteQuery("Select * from SMS_ObjectContainerNode where Name='" + EscapeWql(name) + "'"))
            {
                return containerNode["ContainerNodeId"].StringValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns true or throws; folderType must be a key of _folderTypes.
        /// </summary>
        public bool CreateNewFolder(WqlConnectionManager connection, NativeActivityContext context, string folderName, string folderType, bool searchFolder, string searchString, string parentContainerNodeId)
        {
            try
            {
                string parentFolderName = ParentFolderName.Get(context);
                // A non-blank parent id from the argument takes precedence; otherwise the parent
                // name is looked up. For example, a blank id with the name 'FolderTest' resolving
                // to node 42 gives parent "42", while a blank or unmatched name falls back to "0".
                if (string.IsNullOrWhiteSpace(parentContainerNodeId))
                {
                    parentContainerNodeId = GetFolderIdByName(connection, parentFolderName);
                    if (string.IsNullOrWhiteSpace(parentContainerNodeId))
                    {
                        parentContainerNodeId = "0";
                    }
                }

                IResultObject newContainerNode = connection.CreateInstance("SMS_ObjectContainerNode");
                newContainerNode["Name"].StringValue = folderName;
                newContainerNode["ObjectType"].IntegerValue = _folderTypes[folderType];
                newContainerNode["SearchFolder"].BooleanValue = searchFolder;
                if (!string.IsNullOrWhiteSpace(parentContainerNodeId))
                {
                    newContainerNode["ParentContainerNodeID"].StringValue = parentContainerNodeId;
                }
                // The search folder description embeds folderType as its Name attribute and
                // searchString inside SearchStrings, matched against PackageID.
                if (searchFolder)
                {
                    newContainerNode["SearchString"].StringValue = "<SearchFolderDescription xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" Name=\"" + folderType + "\"> <SearchFolderDescriptionItems> <SearchFolderDescriptionItem PropertyName=\"PackageID\"> <SearchStrings> " + searchString + " </SearchStrings> </SearchFolderDescriptionItem> </SearchFolderDescriptionItems> </SearchFolderDescription>";
                }
                // Put saves the node and Get reloads it, so ContainerNodeID holds the id assigned
                // on save.
                newContainerNode.Put();
                newContainerNode.Get();

                OutputFolderId.Set(context, newContainerNode["ContainerNodeID"].StringValue);
                return true;
            }
            catch (SmsException e)
            {
                // SCCM errors are rethrown with the SmsException's Details text as the message,
                // which Execute then tracks.
                throw new Exception(e.Details);
            }
        }

        /// <summary>
        /// Counts all container nodes of every object type, not just the type created, by iterating
        /// the results; if IsQueryValid rejects the query, the count stays 0.
        /// </summary>
        private int CountFolders(WqlConnectionManager connection)
        {
            string queryStr = "select * from SMS_ObjectContainerNode ";
            int count = 0;
            if (connection.IsQueryValid(queryStr))
            {
                foreach (IResultObject o in connection.QueryProcessor.ExecuteQuery(queryStr))
                {
                    count += 1;
                }
            }

            return count;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager wqlc = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // A null name or type becomes an empty string; an empty type then fails the
                    // table lookup in CreateNewFolder.
                    string folderName = FolderName.Get(context) ?? "";
                    string folderType = FolderType.Get(context) ?? "";
                    // searchFolder is fixed to "False", so the comparison passed below is false
                    // and Execute only creates ordinary folders.
                    string searchFolder = "False";
                    string searchString = "";
                    string parentContainerId = ParentContainerId.Get(context);

                    bool retVal = CreateNewFolder(wqlc, context, folderName, folderType, searchFolder == TrueFalseEditor.TrueFalse.True.ToString(), searchString, parentContainerId);

                    int count = CountFolders(wqlc);

                    // CreateNewFolder either returns true or throws, so reaching this line means
                    // the folder was saved.
                    Output.Set(context, true);

                    OutputCount.Set(context, count);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Folders Count: " + count.ToString(), context);
                        if (retVal)
                        {
                            TrackData("Output", "Folder created", context);
                            TrackData("Output", "The new folder id:" + OutputFolderId.Get(context), context);
                        }
                    }

                    // The connection is closed only when every step above succeeded; an exception
                    // skips to the catch block.
                    Classes.Utils.CloseConnection(connection.Get(context), wqlc);
                }
                catch (Exception ex)
                {
                    // The message holds the exception text plus the full inner exception text when
                    // there is one. It is always tracked, and it is rethrown only when StopOnError
                    // is Yes; otherwise the activity completes with any outputs not yet set left
                    // unset.
                    string strMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        strMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", strMsg, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(strMsg);
                }
            }
        }
    }
}
