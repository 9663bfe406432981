/*
 * Reads the status of one change request by its ID through a connection from the connect activity.
 * After checking that the ID is not blank, Execute casts the connection, sends a GET to "get/"
 * followed by the ID, parses the JSON reply and copies its status field into Output. Any failure
 * in the request or the parsing is replaced by a single "could not be found" exception. The outer
 * handler tracks that exception and rethrows it only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Designers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.AlgoSec;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Activities
{
    #region Methods

    [CustomDescription("Gets the specified Change status")]
    [ActivityTreePath("Flowster Solutions/Network/AlgoSec")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Get Change Status")]
    [Designer(typeof(GetChangeStatusDesigner))]
    public sealed class GetChangeStatus : RALVIDORActivityBase
    {
        #region Constructors

        public GetChangeStatus()
        {
        }

        #endregion

        #region Properties

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AlgoSec Connection. The Output from Connect To AlgoSec activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// Appended to the request path as typed, so it must already be in the form the API
        /// expects.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Change Request ID")]
        [Description("Enter the change request ID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SpecifiedChange { get; set; }

        /// <summary>
        /// Holds null when the reply has no status field.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the change request status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }
        #endregion

        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Validate SpecifiedChange parameter 
                    if (String.IsNullOrWhiteSpace(SpecifiedChange.Get(context)))
                    {
                        // This runs before the connection is cast, so a blank ID is reported even
                        // when Session is also invalid.
                        throw new Exception("Please specify a valid Change Request");
                    }

                    //Get data from InArguments
                    AlgoSecConnection session = (AlgoSecConnection)Session.Get(context);

                    //Call AlgoSec invoke method & get output
                    try
                    {
                        // For ID "1234" the path becomes "get/1234". The body is null because this
                        // is a GET.
                        string output = session.Invoke("get/" + SpecifiedChange.Get(context), "GET", null);

                        // Value<string> yields null instead of throwing when status is absent, so
                        // such a reply does not count as not found.
                        string status = JToken.Parse(output).Value<string>("status");

                        //Set output data
                        Output.Set(context, status);
                    }
                    catch
                    {
                        // The original exception is not attached, so the tracked message for this
                        // path never includes the additional error info section.
                        throw new Exception("The specified change request could not be found");
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads back the value just stored in Output, so it reflects the parsed
                        // status.
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }
                }
                catch (Exception e)
                {
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    //Track error
                    TrackData("", error, context);

                    // Cast failures and the not-found exception both reach this point, and they
                    // stop the workflow only when StopOnError is Yes.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Fail the activity
                        throw new Exception(error);
                    }
                }
            }
        }

        #endregion
    }

    #endregion
}
