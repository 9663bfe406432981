/*
 * Defines a workflow activity that reports whether a virtual machine with a given name exists on a
 * Hyper-V host. Execute gets a ManagementScope from the connection input and queries all
 * Msvm_ComputerSystem instances. It compares each ElementName to vmName and stops at the first
 * match. The result goes to Output, is tracked when TrackOutputs is Yes, and the connection is
 * then passed to Helper.CloseConnection. Exceptions lead to two tracked messages and are rethrown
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
    /// Listed under the base Microsoft HyperV tree path; VMExistsV2 uses the same display name and
    /// designer under V2 V3.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Exists")]
    [CustomDescriptionAttribute("Verifies if the specified virtual machine exists")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Designer(typeof(VMExistsDesigner))]
    [ShowInToolbox(true)]
    public sealed class VMExists : RALVIDORActivityBase
    {
        #region Constructor
        public VMExists()
            : base()
        {
        }
        #endregion

        #region Properties
        #region Inputs 

        
        /// <summary>
        /// Turned into a ManagementScope by Helper.PersistanceConnectionCheck and handed back to
        /// Helper.CloseConnection on the success path.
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
        /// Matched with string.Equals, which is ordinal and case-sensitive, so "Web01" does not
        /// match "web01".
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
        /// True on the first matching ElementName, false when the loop finds none; unset when
        /// disabled or after an exception.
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
        /// Skips all work, leaving Output unset, unless Enabled is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;

            try
            {
                bool exists = false;
                ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                // In Hyper-V WMI, Msvm_ComputerSystem also includes the host's own computer
                // system, so a vmName equal to the host's ElementName yields true.
                ObjectQuery selectQuery = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, selectQuery);

                ManagementObjectCollection queryCollection = searcher.Get();

                //List cynotec
                Collection<string> CynoTec = new Collection<string>();

                //loop through all components
                foreach (ManagementObject m in queryCollection)
                {
                    // vmName is evaluated again on every iteration. A null ElementName makes
                    // ToString throw, which sends control to the catch block.
                    if (m["ElementName"].ToString().ToString().Equals(vmName.Get(context)))
                    {
                        exists = true;
                        // Stops enumerating, so the remaining instances are not read.
                        break;
                    }
                }
                Output.Set(context, exists);
                // Tracked under the key "Status" only when TrackOutputs is Yes; Output is set
                // either way.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    TrackData("Status", exists.ToString(), context);

                Helper.CloseConnection(connection.Get(context), scope);
            }
            catch (Exception e)
            {
                // A fixed message is tracked before the detailed one, so each failure leaves two
                // entries.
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
                // Only the tracked copy carries the "Error : " prefix; the rethrown exception
                // holds ErrorString as is.
                TrackData("", "Error : " + ErrorString, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(ErrorString);
            }
        }
        #endregion
    }
}
