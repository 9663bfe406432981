/*
 * A child node in the group tree built on GroupUserBaseDto. Its constructors create an empty node,
 * a node from identifier and domain, or a copy of the database GroupChild entity. Only properties
 * marked DataMember, here and in the base class, take part in data-contract serialization.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration
{
    [DataContract]
    public class GroupChildDto: GroupUserBaseDto
    {
        public GroupChildDto()
        {

        }
        public GroupChildDto(string Identifier, string Domain)
        {
            this.Identifier = Identifier;
            this.Domain = Domain;
        }

        /// <summary>
        /// Requires IdGroupChildType to have a value, since Value throws InvalidOperationException
        /// otherwise, and requires GroupChildMapping to be non-null. The integer is cast to
        /// GroupChildTypeEnum without checking that it names a member.
        /// </summary>
        public GroupChildDto(DAL.DtoLibrary.Database.GroupChild groupChild)
        {
            Id = groupChild.Id;
            Identifier = groupChild.Identifier;
            DisplayName = groupChild.DisplayName;            
            ChildType = (GroupChildTypeEnum)groupChild.IdGroupChildType.Value;            
            Domain = groupChild.Domain;            
            // IdGroups is a new list of the mapped group ids, so later changes to the entity's
            // mappings are not reflected in it.
            IdGroups = groupChild.GroupChildMapping.Select(x => x.IdGroup).ToList();
            IsExternalUser = groupChild.IsExternalUser;
            ExternalId = groupChild.ExternalId;
            ProviderId = groupChild.ProviderId;

            IsCustomUser = groupChild.IsCustomUser;
            IdCustomUser = groupChild.IdCustomUser;
            ExternalDomain = groupChild.ExternalDomain;
        }





        [DataMember]
        public List<int> IdGroups { get; set; }

        [DataMember]
        public string Identifier { get; set; }
        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string Domain { get; set; }

        [DataMember]
        public GroupChildTypeEnum ChildType { get; set; }

        [DataMember]
        public int? IdCustomUser { get; set; }

        [DataMember]
        public bool? IsExternalUser { get; set; }

        [DataMember]
        public bool? IsCustomUser { get; set; }

        [DataMember]
        public string ExternalDomain { get; set; }

        internal GroupChildDto GetDatabase()
        {
            return null;
        }
    }
}
