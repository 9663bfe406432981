/*
 * Carries a group child record across the service boundary as a data contract, copying its ID,
 * identifier, display name, domain and type from a Group_Child_DTO when built from one.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using RALVIDOR.Flowster.DTO;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    [DataContract]
    public class GroupChild : GroupUserBase
    {
        public GroupChild() { }

        public GroupChild(Group_Child_DTO group_Child)
        {
            this.ID = group_Child.ID;
            this.Identifier = group_Child.Identifier;
            this.DisplayName = group_Child.Display_Name;
            // The numeric type ID is cast straight to the enum, so a number with no matching
            // member is kept as an undefined GroupChildType value.
            this.ChildType = (GroupChildType)group_Child.ID_Group_Child_Type;
            this.Domain = group_Child.Domain;
        }

        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public GroupChildType ChildType { get; set; }
    }
}
