using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    /// <summary>
    /// An approval role of a workflow in the shape older clients expect.
    /// </summary>
    public class ApprovalRoleOld
    {
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public bool ApproveByAll { get; set; }
        [DataMember]
        public int Delay { get; set; }
    }
}
