/*
 * Extends the GroupUserBase tree node with a parent id, a name, a description, a group type and
 * the runtime groups bound to this container.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using RALVIDOR.Flowster.DTO;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    [DataContract]
    [KnownType(typeof(Runtime_Binding_DTO))]
    [KnownType(typeof(List<Runtime_Binding_DTO>))]
    public class GroupContainer : GroupUserBase
    {
        /// <summary>
        /// The base constructor runs first and sets IsEnabled; Children is then set again to a new
        /// empty list, while AssignedRuntimeGroups stays null until assigned.
        /// </summary>
        public GroupContainer()
        {
            Children = new List<GroupUserBase>();
        }

        [DataMember]
        public int ID_Parent { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public GroupTypeEnum GroupType { get; set; }
        [DataMember]
        public List<Runtime_Group_DTO> AssignedRuntimeGroups { get; set; } // groups binded to container
    }
}
