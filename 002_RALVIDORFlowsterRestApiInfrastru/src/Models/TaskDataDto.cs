/*
 * Defines a data contract for task input. The serialized names are camel case except Parameters,
 * which keeps its capital. Parameters maps names to untyped values.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models
{
    [DataContract]
    public class TaskDataDto
    {
        [DataMember(Name = "clientHash")]
        public string ClientHash { get; set; }

        [DataMember(Name = "userDomain")]
        public string UserDomain { get; set; }

        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "Parameters")]
        public Dictionary<string, object> Parameters { get; set; }

        [DataMember(Name = "startedBy")]
        public string StartedBy { get; set; }
    }
}
