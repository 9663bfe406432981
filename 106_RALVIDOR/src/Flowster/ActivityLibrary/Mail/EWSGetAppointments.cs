/*
 * Reads the appointments in an Exchange mailbox's Calendar folder between a start date and an end
 * date, and exposes them as workflow outputs. When Enabled is Yes, Execute gets the service from
 * the session argument through HelperExchange and parses the two date strings. It then asks the
 * service for calendar items in that window and turns each appointment into a list of three
 * labelled strings. The count, the list and the first item's id go to the out arguments, each line
 * can be tracked, and the connection is handed back to HelperExchange. Exceptions raised along the
 * way are caught and tracked, and they are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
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
using RALVIDOR.Utils;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail
{
    /// <summary>
    /// This activity accesses information about the appointments from the calendar of the specified Exchange Server mailbox 
    /// </summary>
    /// <seealso cref="RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase" />
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Appointments")]
    [CustomDescription("Gets the appointments on the specified Exchange Server")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Mail/Exchange")]
    [ShowInToolbox(true)]
    [Designer(typeof(EWSGetAppointmentDesigner))]
    public sealed class EWSGetAppointments : RALVIDORActivityBase
    {
        #region Construct
        public EWSGetAppointments()
        {
            
            searchFolder = "";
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
        [DisplayName("Search Folder")]
        [Description("Folder in which to search for the item")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> searchFolder { get; set; }

        /// <summary>
        /// An empty value makes Execute use the current time as the start of the window.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Start")]
        [Description("The start time of the appointment. The required format is 'dd/MM/yyyy hh:mm:ss'")]
        [DefaultValue("")]
        [Browsable(true)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SDate { get; set; }

        /// <summary>
        /// An empty value makes Execute use the current time as the end of the window, so with both
        /// empty the window only spans the moment between the two clock reads.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("End")]
        [Description("The end time of the appointment. The required format is 'dd/MM/yyyy hh:mm:ss'")]
        [DefaultValue("")]
        [Browsable(true)]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.CalendarEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EDate { get; set; }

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
        /// Each inner collection holds three strings in the order Subject, Id, DateTimeCreated,
        /// each prefixed by its label.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of folders and their properties. To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }


        #endregion

        #region Execution

        #region Execute
        /// <summary>
        /// Does nothing unless Enabled is the string Yes, in which case no output argument is set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Element 0 of the returned array is used as the EWS service, and the whole
                    // array is passed back to CloseConnection once the outputs are set.
                    object[] parameters = HelperExchange.PersistanceConnectionCheck(session.Get(context));
                    // First, get the service object
                    ExchangeService service = parameters[0] as ExchangeService; ;


                    // Each date is read and parsed separately, and an empty string falls back to
                    // DateTime.Now. Example: an empty start with an end of yesterday gives a start
                    // later than the end, which triggers the exception below.
                    DateTime sDate = string.IsNullOrEmpty(SDate.Get(context)) ? DateTime.Now : Date.formatedStringToDate(SDate.Get(context));
                    DateTime eDate = string.IsNullOrEmpty(EDate.Get(context)) ? DateTime.Now : Date.formatedStringToDate(EDate.Get(context));

                    // Equal dates pass this check; only a start strictly after the end is
                    // rejected.
                    if (DateTime.Compare(sDate,eDate) > 0)
                    {
                        throw new Exception("The end date must be later than the start date");
                    }

                    Collection<Collection<string>> output = new Collection<Collection<string>>();

                    CalendarView calendarView = new CalendarView(sDate, eDate);
                    // Limits each returned appointment to its id and the listed fields. A
                    // CalendarView returns each occurrence of a recurring series as a separate
                    // appointment.
                    calendarView.PropertySet = new PropertySet(BasePropertySet.IdOnly, ItemSchema.Subject, ItemSchema.DateTimeCreated, AppointmentSchema.Start, AppointmentSchema.End);

                     // Retrieve a collection of appointments by using the calendar view.
                    FindItemsResults<Appointment> appointments = service.FindAppointments(WellKnownFolderName.Calendar, calendarView);
                    foreach (Appointment appointment in appointments.Items)
                    {
                        output.Add(new Collection<string>
                        {
                            "Subject: " + appointment.Subject,
                            "Id: " + appointment.Id.UniqueId,
                            "DateTimeCreated:" + appointment.DateTimeCreated.ToString()  ,
                        });
                    }

                    // The count is set even when it is zero, while Output and OutputID below are
                    // set only when something was found.
                    OutputCount.Set(context, output.Count);

                    
                    if (output.Count > 0)
                    {
                        Output.Set(context, output);
                        // The first result is also the source of output[0], so OutputID matches
                        // the Id line of the first inner collection.
                        OutputID.Set(context, appointments.Items.First().Id.UniqueId);
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // With tracking on, an empty result is turned into an exception, which the
                        // catch block below reports like any other error.
                        if (output.Count == 0)
                            throw new Exception("No appointments could be found in the specified mailbox");
                        for(int i = 0; i < output.Count; i++)
                        {                   
                            for(int j = 0; j < output[i].Count; j++)
                            {
                                // Keys take the form Appointment[i][j]; for example,
                                // Appointment[0][1] holds the Id line of the first appointment.
                                TrackData("Appointment[" + (i).ToString() + "]" + "[" + (j).ToString() + "]", output[i][j], context);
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
        #endregion
    }
}
