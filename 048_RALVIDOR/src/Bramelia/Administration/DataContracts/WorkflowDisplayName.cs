/*
 * Maps a workflow display name row to a data contract linked to its category, and back to a new
 * row keyed by that category's ID.
 */
using RALVIDOR.Flowster.DTO;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    [DataContract(IsReference = true)]
    [Serializable]
    public class WorkflowDisplayName
    {
        #region Parameters

        [DataMember]
        public WorkflowCategory Parent { get; set; }

        [DataMember]
        public int ID_WorkflowDisplayName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public int OrderIndex { get; set; }

        [DataMember]
        public List<WorkflowVersion> WorkflowVersions { get; set; }

        #endregion

        #region Constructors

        public WorkflowDisplayName() { }

        public WorkflowDisplayName(WF_Display_Name_DTO wfDisplay)
        {
            // Parent is a new WorkflowCategory built from the row's category, with empty child
            // lists. It is not the instance whose list holds this entry.
            this.Parent = new WorkflowCategory(wfDisplay.Category);
            this.ID_WorkflowDisplayName = wfDisplay.ID;
            this.DisplayName = wfDisplay.DisplayName;
            this.OrderIndex = wfDisplay.OrderIndex.GetValueOrDefault();
            this.WorkflowVersions = new List<WorkflowVersion>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// ToDatabase reads Parent.ID_Category, so Parent must be set, but entries built by the
        /// staging category constructor have it cleared. The display name's own ID is not copied.
        /// </summary>
        public WF_Display_Name_DTO ToDatabase()
        {
            return new WF_Display_Name_DTO()
            {
                DisplayName = this.DisplayName,
                OrderIndex = this.OrderIndex,
                ID_Category = this.Parent.ID_Category
            };
        }

        #endregion
    }
}
