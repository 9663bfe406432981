/*
 * Approves one pending Privileged Access Management request within a workflow, using a session
 * created by an earlier connect activity, and reports the result through a Boolean output. Nothing
 * runs unless the inherited Enabled flag reads Yes, and in that case Output is left unset. The
 * work sits inside two nested try blocks. The inner block tracks full exception detail when
 * TrackOutputs is Yes and replaces the exception with a short fixed message. The outer block turns
 * any failure into a False output and a tracked error text, and it throws only when StopOnError is
 * Yes.
 */
#region using directives
using static RALVIDOR.Flowster.ActivityLibrary.Classes.PAM;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
#endregion


namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    #region Class Attributes
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Approve PAM Request")]
    [CustomDescription("Approves a request to elevate to a PAM role")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Privileged Access Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(ApprovePAMRequestDesigner))]
    #endregion

    public sealed class ApprovePAMRequest : RALVIDORActivityBase
    {
        #region Class Constructor

        public ApprovePAMRequest()
            : base()
        {
        }

        #endregion

        #region Properties

        #region Input/Ouput Params
        #region Connection
        /// <summary>
        /// Holds the session object produced by the connect activity; Execute casts it to
        /// PAMsession, so an object of another type fails before the request is sent.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PAM Connection. The Output from Connect To PAM activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }
        #endregion Connection
        #region RequestID
        /// <summary>
        /// The value is only checked for being blank and is then inserted into the request path
        /// unchanged, without any format check.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Request ID")]
        [Description("The identifier (GUID) of the PAM request to be approved. E.g. 'xxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> RequestID { get; set; }
        #endregion RequestID
        #region Output
        /// <summary>
        /// Becomes True only after an OK response; a non-OK response or any exception sets it to
        /// False.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the operation status. If succeeded the output value is 'True', otherwise is 'False'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion Output
        #endregion Input/Ouput Params

        #endregion Properties

        #region Base Class Override
        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null value passes this cast and yields a null session, but an object of
                    // the wrong type fails here, so its own cast message reaches the outer catch.
                    PAMsession session = (PAMsession)this.Connection.Get(context);

                    try
                    {
                        string id = this.RequestID.Get(context);
                        if (string.IsNullOrWhiteSpace(id))
                        {
                            // This is thrown inside the inner try, so the text shows up only in
                            // tracking output when TrackOutputs is Yes; the outer catch sees only
                            // the generic failure message.
                            throw new Exception("Please specify a valid Request ID");
                        }
                        // Example: an id of 1234 gives the path
                        // pamresources/pamrequeststoapprove(guid'1234')/Approve, sent as a POST
                        // with no body; the result's Key is the HTTP status and its Value is the
                        // response text.
                        var res = session.Invoke(string.Format("pamresources/pamrequeststoapprove(guid'{0}')/Approve", id), "POST", null);
                        // A non-OK status is handled without throwing, so the method returns here
                        // and StopOnError is not applied.
                        if (res.Key != System.Net.HttpStatusCode.OK)
                        {
                            Output.Set(context, false);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", $"Approve PAM request failed", context);
                                TrackData("StatusCode", res.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(res.Value))
                                {
                                    TrackData("ResponseMessage", res.Value, context);
                                }
                            }
                            return;
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("", $"PAM Request has been approved", context); }                        
                        Output.Set(context, true);
                    }
                    catch (Exception ex)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("", $"An error has occurred:{ex.ToString()}", context); }
                        // The new exception has no inner exception, so for failures raised in this
                        // block the outer catch adds no additional error info.
                        throw new Exception($"Approve PAM request failed");
                    }
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);
                    // For failures rethrown by the inner catch, this text contains only the
                    // generic message; exceptions from the cast above keep their own message.
                    string error = $"An error has occurred. The error is \"{ex.Message.ToString()}\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += $"\nAdditional error info: \"{ex.InnerException.ToString()}\"";
                    }

                    // Unlike the earlier messages, this one is tracked whatever TrackOutputs says.
                    TrackData("", error, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
        #endregion Execute
        #endregion Base Class Override
    }
}
