/*
 * Logs one name/value pair for a workflow, keyed by an integer workflow id and a GUID string.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RALVIDOR.Flowster.DTO
{
    [DataContract(IsReference = true)]
    public class VirtualParametersLog
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public int IdWf { get; set; }
        /// <summary>
        /// Type is a nullable bool, so it can be true, false or unset.
        /// </summary>
        [DataMember]
        public Nullable<bool> Type { get; set; }
        [DataMember]
        public string WfGUID { get; set; }
    }
}
