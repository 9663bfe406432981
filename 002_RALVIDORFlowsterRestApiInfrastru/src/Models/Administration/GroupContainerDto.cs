/*
 * A group node in the tree that holds child nodes, built either empty or from a database Group
 * entity. The KnownType attributes let the data-contract serializer handle RuntimeBinding objects
 * and lists of them in its object graph.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration
{
    [DataContract]
    [KnownType(typeof(DAL.DtoLibrary.Database.RuntimeBinding))]
    [KnownType(typeof(List<DAL.DtoLibrary.Database.RuntimeBinding>))]
    public class GroupContainerDto : GroupUserBaseDto
    {
        public GroupContainerDto()
        {
            Children = new List<GroupUserBaseDto>();
        }
        /// <summary>
        /// Throws InvalidOperationException if grp.ParentId is null, and throws ArgumentException
        /// if grp.Type is not exactly a GroupTypeEnum member name, because this Enum.Parse overload
        /// is case-sensitive. IsExternalGroup stays null.
        /// </summary>
        public GroupContainerDto(DAL.DtoLibrary.Database.Group grp)
        {
            Id = grp.Id;
            IdParent = grp.ParentId.Value;
            Name = grp.Name;
            Description = grp.Description;
            GroupType = (GroupTypeEnum)Enum.Parse(typeof(GroupTypeEnum), grp.Type);
            Children = new List<GroupUserBaseDto>();
            AssignedRuntimeGroups = new List<RuntimeGroupDto>();
            IsNodeExpanded = false;
        }

        [DataMember]
        public int IdParent { get; set; }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public GroupTypeEnum GroupType { get; set; }



        [DataMember]
        public List<RuntimeGroupDto> AssignedRuntimeGroups { get; set; }

        [DataMember]
        public bool? IsExternalGroup { get; set; }
    }
}
