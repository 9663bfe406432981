namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using Microsoft.Exchange.WebServices.Data;
    using System;
    using System.Activities;
    using System.ComponentModel;

    /// <summary>
    /// Deletes an existing item from the exchange server.
    /// </summary>
    [Designer(typeof(EWSdeleteItemDesigner))]
    [DisplayName("Delete Item")]
    [CustomDescription("Deletes an item")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class EWSdeleteEmail : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EWSdeleteEmail"/> class.
        /// </summary>
        public EWSdeleteEmail()
        {
            // This defaults to the recoverable mode, so a new activity moves items to Deleted
            // Items until the setting is changed.
            moveToDeletedItems = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        /// <summary>
        /// Connection.
        /// </summary>
        /// <value>The mail service connection which we wish to use.</value>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Gets or sets the item ID.
        /// </summary>
        /// <value>The item ID.</value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("ID")]
        [Description("Enter the ID of the existing item on the Exchange Server")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> itemID { get; set; }


        /// <summary>
        /// Gets or sets whether the deleted item is moved to the Deleted Items folder.
        /// </summary>
        /// <value>Whether the deleted item is moved to the Deleted Items folder.</value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("MoveToDeletedItems")]
        [Description("Choose whether to move the deleted item to the 'Deleted Items Folder' or remove it permanently")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string moveToDeletedItems { get; set; }

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        /// <exception cref="System.ArgumentNullException">context</exception>
        /// <exception cref="System.ArgumentException">context</exception>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            try
            {
#pragma warning disable CA1861
                var objSID = HelperExchange.PersistanceConnectionCheck(session.Get(context));
#pragma warning restore CA1861

                ExchangeService service = objSID[0] as ExchangeService;

                // Only the id is loaded. Bind still fails for an id that does not exist, so
                // nothing is deleted in that case.
                PropertySet propertySet = new PropertySet(BasePropertySet.IdOnly);
                Item item = Item.Bind(service, new ItemId(itemID.Get(context)), propertySet);
                // Only the exact text True moves the item to Deleted Items. False, other casing or
                // any other text hard-deletes it permanently, and a null value throws here and
                // goes to the catch.
                if (moveToDeletedItems.Equals(TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()))
                    item.Delete(DeleteMode.MoveToDeletedItems);
                else
                    item.Delete(DeleteMode.HardDelete);

                HelperExchange.CloseConnection(session.Get(context), objSID);

            }
            catch (Exception ex)
            {
                // The message and inner exception are combined because only this text reaches the
                // log and any rethrow.
                String errStr = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    errStr += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }


                TrackData(String.Empty, "Error : " + errStr, context);

                // Unless StopOnError is Yes, a failed delete is only logged and the workflow
                // continues.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(errStr);

                }
            }

        }
    }
}
