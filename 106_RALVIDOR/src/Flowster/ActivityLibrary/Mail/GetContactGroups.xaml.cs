/*
 * Lists every contact group found in the mailbox's Contacts folder and all folders beneath it.
 * Execute takes the ExchangeService from element 0 of the connection array. FindAllContactGroups
 * pages through the items of each folder that GetAllContactsFolders returns, building one row of
 * labelled strings per group. The rows go to Output and, when TrackOutputs is "Yes", to tracking.
 * Finding no groups counts as an error, and failures are rethrown only when StopOnError is "Yes".
 */
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Linq;
using System.Collections.ObjectModel;
using System.Activities;
using System.ComponentModel;
using Microsoft.Exchange.WebServices.Data;


using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(EWSGetContactGroupsDesigner))]
    [DisplayName("Get Contact Groups")]
    [CustomDescriptionAttribute("Find all contact groups on the specified Exchange Server mailbox")]
    public sealed class EWSGetContactGroups : RALVIDORActivityBase
    {

        public EWSGetContactGroups() : base() { }

        #region Dependency Properties (Included on UI Designer)
        [Category("Parameters"), DisplayName("Connection"), Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter."), Browsable(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// Each inner collection is one group, holding "Name:" and "ParentFolder:" entries and,
        /// when its members could be read, "Members:" and "MembersCount:", in that order.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"), Description("Outputs a collection of contact groups with their details. To use the elements of the collection, use Get Element From Collection activity"), Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }
        #endregion

        #region Dependency Properties (Control's Data Binding)

        #endregion

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled != (ParameterEditors.YesNoEditor.YesNo.Yes).ToString()) { return; }     //Activity will not execute if set to disabled by parent
            try
            {
                Collection<Collection<string>> contactGroups = new Collection<Collection<string>>();


                // The array is kept so that CloseConnection can receive it after the results have
                // been tracked.
                Object[] data = HelperExchange.PersistanceConnectionCheck(session.Get(context));
                contactGroups = FindAllContactGroups(data[0] as ExchangeService);


                // Finding no group throws into the catch below, so Output stays unset; the
                // workflow stops only if StopOnError is "Yes".
                if (contactGroups.Count == 0) { throw new Exception("No contact groups could be found in the specified mailbox"); }
                Output.Set(context, contactGroups);


                // A separator line comes before each group, and each entry is labelled by its
                // group and entry index. Example: the third entry of the second group is tracked
                // as Contact Group[1][2].
                if (this.TrackOutputs == (ParameterEditors.YesNoEditor.YesNo.Yes).ToString())
                {
                    for (int j = 0; j < contactGroups.Count; j++)
                    {
                        TrackData("", "**************************************", context);
                        for (int k = 0; k < contactGroups[j].Count; k++)
                        {
                            TrackData("Contact Group[" + j.ToString() + "][" + k.ToString() + "]", contactGroups[j][k], context);
                        }
                    }
                }


                // Runs only when everything above succeeded, including finding at least one group.
                HelperExchange.CloseConnection(session.Get(context), data);
                



            }
            catch (Exception ex)
            {
                string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                //Provides info about any other error that might occur, other than the error from above try block
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) { errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }

                //Tracking errors to presented in inside "Output" activity
                TrackData("", "Error : " + errMsg, context);
                if (this.StopOnError == (ParameterEditors.YesNoEditor.YesNo.Yes).ToString()) //always trying to convert to boolean from a string
                { throw new Exception(errMsg); }//Translated to "output.Text" in designer, throws the error to workflow handling errors
            }

        }

        #endregion

        #region ActivtyMethods
        // Collects every contact group found in the contacts folders,
        // with its name, parent folder, members and member count.
        static Collection<Collection<string>> FindAllContactGroups(ExchangeService service)
        {

            Collection<Collection<string>> contactGroup_data = new Collection<Collection<string>>();


            int totalItems = 0;
            bool moreAvailable = true;
            // One view is shared by all folders; each page holds at most 500 items and starts at
            // offset 0.
            ItemView iView = new ItemView(500, totalItems);
            foreach (ContactsFolder contactsFolder in GetAllContactsFolders(service))
            {
                while (moreAvailable)
                {
                    try
                    {
                        string folderName = contactsFolder.DisplayName;
                        // Example: a folder with 1200 items is read at offsets 0, 500 and 1000;
                        // the third page reports MoreAvailable false and ends the loop for that
                        // folder.
                        FindItemsResults<Item> findResults = contactsFolder.FindItems(iView);
                        foreach (Item result in findResults.Items)
                        {
                            if (result is ContactGroup)
                            {
                                Collection<string> row = new Collection<string>();
                                ContactGroup singleGroup = result as ContactGroup;
                                // Items returned by FindItems do not carry the member list, so
                                // each group is loaded before its members are read.
                                singleGroup.Load();

                                row.Add("Name:" + singleGroup.DisplayName);
                                row.Add("ParentFolder:" + folderName);
                                try
                                {
                                    // Members are joined as Name<Address> pairs separated by
                                    // commas. If reading them throws, the empty catch drops the
                                    // error and the row keeps only the entries already added.
                                    row.Add("Members:" + String.Join(",", singleGroup.Members.Select(x => String.Format("{0}<{1}>", x.AddressInformation.Name, x.AddressInformation.Address))));
                                    row.Add("MembersCount:" + singleGroup.Members.Count.ToString());
                                }
                                catch
                                {
                                }


                                contactGroup_data.Add(row);
                            }



                        }
                        if (findResults.MoreAvailable == false) { moreAvailable = false; }
                        else { iView.Offset += 500; }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                }
                // Resetting both lets the next folder start at its first page. Without this,
                // moreAvailable would stay false and the while loop would be skipped for every
                // later folder.
                iView.Offset = 0;
                moreAvailable = true;

            }

            return contactGroup_data;
        }

        /// <summary>
        /// Returns the Contacts root first, followed by every folder below it in the order the deep
        /// search yields them.
        /// </summary>
        static Collection<Folder> GetAllContactsFolders(ExchangeService service)
        {
            Collection<Folder> AllFolders = new Collection<Folder>();
            ContactsFolder rootFolder = ContactsFolder.Bind(service, WellKnownFolderName.Contacts);
            AllFolders.Add(rootFolder);
            int iTotalItems = 0;
            bool bMoreAvailable = true;
            FolderView iView = new FolderView(200, iTotalItems);

            // Deep Traversal returns all peers and all children, recursively.
            iView.Traversal = FolderTraversal.Deep;
            // The search asks only for folder ids, and each folder is then loaded on its own for
            // full properties such as the DisplayName later used as ParentFolder.
            iView.PropertySet = new PropertySet(BasePropertySet.IdOnly);

            while (bMoreAvailable)
            {
                try
                {
                    // Pages hold up to 200 folders, and Offset grows by 200 until MoreAvailable is
                    // false; for example, 450 folders are read at offsets 0, 200 and 400.
                    FindFoldersResults findFolderResults = rootFolder.FindFolders(iView);
                    foreach (ContactsFolder contactSubfolder in findFolderResults.Folders)
                    {
                        //Load full folder properties
                        contactSubfolder.Load();
                        AllFolders.Add(contactSubfolder);

                    }
                    if (findFolderResults.MoreAvailable == false) { bMoreAvailable = false; }
                    else { iView.Offset += 200; }


                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: {0}", ex.Message);
                }
            }

            return AllFolders;
        }
        #endregion

    }
}
