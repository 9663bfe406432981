/*
 * Reads every storage repository record over a XenServer session and, for those of type lvm,
 * reports physical size, physical utilisation and virtual allocation as readable strings. Execute
 * turns the Connection input into a Session, walks SR.get_all_records, formats each byte count
 * with AutoFileSize and appends a pair keyed by the repository's name label to each of three
 * lists. Because every matching repository adds one entry to all three lists, the lists stay
 * index-aligned. The lists are written to the outputs, optionally tracked, and the session is then
 * handed back to HelperPersistance.CloseConnection.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// The attributes place the activity in the designer's toolbox tree and bind it to its
    /// designer. Runtime behaviour is all in Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Storage Capacity")]
    [CustomDescription("Retrieves the storage capacity of the Hypervisor")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetStorageCapacityDesigner))]
    public sealed class GetStorageCapacity : RALVIDORActivityBase
    {
        //Parameters//
        #region Parameters

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> xenSession
        {
            get;
            set;
        }

    
        /// <summary>
        /// Each output list holds one entry per lvm repository, in the order SR.get_all_records
        /// yields them. The key is the repository's name label, so two repositories sharing a label
        /// give duplicate keys.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Physical Utilisation")]
        [Description("Outputs an object of type List<KeyValuePair<string,string>>")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> OutputPhysicalUtilisation { get; set; }

        /// <summary>
        /// Filled from each record's physical_size, formatted by AutoFileSize.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output PhysicalSize")]
        [Description("Outputs an object of type List<KeyValuePair<string,string>>")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> OutputPhysicalSize { get; set; }

        /// <summary>
        /// Filled from each record's virtual_allocation, formatted by AutoFileSize.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Virtual Allocation")]
        [Description("Outputs an object of type List<KeyValuePair<string,string>>")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string,string>>> OutputVirtualAllocation { get; set; }

        #endregion

        #region Functions

        /// <summary>
        /// Scales a byte count by 1024 up to four times, stopping at TB, and formats it with the
        /// "n" format: two decimals and group separators in the current culture. Each step needs
        /// strictly more than 1024, so 1024 stays "1,024.00 B " while 1536 becomes 1.5 and "1.50
        /// KB". 3221225472 divides three times to 3 and gives "3.00 GB". Zero, negatives and
        /// anything up to 1024 keep the B suffix.
        /// </summary>
        public string AutoFileSize(long number)
        {
            // The byte suffix carries a trailing space so it is three characters wide, like " KB",
            // " MB", " GB" and " TB".
            string suffix = " B ";
            // Converting to double lets repeated division keep the fractional part.
            double readable = number;
            if (readable > 1024)
            {
                readable /= 1024;
                suffix = " KB";
            }
            if (readable > 1024)
            {
                readable /= 1024;
                suffix = " MB";
            }
            if (readable > 1024)
            {
                readable /= 1024;
                suffix = " GB";
            }
            // TB is the last unit. A value still above 1024 after this step is shown as a TB count
            // greater than 1024.
            if (readable > 1024)
            {
                readable /= 1024;
                suffix = " TB";
            }


            return readable.ToString("n") + suffix;
        }



        #endregion

        #region Execute

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled nothing runs and none of the three outputs is
            // assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The Connection input is an untyped object. HelperPersistance turns it into a
                    // XenAPI Session, and the same input is passed back to CloseConnection at the
                    // end.
                    Session vSession = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    List<KeyValuePair<string, string>> listOutputPhysicalSize = new List<KeyValuePair<string, string>>() { };
                    List<KeyValuePair<string, string>> listOutputPhysicalUtilisation = new List<KeyValuePair<string, string>>() { };
                    List<KeyValuePair<string, string>> listOutputVirtualAllocation = new List<KeyValuePair<string, string>>() { };

                    // get_all_records returns a dictionary from references to records, and only
                    // the record values are read here.
                    foreach (var sr in SR.get_all_records(vSession).Values)
                    {
                        // Only repositories whose type string is exactly "lvm" are reported. With
                        // none of that type, all three lists are empty.
                        if (sr.type == "lvm")
                        {                            
                            // Despite the variable name, the key is the repository's name label.
                            var sruuid = sr.name_label;
                            
                            var sPhySize = sr.physical_size;
                            var sPhySizeKV = new KeyValuePair<string, string>(sruuid, AutoFileSize(sPhySize));
                            listOutputPhysicalSize.Add(sPhySizeKV);

                            var sPhyUtil = sr.physical_utilisation;
                            var sPhyUtilKV = new KeyValuePair<string, string>(sruuid, AutoFileSize(sPhyUtil));
                            listOutputPhysicalUtilisation.Add(sPhyUtilKV);

                            var sVirtualAll = sr.virtual_allocation;
                            var sVirtualAllKV = new KeyValuePair<string, string>(sruuid, AutoFileSize(sVirtualAll));
                            listOutputVirtualAllocation.Add(sVirtualAllKV);
                           
                        }
                    }

                    // The outputs are set before tracking because two of the tracking loops read
                    // their lists back from the context.
                    OutputPhysicalSize.Set(context, listOutputPhysicalSize);
                    OutputPhysicalUtilisation.Set(context, listOutputPhysicalUtilisation);
                    OutputVirtualAllocation.Set(context, listOutputVirtualAllocation);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var sr in listOutputPhysicalSize)
                        {
                            TrackData("Physical size of " + sr.Key, sr.Value, context);
                        }                        

                        // Reading the output back returns the list just set, so this loop walks
                        // the same entries in the same order as the list built above.
                        foreach (var sr in OutputPhysicalUtilisation.Get(context))
                        {
                            TrackData("Physical utilisation of " + sr.Key, sr.Value, context);
                        }

                        foreach (var sr in OutputVirtualAllocation.Get(context))
                        {
                            TrackData("Virtual allocation  of " + sr.Key, sr.Value, context);
                        }
                    }

                    // This line is reached only when nothing above has thrown.
                    HelperPersistance.CloseConnection(xenSession.Get(context), vSession);

                }
                catch (Exception ex)
                {
                    // The message joins the exception's Message with the inner exception's full
                    // ToString, which includes its type and stack trace.
                    var strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked under an empty name, whether or not TrackOutputs is on.
                    TrackData("", strError, context);

                    // With StopOnError off the error is swallowed: outputs not yet set stay
                    // unassigned and the workflow carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }

            }


        }

        #endregion


    }
}
