using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GroupChildType
    {
        public GroupChildType()
        {
            GroupChild = new HashSet<GroupChild>();
        }

        public int Id { get; set; }
        public string Type { get; set; }

        public ICollection<GroupChild> GroupChild { get; set; }
    }
}
