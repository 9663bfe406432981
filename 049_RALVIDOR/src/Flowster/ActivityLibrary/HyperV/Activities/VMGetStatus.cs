/*
 * Defines a workflow activity that reads summary information for a named virtual machine through
 * the Hyper-V management service. Execute gets a ManagementScope, finds the machine with
 * Utility.GetTargetComputer, and passes its WMI path to GetSummaryInformation. When the call
 * returns 0 or 4096 and Utility.JobCompleted returns true, each returned summary object becomes a
 * pair of strings holding its name and enabled state. The pairs are tracked when TrackOutputs is
 * Yes and assigned to OutputStatus before the WMI objects are disposed and the connection closed.
 * Exceptions become a tracked message, rethrown only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.View;
using System.Activities.Presentation.ViewState;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.Services;
using System.Security;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// Listed under the base Microsoft HyperV tree path with VMGetStatusDesigner.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get Status")]
    [CustomDescriptionAttribute("Retrieves the state and other related information about a virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Designer(typeof(VMGetStatusDesigner))]
    [ShowInToolbox(true)]
    public sealed class VMGetStatus : RALVIDORActivityBase
    {
        #region Constructor
        public VMGetStatus()
            : base()
        {
        }
        #endregion

        #region Properties
        #region Inputs 

        /// <summary>
        /// Resolved to a ManagementScope by Helper.PersistanceConnectionCheck and passed back to
        /// Helper.CloseConnection at the end of the success path.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Resolved by Utility.GetTargetComputer; only the WMI path of the resulting object is sent
        /// to GetSummaryInformation.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmName
        {
            get;
            set;
        }
        #endregion
        #region Outputs 

        /// <summary>
        /// Each inner collection holds exactly two strings, "Name:" followed by the summary Name
        /// and "State:" followed by EnabledState, so consumers must strip these prefixes. It is
        /// empty when the call or job check does not succeed.
        /// </summary>
        [DefaultValue("")]
        [Category("Output")]
        [DisplayName("Output Status")]
        [Description("The current status of the virtual machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> OutputStatus
        {
            get;
            set;
        }
        #endregion
        #endregion

        #region Execution Method
        /// <summary>
        /// Returns at once, with OutputStatus unset, unless Enabled is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;

            try
            {
                // Created before any WMI call, so a return code other than 0 or 4096 still ends
                // with OutputStatus set to an empty collection.
                Collection<Collection<String>> Status = new Collection<Collection<String>>();
                

                ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                //get the virtual system management service instance 
                ManagementObject vsms = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");

                //get the method parameters to invoke the GetSummaryInformation method 
                ManagementBaseObject inputParameters = vsms.GetMethodParameters("GetSummaryInformation");

                //get the instance of the target computer 
                ManagementObject targetComputer = Utility.GetTargetComputer(vmName.Get(context), scope);
                // WMI reference parameters take an object path, so the path string is passed
                // instead of the object.
                inputParameters["ComputerSystem"] = targetComputer.Path.Path;

                //invoke the method 
                ManagementBaseObject outputParameters = vsms.InvokeMethod("GetSummaryInformation", inputParameters, null);

                // Both 0 and 4096 go through Utility.JobCompleted. For any other code nothing is
                // added and nothing is tracked about it, so the only sign is an empty
                // OutputStatus.
                if (((UInt32)outputParameters["ReturnValue"] == 4096) || ((UInt32)outputParameters["ReturnValue"] == 0))
                {
                    if (Utility.JobCompleted(outputParameters, scope))
                    {
                        // just return the name and enabledstate of any cynotec
                        foreach (ManagementBaseObject summaryInformation in (ManagementBaseObject[])outputParameters["SummaryInformation"])
                        {
                            // A null Name or EnabledState makes ToString throw; the list built so
                            // far is then discarded, because control jumps to the catch block.
                            Status.Add(new Collection<string> { "Name:" + summaryInformation["Name"].ToString(), "State:" + summaryInformation["EnabledState"].ToString() });
                        }
                    }
                }
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    // Each entry produces a separator line and then two values, both under the key
                    // vm[i]; with two machines the keys are vm[0], vm[0], vm[1], vm[1].
                    for (int i = 0; i < Status.Count; i++)
                    {
                        TrackData("", "*******************************************", context);
                        TrackData("vm[" + i.ToString()+ "]", Status[i][0].ToString(), context);
                        TrackData("vm[" + i.ToString() + "]", Status[i][1].ToString(), context);
                    }
                }
                // Set whether or not TrackOutputs is Yes.
                OutputStatus.Set(context, Status);

                // All WMI objects are released before the connection is closed, so nothing uses
                // the scope afterwards.
                inputParameters.Dispose();
                outputParameters.Dispose();
                targetComputer.Dispose();
                vsms.Dispose();
                Helper.CloseConnection(connection.Get(context), scope);
            }

            catch (Exception e)
            {
                // Wraps the exception message and, when present, the inner exception's full text,
                // stack trace included.
                string ErrorString = "An error has occurred. The error is \""
                                     + e.Message.ToString()
                                     + "\"";
                if ((e.InnerException != null)
                    && (e.InnerException.ToString().Length > 0))
                {
                    ErrorString = ErrorString
                                  + "\nAdditional error info: \""
                                  + e.InnerException.ToString()
                                  + "\"";
                }
                TrackData("", ErrorString, context);
                // When StopOnError is not Yes, the error is only tracked and OutputStatus stays
                // unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(ErrorString);
            }
        }
        #endregion
    }
}
