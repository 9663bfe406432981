/*
 * Builds a serializable view of a database InfoElement. The mapping constructor copies its scalar
 * fields one to one, wraps the related category in a WorkflowCategoryDto and snapshots the icon
 * and the two collections. The empty constructor leaves every member at its default, for
 * serializers or for filling by hand.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    [Serializable]
    public class WorkflowInfoElementDto
    {
        public WorkflowCategoryDto Parent { get; set; }
        public int Id { get; set; }
        public byte[] Icon { get; set; }
        public int CategoryId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int OrderIndex { get; set; }
        public string Sandbox { get; set; }
        public string Source { get; set; }
        public InfoElementType Type { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public List<InfoElementTranslations> InfoElementTranslations { get; set; }
        public List<InfoElementRights> InfoElementRights { get; set; }


        public WorkflowInfoElementDto()
        {

        }

        /// <summary>
        /// Reads wfInfo straight away, so a null argument throws NullReferenceException.
        /// </summary>
        public WorkflowInfoElementDto(InfoElement wfInfo)
        {
            // Parent stays null when the entity has no Category.
            if (wfInfo.Category != null)
            {
                Parent = new WorkflowCategoryDto(wfInfo.Category);
            }
            Id = wfInfo.Id;
            CategoryId = wfInfo.CategoryId;
            Name = wfInfo.Name;
            Description = wfInfo.Description;
            // A missing order index maps to 0, so null becomes 0 while 3 stays 3.
            OrderIndex = wfInfo.OrderIndex.GetValueOrDefault(0);
            Sandbox = wfInfo.Sandbox;
            Source = wfInfo.Source;
            Type = wfInfo.Type;
            Width = wfInfo.Width;
            Height = wfInfo.Height;
            // ToArray and ToList build new containers, so later changes to the entity's
            // collections do not show up here. Null stays null, and the items inside are shared,
            // not cloned.
            Icon = wfInfo.Icon?.ToArray();
            InfoElementTranslations = wfInfo.InfoElementTranslations?.ToList();
            InfoElementRights = wfInfo.InfoElementRights?.ToList();
        }
    }
}
