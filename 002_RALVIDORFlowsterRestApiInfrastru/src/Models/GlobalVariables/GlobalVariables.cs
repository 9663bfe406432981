/*
 * Builds serializable DTOs for global-variable folders and variables from database rows.
 * CFolderDto copies a GvFolder's identity, text and admin-group ids, and starts every collection
 * empty so the caller can fill SubFolders, Variables and Items to form a tree. CVariableDto copies
 * a GvVariable, turns its type text into an enum, and turns its group mappings and attributes into
 * an id list and a DTO list. Both classes hold group ids as plain ints in AssignedAdminGroups,
 * beside an AssignedAdminGroupsObj list that the constructors leave empty.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables
{
    /// <summary>
    /// IsReference makes DataContractSerializer write each folder once and point back to it by id,
    /// so a folder reachable from two places does not repeat or loop. KnownType lets CVariableDto
    /// instances travel inside the untyped Items list.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(CVariableDto))]
    public class CFolderDto
    {
        [DataMember]
        public virtual int ID { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual string Description { get; set; }

        [DataMember]
        public virtual string ParentName { get; set; }

        [DataMember]
        public virtual int ParentID { get; set; }

        [DataMember]
        public virtual List<CFolderDto> SubFolders { get; set; }

        [DataMember]
        public virtual bool IsNodeExpanded { get; set; }

        [DataMember]
        public virtual bool IsSelected { get; set; }

        [DataMember]
        public virtual List<CVariableDto> Variables { get; set; }

        [DataMember]
        public virtual IList<object> Items { get; set; }

        [DataMember]
        public virtual List<int> AssignedAdminGroups { get; set; }

        [DataMember]
        public virtual List<GroupContainerDto> AssignedAdminGroupsObj { get; set; }

        /// <summary>
        /// Starts every list empty and both UI flags false, so callers can add children without
        /// null checks.
        /// </summary>
        public CFolderDto()
        {
            SubFolders = new List<CFolderDto>();
            Variables = new List<CVariableDto>();
            Items = new List<object>();
            IsNodeExpanded = false;
            IsSelected = false;
            AssignedAdminGroups = new List<int>();
            AssignedAdminGroupsObj = new List<GroupContainerDto>();
        }

        public CFolderDto(GvFolder folder)
        {
            ID = folder.Id;
            Name = folder.Name;
            Description = folder.Description;
            // A missing parent name becomes an empty string, so this member is never null after
            // this constructor.
            ParentName = folder.ParentName ?? "";
            SubFolders = new List<CFolderDto>();
            Variables = new List<CVariableDto>();
            Items = new List<object>();
            IsNodeExpanded = false;
            IsSelected = false;
            AssignedAdminGroups = new List<int>();
            AssignedAdminGroupsObj = new List<GroupContainerDto>();
            
            // Copies the IdGrp of each folder-group mapping in mapping order; duplicates are kept
            // as they come.
            foreach (var potentialGroup in folder.GvFolderGroupMapping)
            {
                AssignedAdminGroups.Add(potentialGroup.IdGrp);
            }
        }
    }

    [DataContract]
    public class CVariableDto
    {
        [DataMember]
        public virtual int Id { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual List<int> AssignedAdminGroups { get; set; }

        [DataMember]
        public virtual List<GroupContainerDto> AssignedAdminGroupsObj { get; set; }

        [DataMember]
        public virtual string Description { get; set; }

        [DataMember]
        public virtual string FolderName { get; set; }

        [DataMember]
        public virtual int FolderID { get; set; }

        [DataMember]
        public virtual string Value { get; set; }

        [DataMember]
        public virtual string FileName { get; set; }

        [DataMember]
        public virtual Enums.GlobalVariableType Type { get; set; }

        [DataMember]
        public virtual List<VariableAttributeDto> Attributes { get; set; }

        /// <summary>
        /// Leaves every list null, so code using this constructor must assign AssignedAdminGroups,
        /// AssignedAdminGroupsObj and Attributes before adding to them.
        /// </summary>
        public CVariableDto()
        {
        }

        public CVariableDto(DAL.DtoLibrary.Database.GvVariable variable)
        {
            Id = variable.Id;
            Name = variable.Name;
            Description = variable.Description;
            FolderName = variable.FolderName;
            FileName = variable.FileName;
            // Uppercases only the first character and keeps the rest unchanged, then parses
            // case-sensitively: a stored "fooBar" becomes "FooBar". A name that matches no enum
            // member makes Enum.Parse throw, so the constructor fails.
            Type = (Enums.GlobalVariableType)(Enum.Parse(typeof(Enums.GlobalVariableType), variable.Type.Substring(0, 1).ToUpper() + variable.Type.Substring(1)));
            AssignedAdminGroups = new List<int>();
            AssignedAdminGroupsObj = new List<GroupContainerDto>();
            Attributes = new List<VariableAttributeDto>();
            // Mappings and attributes are optional here: a null collection leaves the list empty,
            // not null.
            if (variable.GvGroupMapping != null)
            {
                AssignedAdminGroups.AddRange(variable.GvGroupMapping.Select(x => x.IdGrp));
            }
            if (variable.GvAttribute != null)
            {
                Attributes.AddRange(variable.GvAttribute.Select(x => new VariableAttributeDto(x)));
            }
            Value = variable.Value;
        }
    }
}
