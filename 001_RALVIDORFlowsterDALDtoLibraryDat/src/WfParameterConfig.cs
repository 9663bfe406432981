using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterConfig
    {
        public WfParameterConfig()
        {
            WfParameterConfigTranslations = new HashSet<WfParameterConfigTranslation>();
        }

        public int Id { get; set; }
        public int? IdWfParameter { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }

        public WfParameter WfParameter { get; set; }
        public ICollection<WfParameterConfigTranslation> WfParameterConfigTranslations { get; set; }
    }
}
