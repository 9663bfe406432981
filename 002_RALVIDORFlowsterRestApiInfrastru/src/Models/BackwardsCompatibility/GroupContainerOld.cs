using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    /// <summary>
    /// A group in the shape older clients expect.
    /// </summary>
    public class GroupContainerOld : GroupUserBaseOld
    {
        public GroupContainerOld()
        {
        }

        public GroupContainerOld(GroupContainerDto u) : base(u)
        {
            Name = u.Name;
            Description = u.Description;
        }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}
