using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    /// <summary>
    /// A row of Action_Parameter carried by WorkflowLog: the serialized name/value pairs of an
    /// action, keyed by the workflow Guid and, for approvals, the approval detail.
    /// </summary>
    [DataContract]
    public class ActionParameter
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Guid { get; set; }
        [DataMember]
        public int? ID_ApprovalDetail { get; set; }
        [DataMember]
        public byte[] NameValueBinary { get; set; }
    }
}
