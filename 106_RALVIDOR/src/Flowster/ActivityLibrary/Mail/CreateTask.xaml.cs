/*
 * Creates an Exchange task from subject, body, due date and importance arguments and saves it to
 * the mailbox's Tasks folder. Execute takes the ExchangeService from element 0 of the array
 * returned for the session argument. It sets each optional field only when its argument is
 * non-empty. Failures are written to tracking output and rethrown only when StopOnError is "Yes".
 */
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Linq;
using System.Threading.Tasks;
using System.Activities;
using System.ComponentModel;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;


using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using Microsoft.Exchange.WebServices.Data;
// Types requiring attributes from RALVIDOR.C.A.L.Attributes

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs;

using RALVIDOR.Utils;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    [ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(EWSCreateTaskDesigner))]
    [DisplayName("Create Task")]
    [CustomDescriptionAttribute("Create new task")]
    public sealed class EWSCreateTask : RALVIDORActivityBase
    {



        /// <summary>
        /// Defaults importance to the text "Normal" through the implicit string-to-InArgument
        /// conversion, so a task left at its designer default gets Importance.Normal.
        /// </summary>
        public EWSCreateTask()
        {
            this.messagePriority = MessagePriorityEditor.MessagePriority.Normal.ToString();
        }

        #region Dependency Properties (Included on UI Designer)
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Connection"), Description("Mailbox Connection. The Output from Connect To Mailbox activity should be used as Input for this parameter."), Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// Text that Execute passes to Date.formatedStringToDate; its description names the form
        /// 'dd/MM/yyyy hh:mm:ss'. When empty, no due date is set.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Due Date"), Description("The date and time that the task is due. The required format is 'dd/MM/yyyy hh:mm:ss'"), Browsable(true)]
        [Editor(typeof(CalendarEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        public InArgument<String> dueDate { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Subject"), Description("The subject of the task"), Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<String> Subject { get; set; }

        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Body"), Description("Details about the task"), Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<String> Body { get; set; }

        /// <summary>
        /// Execute compares this text to the MessagePriority enum names to choose the task's
        /// Importance.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Importance"), Description("The importance of the task."), Browsable(true)]
        [Editor(typeof(MessagePriorityEditor), (typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<String> messagePriority { get; set; }
        #endregion

        #region Dependency Properties (Control's Data Binding)

        #endregion

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the string form of YesNo.Yes, including null, ends the
            // activity at once without touching the mailbox.
            if (this.Enabled != (ParameterEditors.YesNoEditor.YesNo.Yes).ToString()) { return; }     //Activity will not execute if set to disabled by parent
            try
            {
                // Only element 0 of the array from PersistanceConnectionCheck is used, as the
                // service; the array itself is not kept.
                Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(HelperExchange.PersistanceConnectionCheck(session.Get(context))[0] as ExchangeService);
                task.Subject = Subject.Get(context);
                // The body is stored as plain text (BodyType.Text), so any markup in it stays as
                // literal characters.
                if (!String.IsNullOrEmpty(Body.Get(context))) { task.Body = new MessageBody(BodyType.Text, Body.Get(context)); }
                if (!String.IsNullOrEmpty(dueDate.Get(context)))
                {
                    task.DueDate = Date.formatedStringToDate(dueDate.Get(context));
                }
                if (!String.IsNullOrEmpty(messagePriority.Get(context)))
                {
                    // "Normal" maps to Normal, "High" to High, and any other non-empty text to
                    // Low. The comparison is case-sensitive, so "Low", "Urgent" and "high" all end
                    // as Low.
                    task.Importance = (messagePriority.Get(context) == MessagePriorityEditor.MessagePriority.Normal.ToString() ? Importance.Normal : (messagePriority.Get(context) == MessagePriorityEditor.MessagePriority.High.ToString() ? Importance.High : Importance.Low));
                }

                // Creates the task in Tasks; every field must be set before this call for it to be
                // saved with the task.
                task.Save(WellKnownFolderName.Tasks);
            }
            catch (Exception ex)
            {
                // The message joins the exception and any inner exception and goes to tracking
                // output. The activity fails only when StopOnError is "Yes".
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


    }
}
