using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;
using RALVIDOR.Flowster.DTO;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// WorkflowSnippet
    /// </summary>
    [DataContract(IsReference = true)]
    public class WorkflowSnippet
    {
        [DataMember()]
        public int ID_Snippet { get; set; }
        [DataMember()]
        public int ID_Timestamp { get; set; }

        /// <summary>
        /// DataContractSerializer does not call this constructor; it serves callers that build a
        /// snippet by hand.
        /// </summary>
        public WorkflowSnippet()
        {
        }

        /// <summary>
        /// Copies only the two identifiers. A null wfSnippet throws NullReferenceException.
        /// </summary>
        public WorkflowSnippet(WF_Snippet_DTO wfSnippet, int tenantId)
        {
            this.ID_Snippet = wfSnippet.ID_Snippet;
            this.ID_Timestamp = wfSnippet.ID_Timestamp;
        }

        /// <summary>
        /// Builds a new record on every call holding only ID_Snippet and ID_Timestamp; every other
        /// WF_Snippet_DTO member keeps its default.
        /// </summary>
        public WF_Snippet_DTO ToDatabase()
        {
            return new WF_Snippet_DTO()
            {
                ID_Snippet = this.ID_Snippet,
                ID_Timestamp = this.ID_Timestamp,
            };
        }
    }

    /// <summary>
    /// WorkflowTimestamp
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable()]
    public class WorkflowTimestamp
    {
        /// <summary>
        /// Parent.
        /// </summary>
        [DataMember()]
        public WorkflowVersion Parent { get; set; }

        /// <summary>
        /// Because the class uses IsReference, an instance reached twice, for example through
        /// Parent, is written once and referenced after that, which also lets cycles serialize.
        /// </summary>
        [DataMember()]
        public int ID_Timestamp { get; set; }

        [DataMember()]
        public DateTime Timestamp { get; set; }

        [DataMember()]
        public String Filename { get; set; }

        [DataMember()]
        public String Description { get; set; }

        [DataMember()]
        public String Comment { get; set; }

        [DataMember()]
        public String Type { get; set; }

        /// <summary>
        /// Source, CleanedSource and SourceTestMode travel as embedded XML elements inside the
        /// message.
        /// </summary>
        [DataMember()]
        public XElement Source { get; set; }

        [DataMember()]
        public XElement CleanedSource { get; set; }

        [DataMember()]
        public XElement SourceTestMode { get; set; }

        /// <summary>
        /// Whether the current timestamp is the default or not.
        /// </summary>
        [DataMember()]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Whether the workflow should be started on server startup.
        /// </summary>
        [DataMember()]
        public bool IsAutostart { get; set; }

        /// <summary>
        /// Overrides Workflow schedule persistency. if null, uses the value at XML level.
        /// </summary>
        [DataMember()]
        public bool? PersistableValue { get; set; }

        /// <summary>
        /// Whether the workflow can be executed or not.
        /// </summary>
        [DataMember()]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Enable/Disable exclusive mode
        /// </summary>
        [DataMember()]
        public bool IsExclusiveMode { get; set; }

        /// <summary>
        /// Runtime group/pool identifier to be associated to.
        /// </summary>
        [DataMember()]
        public Int32 IDRuntimeGroup { get; set; }

        /// <summary>
        /// Whether a workflow should be ran on schedule.
        /// </summary>
        [DataMember()]
        public bool IsScheduleDisabled { get; set; }

        /// <summary>
        /// Whether a workflow should be ran in default mode (0),
        /// on test server (1) or just don't run it (2).
        /// </summary>
        [DataMember()]
        public int ScheduleMode { get; set; }

        /// <summary>
        /// Flag to determine whether the following workflow should be triggered after the current workflow.
        /// </summary>
        [DataMember()]
        public bool TriggerDependencyOnNext { get; set; }

        /// <summary>
        /// Flag to determine whether the following workflow version should be triggered after the current workflow version.
        /// </summary>
        [DataMember()]
        public bool TriggerDependencyOnNextPerGroup { get; set; }

        /// <summary>
        /// Trigger next workflow on completion of current workflow, even if the
        /// command tree result is not empty.
        /// </summary>
        [DataMember()]
        public bool TriggerDependencyOnEmpty { get; set; }

        [DataMember()]
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Flag to determine whether the workflow is a snippet.
        /// </summary>
        [DataMember()]
        public bool IsSnippet { get; set; }

        /// <summary>
        /// Flag to determine whether the test mode is enabled.
        /// </summary>
        [DataMember()]
        public bool IsTestModeEnabled { get; set; }

        /// <summary>
        /// Runtime group/pool identifier to be associated to.
        /// </summary>
        [DataMember()]
        public Int32 IDLinuxRuntimeGroup { get; set; }

        [DataMember()]
        public Byte[] Icon { get; set; }

        [DataMember()]
        public Byte[] Screenshot { get; set; }

        /// <summary>
        /// RolesApproval
        /// </summary>
        [DataMember()]
        public List<ApprovalRole> RolesApproval { get; set; }

        /// <summary>
        /// The lists have no initializer, so they are null until assigned, both after new and after
        /// deserialization when absent.
        /// </summary>
        [DataMember()]
        public List<GroupUserBase> UsersGroups { get; set; }

        [DataMember()]
        public List<WorkflowTimestampCheckout> CheckoutUsers { get; set; }

        [DataMember()]
        public string CustomGUI { get; set; }
    }

    /// <summary>
    /// DataContractSerializer creates instances without calling a constructor, so this type needs
    /// no parameterless one; the constructor runs only when built from a WF_Checkout_DTO.
    /// </summary>
    [DataContract()]
    public class WorkflowTimestampCheckout
    {
        [DataMember()]
        public Int32 ID { get; set; }

        [DataMember()]
        public GroupChild User { get; set; }

        [DataMember()]
        public DateTime Time { get; set; }

        [DataMember()]
        public String MachineName { get; set; }

        /// <summary>
        /// Copies ID, MachineName and Time, and wraps wf_check.Group_Child in a new GroupChild. A
        /// null wf_check throws NullReferenceException.
        /// </summary>
        public WorkflowTimestampCheckout(WF_Checkout_DTO wf_check)
        {
            ID = wf_check.ID;
            MachineName = wf_check.MachineName;
            Time = wf_check.Time;
            User = new GroupChild(wf_check.Group_Child);
        }
    }
}
