/*
 * Base node for the group and user tree. Each node keeps its children in Children along with UI
 * state flags, and the KnownType attributes let both derived node types be serialized inside that
 * list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration
{
    [DataContract]
    [KnownType(typeof(GroupContainerDto))]
    [KnownType(typeof(GroupChildDto))]
    public class GroupUserBaseDto
    {
        /// <summary>
        /// Only a constructed object gets IsEnabled true and an empty Children list.
        /// DataContractSerializer does not run constructors, so a deserialized node missing these
        /// members has IsEnabled false and Children null.
        /// </summary>
        public GroupUserBaseDto()
        {
            this.IsEnabled = true;
            this.Children = new List<GroupUserBaseDto>();
        }

        [DataMember]
        public List<GroupUserBaseDto> Children { get; set; }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public bool IsNodeExpanded { get; set; }
        [DataMember]
        public bool IsChecked { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }

        [DataMember]
        public string RestAPIToken { get; set; }


        [DataMember]
        public int OrderIndex { get; set; }

        [DataMember]
        public string ExternalId { get; set; }

        [DataMember]
        public int? ProviderId { get; set; }


    }

}
