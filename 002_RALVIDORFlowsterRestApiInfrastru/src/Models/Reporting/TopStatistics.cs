/*
 * Holds workflow and user counts keyed by name in two dictionaries created empty, so keys are
 * unique and neither starts null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting
{
    [DataContract]
    public class TopStatistics
    {
        [DataMember]
        public Dictionary<string, int> TopWorkflows { get; set; } = new Dictionary<string, int>();

        [DataMember]
        public Dictionary<string, int> TopUsers { get; set; } = new Dictionary<string, int>();
    }
}
