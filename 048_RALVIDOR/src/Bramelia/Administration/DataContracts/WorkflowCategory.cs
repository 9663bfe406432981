/*
 * Maps a workflow category row to a serializable tree node and back. The constructors copy the
 * scalar columns from Category_DTO, using defaults for nullable columns that are missing. The
 * first constructor starts with empty child lists for callers to fill. The staging variant fills
 * the display names from the row and leaves out the icon. ToDatabase builds a new row from the
 * scalar fields only.
 */
using RALVIDOR.Flowster.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace RALVIDOR.Flowster.Administration.DataContracts
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class WorkflowCategory
    {
        #region Parameters

        [DataMember]
        public int ID_Category { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public byte[] Icon { get; set; }

        [DataMember]
        public int OrderIndex { get; set; }

        [DataMember]
        public int ParentID { get; set; }

        [DataMember]
        public List<WorkflowDisplayName> WorkflowsDisplayName { get; set; }

        [DataMember]
        public List<WorkflowCategory> WorkflowSubCategories { get; set; }

        [DataMember]
        public int Level { get; set; }

        [DataMember]
        public bool IsReadOnly { get; set; }

        [DataMember]
        public bool IsSnippetCategory { get; set; }

        #endregion

        #region Constructors

        public WorkflowCategory() { }

        public WorkflowCategory(Category_DTO categ)
        {
            this.ID_Category = categ.ID;
            this.Name = categ.Name;
            this.Description = categ.Description;
            // A category without a parent gets ParentID -1, so a root is marked by -1 rather than
            // 0, and ToDatabase writes that -1 back as the row's ParentID.
            this.ParentID = categ.ParentID.GetValueOrDefault(-1);
            this.IsReadOnly = categ.IsReadOnly.GetValueOrDefault();
            this.IsSnippetCategory = categ.IsSnippetCategory.GetValueOrDefault();

            // The icon bytes are materialized into a new array with ToArray, and a missing icon
            // stays null.
            if (categ.Icon != null)
                this.Icon = categ.Icon.ToArray();
            else
                this.Icon = null;

            this.OrderIndex = categ.OrderIndex.GetValueOrDefault();
            this.WorkflowsDisplayName = new List<WorkflowDisplayName>();
            this.WorkflowSubCategories = new List<WorkflowCategory>();
        }

        /// <summary>
        /// IsForWfStaging = true
        /// </summary>
        public WorkflowCategory(Category_DTO categ, bool isForWfStaging)
        {
            this.ID_Category = categ.ID;
            this.Name = categ.Name;
            this.Description = categ.Description;
            this.ParentID = categ.ParentID.GetValueOrDefault(-1);
            this.IsReadOnly = categ.IsReadOnly.GetValueOrDefault();
            this.IsSnippetCategory = categ.IsSnippetCategory.GetValueOrDefault();

            // The staging variant always leaves the icon null, whatever the row holds.
            this.Icon = null;

            this.OrderIndex = categ.OrderIndex.GetValueOrDefault();
            // Unlike the first constructor, this one fills the display names from the row. Each
            // WorkflowDisplayName constructor builds a fresh WorkflowCategory as its Parent, which
            // the next line then discards.
            this.WorkflowsDisplayName = categ.WF_Display_Name.Select(x => new WorkflowDisplayName(x)).ToList();
            this.WorkflowsDisplayName.ForEach(x => x.Parent = null); // Set to null to avoid reference cycles when serializing
            this.WorkflowSubCategories = new List<WorkflowCategory>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// The new row carries no ID and none of the display names or subcategories, so only this
        /// category's own columns are written.
        /// </summary>
        public Category_DTO ToDatabase()
        {
            return new Category_DTO()
            {
                Description = this.Description,
                Icon = this.Icon,
                Name = this.Name,
                OrderIndex = this.OrderIndex,
                ParentID = this.ParentID,
                IsReadOnly = this.IsReadOnly,
                IsSnippetCategory = this.IsSnippetCategory
            };
        }
        #endregion
    }
}
