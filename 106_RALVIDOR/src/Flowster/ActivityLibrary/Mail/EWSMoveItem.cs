/*
 * Moves one mail item into a chosen mailbox folder as a workflow activity. It does nothing unless
 * Enabled is "Yes". When it runs, it gets an ExchangeService from the session object, binds the
 * item by its ID, and moves it according to the folder name. It then sets Output, optionally
 * tracks success and closes the connection. Any exception is turned into one error message, and
 * Output is set to false. Whether the message is rethrown depends on StopOnError.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using Microsoft.Exchange.WebServices.Data;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Move Item")]
    [CustomDescriptionAttribute("Moves an item to another folder on the specified Exchange Server")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Mail.Designers.EWSMoveItemDesigner))]
    [ShowInToolbox(true)]
    public sealed class EWSMoveItem : RALVIDORActivityBase
    {
        public EWSMoveItem()
        {
            // Gives the folder argument a starting value, so a newly placed activity targets the
            // Inbox without any setup.
            EmailLocation = "Inbox";
        }

        /// <summary>
        /// Holds the session object that HelperExchange.PersistanceConnectionCheck turns into an
        /// array. Element 0 of that array is read as the ExchangeService.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument()]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<object> session
        {
            get;
            set;
        }
        
        /// <summary>
        /// Passed unchanged into an ItemId. An empty or unknown ID fails at Item.Bind and ends up
        /// in the catch block.
        /// </summary>
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Item ID")]
        [Description("Specify the ID of the item to be moved")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> itemID
        {
            get;
            set;
        }
        /// <summary>
        /// Only four exact, case-sensitive names pick a folder. Any other text, including null,
        /// falls to the default branch.
        /// </summary>
        [Category("Filters")]
        [DisplayName("Location")]
        [Description("Specify the Mailbox folder where the item will be moved. The default value is set to the Inbox folder")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.EmailLocationEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> EmailLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Set to true after the move, or false in the catch. It is not set when Enabled is not
        /// "Yes".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the file was moved successfully then TRUE, otherwise FALSE.")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<bool> Output
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {

            // Enabled is compared as a string with the enum name, so only the exact text "Yes"
            // runs the activity.
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    object[] oSessObjectArray = Classes.HelperExchange.PersistanceConnectionCheck(session.Get(context));
                    ExchangeService oExchService = oSessObjectArray[0] as ExchangeService;

                    // Only the ID property is loaded, because Move needs nothing more from the
                    // item.
                    Item tempitem = Item.Bind(oExchService, new ItemId(itemID.Get(context)), new PropertySet(BasePropertySet.IdOnly));

                    // Case-sensitive match. "inbox" or "Junk" both miss every case and go to the
                    // default branch.
                    switch (EmailLocation.Get(context))
                    {
                        case "Inbox":
                            tempitem.Move(WellKnownFolderName.Inbox);
                            break;
                        case "Sent Items":
                            tempitem.Move(WellKnownFolderName.SentItems);
                            break;
                        case "Drafts":
                            tempitem.Move(WellKnownFolderName.Drafts);
                            break;
                        case "Deleted Items":
                            tempitem.Move(WellKnownFolderName.DeletedItems);
                            break;
                        // Unrecognised or null names still move the item, always to the Inbox.
                        default:
                            tempitem.Move(WellKnownFolderName.Inbox);
                            break;
                    }

                    // If tracking or CloseConnection throws after this line, the catch block
                    // overwrites Output with false even though the move already happened.
                    Output.Set(context, true);

                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Moving finished successfully", context);
                    }
                    // Receives both the original session and the array from the check, so the
                    // helper can close whatever the check opened.
                    Classes.HelperExchange.CloseConnection(session.Get(context), oSessObjectArray);
                }
                catch (Exception exception)
                {
                    Output.Set(context, false);
                    // With message "Timeout" and an inner exception X, the result is: An error has
                    // occurred. The error is "Timeout", then a new line with Additional error
                    // info: "X".
                    string errorMessage = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", "Error : " + errorMessage, context);

                    // When StopOnError is not "Yes", the error is only tracked and the workflow
                    // continues with Output false.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(errorMessage);
                    }
                }



            }

        }

    }
}
