/*
 * Creates a calendar appointment through Exchange Web Services from workflow arguments. Execute
 * turns the start and end strings into dates and rejects an end that comes before the start. It
 * takes the ExchangeService from slot 0 of the array returned by
 * HelperExchange.PersistanceConnectionCheck and hands the values to createAppointment.
 * createAppointment saves the item and sends invitations. It then passes both the original session
 * value and that array to HelperExchange.CloseConnection. Failures are reported through TrackData
 * and rethrown only when StopOnError is "Yes".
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
    [DisplayName("Create Appointment")]
    [CustomDescription("Create new appointment")]
    [ActivityTreePath("Flowster Solutions/Mail/Exchange")]
    [Designer(typeof(EWSCreateAppointmentDesigner))]
    [ShowInToolbox(true)]
    public sealed class EWSCreateAppointment : RALVIDORActivityBase
    {
        public EWSCreateAppointment()
        {
            // AllDayEvent is a plain string property rather than an InArgument, so its value is
            // fixed at design time. It starts as "No".
            AllDayEvent = (YesNoEditor.YesNo.No).ToString();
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

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Required Attendees")]
        [Description("Comma separated list of email addresses")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Attendees { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Start")]
        [Description("The start time of the appointment. The required format is 'dd/MM/yyyy hh:mm:ss'")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SDate { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("End")]
        [Description("The end time of the appointment. The required format is 'dd/MM/yyyy hh:mm:ss'")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EDate { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Subject")]
        [Description("The subject of the appointment")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Subject { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Body")]
        [Description("Details about the appointment")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Body { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Is All Day Event")]
        [Description("Indicates whether the appointment is an all-day event")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string AllDayEvent { get; set; }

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
                    // A null or empty date string falls back to the current time. Any other text
                    // goes to RALVIDOR.Utils.Date.formatedStringToDate.
                    DateTime start = String.IsNullOrEmpty(SDate.Get(context)) ?
                      DateTime.Now : RALVIDOR.Utils.Date.formatedStringToDate(SDate.Get(context));
                    DateTime end = String.IsNullOrEmpty(EDate.Get(context)) ?
                      DateTime.Now : RALVIDOR.Utils.Date.formatedStringToDate(EDate.Get(context));

                    // Only a start strictly later than the end is rejected, so equal times pass.
                    // For example, start 10:00 with end 09:00 gives a positive Compare and throws,
                    // and the catch block below reports the error. If both strings are empty,
                    // start is read first, so it is never later than end.
                    if (DateTime.Compare(start, end) > 0)
                    {
                        throw new Exception("The end date must be later than the start date");
                    }
                    // The session argument is read once here and again for CloseConnection, which
                    // receives both the raw value and the array this call returns.
                    object[] exchangeConnection = HelperExchange.PersistanceConnectionCheck(session.Get(context));

                    // The "as" cast gives null if slot 0 is not an ExchangeService.
                    ExchangeService service = exchangeConnection[0] as ExchangeService;

                    // Any value other than the exact text "No", including null or empty, makes the
                    // appointment an all-day event.
                    bool allDayEvent = !(AllDayEvent == (YesNoEditor.YesNo.No).ToString());

                    //Create appointment
                    createAppointment(service, Subject.Get(context), Body.Get(context), start, end, Attendees.Get(context), allDayEvent);
                    // This line is reached only when every earlier step in the try block completed
                    // without throwing.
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
        /// Builds an Appointment bound to the given service, copies the values onto it and saves
        /// it. Nothing is returned, and Save failures reach the caller's catch.
        /// </summary>
        private void createAppointment(ExchangeService service, String subject, String body, DateTime start, DateTime end, String attendees, Boolean allDayEvent)
        {
            // Create the appointment.
            Appointment appointment = new Appointment(service);
            // Set properties on the appointment.
            appointment.Subject = subject;
            appointment.Body = body;
            appointment.Start = start;
            appointment.End = end;
            appointment.IsAllDayEvent = allDayEvent;
            // Verify that at least one meeting attendee has been specified.
            if (!String.IsNullOrEmpty(attendees))
            {
                foreach (String email in attendees.Split(','))
                {
                    appointment.RequiredAttendees.Add(new Attendee(email));
                }
            }
            // Save the appointment to your calendar.
            appointment.Save(SendInvitationsMode.SendToAllAndSaveCopy);
        }
        #endregion
    }
}
