/*
 * Reads every contact from an Exchange mailbox's Contacts folder and all folders beneath it, and
 * turns each contact into a list of "Key:value" strings. Execute gets the service from the
 * connection helper. FindAllContacts walks the folder list built by GetAllContactsFolders and
 * pages through the items in each folder. The combined collection becomes the Output argument.
 * Optional tracking writes out each string, and any failure is reduced to one message that is
 * tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Toolbox;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using System.Collections.ObjectModel;

//exchange
using Microsoft.Exchange.WebServices.Data;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Contacts")]
    [CustomDescription("Gets all the contacts for the mailbox on the specified Exchange Server")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [Designer(typeof(EWSGetContactsDesigner))]
    [ShowInToolbox(true)]
    public sealed class EWSGetContacts : RALVIDORActivityBase
    {
        public EWSGetContacts()
        {
            
        }

        //Parameters
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        //Output
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of folders and their contacts. To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Output { get; set; }

        /// <summary>
        /// All work happens synchronously inside this one call, and the Exchange requests finish
        /// before the activity completes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the name of the Yes member. Any other value makes
            // the activity do nothing and leaves Output unset.
            if (Enabled == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    //Get connection
                    Collection<Collection<String>> allContacts = new Collection<Collection<String>>(); //list of all contacts to be output later
                    // The helper returns an array whose first element is used as the
                    // ExchangeService. The same array is passed back to CloseConnection at the
                    // end, so the helper can decide whether to close the connection.
                    object[] obj = HelperExchange.PersistanceConnectionCheck((object)session.Get(context));

                    allContacts = FindAllContacts(obj[0] as ExchangeService);

                    // An empty result counts as a failure. The exception goes to the catch below,
                    // so when StopOnError is not Yes it is only tracked and Output is never set.
                    if (allContacts.Count == 0)
                    {
                        throw new Exception("No contact could be found in the specified mailbox");
                    }

                    //Output all found contacts
                    Output.Set(context, allContacts);

                    //track output if specified via property
                    if (TrackOutputs == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
                    {
                        // Each contact starts with a separator line. Labels give the outer index,
                        // then the inner one. Every inner list holds ten entries in a fixed order,
                        // so "Contact [0][1]" is the ParentFolder entry of the first contact.
                        for (int i = 0; i < allContacts.Count; i++)
                        {
                            TrackData("", "**************************************", context);
                            for (int a = 0; a < allContacts[i].Count; a++)
                            {
                                TrackData("Contact [" + i.ToString() + "][" + a.ToString() + "]", allContacts[i][a], context);
                            }
                        }

                    }

                    HelperExchange.CloseConnection((object)session.Get(context), obj); //conditionally close or dispose connection

                }
                catch (Exception ex)
                {
                    // Example: a failure "Timeout" with an inner exception gives the text: An
                    // error has occurred. The error is "Timeout". A new line then adds the inner
                    // exception's full ToString text, which includes its type and stack trace.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + errorMessage, context);
                    // When StopOnError is not Yes, the error is only tracked and the activity
                    // completes normally.
                    if (StopOnError == ((YesNoEditor.YesNo)YesNoEditor.YesNo.Yes).ToString())
                    {
                        throw new Exception(errorMessage); //activity is stopped
                    }

                }
            }
        }

        /// <summary>
        /// Builds one string collection per contact across all contacts folders. A single ItemView
        /// is reused for every folder, so its offset and the moreItems flag must be reset after
        /// each folder, or later folders would start mid-way or be skipped.
        /// </summary>
        private static Collection<Collection<string>> FindAllContacts(ExchangeService service)
        {
            Collection<Collection<string>> allContacts = new Collection<Collection<string>>();

            // Example: a folder with 1200 items is read in three FindItems calls, at offsets 0,
            // 500 and 1000. The third call reports MoreAvailable as false, which ends the loop.
            int pageSize = 500; //page size or number of items that need to be returned in EACH search operation
            int offset = 0;
            bool moreItems = true;
            ItemView view = new ItemView(pageSize, offset);

            foreach (ContactsFolder thisfolder in GetAllContactsFolders(service))
            {
                //iterate all available folders in the mailbox and extract the items in them
                while (moreItems)
                {
                    try
                    {
                        string folderName = thisfolder.DisplayName;

                        FindItemsResults<Item> findResults = thisfolder.FindItems(view);

                        foreach (Item item in findResults.Items)
                        {
                            // Items that are not Contact, such as contact groups, are skipped and
                            // add nothing to the output.
                            if (item is Contact)
                            {
                                Collection<string> contactDetails = new Collection<string>();

                                Contact contactItem = item as Contact;
                                // Each contact is loaded again before its fields are read. This
                                // costs one extra server request per contact.
                                contactItem.Load();

                                //Display Name
                                contactDetails.Add("Name:" + contactItem.DisplayName);

                                //Parent Folder Name
                                contactDetails.Add("ParentFolder:" + folderName);

                                //Alias
                                string aliasName = "";
                                // Reading Alias can throw for some contacts. The empty catch keeps
                                // "Alias:" with an empty value instead of failing the whole
                                // activity.
                                try
                                {
                                    aliasName = contactItem.Alias; //this property does not exist for all contacts
                                }
                                catch
                                {

                                }
                                contactDetails.Add("Alias:" + aliasName);

                                //CompanyName
                                contactDetails.Add("CompanyName:" + contactItem.CompanyName);

                                //Department
                                contactDetails.Add("Department:" + contactItem.Department);

                                //EmailAddresses
                                string emailAddresses = null; //emailaddresses is separated by commas
                                // Up to three address slots are joined with commas, and absent
                                // slots are skipped. With only EmailAddress1 "a@x" and
                                // EmailAddress3 "c@x", the entry becomes "EmailAddresses:a@x,c@x".
                                // With no slots, the null string concatenates as empty, giving
                                // "EmailAddresses:".
                                if(contactItem.EmailAddresses.Contains(EmailAddressKey.EmailAddress1))
                                {
                                    emailAddresses = emailAddresses + (string.IsNullOrWhiteSpace(emailAddresses) ? "" : ",") + contactItem.EmailAddresses[EmailAddressKey.EmailAddress1].Address;
                                }
                                if (contactItem.EmailAddresses.Contains(EmailAddressKey.EmailAddress2))
                                {
                                    emailAddresses = emailAddresses + (string.IsNullOrWhiteSpace(emailAddresses) ? "" : ",") + contactItem.EmailAddresses[EmailAddressKey.EmailAddress2].Address;
                                }
                                if (contactItem.EmailAddresses.Contains(EmailAddressKey.EmailAddress3))
                                {
                                    emailAddresses = emailAddresses + (string.IsNullOrWhiteSpace(emailAddresses) ? "" : ",") + contactItem.EmailAddresses[EmailAddressKey.EmailAddress3].Address;
                                }

                                contactDetails.Add("EmailAddresses:" + emailAddresses);

                                //Id
                                contactDetails.Add("Id:" + contactItem.Id?.ToString());

                                //Profession
                                contactDetails.Add("Profession:" + contactItem.Profession);

                                //Phone Numbers
                                //Home
                                contactDetails.Add("HomePhone:" + ((contactItem.PhoneNumbers.Contains(PhoneNumberKey.HomePhone)) ? contactItem.PhoneNumbers[PhoneNumberKey.HomePhone] : ""));

                                //Mobile
                                contactDetails.Add("MobilePhone:" + ((contactItem.PhoneNumbers.Contains(PhoneNumberKey.MobilePhone)) ? contactItem.PhoneNumbers[PhoneNumberKey.MobilePhone] : ""));


                                //Add to final collection
                                allContacts.Add(contactDetails);
                            }
                        }

                        // MoreAvailable being true means the server holds items past this page, so
                        // the offset moves forward by one full page before the next search.
                        if (findResults.MoreAvailable)
                        {
                            //If the MoreAvailable prop is true, we haven’t retrieved all items yet. so repeat the search skipping items already found.
                            view.Offset += pageSize;
                        }
                        else
                        {
                            moreItems = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                //reset these properties before moving to another folder
                offset = 0;
                // Without this reset the while loop would not run for the next folder, so that
                // folder's contacts would be skipped.
                moreItems = true;
                view.Offset = offset;
            }

            return allContacts;

        }

        /// <summary>
        /// Returns the Contacts root first, then every folder below it at any depth. If a search
        /// fails, the message is written to the console and paging stops, and the folders found so
        /// far are returned.
        /// </summary>
        private static Collection<Folder> GetAllContactsFolders(ExchangeService service)
        {
            Collection<Folder> allFolders = new Collection<Folder>();

            //the root contacts folder of the mailbox
            ContactsFolder contactsRoot = ContactsFolder.Bind(service, WellKnownFolderName.Contacts);
            allFolders.Add(contactsRoot);

            int pageSize = 200; //number of folders that need to be returned in EACH search operation
            int offset = 0;
            bool moreFolders = true;
            FolderView view = new FolderView(pageSize, offset);
            view.Traversal = FolderTraversal.Deep;
            // The search asks only for ids. Each subfolder is then loaded, which fills in the
            // DisplayName that FindAllContacts reads.
            view.PropertySet = new Microsoft.Exchange.WebServices.Data.PropertySet(BasePropertySet.IdOnly);

            //iterate all sub folders of the contacts folder
            while (moreFolders)
            {
                try
                {
                    FindFoldersResults findResults = contactsRoot.FindFolders(view);

                    // The foreach casts each found folder to ContactsFolder.
                    foreach (ContactsFolder subFolder in findResults.Folders)
                    {
                        subFolder.Load();
                        allFolders.Add(subFolder);
                    }

                    if (findResults.MoreAvailable)
                    {
                        // Example: 450 subfolders are listed in three searches, at offsets 0, 200
                        // and 400.
                        view.Offset += pageSize;
                    }
                    else
                    {
                        moreFolders = false;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: {0}", ex.Message);
                    moreFolders = false;
                }
            }

            return allFolders;
        }

    }
}
