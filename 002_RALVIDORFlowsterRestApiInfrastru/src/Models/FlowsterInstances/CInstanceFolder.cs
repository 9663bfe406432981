using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances
{
    /// <summary>
    /// Folder of Flowster instances (InstanceFolder row). SubFolders and Items start empty: the web
    /// portal fills them when it builds the folder tree from the flat list.
    /// </summary>
    public class CInstanceFolder
    {
        public CInstanceFolder()
        {
            SubFolders = new List<CInstanceFolder>();
            Instances = new List<CInstance>();
            Items = new List<object>();
        }

        /// <summary>
        /// Instances come from the folder's mappings; mappings without a loaded instance are
        /// skipped.
        /// </summary>
        public CInstanceFolder(InstanceFolder folder) : this()
        {
            ID = folder.Id;
            Name = folder.Folder;
            Description = folder.Description;
            ParentID = folder.ParentId;
            if (folder.InstanceFolderMapping != null)
            {
                Instances = folder.InstanceFolderMapping.Where(x => x.Instance != null).Select(x => new CInstance(x.Instance)).ToList();
            }
        }

        public virtual int ID { get; set; }
        public virtual string Name { get; set; }
        public virtual string Description { get; set; }
        public virtual int? ParentID { get; set; }
        public virtual List<CInstanceFolder> SubFolders { get; set; }
        public virtual List<CInstance> Instances { get; set; }
        public virtual IList<object> Items { get; set; }
        public virtual bool IsNodeExpanded { get; set; }
        public virtual bool IsSelected { get; set; }

        public InstanceFolder ToDatabase()
        {
            return new InstanceFolder
            {
                Folder = Name,
                Description = Description,
                ParentId = ParentID
            };
        }
    }
}
