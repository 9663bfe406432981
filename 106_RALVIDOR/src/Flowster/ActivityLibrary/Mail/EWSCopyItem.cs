/*
 * Copies one Exchange item, identified by its ID, into a well-known mailbox folder chosen by name.
 * Execute resolves the session through HelperExchange.PersistanceConnectionCheck and binds the
 * item from index 0 of the result. It copies the item, releases the connection through
 * HelperExchange.CloseConnection and reports the outcome in Output.
 */
using System;
using System.Activities;
using System.Linq;
using System.Management;
using System.ComponentModel;
using Microsoft.Exchange.WebServices.Data;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Copy Item")]
    [CustomDescriptionAttribute("Copies an item to another folder on the specified Exchange Server")]
    [ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange")]
    [Designer(typeof(EWSCopyItemDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class EWSCopyItem : RALVIDORActivityBase
    {
        public EWSCopyItem()
        {
            // A string assigned to an InArgument<string> becomes a literal argument, so Inbox is
            // the default target folder.
            EmailLocation = "Inbox";
        }


        /// <summary>
        /// Passed to HelperExchange.PersistanceConnectionCheck, which turns it into an object array
        /// with the ExchangeService at index 0.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument()]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }


        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Item ID")]
        [Description("Specify the ID of the item to be copied")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> itemID { get; set; }




        /// <summary>
        /// Only the four names listed in Execute's switch are recognised. Any other value, null
        /// included, copies to Inbox.
        /// </summary>
        [Category("Filters")]
        [DisplayName("Location")]
        [Description("Specify the Mailbox folder where the item will be copied. The default value is set to the Inbox folder")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(EmailLocationEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> EmailLocation { get; set; }


        /// <summary>
        /// This is false whenever any exception occurs, because only the catch sets false. If the
        /// workflow is stopped by StopOnError, it is still set first.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the file was moved successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The local array hides the session property. Both the raw argument and this
                    // resolved array are passed to CloseConnection later.
                    object[] session = HelperExchange.PersistanceConnectionCheck(this.session.Get(context));
                    // Binding with IdOnly loads no item properties, only what Copy needs. An
                    // unknown ID throws here, before any copy is attempted.
                    Item item = Item.Bind(session[0] as ExchangeService, new ItemId(this.itemID.Get(context)), new PropertySet(BasePropertySet.IdOnly));
                    switch (EmailLocation.Get(context))
                    {
                        case "Inbox":
                            item.Copy(Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Inbox);
                            break;
                        case "Sent Items":
                            item.Copy(Microsoft.Exchange.WebServices.Data.WellKnownFolderName.SentItems);
                            break;
                        case "Drafts":
                            item.Copy(Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Drafts);
                            break;
                        case "Deleted Items":
                            item.Copy(Microsoft.Exchange.WebServices.Data.WellKnownFolderName.DeletedItems);
                            break;
                        // This includes an empty location. It reproduces the Inbox default set in
                        // the constructor.
                        default:
                            item.Copy(Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Inbox);
                            break;
                    }

                    // The connection is released only on success. If Bind or Copy throws, this
                    // step is skipped and the catch runs instead.
                    HelperExchange.CloseConnection(this.session.Get(context), session);
                    // Output becomes true only after both the copy and the connection release have
                    // completed without an exception.
                    this.Output.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Copying finished successfully", context);
                    }
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);
                    // Example: an exception "Item not found" with no inner exception gives the
                    // message: An error has occurred. The error is "Item not found".
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = (message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"");
                    }
                    TrackData("", "Error : " + message, context);
                    // Errors are always tracked. They rethrow and stop the workflow only when
                    // StopOnError is Yes; otherwise the activity ends with Output false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
