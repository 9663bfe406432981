/*
 * Creates an Exchange contact group, also known as a distribution list, with a display name and
 * members taken from a comma-separated address list. The connection array comes from
 * HelperExchange.PersistanceConnectionCheck, and its slot 0 supplies the ExchangeService. After
 * the group is saved, the session value and the array are passed to
 * HelperExchange.CloseConnection. Errors follow the shared pattern: always tracked, rethrown only
 * when StopOnError is "Yes".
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
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Create Contact Group (Valid only for Exchange Exchange2010 or later versions)")]
    [CustomDescription("Create new contact group")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [Designer(typeof(EWSCreateContactGroupDesigner))]
    [ShowInToolbox(true)]
    public sealed class EWSCreateContactGroup : RALVIDORActivityBase
    {
        public EWSCreateContactGroup()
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

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("DisplayName")]
        [Description("The name of the contact group")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ContactGroupName { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Members")]
        [Description("List of members associated with contact group. Comma separated list of email addresses")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Members { get; set; }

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

                    //Connection
                    object[] exchangeConnection = HelperExchange.PersistanceConnectionCheck(session.Get(context));

                    // If slot 0 is not an ExchangeService, the "as" cast passes null to the
                    // ContactGroup constructor.
                    ContactGroup contactGroup = new ContactGroup(exchangeConnection[0] as ExchangeService);
                    contactGroup.DisplayName = ContactGroupName.Get(context);

                    // A null Members value throws here and is handled by the catch block. Entries
                    // are split on commas without trimming, so spaces after commas stay in the
                    // addresses. An empty string yields one empty member.
                    foreach (String email in Members.Get(context).Split(','))
                    {
                        contactGroup.Members.Add(new GroupMember(email));
                    }
                    // Save is called with no folder argument, so EWS stores the group in the
                    // mailbox's default Contacts folder.
                    contactGroup.Save();
                    // Closing runs only after a successful save, because any earlier exception
                    // jumps to the catch block.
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
    }
}
