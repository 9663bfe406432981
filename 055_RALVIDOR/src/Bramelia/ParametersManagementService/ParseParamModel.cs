using System.Collections.Generic;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    /// <summary>
    /// What ParseParam shares between its calls for one workflow version: the service (tu), the
    /// stored parameters, the global variables, whether a custom view is used, and the list the
    /// built DTOs are appended to.
    /// </summary>
    public class ParseParamModel
    {
        public ParametersManagementService tu;
        public List<WfParameter> paramsList;
        public List<CVariableDto> globalVars;
        public bool hasCustomView;
        public List<WorkflowParameterDto> parameterList = new List<WorkflowParameterDto>();
    }
}
