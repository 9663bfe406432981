/*
 * Queries the status of an earlier asynchronous Azure request by its request ID and returns the
 * answer as four labelled strings. Execute runs only when Enabled is Yes. It builds a compute
 * management client from the session cast to SubscriptionCloudCredentials, makes one synchronous
 * status call and writes the result to Output. When TrackOutputs is Yes each string is tracked,
 * and on any exception a message is tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{

    /// <summary>
    /// Hidden from the toolbox; all work happens synchronously inside Execute, so no idle or
    /// bookmark handling is set up.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Operation Status")]
    [CustomDescription("Gets the status of the specified operation")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(false)]
    [Designer(typeof(GetOperationStatusDesigner))]
    public sealed class GetOperationStatus : RALVIDORActivityBase
    {
        
        public GetOperationStatus()
        {

        }
        #region Input Parameters
        /// <summary>
        /// Cast with "as" to SubscriptionCloudCredentials in Execute, so a value of another type is
        /// passed to the client as null.
        /// </summary>
        [Category("Parameters")]
        // Activity definitions
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument] //Has to be defined
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Passed unchanged as the only argument to the client's status query; it should be the
        /// request ID returned by the activity that started the asynchronous operation.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Request ID")]
        [Description("The request ID of an asynchronous request made using another Windows Azure Integration pack activity")]
        [DefaultValue("")]
        [RequiredArgument] //Has to be defined
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RequestID { get; set; }

        #endregion
        #region Output Parameters

        /// <summary>
        /// Always holds four strings in fixed order (request ID, status, error code, error
        /// message), each prefixed with a label and " :".
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of properties. To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output {get; set;}
        
        #endregion
        /// <summary>
        /// Makes a single status check with no polling; to wait for completion, a workflow has to
        /// call this activity again.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Execute this activity only if it is enabled.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Wraps client creation, the status call and output handling, so Output stays
                // unset if any of them throws.
                try
                {
                    // The client is disposed when the using block ends, after output and tracking
                    // have been done.
                    using (var computeClient = new ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {
                        // One synchronous call that blocks the workflow thread until the service
                        // answers.
                        OperationStatusResponse response = computeClient.GetOperationStatus(RequestID.Get(context));

                        // Finally add the contents of the above operation to the Output collection to be used later.
                        Collection<string> resultList = new Collection<string>();
                        // Concatenation prints a null value as empty text, for example "RequestId
                        // :".
                        resultList.Add("RequestId :" + response.RequestId);
                        // The status enum is written by its name through ToString.
                        resultList.Add("Status :" + response.Status.ToString());
                        // The error fields are added whatever the status is, so consumers always
                        // find the same four positions.
                        resultList.Add("Error Code :" + response.Error.Code);
                        resultList.Add("Error Message :" + response.Error.Message);

                        // Output is set only after all four strings have been built.
                        Output.Set(context, resultList);

                        // Track the contents of the Output argument if configured so.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Every element is tracked with an empty name, so the tracked text is
                            // the labelled string itself.
                            foreach (var element in resultList)
                            {
                                // At hence description equals the value
                                TrackData("", element, context);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Track any possible activity error and stop execution if StopOnError is set so.
                    string exceptionInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString, including its stack trace, is added
                    // when it is present.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionInfo = exceptionInfo + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is always tracked, whether or not it is rethrown.
                    TrackData("", exceptionInfo, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the message text is carried over. Without StopOnError set to Yes
                        // the workflow continues with Output unset.
                        throw new Exception(exceptionInfo);
                    }
                }
            }
        }
    }
}
