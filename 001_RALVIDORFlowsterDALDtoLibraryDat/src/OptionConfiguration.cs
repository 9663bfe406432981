using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class OptionConfiguration
    {
        public OptionConfiguration()
        {
            UsersGroups = new HashSet<OptionConfigurationUserGroup>();
        }

        public int Id { get; set; }
        public int Action { get; set; }
        public int Type { get; set; }
        public int StateId { get; set; }
        public int ServicePortalFeatureId { get; set; }
        public OptionConfigurationName OptionName { get; set; }
        public int OptionValue { get; set; }

        public ICollection<OptionConfigurationUserGroup> UsersGroups { get; set; }
    }
}
