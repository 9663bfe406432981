/*
 * Defines the V2 V3 variant of the workflow activity that checks whether a named virtual machine
 * exists on a Hyper-V host, with the same logic as VMExists. Execute gets a ManagementScope
 * through Helper.PersistanceConnectionCheck and enumerates all Msvm_ComputerSystem instances. It
 * sets Output to true as soon as an ElementName equals vmName. The result is tracked when
 * TrackOutputs is Yes before the connection is closed. Failures are tracked twice and rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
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
    /// Shares the display name and VMExistsDesigner with VMExists but sits under the V2 V3 tree
    /// path.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Exists")]
    [CustomDescriptionAttribute("Verifies if the specified virtual machine exists")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [Designer(typeof(VMExistsDesigner))]
    [ShowInToolbox(true)]
    
    public sealed class VMExistsV2 : RALVIDORActivityBase
    {
        #region Constructor
        public VMExistsV2()
            : base()
        {
        }
        #endregion

        #region Properties
        #region Inputs 

        /// <summary>
        /// Handed to Helper.PersistanceConnectionCheck for the scope and back to
        /// Helper.CloseConnection after the result is set.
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
        /// Compared ordinally and case-sensitively against each ElementName; there is no trimming,
        /// so a trailing space prevents a match.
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
        /// True when a match is found, false when the query returns no matching instance; unset if
        /// Enabled is not Yes or an exception is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs 'true' if the specified VM exists, otherwise 'false'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output
        {
            get;
            set;
        }
        #endregion
        #endregion

        #region Execution Method
        /// <summary>
        /// Nothing runs unless Enabled is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;

            try
            {
                bool exists = false;
                ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                // The query returns every Msvm_ComputerSystem instance, including the host's own
                // entry, and filtering is done client-side in the loop below.
                ObjectQuery selectQuery = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, selectQuery);

                ManagementObjectCollection queryCollection = searcher.Get();

                //List cynotec
                Collection<string> CynoTec = new Collection<string>();

                //loop through all components
                foreach (ManagementObject m in queryCollection)
                {
                    // Each iteration reads vmName from the context again. A null ElementName
                    // throws here and is handled by the catch block.
                    if (m["ElementName"].ToString().ToString().Equals(vmName.Get(context)))
                    {
                        exists = true;
                        // The first match ends the loop; with duplicate names the outcome is the
                        // same.
                        break;
                    }
                }
                Output.Set(context, exists);
                // Output is assigned before this check, so turning off TrackOutputs only removes
                // the "Status" entry.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    TrackData("Status", exists.ToString(), context);

                // Called only on the success path, after Output is set.
                Helper.CloseConnection(connection.Get(context), scope);
            }
            catch (Exception e)
            {
                // Tracked ahead of the detailed message, so a failure shows two entries in the
                // tracking data.
                TrackData("", "Error getting CynoTec", context);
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
                TrackData("", "Error : " + ErrorString, context);
                // If StopOnError is not Yes, the workflow continues with Output unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(ErrorString);
            }
        }
        #endregion
    }
}
