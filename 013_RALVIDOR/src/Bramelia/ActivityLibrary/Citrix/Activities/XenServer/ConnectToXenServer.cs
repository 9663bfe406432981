/*
 * Produces the connection object that the other Citrix activities take as input. When Persistable
 * is blank or "True", it decrypts the password, logs in to the host through SSLXenSession and
 * outputs that session. For any other Persistable value it makes no network call and outputs a
 * PersistanceConnection holding the host, port, username and re-encrypted password. A bookmark is
 * created on entry and resumed on each exit from the enabled branch. Failed attempts loop under
 * locker, with counterAttempts counted against ReconnectAttempts. CheckForConnection is handed to
 * BookmarkThread and waits on the isConnected flag under the same lock.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using ComponentModel = System.ComponentModel;
using Collections = System.Collections.Generic;
using System.Linq;
using System.Text;
using XenAPI;
using System.Management.Automation;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ComponentModel.DisplayName("Connect to Citrix")]
    [CustomDescriptionAttribute("Connects to a Citrix Host." +
                                  "The Output of this activity should be used as Input for all Connection parameters used for all activities found under Citrix category")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolbox(true)]
    [ComponentModel.Designer(typeof(ConnectToXenServerDesigner))]

    public sealed class ConnectToXenServer : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults give port "80", user "root", no reconnect attempts and the live-session path.
        /// _CanInduceIdle is set to true alongside the bookmark that Execute creates.
        /// </summary>
        public ConnectToXenServer()
        {
            _CanInduceIdle = true;
            this.port = "80";
            this.username = "root";
            this.ReconnectTime = 0;
            this.ReconnectAttempts = 0;
            this.Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        [ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("Hostname or IP")]
        [ComponentModel.Description("Enter Hostname or IP address of target machine - example: '10.10.10.10' or 'Citrix.example.local'")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        #region hostname
        public InArgument<string> hostname { get; set; }

        #endregion
        [ComponentModel.DefaultValue("root")]
        [RequiredArgument]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("Username")]
        [ComponentModel.Description("Enter Username of the Citrix Host admin")]
        [ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        #region username
        public InArgument<string> username { get; set; }
        #endregion
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("Port")]
        [ComponentModel.Description("Enter port of the Citrix Host - example: '80'")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> port { get; set; }

        /// <summary>
        /// A plain string, not an InArgument, so it is fixed at design time. Blank or "True"
        /// selects a live login; any other text selects the PersistanceConnection path.
        /// </summary>
        [ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("Persistance")]
        [ComponentModel.Description("Enable this parameter in order to serialize activities for persistance")]
        [ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        #region isPersistable
        public string Persistable { get; set; }
        #endregion

        /// <summary>
        /// Minutes according to the description. A value above 0 starts CheckForConnection before
        /// the first login. A negative value, in this field or in ReconnectAttempts, is rejected
        /// inside the try block and so counts as a failed attempt.
        /// </summary>
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("Reconnect Timeout")]
        [ComponentModel.Description("Enter the timeout value to reconnect in minutes. By default 0")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        #region Integer
        public InArgument<int> ReconnectTime { get; set; }
        #endregion

        /// <summary>
        /// Number of retries after the first failure. With 2, failures one and two retry, and
        /// failure three gives up because counterAttempts reaches 3.
        /// </summary>
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("Reconnect Attempts")]
        [ComponentModel.Description("Enter the number of attempts to reconnect. By default 0")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        #region Integer
        public InArgument<int> ReconnectAttempts { get; set; }
        #endregion

        /// <summary>
        /// Expected to hold ciphertext, since Execute passes it through Decrypt.TripleDES. It is
        /// used only when PasswordBinding evaluates to null.
        /// </summary>
        [ComponentModel.Description("Enter the password for the username provided")]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("Password")]
        [ComponentModel.Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        #region PasswordBinding
        public string Password { get; set; }
        #endregion

        /// <summary>
        /// Takes precedence over Password whenever it evaluates to a non-null value. It is
        /// decrypted with the same key.
        /// </summary>
        [ComponentModel.Description("Bind to a variable containing the encrypted password." +
                                      " (This parameter is used only when the user wants to send an encripted password from outside the task, " +
                                       "for example Flowster Studio Portal)")]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.Browsable(true)]
        [ComponentModel.DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        #region PasswordBinding
        public InArgument<string> PasswordBinding { get; set; }
        #endregion

        /// <summary>
        /// Holds either an SSLXenSession or a PersistanceConnection, depending on Persistable,
        /// which is why it is typed object.
        /// </summary>
        [ComponentModel.Category("Read-Only Output")]
        [ComponentModel.DisplayName("Connection")]
        [ComponentModel.Description("Outputs a Citrix XenServer connection. This parameter should be used as Input for the Output parameter of all activities under Citrix directory")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        #region Session
        public OutArgument<object> Output { get; set; }
        #endregion

        /// <summary>
        /// Set only when the host answers HOST_IS_SLAVE, from the second entry of the error
        /// description.
        /// </summary>
        [ComponentModel.Category("Read-Only Output")]
        [ComponentModel.DisplayName("Output Master")]
        [ComponentModel.Description("Outputs the Master Hostname if the connection didn't succeed with the specified 'Hostname or IP'")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        #region String
        public OutArgument<string> OutputMaster { get; set; }
        #endregion

        #region Track Data
        /// <summary>
        /// The title argument is not recorded. Each record is named "*" and holds the data under an
        /// empty key.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord trackingRecord = new CustomTrackingRecord("*");
            trackingRecord.Data.Add("", data);
            context.Track(trackingRecord);
        }
        #endregion

        /// <summary>
        /// Shared between Execute and CheckForConnection. It becomes true only after
        /// login_with_password returns, and that ends CheckForConnection's polling loop.
        /// </summary>
        private bool isConnected = false;
        #region Execute
        /// <summary>
        /// An instance field, not reset inside Execute, so it counts every failed attempt this
        /// activity instance has made. It is changed only while locker is held.
        /// </summary>
        int counterAttempts;
        /// <summary>
        /// Serialises the attempt counting in Execute with CheckForConnection's wait, so that
        /// neither runs while the other holds it.
        /// </summary>
        object locker = new object();
        protected override void Execute(NativeActivityContext context)
        {
            // Created before the Enabled check, so it exists even when the activity does nothing.
            string bookmarkId = CreateBookmark(context);
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Each pass is one connection attempt. A retry leaves through continue, while
                // success or a final failure reaches the break at the end.
                while (true)
                {
                    try
                    {
                        #region Variables
                        // Both password sources go through TripleDES decryption with the same key
                        // from Globals.
                        string password = "";
                        if (PasswordBinding.Get(context) == null)
                        {
                            password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }
                        TrackData("Password", "Password: decrypting ..", context);
                        string _username = username.Get(context).ToString();
                        string _hostname = hostname.Get(context).ToString();
                        // A plain Exception thrown here has no ErrorDescription property, so the
                        // lookup in the catch throws and the inner catch treats it as an ordinary
                        // failed attempt.
                        if (ReconnectTime.Get(context) < 0 || ReconnectAttempts.Get(context) < 0)
                        {
                            throw new Exception("Reconnect Timeout and Attempts values must be positive");
                        }

                        // A non-numeric port, such as "80a", makes Convert.ToInt32 throw
                        // FormatException, and the catch below handles it in the same way.
                        int _port = Convert.ToInt32(port.Get(context).ToString());
                        TrackData("Variables", "Variables: initializing..", context);
                        #endregion
                        if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                        {
                            // CheckForConnection is scheduled only when a positive reconnect time
                            // is set; with the default of 0 the login runs without it.
                            if (ReconnectTime.Get(context) > 0)
                            {
                                BookmarkThread(context.WorkflowInstanceId, bookmarkId, () => {
                                    CheckForConnection(
                                        ReconnectTime.Get(context),
                                        ReconnectAttempts.Get(context),
                                        bookmarkId);
                                });
                            }
                            SSLXenSession session = new SSLXenSession(_hostname, _port);
                            session.login_with_password(_username, password, API_Version.API_1_1);
                            // Set only after the login call returns, which is the signal
                            // CheckForConnection polls for.
                            isConnected = true;
                            TrackData("Authentication", "Authentication: trying to login & create session..", context);
                            Output.Set(context, session);
                            ResumeBookmark(bookmarkId);
                        }
                        else
                        {
                            PersistanceConnection persistanceConnection = new PersistanceConnection();
                            persistanceConnection.Hostname = _hostname;
                            // The record keeps the password in encrypted form, re-encrypted with
                            // the same key that was used to decrypt it.
                            persistanceConnection.Password = Encrypt.TripleDES(password, Globals.GetString(Globals.lsb)); ;
                            persistanceConnection.Port = _port;
                            persistanceConnection.Username = _username;
                            Output.Set(context, persistanceConnection);
                            ResumeBookmark(bookmarkId);
                        }
                    }
                    catch (Exception e)
                    {
                        try
                        {
                            // If reconnect attempts or reconnect timeout are set - try to reconnect
                            #region Reconnect
                            var errorList = (Collections.List<string>)e.GetType().GetProperty("ErrorDescription").GetValue(e);
                            // The host reports that it is not the pool master and names the master
                            // in the second entry. The name is published through OutputMaster and
                            // no retry is counted.
                            if (errorList[0] == "HOST_IS_SLAVE")
                            {
                                OutputMaster.Set(context, errorList[1]);
                                ResumeBookmark(bookmarkId);
                            }
                            else
                            {
                                lock (locker)
                                {
                                    counterAttempts++;
                                    // The check counts this failure first, so ReconnectAttempts 0
                                    // gives up on the first failure.
                                    if (counterAttempts <= ReconnectAttempts.Get(context))
                                    {
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            BookmarkTrackData(bookmarkId, "Trying to reconnect for " + counterAttempts.ToString()
                                                          + " attempt(s) after " + ReconnectTime.Get(context).ToString() + " minute(s)");
                                        }
                                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                                        {
                                            CheckForConnection(
                                            ReconnectTime.Get(context),
                                            ReconnectAttempts.Get(context),
                                            bookmarkId);
                                        });
                                        // Skips the error tracking and the optional throw below,
                                        // and goes straight back to a new login attempt.
                                        continue;
                                    }
                                    else
                                    {
                                        // Attempts are used up. The bookmark is resumed and a
                                        // final failure message is tracked when TrackOutputs is
                                        // Yes.
                                        ResumeBookmark(bookmarkId);
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            BookmarkTrackData(bookmarkId, "Connection failed. Please check your credentials or increase the number of reconnect attempts and timeout values");
                                        }
                                    }
                                }
                                ResumeBookmark(bookmarkId);
                            }
                            #endregion
                        }
                        catch
                        {
                            // If reconnect attempts or reconnect timeout are set - try to reconnect
                            #region Reconnect
                            lock (locker)
                            {
                                // Same counting and retry logic for failures whose exception
                                // carries no usable ErrorDescription, including the validation and
                                // port errors thrown above.
                                counterAttempts++;
                                if (counterAttempts <= ReconnectAttempts.Get(context))
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, "Trying to reconnect for " + counterAttempts.ToString()
                                                      + " attempt(s) after " + ReconnectTime.Get(context).ToString() + " minute(s)");
                                    }
                                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () => {
                                        CheckForConnection(
                                        ReconnectTime.Get(context),
                                        ReconnectAttempts.Get(context),
                                        bookmarkId);
                                    });
                                    continue;
                                }
                                else
                                {
                                    ResumeBookmark(bookmarkId);
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, "Connection failed. Please check your credentials or increase the number of reconnect attempts and timeout values");
                                    }
                                }
                            }
                            ResumeBookmark(bookmarkId);
                            #endregion

                        }
                        // Reached after HOST_IS_SLAVE handling or once retries are used up. It is
                        // tracked whatever TrackOutputs holds.
                        TrackData("Error", "Error: check hostname & login data.", context);
                        ResumeBookmark(bookmarkId);
                        string exceptionMessage = "An error has occurred. The error is " + "\"" + e.Message.ToString() + "\"";
                        if (e.InnerException != null)
                            if (e.InnerException.ToString().Length > 0)
                                exceptionMessage = exceptionMessage + "\n" + "Additional error info: " + "\"" + e.InnerException.ToString() + "\"";
                        // Without StopOnError the loop breaks normally, and Output is left unset
                        // unless it was set before the failure.
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            throw new Exception(exceptionMessage);
                    }
                    break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Holds locker while it polls isConnected in a tight loop, for at most 20 seconds from the
        /// start. It resumes the bookmark when the limit is hit and again after the loop. While it
        /// spins, Execute cannot enter its own counting block.
        /// </summary>
        private void CheckForConnection(int timeout, int attempts, string bookmarkId)
        {
            lock (locker)
            {
                var timeStart = DateTime.Now;
                while (!isConnected)
                {
                    if ((DateTime.Now - timeStart).TotalSeconds >= 20)
                    {
                        ResumeBookmark(bookmarkId);
                        break;
                    }
                }
                ResumeBookmark(bookmarkId);
            }
        }
    }
}
