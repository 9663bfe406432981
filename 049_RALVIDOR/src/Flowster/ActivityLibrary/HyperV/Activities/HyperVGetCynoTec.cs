/*
 * Lists the ElementName of every Msvm_ComputerSystem instance visible through the given Hyper-V
 * connection. Execute turns the connection input into a ManagementScope and runs a WQL query over
 * that class. It copies each name into a Collection<string> that becomes the output, optionally
 * records each entry, and finally passes the original input and the scope to
 * Helper.CloseConnection.
 */
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Management;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get CynoTec on Hyper-V")]
    [CustomDescription("Gets and returns all registered Virtual Machines on a Hyper-V Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Designer(typeof(HyperVGetCynoTecDesigner))]
    [ShowInToolbox(true)]
    public sealed class HyperVGetCynoTec : RALVIDORActivityBase
    {

        public HyperVGetCynoTec()
        {
        }

        #region Activity properties

        #region Parameters

        /// <summary>
        /// Resolved by Helper.PersistanceConnectionCheck into the scope that the query runs
        /// against, so the connect activity's output can be bound here directly.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<object> connection { get; set; }


        #endregion

        #region Output
        /// <summary>
        /// Set only after every instance has been read, so a failure part-way through leaves it
        /// unset rather than partly filled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of all CynoTec from a HyperV host." +
            "To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public OutArgument<Collection<string>> OutputCollection { get; set; }

        #endregion


        #endregion

        #region Methods
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    ManagementScope host = Helper.PersistanceConnectionCheck(connection.Get(context));
                    ObjectQuery query;
                    ManagementObjectSearcher searcher;
                    ManagementObjectCollection collection;
                    //Query for searching the Msvm_ComputerSystem class for all the CynoTec on host
                    query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                    // Get runs the query against the resolved scope. An empty result gives an
                    // empty output collection, not null.
                    searcher = new ManagementObjectSearcher(host, query);
                    collection = searcher.Get();
                    Collection<String> collec = new Collection<string>();
                    foreach (ManagementObject instance in collection)
                    {
                        // A null ElementName makes ToString throw, which aborts the whole listing
                        // and goes to the catch block.
                        string vmName = instance["ElementName"].ToString();
                        collec.Add(vmName.ToString());
                    }
                    OutputCollection.Set(context, collec);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each name is tracked under an indexed key in enumeration order. For
                        // example, two names give the keys "Output[0]" and "Output[1]".
                        for (int i = 0; i < collec.Count; i++)
                        {
                            TrackData("Output[" + i.ToString() + "]", collec[i].ToString(), context);
                        }
                    }
                    // Reached only on success, because an exception skips straight to the catch
                    // block.
                    Helper.CloseConnection(connection.Get(context), host);
                }
                catch (Exception ex)
                {
                    // The generic entry is written first, then the composed message. The exception
                    // is rethrown only when StopOnError is "Yes".
                    TrackData("", "Error getting CynoTec", context);
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + msg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

        #endregion
    }
}
