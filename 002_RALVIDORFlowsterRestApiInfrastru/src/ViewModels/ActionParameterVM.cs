/*
 * Carries a workflow ID, a value, a list of parameter log entries and an initial-state flag.
 */
using System.Collections.Generic;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ActionParameterVM
    {   
        public int WorkflowID {get;set;}
        public string Value {get;set;}
        public List<ParameterLogVM> ParamActionLog {get;set;}
        public bool isInitial {get;set;}
    }
}
