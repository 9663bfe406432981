using System.Collections.Generic;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    /// <summary>
    /// One Name/Value setting of a workflow parameter (WfParameterConfig row). Names are matched
    /// case-sensitively by ParameterHelper.
    /// </summary>
    public class WfParameterConfigDto
    {
        public int Id { get; set; }
        public int? IdWfParameter { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public List<WfParameterConfigTranslation> WfParameterConfigTranslations { get; set; }
    }
}
