/*
 * Lists the direct child folders under the mailbox's top-of-information-store folder and returns
 * them as a collection of label-and-value strings. Execute gets the ExchangeService from slot 0 of
 * the connection array and calls getInbox, which reads at most 100 folders. An empty result is
 * treated as an error. Otherwise the collection is written to Output, each string is optionally
 * tracked, and HelperExchange.CloseConnection is called with the session value and the array.
 */
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Mailbox")]
    [CustomDescription("Gets the mailbox on the specified Exchange Server")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [Designer(typeof(EWSGetMailboxDesigner))]
    [ShowInToolbox(true)]
    public sealed class EWSGetMailbox : RALVIDORActivityBase
    {
        public EWSGetMailbox()
        {
        }

        #region Input

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }
        #endregion

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of folders and their properties. To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Output { get; set; }
        #endregion

        #region Execution

        /// <summary>
        /// Main code execution
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    // This empty collection is replaced by the result of getInbox a few lines
                    // below.
                    Collection<Collection<String>> folders = new Collection<Collection<String>>();

                    //Connection
                    object[] exchangeConnection = HelperExchange.PersistanceConnectionCheck(session.Get(context));

                    ExchangeService service = exchangeConnection[0] as ExchangeService;

                    //Get the mailbox
                    folders = getInbox(service);

                    // With no folders, the exception is raised before Output.Set, so Output keeps
                    // whatever value it had.
                    if (folders.Count == 0)
                    {
                        throw new Exception("No folders could be found in the specified mailbox");
                    }

                    Output.Set(context, folders);

                    if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        // Each string is tracked under an index label. For example, Folder[0][2]
                        // is the "Total count:" entry of the first folder, because each inner
                        // collection holds four entries in a fixed order.
                        for (int i = 0; i < folders.Count; i++)
                        {
                            for (int j = 0; j < folders[i].Count; j++)
                            {
                                TrackData("Folder[" + i.ToString() + "][" + j.ToString() + "]", folders[i][j], context);
                            }
                        }
                    }
                    // As in the other Exchange activities, the connection is handed back only on
                    // the success path.
                    HelperExchange.CloseConnection(session.Get(context), exchangeConnection);

                }
                catch (Exception ex)
                {
                    String error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", "Error : " + error, context);
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
        #endregion

        #region Code
        /// <summary>
        /// Despite its name, getInbox binds WellKnownFolderName.MsgFolderRoot, not the Inbox. Each
        /// returned inner collection holds four strings in this order: name, subfolder count, total
        /// item count and folder class.
        /// </summary>
        public Collection<Collection<String>> getInbox(ExchangeService service)
        {
            Collection<Collection<String>> folders = new Collection<Collection<String>>();
            Folder inbox = Folder.Bind(service, WellKnownFolderName.MsgFolderRoot).Result;
            // Id and UnreadCount are loaded along with the other properties but are not copied
            // into the output.
            PropertySet set = new PropertySet(FolderSchema.DisplayName, FolderSchema.ChildFolderCount, FolderSchema.FolderClass, FolderSchema.TotalCount, FolderSchema.UnreadCount, FolderSchema.Id);
            inbox.Load(set);

            // The page size is the child count capped at 100. A root with 250 children returns
            // only the first 100, and one with 7 returns 7.
            int nrOfFolders = inbox.ChildFolderCount <= 100 ? inbox.ChildFolderCount : 100;

            // FindFolders with a FolderView uses shallow traversal by default, so nested
            // subfolders are not included.
            foreach (Folder folder in inbox.FindFolders(new FolderView(nrOfFolders)))
            {
                // Labels are joined to values with no space. A folder named Inbox with 3
                // subfolders and 42 items gives "Folder Name:Inbox", "Subfolders:3" and "Total
                // count:42".
                folders.Add(new Collection<String>()
                  {
                      "Folder Name:"+folder.DisplayName,
                      "Subfolders:" +  folder.ChildFolderCount.ToString(),
                      "Total count:" +  folder.TotalCount.ToString(),
                      "Folder Class:" + folder.FolderClass
                  }
                 );
            }


            return folders;
        }
        #endregion
    }
}
