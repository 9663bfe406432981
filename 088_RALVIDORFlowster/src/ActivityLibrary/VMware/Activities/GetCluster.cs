/*
 * Looks up a VMware cluster by datacenter name and cluster name, and outputs the cluster's
 * managed-object ID. Execute opens the connection passed in from an earlier activity and resolves
 * the datacenter through the search index. It then scans the direct children of that datacenter's
 * host folder for the first ClusterComputeResource whose name matches. Any lookup failure, or no
 * match, ends in a "not found" error. That error is tracked, and it is rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Linq;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

using System.Activities.Persistence;

using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Activities;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Cluster")]
    [CustomDescriptionAttribute("Returns the specified Cluster ID")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cluster")]
    [ShowInToolbox(false)]
    [System.ComponentModel.Designer(typeof(VMGetClusterDesigner))]
    public sealed class GetCluster : RALVIDORActivityBase
    {
        public GetCluster()
            : base()
        {
        }

        #region _________Parameters_________



        /// <summary>
        /// Resolved once to obtain the live connection and again when closing it at the end of
        /// Execute.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [Description("Enter the name of the Cluster")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ClusterName { get; set; }

        /// <summary>
        /// Handed directly to FindByInventoryPath, so it must be an inventory path the search index
        /// can resolve.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }


        /// <summary>
        /// Set only when a match is found; on the error path it is left unassigned.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting Cluster ID. If the Cluster is not found, value is empty")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        #endregion


        /// <summary>
        /// Both names are validated before any server call, so an empty name fails without touching
        /// the inventory.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            #region _____________Execute_________________

            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    DateTime dStart = DateTime.Now;

                    //*******************************************************
                    //  Extract Parameter Values
                    //**********************************************************/

                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The newly created reference is replaced at once by the connection's own
                    // search-index reference.
                    ManagedObjectReference searchIndex = new ManagedObjectReference();
                    searchIndex = conn.sic.searchIndex;


                    string _dataceterName = DatacenterName.Get(context);
                    string _clusterName = ClusterName.Get(context);

                    if (string.IsNullOrEmpty(_dataceterName))
                    {
                        throw new Exception("The specified Datacenter Name is invalid");
                    }

                    if (string.IsNullOrEmpty(_clusterName))
                    {
                        throw new Exception("The specified Cluster Name is invalid");
                    }


                    ManagedObjectReference resultClusterMor = null;


                    // Every exception from the lookup is swallowed here, including an unresolved
                    // datacenter or a missing host folder. Each of these leaves resultClusterMor
                    // null and so turns into the single "not found" error below.
                    try
                    {
                        //Find the datacenter
                        ManagedObjectReference rmor = conn.service.FindByInventoryPath(searchIndex, _dataceterName);

                        //Look in the host folder and find the cluster
                        ManagedObjectReference hostFolder = (ManagedObjectReference)VMwareSVC.getObjectProperty(conn, rmor, "hostFolder");

                        //Retrieve the cluster
                        foreach (ManagedObjectReference mor in (ManagedObjectReference[])VMwareSVC.getObjectProperty(conn, hostFolder, "childEntity"))
                        {
                            // Only direct children of the host folder are examined, and the name
                            // match is exact and case-sensitive. Example: a cluster named "Prod"
                            // does not match "prod", and a cluster inside a subfolder is not
                            // found.
                            if (mor.type.Equals("ClusterComputeResource") &&
                                ((string)VMwareSVC.getObjectProperty(conn, mor, "name")).Equals(ClusterName.Get(context)))
                            {
                                resultClusterMor = mor;
                                break;
                            }
                        }

                    }
                    catch
                    { }


                    // The message is tracked here and then tracked a second time, wrapped, by the
                    // outer catch.
                    if (resultClusterMor == null)
                    {
                        base.TrackData("", "The specified Cluster was not found.", context);
                        throw new Exception("The specified Cluster was not found.");
                    }

                    //output cluster ID
                    Output.Set(context, resultClusterMor.Value);
                    // The ID is tracked only when output tracking is enabled.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output", resultClusterMor.Value, context);
                    }


                    DateTime dEnd = DateTime.Now;
                    // Example: an elapsed 2 s 40 ms gives 40 / 1000.0 + 2 = 2.04.
                    double tSpan = (dEnd - dStart).Milliseconds / 1000.0 + (dEnd - dStart).Seconds;



                    // The benchmark is tracked on every successful run, whatever the TrackOutputs
                    // setting.
                    base.TrackData("", "benchmark: " + tSpan.ToString() + " seconds", context);

                    #region ___________Close connection____________

                    // This runs only on success, because both the not-found throw and any earlier
                    // exception jump past it.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);

                    #endregion

                }
                catch (Exception exc)
                {
                    // The inner exception's full ToString is appended when it is present.
                    string errormessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errormessage = errormessage + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", errormessage, context);

                    // With StopOnError not set to Yes, the failure is only tracked and Output
                    // stays unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errormessage);
                    }


                }
            }
            #endregion
        }

    }
}
