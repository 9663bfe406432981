/*
 * Workflow activity that removes one Salesforce file, chosen either by id or by client file name,
 * from the ContentVersion records returned by a query on the connection. When FileId evaluates to
 * a non-empty string it wins and FileName is not consulted; otherwise FileName is matched against
 * PathOnClient. Either way, the first matching record's ContentDocumentId is passed to delete and
 * the loop stops, whether the delete succeeded or not. The outcome goes to Output and, if
 * TrackOutputs is "Yes", to tracking. Exceptions are tracked and rethrown only when StopOnError is
 * "Yes".
 */
#region Using

using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService;
using RALVIDOR.Flowster.ActivityLibrary.SalesForce.Classes;
using RALVIDOR.Helpers.Cryptography;
using System.IO;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Salesforce
{
    /// <summary>
    /// Deletes the desired file from the specified Salesforce account
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete File")]
    [CustomDescriptionAttribute("Deletes the desired file from the specified Salesforce account")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Services/Salesforce")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(ActivityLibrary.Cloud.Designers.Salesforce.DeleteFileDesigner))]
    public sealed class DeleteFile : RALVIDORActivityBase
    {

        public DeleteFile()
        {
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Salesforce Connection. The Output from Connect To Salesforce activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("File Name")]
        [Description("Enter the name of the file which you want to be deleted followed by its extension. E.g. 'myfile.txt'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FileName { get; set; }

        
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Id")]
        [Description("Enter the Id of the file which you want to be deleted. If you enter a value for this parameter, the 'File Name' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FileId { get; set; }
        

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the item was deleted successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {

            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    // Stays false unless a delete succeeds. Together with an empty outputMessage,
                    // it signals that no record matched.
                    bool retVal = false;
                    string outputMessage = string.Empty;
                    SforceService oSforce = Utils.PersistanceConnectionCheck(session.Get(context));
                    // An empty or null id falls through to the name search, so FileId takes
                    // priority only when it contains text.
                    if (!string.IsNullOrEmpty(FileId.Get(context)))
                    {
                        // Positions in sObject.Any follow the field order of this SELECT: 0 is Id,
                        // 1 is PathOnClient and 2 is ContentDocumentId. Changing the field list
                        // shifts these indices.
                        string query = @"Select Id, PathOnClient, ContentDocumentId from ContentVersion";
                        // Records are compared on the client side because the query has no WHERE
                        // clause; FileId is evaluated again for each record.
                        foreach (sObject obj in oSforce.query(query).records)
                        {
                            if (obj.Any[0].InnerText == FileId.Get(context))
                            {
                                // Passes the parent ContentDocumentId to delete, not the
                                // ContentVersion Id that was matched.
                                DeleteResult results = oSforce.delete(new string[] { obj.Any[2].InnerText })[0];
                                if (results.success)
                                {
                                    // On success, the tracked message is the file's PathOnClient
                                    // rather than its id.
                                    outputMessage = obj.Any[1].InnerText;
                                    retVal = true;
                                    break;
                                }
                                else
                                {
                                    outputMessage = results.errors[0].message;
                                    // Stops at the first match even when the delete fails, so
                                    // later records with the same id are not tried.
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // This SELECT has two fields, so index 0 is PathOnClient and index 1 is
                        // ContentDocumentId. The comparison is exact and case-sensitive:
                        // "MyFile.txt" does not match "myfile.txt".
                        string query = @"Select PathOnClient, ContentDocumentId from ContentVersion";
                        foreach (sObject obj in oSforce.query(query).records)
                        {
                            if (obj.Any[0].InnerText == FileName.Get(context))
                            {
                                DeleteResult results = oSforce.delete(new string[] { obj.Any[1].InnerText })[0];
                                if (results.success)
                                {
                                    outputMessage = obj.Any[0].InnerText;
                                    retVal = true;
                                    break;
                                }
                                else
                                {
                                    outputMessage = results.errors[0].message;
                                    break;
                                }
                            }
                        }
                    }
                    // An empty message after a failure means nothing matched, for example an id
                    // absent from the query results. A failed delete keeps its own error text
                    // instead.
                    if (!retVal && string.IsNullOrEmpty(outputMessage)) outputMessage = "Please enter a valid Id or a File Name"; 
                    Output.Set(context, retVal);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (retVal)
                        {
                            base.TrackData("Item has been successfully deleted", outputMessage, context);
                        }
                        else
                        {
                            base.TrackData("Deleting item failed ", outputMessage, context);
                        }
                    }
                    // Reached only when no exception was thrown above.
                    Utils.CloseConnection(session.Get(context), oSforce);
                }
                catch (Exception exc)
                {
                    // Combines exc.Message with the inner exception's full ToString text.
                    string outputMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        outputMsg = outputMsg + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";

                    }
                    base.TrackData("", outputMsg, context);
                    // Unless StopOnError is "Yes", the error is only tracked and Output is left
                    // unset.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(outputMsg);
                    }
                }
            }

        }
    }
}
