using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterGroup
    {
        public WfParameterGroup()
        {
            WfParameter = new HashSet<WfParameter>();
            WfParameterGroupTranslations = new HashSet<WfParameterGroupTranslation>();
        }

        public int Id { get; set; }
        public string Description { get; set; }
        public byte[] Icon { get; set; }
        public int IdWfTimestamp { get; set; }
        public string Name { get; set; }
        public int OrderIndex { get; set; }

        public ICollection<WfParameter> WfParameter { get; set; }
        public WfTimestamp WfTimestamp { get; set; }
        public ICollection<WfParameterGroupTranslation> WfParameterGroupTranslations { get; set; }
    }
}
