/*
 * Lists the Azure operating systems available to a subscription and returns them as a collection
 * with one string collection per operating system. The workflow runtime calls Execute, which does
 * nothing unless Enabled is Yes. It casts the session input to SubscriptionCloudCredentials,
 * builds a compute management client from it, turns each listed operating system into five
 * "Name:value" strings, and writes the finished collection to Output. When TrackOutputs is Yes
 * every string is also tracked. Any exception becomes one tracked message, which is rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{

    /// <summary>
    /// Hidden from the toolbox and edited through its own designer; the class declares no fields of
    /// its own beyond its two argument properties.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Operating Systems")]
    [CustomDescription("Gets all Windows Azure operating systems")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(false)]
    [Designer(typeof(GetOperatingSystemsDesigner))]
    public sealed class GetOperatingSystems : RALVIDORActivityBase
    {
        
        /// <summary>
        /// Adds nothing to base construction and, unlike the V5 activities below, does not set
        /// _CanInduceIdle, because the whole call runs synchronously inside Execute.
        /// </summary>
        public GetOperatingSystems()
        {

        }
        #region Input Parameters

        /// <summary>
        /// Typed as object so any workflow value can be bound, but Execute casts it with "as", so a
        /// value of another type reaches the client constructor as null; any exception that follows
        /// is handled by the catch block in Execute.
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

        #endregion
        #region Output Parameters

        /// <summary>
        /// Each inner collection holds exactly five strings in fixed order: IsActive, IsDefault,
        /// Label, OSFamilyNumber, OSVersion, so consumers can pick a property by position.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of operating systems and their properties. To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output {get; set;}
        #endregion
        /// <summary>
        /// Runs the listing synchronously on the workflow thread; no bookmark is involved, so the
        /// activity completes when this method returns.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Execute this activity only if it is enabled.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Covers client creation, listing and tracking, so a failure at any of these steps
                // ends in the same catch block.
                try
                {
                    // Filled completely before Output is set, so Output either receives the whole
                    // list or, if listing throws, is never set.
                    Collection<Collection<string>> resultList = new Collection<Collection<string>>();

                    // The client is disposed after both the listing and the tracking loop have
                    // finished.
                    using (var computeClient = new ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {
                        // List() is called once; if it returns no operating systems the empty
                        // outer collection is still written to Output.
                        foreach (Microsoft.WindowsAzure.Management.Compute.Models.OperatingSystemListResponse.OperatingSystem os in computeClient.OperatingSystems.List())
                        {  
                            Collection<string> result = new Collection<string>();
                            // Booleans print as "True" or "False", giving for example
                            // "IsActive:True".
                            result.Add("IsActive:" + os.IsActive.ToString());
                            result.Add("IsDefault:" + os.IsDefault.ToString());
                            // String concatenation turns a null Label into an empty value, giving
                            // "Label:".
                            result.Add("Label:" + os.Label);
                            // Family is formatted with ToString, so family 2 gives
                            // "OSFamilyNumber:2".
                            result.Add("OSFamilyNumber:" + os.Family.ToString());
                            result.Add("OSVersion:" + os.Version);
                            resultList.Add(result);
                        }
                        // Finally add the contents of the above operation to the Output collection to be used later.
                        Output.Set(context, resultList);

                        // Track the contents of the Output argument if configured so.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Each operating system is tracked as a separator row followed by its
                            // five entries, named by position: the fifth property of the first
                            // system is tracked as "OS[0][4]".
                            for (int i = 0; i < resultList.Count; i++)
                            {
                                TrackData("", "***************************************", context);
                                for (int j = 0; j < resultList[i].Count; j++)
                                {     
                                    // At hence description equals the value
                                    TrackData("OS[" + i.ToString() + "][" + j.ToString() + "]", resultList[i][j].ToString(), context);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Track any possible activity error and stop execution if StopOnError is set so.
                    string exceptionInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString is appended, which includes its type and
                    // stack trace as well as its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionInfo = exceptionInfo + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", exceptionInfo, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the combined text, not the original
                        // exception object. When StopOnError is not Yes, the error is only tracked
                        // and the workflow continues with Output unset.
                        throw new Exception(exceptionInfo);
                    }
                }
            }
        }
    }
}
