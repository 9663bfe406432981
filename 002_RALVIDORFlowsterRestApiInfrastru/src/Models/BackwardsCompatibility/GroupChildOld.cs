using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    /// <summary>
    /// A user or group member in the shape older clients expect.
    /// </summary>
    public class GroupChildOld : GroupUserBaseOld
    {
        public GroupChildOld()
        {
        }

        public GroupChildOld(GroupChildDto u) : base(u)
        {
            Identifier = u.Identifier;
            DisplayName = u.DisplayName;
            Domain = u.Domain;
            ChildType = u.ChildType;
        }

        [DataMember]
        public string Identifier { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public string Domain { get; set; }
        [DataMember]
        public GroupChildTypeEnum ChildType { get; set; }
    }
}
