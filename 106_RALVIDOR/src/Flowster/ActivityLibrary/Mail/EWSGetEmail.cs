/*
 * Searches one well-known folder of an Exchange mailbox for emails that match an optional subject
 * substring and an optional creation-date range. It can also save their file attachments to disk,
 * and it exposes the results as workflow outputs. Execute checks the attachments path, gets the
 * service through HelperExchange, then pages through FindItems 50 items at a time, loading
 * subject, creation time, text body and attachment data for each page into one list. After the
 * last page, the list is cut to the requested number of emails, and the count, list and first id
 * are set before the connection is handed back. ToSafeFileName turns subjects and attachment names
 * into usable folder and file names.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Microsoft.Exchange.WebServices.Data;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using System.Security.AccessControl;
using System.IO;
using RALVIDOR.Utils;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    /// <summary>
    /// This activity accesses information about the emails from the Exchange Server mailbox given the filters specified.
    /// </summary>
    /// <seealso cref="RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase" />
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Email")]
    [CustomDescription("Gets an Email ID on the specified Exchange Server")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange")]
    [ShowInToolbox(true)]
    [Designer(typeof(EWSGetEmailDesigner))]
    public sealed class EWSGetEmail : RALVIDORActivityBase
    {
        #region Construct
        /// <summary>
        /// Sets the Inbox as the default location and an empty subject filter, which Execute treats
        /// as no subject condition.
        /// </summary>
        public EWSGetEmail()
        {
            EmailLocation = "Inbox";
            searchSubfolders = true;
            
            subjectFilter = "";
        }
        #endregion

        #region Arguments

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> session
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("Subject Filter")]
        [Description("Specify the filter for the email Subject")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> subjectFilter { get; set; }

        /// <summary>
        /// When empty, no lower bound on the creation time is applied.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Start Date")]
        [Description("The start date of the email. The required format is 'dd/MM/yyyy hh:mm:ss'")]
        [DefaultValue("")]
        [Browsable(true)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SDate { get; set; }

        /// <summary>
        /// Only Inbox, Sent Items, Drafts and Deleted Items select their own folder; any other
        /// value, including none, searches the Inbox.
        /// </summary>
        [Category("Filters")]
        [DisplayName("Location")]
        [Description("Specify the Mailbox folder. The default value is set to the Inbox folder")]
        [DefaultValue("")]
        [Browsable(true)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.EmailLocationEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> EmailLocation { get; set; }

        /// <summary>
        /// When empty, no upper bound on the creation time is applied.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("End Date")]
        [Description("The end date of the email. The required format is 'dd/MM/yyyy hh:mm:ss'")]
        [DefaultValue("")]
        [Browsable(true)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EDate { get; set; }

        [Category("Parameters")]
        [DisplayName("Search Subfolders")]
        [Description("Indicates whether to also search subfolders")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<bool> searchSubfolders { get; set; }

        /// <summary>
        /// A null value keeps every email found, and a value larger than the number found also
        /// keeps them all. Zero or a negative value leaves an empty list.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Number of Emails")]
        [Description("Specify the number of emails to retrieve. If left empty, all the emails will be retrieved")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> EmailsNo { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attachments Path")]
        [Description("Enter the path where the attachments will be downloaded. If left empty, the attachments won't be downloaded. The activity will create new subfolders in this directory with the email's subject as name, where the attachments will be downloaded")]
        [Browsable(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output ID")]
        [Description("Outputs the ID of the first mail found with the specified filter")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputID { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the counter for the emails found")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// Each inner collection holds four strings in the order Id, Subject, DateTimeCreated,
        /// Content, each prefixed by its label.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of emails and their properties. To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }


        #endregion

        #region Execution

        #region Execute
        /// <summary>
        /// Does nothing unless Enabled is the string Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //check if attachment path exists
                    if(!string.IsNullOrWhiteSpace(FolderPath.Get(context)) && !Directory.Exists(FolderPath.Get(context)))
                    {
                        throw new Exception("The specified 'Attachments Path' does not exist");
                    }

                    Collection<Collection<string>> list = new Collection<Collection<string>>();
                    //get the count of emails requested, this is optional
                    int? count = EmailsNo.Get(context);

                    // Element 0 is used as the EWS service, and the whole array is passed back to
                    // CloseConnection once the outputs are set.
                    object[] parameters = HelperExchange.PersistanceConnectionCheck(session.Get(context));
                    // First, get the service object
                    ExchangeService service = parameters[0] as ExchangeService; ;

                    // The view starts at offset 0 and asks for 50 items per call. The loop moves
                    // the offset by 50 while the server reports more, so the pages cover items 0
                    // to 49, then 50 to 99, and so on.
                    int offset = 0, pageSize = 50;
                    bool moreItems = true;

                    ItemView view = new ItemView(pageSize, offset, OffsetBasePoint.Beginning);
                    // FindItems returns only ids; the properties the output needs are fetched per
                    // page by LoadPropertiesForItems below.
                    view.PropertySet = new PropertySet(BasePropertySet.IdOnly);

                    while (moreItems)
                    {
                        FindItemsResults<Item> results;

                        // The filter list is rebuilt on every page from the same arguments, so
                        // every page is searched with identical conditions.
                        List<SearchFilter> excludeFilter = new List<SearchFilter>();

                        //filter on subject
                        if (!string.IsNullOrEmpty(subjectFilter.Get(context)))
                        {
                            excludeFilter.Add(new SearchFilter.ContainsSubstring(ItemSchema.Subject, subjectFilter.Get(context)));
                        }

                        if (!string.IsNullOrEmpty(SDate.Get(context)))
                        {
                            DateTime SDateF = Date.formatedStringToDate(SDate.Get(context));
                            // Both date bounds are inclusive and are compared against the item's
                            // creation time.
                            excludeFilter.Add(new SearchFilter.IsGreaterThanOrEqualTo(ItemSchema.DateTimeCreated, SDateF));
                        }

                        if (!string.IsNullOrEmpty(EDate.Get(context)))
                        {
                            DateTime EDateF = Date.formatedStringToDate(EDate.Get(context));
                            excludeFilter.Add(new SearchFilter.IsLessThanOrEqualTo(ItemSchema.DateTimeCreated, EDateF));
                        }



                        // And joins the conditions, so an item is returned only if it matches
                        // every filter that was given.
                        SearchFilter f = new SearchFilter.SearchFilterCollection(LogicalOperator.And,
                            excludeFilter.ToArray());


                        string currentLocation = EmailLocation.Get(context);

                        //depending on the location, use the approiate folder
                        switch (currentLocation)
                        {
                            case "Inbox":
                                results = service.FindItems(WellKnownFolderName.Inbox, f, view);
                                break;
                            case "Sent Items":
                                results = service.FindItems(WellKnownFolderName.SentItems, f, view);
                                break;
                            case "Drafts":
                                results = service.FindItems(WellKnownFolderName.Drafts, f, view);
                                break;
                            case "Deleted Items":
                                results = service.FindItems(WellKnownFolderName.DeletedItems, f, view);
                                break;
                            default:
                                results = service.FindItems(WellKnownFolderName.Inbox, f, view);
                                break;
                        }

                        //Extract the properties of mail found depending on the arguments
                        if(!string.IsNullOrWhiteSpace(FolderPath.Get(context)))
                        {
                            service.LoadPropertiesForItems(results,
                                new PropertySet(ItemSchema.Id, ItemSchema.Subject, ItemSchema.DateTimeCreated, ItemSchema.Body, ItemSchema.HasAttachments, ItemSchema.Attachments)
                                { RequestedBodyType = BodyType.Text });
                        }
                        else
                        {
                            service.LoadPropertiesForItems(results,
                                new PropertySet(ItemSchema.Id, ItemSchema.Subject, ItemSchema.DateTimeCreated, ItemSchema.Body, ItemSchema.HasAttachments)
                                { RequestedBodyType = BodyType.Text });
                        }


                        foreach (Item ii in results)
                        {
                            // Entries are appended in the order FindItems returned them, page
                            // after page.
                            list.Add(new Collection<string> {

                                "Id: " + ii.Id.UniqueId,
                                "Subject: " + ii.Subject,
                                "DateTimeCreated: " + ii.DateTimeCreated.ToString(),
                                "Content: " + ii.Body.Text
                                });
                            
                            
                            if (ii.HasAttachments && !string.IsNullOrWhiteSpace(FolderPath.Get(context)))
                            {
                                //create subfolder where the attachments will be downloaded
                                string nfpath = Path.Combine(FolderPath.Get(context), string.IsNullOrWhiteSpace(ii.Subject) ? "Subject Missing" : ToSafeFileName(ii.Subject));

                                // The new folder is created with the access control list read from
                                // the attachments path.
                                DirectorySecurity secure = new DirectoryInfo(FolderPath.Get(context)).GetAccessControl();
                                Directory.CreateDirectory(nfpath, secure);
                                if (Directory.Exists(nfpath))
                                {
                                    foreach (Attachment item in ii.Attachments)
                                    {
                                        // Attachments that are not file attachments, such as
                                        // attached items, are skipped.
                                        FileAttachment attachment = item as FileAttachment;
                                        if (attachment == null)
                                            continue;
                                        string attachmentName = ToSafeFileName(attachment.Name);
                                        // An empty file is created and closed first, then Load
                                        // writes the attachment's content to that path. An
                                        // existing file with the same name in the folder is
                                        // truncated by File.Create.
                                        File.Create(Path.Combine(nfpath, attachmentName)).Dispose();
                                        attachment.Load(Path.Combine(nfpath, attachmentName));
                                        
                                     }

                                }
                                
                            }
                        }

                        // MoreAvailable is the paging signal, and the offset moves by one page
                        // size only when another page exists.
                        moreItems = results.MoreAvailable;
                        if (moreItems)
                            view.Offset += pageSize;
                    }

                    //if the count parameter exists, the list will be filtered accordingly
                    if (count.HasValue)
                    {
                        OutputCount.Set(context, count.Value);
                        if (list.Count > 0)
                            list = new Collection<Collection<string>>(list.Take(count.Value).ToList());
                    }

                    // Reflects the trimmed list. Example: 120 matches with a limit of 10 give 10,
                    // and with a limit of 200 give 120.
                    OutputCount.Set(context, list.Count);

                    if (list.Count > 0)
                    {
                        Output.Set(context, list);
                        // Substring(4) removes the four-character prefix "Id: ", so OutputID holds
                        // the bare unique id of the first email.
                        OutputID.Set(context, list[0][0].Substring(4));
                    }
                   
                    
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // An empty result is only tracked as a message here; it does not raise an
                        // exception.
                        if (list.Count == 0)
                            TrackData("", "No emails were found with the specified filters", context);
                        else
                        {
                            for (int i = 0; i < list.Count; i++)
                            {
                                for (int j = 0; j < list[i].Count; j++)
                                {
                                    // Keys take the form Email[i][j]; for example, Email[2][3] is
                                    // the Content line of the third email.
                                    TrackData("Email[" + (i).ToString() + "]" + "[" + (j).ToString() + "]", list[i][j], context);
                                }
                            }
                        }
                    }
                    
                    HelperExchange.CloseConnection(session.Get(context), parameters);

                }
                catch (Exception e)
                {
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // When an inner exception exists, its full ToString text, including its stack
                    // trace, is appended on a new line.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + error, context);

                    // When StopOnError is not Yes, the error is only tracked and the activity
                    // completes normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }

                }
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns a name usable as a single file or folder name by turning each invalid file-name
        /// character into an underscore and trimming outer spaces; for example, "Q1/Q2 report"
        /// becomes "Q1_Q2 report". A null or empty input becomes "Unnamed", and so does a result
        /// that is empty, "." or "..".
        /// </summary>
        private static string ToSafeFileName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return "Unnamed";
            string safe = string.Join("_", name.Split(Path.GetInvalidFileNameChars())).Trim();
            return string.IsNullOrEmpty(safe) || safe == "." || safe == ".." ? "Unnamed" : safe;
        }
        #endregion
        #endregion
    }
}
